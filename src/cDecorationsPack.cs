/*
 * Picks decorations at random in proportion to their weights. init turns each weight into its
 * share of the total, and getRandomDecoration walks those shares as adjacent intervals of 0 to 1.
 * init must run before any draw.
 */
using UnityEngine;

[System.Serializable]
public class cDecorationsPack
{
    public cDecoration[] m_decor;
    private float[] m_decorProbs;
    public float m_decorMin = 0.7f;
    public float m_decorMax = 1f;
    public int m_zOrder = 5;
    public Vector3 m_PosDelta = Vector3.zero;

    public void init()
    {
        m_decorProbs = new float[m_decor.Length];
        float total = 0;
        foreach(cDecoration d in m_decor)
        {
            total += d.m_weight;
        }
        for(int i=0; i<m_decorProbs.Length; i++)
        {
            // Example: weights 1 and 3 give shares 0.25 and 0.75.
            m_decorProbs[i] = m_decor[i].m_weight / total;
        }
    }

    public cDecoration getRandomDecoration()
    {
        float s = UnityEngine.Random.Range(0.0f, 1.0f);
        float min = 0f;
        float max = 0f;
        // Falls back to the first entry when no interval matches, for example s equal to 1, which
        // Unity's float Range can return.
        cDecoration res = m_decor[0];
        for (int i = 0; i < m_decorProbs.Length; i++)
        {
            max = min + m_decorProbs[i];
            if (s >= min && s < max)
            {
                res = m_decor[i];
                break;
            }
            min += m_decorProbs[i];
        }

        return res;
    }
}
