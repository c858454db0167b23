using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Cloud.Analytics;

/// <summary>
/// Splash screen: after 3 s it selects the highest unlocked bike, clamped to 1..9, and opens the
/// menu.
/// </summary>
public class cLogo : MonoBehaviour
{
    float m_time;

	// Use this for initialization
	void Start () 
    {
       
	}
	
	// Update is called once per frame
	void Update ()
    {
        m_time += Time.deltaTime;
        if (m_time > 3f)
        {
            cBikeGlobal.m_curBikeIndex = cBikeGlobal.numBikesUnlocked(cBikeGlobal.loadProgress());
            if (cBikeGlobal.m_curBikeIndex < 1)
            {
                cBikeGlobal.m_curBikeIndex = 1;
            }
            else if(cBikeGlobal.m_curBikeIndex > 9)
            {
                cBikeGlobal.m_curBikeIndex = 9;
            }
            Application.LoadLevel("Menu");
        }
	}
}
