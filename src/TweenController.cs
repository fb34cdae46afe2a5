/*
 * Moves one Transform property (position, local position, Euler angles, local Euler angles or
 * local scale) from its current value toward To over timeLength seconds, shaped per axis by
 * curves. InitAnimation builds scaled curve copies, then after Delay InitAnimationDelay reads the
 * start value and enables the component, and Update writes the eased value each frame. When a leg
 * ends the value is snapped to To; with Repeat the direction flips, otherwise the component goes
 * to Animation2D.DeactivateAndAddToPool, as it also does when the transform is gone.
 */
using UnityEngine;
using PRIDALIN;

public class TweenController : MonoBehaviour
{
	[HideInInspector]
	public Transform objTransform;
	[HideInInspector]
	public Vector3 To;
	[HideInInspector]
	public PRIDALIN.Animation2D.AnimationMode  animationMode;
	[HideInInspector]
	public bool Repeat;
	[HideInInspector]
	public float Delay;
	
	[HideInInspector]
	public float timeLength;
	
	/// <summary>
	/// Multipliers for each axis curve's interior key values, applied by SpeedCurve.
	/// </summary>
	[HideInInspector]
	public Vector3 DeviationOfEachCoordinate;
	
	[HideInInspector]
	public PRIDALINAnimationCurve pridalinAnimationCurve;
	private PRIDALINAnimationCurve _pridalinAnimationCurve;
	
    private bool isAnimationGoingReverse = false;
	private float Loops = 0;
	private Vector3 animationStepXYZ = Vector3.zero;
	
	/// <summary>
	/// Copies curve, scaling every key except the first and last by deviation, so end points stay
	/// fixed and only the path between bends. Example: values 0, 0.5, 1 with deviation 2 become 0,
	/// 1, 1. Curves with one or two keys are copied unscaled.
	/// </summary>
	public AnimationCurve SpeedCurve(AnimationCurve curve, float deviation)
	{
		AnimationCurve retAnim = new AnimationCurve();
		Keyframe[] theNewKeys = curve.keys;
		Keyframe[] neKeys1 = new Keyframe[theNewKeys.Length];
		
		for (int i = 0, len = theNewKeys.Length; i < len; i++) 
		{
			neKeys1[i] = theNewKeys[i];
			if(i >= 1 && i < len-1)
				neKeys1[i].value = theNewKeys[i].value * deviation;
		}
		retAnim.keys = neKeys1;
		return retAnim;
	}
	
	public void InitAnimation()
	{
		// Disabled so Update does not run on stale state during Delay.
		enabled = false;
		if(_pridalinAnimationCurve == null)
			_pridalinAnimationCurve = new PRIDALINAnimationCurve();
		_pridalinAnimationCurve.Curve_X = null;
		_pridalinAnimationCurve.Curve_Y = null;
		_pridalinAnimationCurve.Curve_Z = null;
		
		_pridalinAnimationCurve.Curve_X = SpeedCurve(pridalinAnimationCurve.Curve_X , DeviationOfEachCoordinate.x);
		_pridalinAnimationCurve.Curve_Y = SpeedCurve(pridalinAnimationCurve.Curve_Y , DeviationOfEachCoordinate.y);
		_pridalinAnimationCurve.Curve_Z = SpeedCurve(pridalinAnimationCurve.Curve_Z , DeviationOfEachCoordinate.z);
		// Stored as a reciprocal so Update multiplies; a timeLength of 0 makes it infinite.
		Inverse_timeLength = 1/timeLength;
			Invoke("InitAnimationDelay", Delay);
	}
	private float Inverse_timeLength;
	private float timeAnimationStarted;
	/// <summary>
	/// _TheStartPos is the leg's base; Update adds step times curve value to it per axis.
	/// </summary>
	void FindAnimationStep(Vector3 _from, Vector3 _to)
	{
		ActualFrom = _from;
		_TheStartPos = ActualFrom;
 		animationStepXYZ.x = _to.x - _from.x;
		animationStepXYZ.y = _to.y - _from.y;
		animationStepXYZ.z = _to.z - _from.z;		
	}
	private Vector3 _TheStartPos;
	private Vector3 ActualFrom;
	
	/// <summary>
	/// Angles above 180.9 become negative, so a tween from 350 to 10 runs from -10 to 10, a step of
	/// 20 rather than -340.
	/// </summary>
	float ChangeToMyFormatFloat(float angleOnly)
	{
		if(angleOnly > 180.9f)
			angleOnly = angleOnly - 360;
		return angleOnly;
	}
	
	
	Vector3 ChangeToMyFormat(Vector3 angleOnly)
	{
		angleOnly.x = ChangeToMyFormatFloat(angleOnly.x);
		angleOnly.y = ChangeToMyFormatFloat(angleOnly.y);
		angleOnly.z = ChangeToMyFormatFloat(angleOnly.z);
		return angleOnly;
	}
	
