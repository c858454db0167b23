using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Builds a level's ground: read from levelNN.xml in the data folder where that file is, else
/// generated from the level's cDifficulty; then decorations along it and the level's eye candy.
/// </summary>
public class cLevelGenerator : MonoBehaviour
{
    //Fields Inspector
    public cDifficulty[] m_difficulties;
    public cDecorationsPack[] m_decorations;
    public cEyeCandy[] m_eyeCandy;
    public float m_startLength = 20f;
    public float m_finishLength = 40f;
    public float m_bumpLength = 1.5f;

    List<Vector2> m_points;

    public void createLevel_LoadFromFile(int lvl, bool isDecorate)
    {
        string path = Application.persistentDataPath + "/level" + (lvl < 10 ? "0" : "") + lvl + ".xml";
        if (File.Exists(path))
        {
            StreamReader reader = new StreamReader(path);
            m_points = (List<Vector2>)new XmlSerializer(typeof(List<Vector2>)).Deserialize(reader);
            reader.Close();
        }
        else
        {
            // Level N takes difficulty N-1; levels past the end take the last one.
            generate(m_difficulties[Mathf.Min(lvl, m_difficulties.Length) - 1]);
        }

        GameObject ground = new GameObject("Ground");
        ground.transform.parent = transform;
        ground.AddComponent<EdgeCollider2D>().points = m_points.ToArray();

        if (isDecorate)
        {
            decorate(lvl);
        }
    }

    public void saveLevel(string fName)
    {
        StreamWriter stream = new StreamWriter(Application.persistentDataPath + "/" + fName);
        new XmlSerializer(typeof(List<Vector2>)).Serialize(stream, m_points);
        stream.Close();
    }

    /// <summary>
    /// The race starts in the middle of the flat start.
    /// </summary>
    public float getStartX()
    {
        return m_points[0].x + m_startLength / 2;
    }

    /// <summary>
    /// The finish line, where the flat finish begins.
    /// </summary>
    public float getEndX()
    {
        return m_points[m_points.Count - 1].x - m_finishLength;
    }

    /// <summary>
    /// 3 higher than the bikes appear, since cGame lowers it by 3; they drop 1 onto the ground.
    /// </summary>
    public Vector3 getStartVehicalPosition()
    {
        return new Vector3(getStartX(), m_points[0].y + 4f, 0);
    }

    void generate(cDifficulty d)
    {
        m_points = new List<Vector2>();
        float x = 0f;
        float y = 0f;
        m_points.Add(new Vector2(x, y));
        x += m_startLength;
        m_points.Add(new Vector2(x, y));

        float endX = m_startLength / 2 + d.levelLength;
        float obstX = x + UnityEngine.Random.Range(d.obstMinDist, d.obstMaxDist);
        while (x < endX)
        {
            if (x >= obstX)
            {
                // An obstacle: a row of short bumps, as steep as the level allows.
                float height = m_bumpLength * Mathf.Tan(d.ang * Mathf.Deg2Rad);
                int bumps = UnityEngine.Random.Range(d.minObstSegments, d.maxObstSegments + 1);
                for (int i = 0; i < bumps; i++)
                {
                    x += m_bumpLength;
                    m_points.Add(new Vector2(x, y + height));
                    x += m_bumpLength;
                    m_points.Add(new Vector2(x, y));
                }
                obstX = x + UnityEngine.Random.Range(d.obstMinDist, d.obstMaxDist);
            }
            else
            {
                float length = UnityEngine.Random.Range(d.minDist, d.maxDist);
                x += length;
                y += length * Mathf.Tan(UnityEngine.Random.Range(-d.ang, d.ang) * Mathf.Deg2Rad);
                m_points.Add(new Vector2(x, y));
            }
        }
        m_points.Add(new Vector2(x + m_finishLength, y));
    }

    void decorate(int lvl)
    {
        foreach (cDecorationsPack pack in m_decorations)
        {
            pack.init();
            float x = m_points[0].x;
            for (int i = 1; i < m_points.Count; i++)
            {
                Vector2 a = m_points[i - 1];
                Vector2 b = m_points[i];
                for (; x < b.x; x += UnityEngine.Random.Range(pack.m_decorMin, pack.m_decorMax))
                {
                    cDecoration decor = pack.getRandomDecoration();
                    GameObject obj = Instantiate(decor.m_prefab) as GameObject;
                    obj.transform.parent = transform;
                    Vector3 pos = new Vector3(x, a.y + (b.y - a.y) * (x - a.x) / (b.x - a.x), 0) + pack.m_PosDelta;
                    pos.z = pack.m_zOrder;
                    obj.transform.position = pos;
                    obj.transform.eulerAngles = new Vector3(0, 0, decor.getRandomAngle());
                    float scale = decor.getRandomScale();
                    obj.transform.localScale = new Vector3(scale, scale, 1);
                }
            }
        }

        foreach (cEyeCandy candy in m_eyeCandy)
        {
            if (candy.m_level == lvl)
            {
                Instantiate(candy.m_prefab);
            }
        }
    }
}
