/*
 * Holds one decoration prefab with a weight and ranges for angle and scale, and draws a random
 * angle or scale from those ranges.
 */
using UnityEngine;

[System.Serializable]
public class cDecoration
{
    public GameObject m_prefab;
    public float m_angMin;
    public float m_angMax;
    public float m_weight = 1;
    public float m_scaleMin = 1;
    public float m_scaleMax = 1;

    public float getRandomAngle()
    {
        float ang = m_angMin;
        // When min equals max, the fixed value is returned without drawing a random number.
        if (m_angMin != m_angMax)
        {
            ang = UnityEngine.Random.Range(m_angMin, m_angMax);
        }
        return ang;
    }

    public float getRandomScale()
    {
        float scale = m_scaleMin;
        if (m_scaleMin != m_scaleMax)
        {
            scale = UnityEngine.Random.Range(m_scaleMin, m_scaleMax);
        }
        return scale;
    }
}
