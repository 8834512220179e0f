using UnityEngine;

/// <summary>
/// This helper class contains enumerations used by Tween and Animation classes.
/// </summary>

namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// The integer values carry the playback sign: -1 for reverse, 1 for forward, 0 for toggle.
	/// </summary>
	public enum Direction : int
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// Signs match Direction: -1 disables after reverse play, 1 after forward.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