	/// <summary>
	/// Called by Invoke after Delay, so the start value includes any change made during the delay.
	/// Angle targets pass through the same conversion as the start, putting both in one range.
	/// </summary>
	void InitAnimationDelay()
	{
		if(!objTransform)
		{
			Animation2D.DeactivateAndAddToPool(this);
			return;
		}
		Vector3 zeroStart = Vector3.zero;
		Loops = 0;
		isAnimationGoingReverse = false;
		switch (animationMode) 
		{
		case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
			zeroStart = ChangeToMyFormat(objTransform.eulerAngles);
			break;
		case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
			zeroStart = ChangeToMyFormat(objTransform.localEulerAngles);
			break;
		case PRIDALIN.Animation2D.AnimationMode.Position:
			zeroStart = objTransform.position;
			break;
		case PRIDALIN.Animation2D.AnimationMode.LocalPosition:
			zeroStart = objTransform.localPosition;
			break;
		case PRIDALIN.Animation2D.AnimationMode.LocalScale:
			zeroStart = objTransform.localScale;
			break;
		}
		switch (animationMode) 
		{
		case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
		case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
			To = ChangeToMyFormat(To);
			break;
		}
		StartPosition = zeroStart;
		ActualTo = To;
		FindAnimationStep(zeroStart, To);
		enabled = true;
		timeAnimationStarted = Time.time;
	}
	private Vector3 StartPosition;
	private Vector3 ActualTo;
	void Update()
	{
		if(!objTransform)
		{
			Animation2D.DeactivateAndAddToPool(this);
			return;
		}
		Vector3 myPosition = Vector3.zero;
	
		switch (animationMode) 
		{
		case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
			myPosition = ChangeToMyFormat(objTransform.eulerAngles);
			break;
		case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
			myPosition = ChangeToMyFormat(objTransform.localEulerAngles);
			break;
		case PRIDALIN.Animation2D.AnimationMode.Position:
			myPosition = objTransform.position;
			break;
		case PRIDALIN.Animation2D.AnimationMode.LocalPosition:
			myPosition = objTransform.localPosition;
			break;
		case PRIDALIN.Animation2D.AnimationMode.LocalScale:
			myPosition = objTransform.localScale;
			break;
		}
		
		// Loops counts finished legs. Example: timeLength 2, 3 s elapsed, Loops 0 gives normTime
		// 1.5, so the leg ends; with Repeat, Loops becomes 1 and the new leg evaluates at 0.5.
		float RunningTime = Time.time - timeAnimationStarted;
		
		float normTime = RunningTime * Inverse_timeLength;
		if(normTime - Loops > 1)
		{
			switch (animationMode) 
			{
			case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
				objTransform.eulerAngles = To;
				break;
			case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
				objTransform.localEulerAngles = To;
				break;
			case PRIDALIN.Animation2D.AnimationMode.Position:
				objTransform.position = To;
				break;
			case PRIDALIN.Animation2D.AnimationMode.LocalPosition:
				objTransform.localPosition = To;
				break;
			case PRIDALIN.Animation2D.AnimationMode.LocalScale:
				objTransform.localScale = To;
				break;
			}
			// The next leg starts at ActualFrom, the last written value, and heads to
			// StartPosition or ActualTo in turn.
			if(Repeat)
			{
				Loops ++;
				if(!isAnimationGoingReverse)
				{
					isAnimationGoingReverse = true;
					To = StartPosition;
					FindAnimationStep(ActualFrom, To);
				}
				else
				{
					isAnimationGoingReverse = false;
					To = ActualTo;
					FindAnimationStep(ActualFrom, To);
				}
			}
			else 
			{
				Animation2D.DeactivateAndAddToPool(this);
				return;
			}
		}
		// ActualFrom follows every written value, which is where a reversal starts.
		float newTime = normTime - Loops;
		if(_pridalinAnimationCurve != null)
		{
			ActualFrom.x = myPosition.x = _TheStartPos.x + (animationStepXYZ.x * _pridalinAnimationCurve.Curve_X.Evaluate(newTime));
			ActualFrom.y = myPosition.y = _TheStartPos.y + (animationStepXYZ.y * _pridalinAnimationCurve.Curve_Y.Evaluate(newTime));
			ActualFrom.z = myPosition.z = _TheStartPos.z + (animationStepXYZ.z * _pridalinAnimationCurve.Curve_Z.Evaluate(newTime));
		}
		else
		{
			print("Animation Curve : _pridalinAnimationCurve is null at " + objTransform.name);
			Animation2D.DeactivateAndAddToPool(this);
			return;
		}
		switch (animationMode) 
		{
		case PRIDALIN.Animation2D.AnimationMode.EulerAngles:
			objTransform.eulerAngles = myPosition;
			break;
		case PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles:
			objTransform.localEulerAngles = myPosition;
			break;
		case PRIDALIN.Animation2D.AnimationMode.Position:
			objTransform.position = myPosition;
			break;
		case PRIDALIN.Animation2D.AnimationMode.LocalPosition:
			objTransform.localPosition = myPosition;
			break;
		case PRIDALIN.Animation2D.AnimationMode.LocalScale:
			objTransform.localScale = myPosition;
			break;
		}
	}
}
