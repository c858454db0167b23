/*
 * Enumerations shared by Ferr2D terrain code: fill styles and edge directions.
 */
using UnityEngine;
public enum Ferr2DT_FillMode
{
	Closed,
	Skirt,
	None,
	InvertedClosed,
	FillOnlyClosed,
	FillOnlySkirt,
}

public enum Ferr2DT_TerrainDirection
{
	Top,
	Left,
	Right,
	Bottom,
	None = 100
}
