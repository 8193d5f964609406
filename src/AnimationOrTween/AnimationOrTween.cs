using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// Active animation's play direction.
/// </summary>

public enum Direction
{
	/// <summary>
	/// Reverse and Forward carry the sign of play direction, and Toggle is 0.
	/// </summary>
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

/// <summary>
/// Enabled animation's conditions.
/// </summary>

public enum EnableCondition
{
	DoNothing = 0,
	EnableThenPlay = 1,
}

/// <summary>
/// Disabled animation's conditions.
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// The signs match Direction: -1 for reverse, 1 for forward, 0 for neither.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

/// <summary>
/// UI button trigger conditions.
/// </summary>

public enum Trigger
{
	/// <summary>
	/// Unity serializes enums as their integer values, so inserting a member shifts saved settings.
	/// </summary>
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
}
