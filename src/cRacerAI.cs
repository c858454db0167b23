/// <summary>
/// A computer racer: full throttle, at its top speed while behind the player and at its lowest while
/// ahead, so the pack stays around the player.
/// </summary>
public class cRacerAI : cRacer
{
    public override void updateControls(CarController2D bike)
    {
        m_throttle = 1f;
        if (bike.transform.position.x < m_playerPosX)
            bike.MaxSpeed = m_bikeParams.m_maxSpeed;
        else
            bike.MaxSpeed = m_bikeParams.m_minSpeed;
    }
}
