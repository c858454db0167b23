using UnityEngine;

/// <summary>
/// Shows the bike's sprite: m_spriteIndex 1 to 9 picks one of m_sprites.
/// </summary>
public class cBikeAnim : MonoBehaviour
{
    public Sprite[] m_sprites;
    public int m_spriteIndex = 1;

    void Update()
    {
        GetComponent<SpriteRenderer>().sprite = m_sprites[m_spriteIndex - 1];
    }
}
