/*
 * Survives scene loads and, on application quit, opens a stats web page. The mobile-version flag
 * picks the mobile pair of addresses. The exit-from-menu flag picks the normal page over the
 * cancel page.
 */
using UnityEngine;

public class cQuitListener : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	

	void OnApplicationQuit()
    {
        string url = "http://www.publisher.example/stats/dirt-bikes-super-racing.html";
        string urlc = "http://www.publisher.example/stats/dirt-bikes-super-racing_cancel.html";
        if(cBikeGlobal.m_isMobileVersion){
            url = "http://www.publisher.example/stats/android/dirt-bikes-super-racing.html";
            urlc = "http://www.publisher.example/stats/android/dirt-bikes-super-racing_cancel.html";
        }

        
        if(cBikeGlobal.m_isExitFromMenu)
            Application.OpenURL(url);
        else
            Application.OpenURL(urlc);
    }
}
