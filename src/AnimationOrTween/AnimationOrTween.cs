namespace AnimationOrTween
{
	/// <summary>
	/// Direction to animate the tweens in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign matches the play direction, so Reverse and Forward can be negated to flip;
		/// Toggle is zero, meaning no fixed direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// When to disable (toggle game object's active state) the target.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction's signs, so a condition can be compared against the direction
		/// that just finished.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do if the target is disabled when it's time to play the tween.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// What will activate the tweens.
	/// </summary>

	public enum Trigger
	{
		OnClick,

		OnHover,

		OnPress,

		OnHoverTrue,

		OnHoverFalse,

		OnPressTrue,

		OnPressFalse,
	}
}
