/// <summary>
/// A racer's state, and the controls it asks of its bike each frame: throttle (-1 to 1), lean (1 back,
/// -1 forward) and nitro.
/// </summary>
public abstract class cRacer
{
    public bool m_isActive;
    public bool m_isHumanControl;
    public bool m_isNeedReset;
    public int m_spriteIndex;
    public string m_name;
    public float m_nitro;
    public float m_playerPosX;
    public cBikeParams m_bikeParams;

    public float m_throttle;
    public float m_lean;
    public bool m_isNitroAsked;

    public abstract void updateControls(CarController2D bike);
}
