namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the tween should happen in.
	/// </summary>
	
	public enum Direction
	{
		/// <summary>
		/// The sign gives the direction; Toggle is zero.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	
	/// <summary>
	/// Conditions for disabling an object.
	/// </summary>
	
	public enum DisableCondition
	{
		/// <summary>
		/// Values match Direction: -1 disables after Reverse, 1 after Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
	
	
	/// <summary>
	/// Conditions for enabling an object before playing.
	/// </summary>
	
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
