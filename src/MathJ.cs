/// <summary>
/// Small maths helpers for the scripts.
/// </summary>
public static class MathJ {

	/// <summary>
	/// The step that brings current toward target: subtracting it each frame closes 1/factor of the
	/// remaining gap.
	/// </summary>
	public static float SmoothValue(float current, float target, float factor) {
		return (current - target) / factor;
	}
}
