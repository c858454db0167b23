using UnityEngine;

public class cGameMusic : MonoBehaviour {

    public AudioClip[] m_clips;
    public AudioSource m_source;

    // Use this for initialization
    void Start () {
        // Clips repeat every three levels: level 4 uses clip 1.
        m_source.clip = m_clips[cBikeGlobal.m_currentLevel % 3];
        m_source.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
