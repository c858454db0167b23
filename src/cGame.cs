/*
 * Runs one race scene. Start builds the level from the stored index, spawns the bikes with the
 * player in slot 0, and clones a progress marker for each bike. Update then drives a state machine
 * that goes from prepare through countdown and race to race over. Every phase shares the m_racers
 * array, and the camera, landing sound and nitro UI follow slot 0 each frame. During the race,
 * bikes flagged for reset are destroyed and re-created through createBike in the same slot. At the
 * end, the player's place against the level's win threshold decides which result window opens and
 * whether progress is saved.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class cGame : MonoBehaviour
{
    /// <summary>
    /// Phases are advanced in this order by the update methods. Debug keys can jump straight to
    /// race over.
    /// </summary>
    enum eGameMode
    {
        ePREPARE,
        eCOUNTDOWN,
        eRACE,
        eRACEOVER
    }

    //Fields Inspector
    public cLevelGenerator m_lvlGenerator;
    public Transform m_UIObject;
    public UILabel m_placeLabel;
    public GameObject m_windowLevelDone;
    public GameObject m_windowLevelFail;
    public GameObject m_windowGameDone;
    public GameObject m_windowPause;
    public UISlider m_progressBar;
    public UISlider m_nitroBar;
    public GameObject m_racerMarkerPrefab;
    public GameObject m_playerMarkerPrefab;
    public GameObject m_counter;
    public GameObject[] m_conditionMessagies;
    public GameObject m_nitroHelpMessage;
    public TweenColor m_nitroGUIColorEffect;
    public TweenScale m_nitroGUIScaleEffect;

    //fields
    CarController2D[] m_racers;
    GameObject[] m_racerMarkersUI;
    eGameMode m_mode;  
    int m_lvlIndex = 0;
    int m_placeToWin = 0;
    /// <summary>
    /// Player's fixed top speed, and also the base from which generateBikeParams derives the AI
    /// speed band.
    /// </summary>
    float m_playerMaxSpeed = 20f;
    float m_playerAcc = 50f;
    /// <summary>
    /// Delay before the result window appears once the race is over; updateRaceOver counts it down.
    /// </summary>
    float m_waitTime = 1f;
    /// <summary>
    /// Countdown step counter and seconds until the next step; the race starts when the count
    /// reaches 4.
    /// </summary>
    int m_count;
    float m_countTime;
    float m_timeFromStart;
    int m_playerPlace;
    float m_raceTime;

    public AudioClip[] m_ramSounds;
    public AudioClip[] m_dieSounds;
    public AudioClip m_nitroReady;
    AudioSource m_ramSndSource;
    /// <summary>
    /// Seconds the player has been airborne; landing after at least 0.15 s plays a ram sound.
    /// </summary>
    float m_timePlayerFly;
    /// <summary>
    /// Time since any racer was last reset, shared by all racers so resets are spaced at least 0.5
    /// s apart.
    /// </summary>
    float m_timeFromLastReset;

    //Unity
    void Start()
    {
        cGoogleAds.loadAds();
        m_lvlIndex = cBikeGlobal.m_currentLevel;
        // The level is built before the bikes because their start position is read from the
        // generator.
        m_lvlGenerator.createLevel_LoadFromFile(m_lvlIndex, true);

        // Bodies on layer 10 don't collide with each other.
        Physics2D.IgnoreLayerCollision(10, 10);

        // The stored bike index counts from 1, as the sprite numbers 1 to 9 do.
        int playerBikeIndex = cBikeGlobal.m_curBikeIndex;

        // Sprites left for AI racers are 1 to 9 minus the player's, so no two bikes share a
        // sprite; with four racers, three of these eight are drawn.
        List<int> availableSprites = new List<int>();

        for (int i = 1; i <= 9; i++)
        {
            if (i == playerBikeIndex)
            {
                continue;
            }
            availableSprites.Add(i);
        }

        int numRacers = getNumRacers(m_lvlIndex);

        m_racers = new CarController2D[numRacers];
        m_racerMarkersUI = new GameObject[numRacers];

        for (int i = 0; i < m_racers.Length; i++)
        {
            bool isPlayer = false;
            string name = "Racer #" + i + "_";
            cBikeParams bikeParams = generateBikeParams(m_lvlIndex, i, numRacers);

            int spriteIndex = 9;
            if (i == 0)
            {
                isPlayer = true;
                name = "Player_";
                // The player's generated speeds are replaced: min and max both equal
                // m_playerMaxSpeed.
                bikeParams.m_maxSpeed = m_playerMaxSpeed;
                bikeParams.m_minSpeed = m_playerMaxSpeed;
                bikeParams.m_acc = m_playerAcc;
                spriteIndex = playerBikeIndex;
            }
            else
            {
                // Select random sprite
                int l = UnityEngine.Random.Range(0, availableSprites.Count);
                spriteIndex = availableSprites[l];
                // Removing the drawn sprite keeps later picks distinct.
                availableSprites.RemoveAt(l);
            }

            // Create bike
            Vector3 startPos = m_lvlGenerator.getStartVehicalPosition();
            // Bikes are staggered 0.4 apart along x and placed 3 below the generator's start
            // point, so slot 3 sits 1.2 to the right of slot 0.
            startPos.x += i * 0.4f;
            startPos.y -= 3;
            CarController2D racer = createBike(startPos, spriteIndex, isPlayer, name, bikeParams);
            // Bikes stay inactive until the countdown ends.
            racer.m_racer.m_isActive = false;
            m_racers[i] = racer;

            // Create bike marker
            GameObject markerPrefab = m_racerMarkerPrefab;
            if (isPlayer)
            {
                markerPrefab = m_playerMarkerPrefab;
            }
            // Each marker is cloned from the scene's marker object and copies its parent, position
            // and scale, which is why the originals are hidden afterwards.
            m_racerMarkersUI[i] = Instantiate(markerPrefab) as GameObject;
            m_racerMarkersUI[i].transform.parent = markerPrefab.transform.parent;
            m_racerMarkersUI[i].transform.position = markerPrefab.transform.position;
            m_racerMarkersUI[i].transform.localScale = markerPrefab.transform.localScale;
            m_racerMarkersUI[i].name = name + "_Marker";
        }

        m_racerMarkerPrefab.SetActive(false);
        m_playerMarkerPrefab.SetActive(false);
        
        m_mode = eGameMode.ePREPARE;
        m_count = 0;
        // The first countdown step fires after 0.5 s, and later steps every 1 s.
        m_countTime = 0.5f;
        m_nitroBar.sliderValue = m_racers[0].m_racer.m_nitro;

        Debug.Log("Start Level " + m_lvlIndex + " numRacers: " + numRacers + " Player bike: " + playerBikeIndex);

        // Sound
        m_ramSndSource = gameObject.AddComponent<AudioSource>();

        m_counter.SetActive(false);
        m_timeFromLastReset = 0f;

        this.analyticLevelStart();
    }

    void Update()
    {        
        // Time since scene start drives the prepare-phase timings.
        m_timeFromStart += Time.deltaTime;

        // Debug menu
        bool enableDebugInput = true;
        if(enableDebugInput)
        {
            if (Input.GetKeyDown(KeyCode.O))
            {
                m_mode = eGameMode.eRACEOVER;
                m_waitTime = 1;
                m_playerPlace = 1;
            }
            if (Input.GetKeyDown(KeyCode.I))
            {
                string fName = "level";
                if (m_lvlIndex < 10)
                {
                    fName += "0";
                }
                fName += "" + m_lvlIndex + ".xml";
                m_lvlGenerator.saveLevel(fName);
                Debug.Log(fName + " saved!");
            }
        }
       
        // Holding F2 together with O also forces race over with place 1.
        if (Input.GetKey(KeyCode.F2) && Input.GetKey(KeyCode.O))
        {
            m_mode = eGameMode.eRACEOVER;
            m_waitTime = 1;
            m_playerPlace = 1;
        }
       
        // Exec mode
        if (m_mode == eGameMode.ePREPARE) updatePrepare();
        else if (m_mode == eGameMode.eCOUNTDOWN) updateCountdown();
        else if (m_mode == eGameMode.eRACE) updateRace();
        else if (m_mode == eGameMode.eRACEOVER) updateRaceOver();

        // Update camera position
        float camZ = Camera.main.transform.position.z;
        // The camera follows the player bike in x and y and keeps its own z.
        Vector3 camPos = m_racers[0].transform.position;
        camPos.z = camZ;
        Camera.main.transform.position = camPos;

        // Ram sound
        if (!m_racers[0].m_isGroundedMy)
        {
            m_timePlayerFly += Time.deltaTime;
        }
        else
        {
            // Hops shorter than 0.15 s make no sound, and the timer resets on every grounded
            // frame.
            if (m_timePlayerFly >= 0.150f )
            {
                m_ramSndSource.clip = m_ramSounds[UnityEngine.Random.Range(0, m_ramSounds.Length)];
                m_ramSndSource.Play();
            }
            m_timePlayerFly = 0f;
        }

        // Nitro
        if (m_racers[0].m_racer.m_nitro == 1f)
        {
            // The tween's enabled flag serves as a "was already full" check, so the ready sound
            // plays once, on the first full frame.
            if (!m_nitroGUIColorEffect.enabled)
            {
                m_ramSndSource.clip = m_nitroReady;
                m_ramSndSource.Play();
            }

            m_nitroHelpMessage.SetActive(true);        
            m_nitroGUIColorEffect.enabled = true;
            m_nitroGUIScaleEffect.enabled = true;
        }
        else
        {
            m_nitroHelpMessage.SetActive(false);
            m_nitroGUIColorEffect.enabled = false;
            m_nitroGUIScaleEffect.enabled = false;
        }
    }

    void updateRace()
    {
        m_timeFromLastReset += Time.deltaTime;
        m_raceTime += Time.deltaTime;

        int playerIndex = 0;
        // The player's place is recounted every frame as 1 plus the number of racers further right
        // than the player.
        m_playerPlace = 1;
        for (int i = 0; i < m_racers.Length; i++)
        {
            // Every racer, AI included, is given the player's x each frame.
            m_racers[i].m_racer.m_playerPosX = m_racers[playerIndex].transform.position.x;

            // Passing the generator's end x deactivates a racer, but only the player's finish ends
            // the race.
            if (m_racers[i].transform.position.x > m_lvlGenerator.getEndX())
            {
                m_racers[i].m_racer.m_isActive = false;
                if (i == playerIndex)
                {
                    m_mode = eGameMode.eRACEOVER;
                    m_waitTime = 1f;
                }
            }

            // Get player place
            if (m_racers[i].transform.position.x > m_racers[playerIndex].transform.position.x)
            {
                m_playerPlace++;
            }

            // Reset racer
            if (m_racers[i].m_racer.m_isActive && m_racers[i].m_racer.m_isNeedReset && m_timeFromLastReset >= 0.5f)
            {
                m_timeFromLastReset = 0f;
                bool isPlayer = m_racers[i].m_racer.m_isHumanControl;
                int spriteIndex = m_racers[i].m_racer.m_spriteIndex;
                string name = m_racers[i].m_racer.m_name;

                // The bike respawns 1 ahead of and 5 above where it was.
                Vector3 resetPos = m_racers[i].transform.position;
                resetPos.x += 1f;
                resetPos.y += 5;

                // Name, sprite, control type and a copy of the params are read before the old
                // object is destroyed, so the new bike keeps them.
                cBikeParams p = m_racers[i].m_racer.m_bikeParams.clone();

                // Destroy old
                Destroy(m_racers[i].gameObject);

                // Create new
                m_racers[i] = createBike(resetPos, spriteIndex, isPlayer, name, p);

                if (i == playerIndex)
                {
                    m_ramSndSource.clip = m_dieSounds[UnityEngine.Random.Range(0, m_dieSounds.Length)];
                    m_ramSndSource.Play();
                }
            }

            // Update Marker position
            float percent = (m_racers[i].transform.position.x - m_lvlGenerator.getStartX()) / (m_lvlGenerator.getEndX() - m_lvlGenerator.getStartX());
            if (percent < 0) percent = 0;
            else if (percent > 1) percent = 1;
            Vector3 markerPos = m_racerMarkersUI[i].transform.localPosition;
            markerPos.x = lineInterpolate(0, 0, 1, 448, percent);
            m_racerMarkersUI[i].transform.localPosition = markerPos;

            if (i == playerIndex)
            {
                m_progressBar.sliderValue = percent; 
            }
        }

        m_placeLabel.text = m_playerPlace + "/" + m_racers.Length;
        m_nitroBar.sliderValue = m_racers[playerIndex].m_racer.m_nitro;

        // Block input
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Time.timeScale == 0)
            {
                onResume();
            }
            else
            {
                onPause("");
            }
        }
    }

    void updateRaceOver()
    {
        // Racers still finishing are deactivated as they cross the end.
        for(int i=0; i<m_racers.Length; i++)
        {
            if (m_racers[i].transform.position.x > m_lvlGenerator.getEndX())
            {
                m_racers[i].m_racer.m_isActive = false;
            }
        }

        // The result is decided once, on the frame the wait first drops to 0 or below; later
        // frames skip this block.
        if (m_waitTime > 0)
        {
            m_waitTime -= Time.deltaTime;
            if (m_waitTime <= 0)
            {   
                if(m_playerPlace <= m_placeToWin)
                {
                    // Winning level 30 shows the game-complete window instead of the level-done
                    // one, and neither a bike unlock nor progress is handled here.
                    if (cBikeGlobal.m_currentLevel == 30)
                    {
                        m_windowGameDone.SetActive(true);
                    }
                    else
                    {
                        m_windowLevelDone.SetActive(true);

                        // A return value of -1 means no bike is unlocked; any other id shows the
                        // matching Bike child in the window and makes that bike the current one.
                        int idBike = cBikeGlobal.isOpenBike(m_lvlIndex);

                        if (idBike != -1)
                        {
                            m_windowLevelDone.transform.FindChild("StatsWin").FindChild("Bike" + idBike).gameObject.SetActive(true);
                            cBikeGlobal.m_curBikeIndex = idBike;
                        }

                        // Saved progress only moves forward, so replaying an earlier level doesn't
                        // lower it.
                        int curLevel = cBikeGlobal.loadProgress();
                        if (curLevel < m_lvlIndex)
                        {
                            cBikeGlobal.saveProgress(m_lvlIndex);
                        }
                    }
                }
                else
                {
                    m_windowLevelFail.SetActive(true);
                }
            }
        }
        m_progressBar.sliderValue = 1;
    }

    void updateCountdown()
    {
        m_countTime -= Time.deltaTime;
        if (m_countTime <= 0)
        {
            m_countTime = 1f;
            m_count++;
            // The count reaches 4 after 0.5 + 3 × 1 = 3.5 s, and then all racers are activated
            // together.
            if (m_count == 4)
            {
                for (int i = 0; i < m_racers.Length; i++)
                {
                    m_racers[i].m_racer.m_isActive = true;
                }
                m_mode = eGameMode.eRACE;
            }
        }

        m_placeLabel.text = m_racers.Length + "/" + m_racers.Length;
        m_progressBar.sliderValue = 0;
    }

    void updatePrepare()
    {
        m_placeLabel.text = m_racers.Length + "/" + m_racers.Length;

        // From 0.5 s on, the win rule is set from the level index: above 6 needs first place, 4 to
        // 6 needs the top 2, and lower levels the top 3. It is set again every frame until the
        // countdown begins.
        if (m_timeFromStart > 0.5f)
        {
            if (m_lvlIndex > 6)
            {
                m_conditionMessagies[0].SetActive(true);
                m_placeToWin = 1;
            }
            else if(m_lvlIndex > 3 && m_lvlIndex <= 6)
            {
                m_conditionMessagies[1].SetActive(true);
                m_placeToWin = 2;
            }
            else
            {
                m_conditionMessagies[2].SetActive(true);
                m_placeToWin = 3;
            }
        }

        // After 2.5 s the countdown begins.
        if(m_timeFromStart > 2.5f)
        {
            m_counter.SetActive(true);
            m_mode = eGameMode.eCOUNTDOWN;
        }
    }

    //onCallback
    void onLevelDone()
    {
        this.analyticLevelCompleted();
        // Menu index 2 makes cMenu open the level list on load, and the flag makes it show an ad
        // once.
        cBikeGlobal.m_curMenu = 2;
        cBikeGlobal.m_isNeedShowAds = true;

        Application.LoadLevel("Menu");
    }

    void onLevelFail()
    {
        Application.LoadLevel("GenerateLevel");
    }

    //utils
    CarController2D createBike(Vector3 pos, int spriteIndex, bool isHuman, string name, cBikeParams p)
    {
        // Each bike is a fresh instance of the Bike resource; the variable holding the loaded
        // asset is reused for the clone.
        GameObject prefab = Resources.Load<GameObject>("Bike");
        prefab = Instantiate(prefab) as GameObject;
        prefab.transform.position = pos;
        prefab.transform.eulerAngles = new Vector3(0, 0, 0);
        prefab.SetActive(true);
        prefab.transform.FindChild("FX_Nitro").gameObject.SetActive(false);
        CarController2D bike = prefab.GetComponent<CarController2D>();
        bike.m_isDead = false;

        cBikeAnim bikeAnim = prefab.GetComponent<cBikeAnim>();
        bikeAnim.m_spriteIndex = spriteIndex;

        prefab.name = name;

        // Human or AI control comes from the racer type chosen here, and both types get the same
        // fields set below.
        if (isHuman)
        {
            bike.m_racer = new cRacerHuman();
        }
        else
        {
            bike.m_racer = new cRacerAI();
        }

        bike.m_racer.m_isHumanControl = isHuman;
        bike.m_racer.m_spriteIndex = spriteIndex;
        bike.m_racer.m_name = name;
        bike.m_racer.m_isActive = true;
        bike.m_racer.m_isNeedReset = false;
        // The params are cloned again, so the caller's object is never shared with the bike.
        bike.m_racer.m_bikeParams = p.clone();

        // The controller's speed and acceleration come from the params, which for slot 0 hold
        // m_playerMaxSpeed and m_playerAcc.
        bike.MaxSpeed = bike.m_racer.m_bikeParams.m_maxSpeed;
        bike.Acceleration = bike.m_racer.m_bikeParams.m_acc;
       
        Transform markerTransform = prefab.transform.Find("marker");
        // The death trigger on the "marker" child is linked to this racer object, so a re-created
        // bike gets its trigger linked again.
        cDeathTrigger deathTrigger = markerTransform.GetComponent<cDeathTrigger>();
        deathTrigger.m_racer = bike.m_racer;

        return bike;
    }

    cBikeParams generateBikeParams(int lvl, int racerID, int numRacers)
    {
        // The level is clamped to 1 to 30 before interpolation.
        if (lvl < 1)
        {
            lvl = 1;
        }
        else if (lvl > 30)
        {
            lvl = 30;
        }

        cBikeParams p = new cBikeParams();
        // The speed band around the player's top speed moves up with the level. With
        // m_playerMaxSpeed 20 it runs from 15 to 21 at level 1 and from 17 to 25 at level 30.
        float playerMinSpeed = this.m_playerMaxSpeed + this.lineInterpolate(1, -5, 30, -3, lvl);
        float playerMaxSpeed = this.m_playerMaxSpeed + this.lineInterpolate(1, 1, 30, 5, lvl);
        // Racer ids are spread evenly over the band; with four racers at level 1, ids 0 to 3 get
        // 15, 17, 19 and 21. Start then overwrites the values for id 0.
        p.m_maxSpeed = this.lineInterpolate(0, playerMinSpeed, numRacers - 1, playerMaxSpeed, racerID);
        // Min speed is 70% of max plus 1% per id, and acceleration is 40 plus 1 per id; for
        // example, id 3 gets 73% and 43.
        p.m_minSpeed = p.m_maxSpeed * (0.7f + racerID*0.01f);
        p.m_acc = 50 * (0.8f + racerID*0.02f);


        return p;
    }

    string floatToTimeString(float time)
    {
        // Formats seconds as zero-padded mm:ss; for example, 125.7 gives 02:05.
        int minute = (int)(time / 60);
        int sec = (int)(time - minute * 60);
        string res = "";
        if (minute < 10) res = "0";
        res += minute + ":";
        if (sec < 10) res += "0";
        res += sec;
        return res;
    }

    float lineInterpolate(float x1, float y1, float x2, float y2, float x)
    {
        // Evaluates the line through (x1,y1) and (x2,y2) at x. Values past x2 return y2, while
        // values below x1 are extrapolated.
        if (x > x2)
        {
            return y2;
        }
        float k = (y2 - y1) / (x2 - x1);
        float b = y1 - k * x1;
        return k * x + b;
    }

	
    /// <summary>
    /// Returns 4 for every level.
    /// </summary>
    int getNumRacers(int lvl)
    {
		return 4;
    }

    void onPause(string value)
    {
        m_windowPause.SetActive(true);
        // Setting timeScale to 0 freezes time-scaled updates while the pause window is shown.
        Time.timeScale = 0;
    }

    void onResume()
    {
        m_windowPause.SetActive(false);
        Time.timeScale = 1;
    }

    void onRestart()
    {
        // timeScale is restored before leaving so the next scene doesn't start frozen.
        Time.timeScale = 1;
        Application.LoadLevel("GenerateLevel");
    }

    void onMainMenu()
    {
        Time.timeScale = 1;
        cBikeGlobal.m_curMenu = 0;
        Application.LoadLevel("Menu");
    }

    void analyticLevelStart()
    {
        // The event name carries the zero-padded level, for example levelStart07, and the level
        // number is also sent as a parameter.
        string name = "levelStart";
        if (m_lvlIndex < 10) name += "0";
        name += "" + m_lvlIndex;
        var param = new Dictionary<string, object>
        {
            {"levelNumber", m_lvlIndex}
        };
        UnityAnalytics.CustomEvent(name, param);

        Debug.Log("Analitycs: " + name);
    }

    void analyticLevelCompleted()
    {
        string name = "levelCompleted";
        if (m_lvlIndex < 10) name += "0";
        name += "" + m_lvlIndex;
        var param = new Dictionary<string, object>
        {
            {"levelNumber", m_lvlIndex}
        };
        UnityAnalytics.CustomEvent(name, param);

        Debug.Log("Analitycs: " + name);
    }
}
