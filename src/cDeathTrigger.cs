using UnityEngine;

/// <summary>
/// The rider's head: when it goes into the ground, the bike is dead and its racer is replaced.
/// </summary>
public class cDeathTrigger : MonoBehaviour
{
    public cRacer m_racer;

    void OnTriggerEnter2D(Collider2D other)
    {
        transform.parent.GetComponent<CarController2D>().m_isDead = true;
        m_racer.m_isNeedReset = true;
    }
}
