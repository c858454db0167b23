/// <summary>
/// A racer's speeds and acceleration.
/// </summary>
public class cBikeParams
{
    public float m_maxSpeed;
    public float m_minSpeed;
    public float m_acc;

    public cBikeParams clone()
    {
        return (cBikeParams)MemberwiseClone();
    }
}
