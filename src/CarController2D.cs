using UnityEngine;

/// <summary>
/// Moves a bike: its racer's controls while the racer is active and the bike alive, and gravity and
/// the ground always. On the ground it stands at the ground's slope plus its lean; where the ground
/// drops away faster than it falls, it flies until it lands.
/// </summary>
public class CarController2D : MonoBehaviour
{
    //Fields Inspector
    public float MaxSpeed = 20f;
    public float Acceleration = 50f;
    public float m_gravity = 40f;
    public float m_leanSpeed = 150f;
    public float m_nitroFillTime = 10f;
    public float m_nitroTime = 3f;
    public float m_nitroSpeedFactor = 1.5f;

    public cRacer m_racer;
    public bool m_isGroundedMy;
    public bool m_isDead;

    float m_speed;
    float m_speedY;
    float m_angle;
    bool m_isNitroOn;

    void Update()
    {
        float dt = Time.deltaTime;
        m_racer.updateControls(this);
        bool isControlled = m_racer.m_isActive && !m_isDead;
        float throttle = isControlled ? m_racer.m_throttle : 0f;
        float lean = isControlled ? m_racer.m_lean : 0f;

        // Nitro fills while the racer is active; burnt when full, it raises the speed limit until
        // it has emptied.
        GameObject fx = transform.FindChild("FX_Nitro").gameObject;
        if (m_isNitroOn)
        {
            m_racer.m_nitro -= dt / m_nitroTime;
            if (m_racer.m_nitro <= 0f)
            {
                m_racer.m_nitro = 0f;
                m_isNitroOn = false;
                fx.SetActive(false);
            }
        }
        else if (m_racer.m_isActive)
        {
            m_racer.m_nitro = Mathf.Min(1f, m_racer.m_nitro + dt / m_nitroFillTime);
            if (m_racer.m_nitro == 1f && isControlled && m_racer.m_isNitroAsked)
            {
                m_isNitroOn = true;
                fx.SetActive(true);
            }
        }

        float maxSpeed = m_isNitroOn ? MaxSpeed * m_nitroSpeedFactor : MaxSpeed;
        m_speed = Mathf.MoveTowards(m_speed, throttle * maxSpeed, Acceleration * dt);

        Vector3 pos = transform.position;
        pos.x += m_speed * dt;
        m_speedY -= m_gravity * dt;
        float fallY = pos.y + m_speedY * dt;
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(pos.x, pos.y + 10f), new Vector2(0, -1));
        if (hit.collider != null && fallY <= hit.point.y)
        {
            // Turned from the ground's slope by lean; without lean it settles back onto both wheels.
            float slope = Mathf.Atan2(-hit.normal.x, hit.normal.y) * Mathf.Rad2Deg;
            float tilt = Mathf.DeltaAngle(slope, m_angle);
            if (lean != 0f)
                tilt += lean * m_leanSpeed * dt;
            else
                tilt = Mathf.MoveTowards(tilt, 0f, m_leanSpeed * dt);
            m_angle = slope + tilt;
            m_speedY = m_speed * Mathf.Tan(slope * Mathf.Deg2Rad);
            pos.y = hit.point.y;
            m_isGroundedMy = true;
        }
        else
        {
            m_angle += lean * m_leanSpeed * dt;
            pos.y = fallY;
            m_isGroundedMy = false;
        }
        transform.position = pos;
        transform.eulerAngles = new Vector3(0, 0, m_angle);
    }
}
