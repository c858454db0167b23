using System;
using UnityEngine;

/// <summary>
/// Kinds of JSON values.
/// </summary>
public enum Ferr_JSONType
{
	/// <summary>
	/// Five value kinds; there is no separate null entry.
	/// </summary>
	String,
	Number,
	Object,
	Array,
	Bool,
}
