using UnityEngine;

public class cSelfDeactivate : MonoBehaviour {

    public float m_time = 1.0f;

    void Update()
    {
        m_time -= Time.deltaTime;
        // The timer is not reset, so reactivating the object disables it again next frame.
        if(m_time <= 0.0f)
        {            
            gameObject.SetActive(false);
        }
    }
}
