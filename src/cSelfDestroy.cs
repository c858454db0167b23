/*
 * Counts m_lifeTime down each frame and destroys its game object when it reaches zero.
 */
using UnityEngine;

public class cSelfDestroy : MonoBehaviour {

	
    public float m_lifeTime = 1.0f;
    void Update()
    {
        m_lifeTime -= Time.deltaTime;
        if(m_lifeTime <= 0.0f)
        {
            Destroy(gameObject);
        }
    }
}
