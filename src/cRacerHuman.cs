using UnityEngine;

/// <summary>
/// The player: arrow keys or the mobile buttons for throttle, brake and lean, Space for nitro.
/// </summary>
public class cRacerHuman : cRacer
{
    public override void updateControls(CarController2D bike)
    {
        m_throttle = 0f;
        if (Input.GetKey(KeyCode.UpArrow) || cBikeGlobal.m_mobileUp)
            m_throttle = 1f;
        else if (Input.GetKey(KeyCode.DownArrow) || cBikeGlobal.m_mobileDown)
            m_throttle = -1f;

        m_lean = 0f;
        if (Input.GetKey(KeyCode.LeftArrow) || cBikeGlobal.m_mobileLeft)
            m_lean = 1f;
        else if (Input.GetKey(KeyCode.RightArrow) || cBikeGlobal.m_mobileRight)
            m_lean = -1f;

        m_isNitroAsked = Input.GetKey(KeyCode.Space) || cBikeGlobal.m_mobileNitro;
    }
}
