/*
 * Drives the menu scene by showing one panel of m_menus at a time, chosen by index; the callbacks
 * use 1 for bikes, 2 for the level list and 3 for help before level 1. Start opens the panel
 * stored in cBikeGlobal.m_curMenu and shows a pending ad once. The level list hides buttons beyond
 * one past the saved progress. The bike panel unlocks as many bikes as progress allows and checks
 * the current one. Choosing a level stores its index globally and loads the GenerateLevel scene.
 */
using System.Xml.Serialization;
using UnityEngine;
 
public class cMenu : MonoBehaviour
{
    //Fields Inspector
    public GameObject[] m_menus;
    public GameObject m_lvlButtonsRoot;
    public GameObject[] m_bikesObjs;
    int m_curStage = 0;
    int m_numBikesAvailable =0;

    //Unity
    void Start()
    {
        // When menu 2 is stored, opening the level list also runs its button setup.
        activateMenu(cBikeGlobal.m_curMenu);
        if (cBikeGlobal.m_curMenu == 2)
        {
            onStartGame();
        }
        if (cBikeGlobal.m_isNeedShowAds)
        {
            // The flag is cleared before showing, so each request shows the ad once.
            cBikeGlobal.m_isNeedShowAds = false;
            cGoogleAds.showAds();
        }
    }

	// Update is called once per frame
	void Update ()
    {

    }

    // Callcacks
    void onStartGame()
    {
        activateMenu(2);
        int openLevels = cBikeGlobal.loadProgress();

        Debug.Log("Opened " + openLevels + " levels");
        // inactivate level buttons
        for (int i = 1; i <= 30; i++)
        {
            string buttonName = "";
            if (i < 10) buttonName = "0";
            buttonName += "" + i;
            cButtonLevel buttonLevel = m_lvlButtonsRoot.transform.FindChild(buttonName).FindChild("Button").GetComponent<cButtonLevel>();
            buttonLevel.m_value = "" + i;
            // Levels up to one past the saved progress stay available; with progress 5, buttons 1
            // to 6 remain and 7 to 30 are hidden. Buttons are only hidden here, never shown again.
            if (i > openLevels + 1)
            {
                buttonLevel.gameObject.SetActive(false);
            }
        }
    }

    void onGarage()
    {
        activateMenu(1);

        // deactivate bikes
        m_numBikesAvailable = cBikeGlobal.numBikesUnlocked(cBikeGlobal.loadProgress());
        for (int i = 0; i < m_bikesObjs.Length; i++)
        {
            GameObject lockObj = m_bikesObjs[i].transform.FindChild("Lock").gameObject;
            // The first m_numBikesAvailable entries lose their lock object, and the others keep
            // it.
            if (i < m_numBikesAvailable)
            {
                lockObj.SetActive(false);
            }
        }

        // Bike indices are stored counting from 1 while the object array counts from 0, hence the
        // minus one.
        activateBike(cBikeGlobal.m_curBikeIndex-1);
    }

    void onExit()
    {
        cBikeGlobal.m_isExitFromMenu = true;
        Application.Quit();
    }

    void onBackToMainMenu()
    {
        activateMenu(0);
    }

    void onSelectBike(string bikeIndexStr)
    {
        Debug.Log("Activate Bike: " + int.Parse(bikeIndexStr));
        activateBike(int.Parse(bikeIndexStr)-1);
    }

    void onStartLevel(string levelIndex)
    {
        int stageSize = 20;
        int lvlIndex = int.Parse(levelIndex);
        // The level index is stage × 20 + button value; m_curStage is never changed from 0 in this
        // class.
        int index = m_curStage * (stageSize) + lvlIndex;
        Debug.Log("Stage " + m_curStage + " Level " + levelIndex + " Difficulty " + index);
        cBikeGlobal.m_currentLevel = index;

        // Level 1 shows help panel 3 first, and its continue callback then loads the level.
        if (cBikeGlobal.m_currentLevel == 1)
        {
            activateMenu(3);
        }
        else
        {
            Application.LoadLevel("GenerateLevel");
        }
    }

    void onHelpContinue()
    {
        Application.LoadLevel("GenerateLevel");
    }

    void activateMenu(int index)
    {
        for(int i=0; i<m_menus.Length; i++)
        {
            if (i == index)
            {
                m_menus[i].SetActive(true);
            }
            else
            {
                m_menus[i].SetActive(false);
            }
        }
    }

    void activateBike(int bikeIndex)
    {
        // The index is stored back counting from 1, and only the matching checkbox ends up
        // checked.
        cBikeGlobal.m_curBikeIndex = bikeIndex + 1;

        for (int i = 0; i < m_bikesObjs.Length; i++)
        {
            GameObject buttonObj = m_bikesObjs[i].transform.FindChild("Button").gameObject;
            UICheckbox ch = buttonObj.GetComponent<UICheckbox>();
            if (i == bikeIndex)
            {
                ch.isChecked = true;
            }
            else
            {
                ch.isChecked = false;
            }
        }
    }
}
