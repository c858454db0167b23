using UnityEngine;

/// <summary>
/// A button: on a click it sends m_function with m_value to m_target.
/// </summary>
public class cButtonLevel : MonoBehaviour
{
    public GameObject m_target;
    public string m_function;
    public string m_value;

    void OnClick()
    {
        m_target.SendMessage(m_function, m_value);
    }
}
