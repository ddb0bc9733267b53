/*
 * Enums for tween play direction and disable or enable conditions; negative values mean reverse.
 */
namespace AnimationOrTween {

	public enum Direction {
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum DisableCondition {
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition {
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
