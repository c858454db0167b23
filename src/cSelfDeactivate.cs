/*
 * Deactivates its object after m_time seconds, then restores the timer to its Start value so that
 * reactivation restarts the countdown.
 */
using UnityEngine;

public class cSelfDeactivate : MonoBehaviour {

    public float m_time = 1.0f;
    float m_duration;

    void Start()
    {
        m_duration = m_time;
    }

    void Update()
    {
        m_time -= Time.deltaTime;
        if(m_time <= 0.0f)
        {            
            m_time = m_duration;
            gameObject.SetActive(false);
        }
    }
}
