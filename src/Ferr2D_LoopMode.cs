using UnityEngine;

/// <summary>
/// Sets the way an object behaves when an animation ends, lets you
/// decide what to do once an animation finishes. For instance, an object
/// could explode when its main animation has finished.
/// </summary>
public enum Ferr2D_LoopMode
{
	/// <summary>
	/// Stop will stop the object on the animation's last frame.
	/// The object will not move any longer.
	/// </summary>
	Stop,
	
	/// <summary> 
	/// Self explanatory, makes objects loop over and over.
	/// </summary>
	Loop,
	
	/// <summary>
	/// Will move to a specified object and continue following the new path,
	/// it's useful to make objects change direction through level design.
	/// </summary>
	Next
}
