using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// A button's collider: ButtonXExtension.ProcessInput tells it of the press and of the release;
	/// a release that counts as a click calls the pressing screen's action method (a "_TouchDown" action, the press).
	/// </summary>
	public class ButtonX : MonoBehaviour
	{
		ButtonClickAnimationData pressedBy;

		void ButtonOnClickEnter(ButtonClickAnimationData data)
		{
			pressedBy = data;
			// A "_TouchDown" action acts on the press itself (a drag or a held press starts there), not on the click.
			if(data != null && data.reference && data.methodToCall.EndsWith("_TouchDown"))
			{
				pressedBy = null;
				ButtonXExtension.PlayButtonClickSound();
				data.reference.Invoke(data.methodToCall, 0);
			}
		}

		void ButtonOnClickExit(bool isClick)
		{
			ButtonClickAnimationData data = pressedBy;
			pressedBy = null;
			if(!isClick || data == null || !data.reference)
				return;
			ButtonXExtension.PlayButtonClickSound();
			// Invoked by name with no delay, so a private handler is reached as well.
			data.reference.Invoke(data.methodToCall, 0);
		}
	}
}
