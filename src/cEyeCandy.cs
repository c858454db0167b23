/*
 * Serializable pairing of a level number with a prefab.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class cEyeCandy 
{
    public int m_level;
    public GameObject m_prefab;
}
