/*
 * Survives scene loads and saves a numbered PNG screenshot to persistent data each time H is
 * pressed.
 */
using UnityEngine;

public class cScreenshoter : MonoBehaviour
{
    int m_index = 0;

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.H))
        {
            string name = "scr";
            // Pads the index to two digits, so index 3 gives scr03.png.
            if(m_index < 10)
                name += "0";
            name += m_index + ".png";
            m_index++;
            Application.CaptureScreenshot(Application.persistentDataPath + "/" + name);
        }
    }
}
