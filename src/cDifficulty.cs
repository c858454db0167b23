/*
 * Serializable set of level-generation tuning values with defaults: distance ranges, an angle,
 * obstacle segment counts and physics-object spacing. It has no logic of its own.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class cDifficulty 
{
    public bool overridePhysicsObjects = false;
    public float levelLength = 1000;
    public float minDist = 10;
    public float maxDist = 30;
    public float ang = 30;
    public float obstMinDist = 50;
    public float obstMaxDist = 100;
    public int minObstSegments = 1;
    public int maxObstSegments = 5;
    public float physicsMinDist = 50f;
    public float physicsMaxDist = 100f;
}
