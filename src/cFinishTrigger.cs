/*
 * A MonoBehaviour that receives Unity 2D trigger-entry callbacks and keeps an active flag.
 */
using UnityEngine;

public class cFinishTrigger : MonoBehaviour {    
    private  bool m_isActive = true;

    void OnTriggerEnter2D(Collider2D other)
    {
    }
}
