using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// Helpers on the framework's own types.
	/// </summary>
	public static class GeneralExtension
	{
		/// <summary>
		/// Makes each axis of the curve one that TweenController can play: it runs over normalized
		/// time from (0,0) to (1,1). An axis with no curve or fewer than two keys (a curve left
		/// empty in a settings file) becomes the straight ramp; otherwise its first key is moved to
		/// (0,0) and its last to (1,1), keeping the keys between and all tangents.
		/// </summary>
		public static void CorrectThePRIDALINCurve(this PRIDALINAnimationCurve curve)
		{
			if(curve == null)
				return;
			AnimationCurve x = curve.Curve_X;
			AnimationCurve y = curve.Curve_Y;
			AnimationCurve z = curve.Curve_Z;
			// Axes that share one AnimationCurve still share it afterwards.
			curve.Curve_X = CorrectedCurve(x);
			curve.Curve_Y = y == x ? curve.Curve_X : CorrectedCurve(y);
			curve.Curve_Z = z == x ? curve.Curve_X : z == y ? curve.Curve_Y : CorrectedCurve(z);
		}

		static AnimationCurve CorrectedCurve(AnimationCurve axis)
		{
			if(axis == null || axis.keys.Length < 2)
			{
				return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
			}
			Keyframe[] keys = axis.keys;
			int last = keys.Length - 1;
			keys[0].time = 0f;
			keys[0].value = 0f;
			keys[last].time = 1f;
			keys[last].value = 1f;
			axis.keys = keys;
			return axis;
		}
	}
}
