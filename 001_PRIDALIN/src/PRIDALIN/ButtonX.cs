using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// A button's collider: ButtonXExtension.ProcessInput tells it of the press and of the release;
	/// a release that counts as a click calls the pressing screen's action method.
	/// </summary>
	public class ButtonX : MonoBehaviour
	{
		ButtonClickAnimationData pressedBy;

		void ButtonOnClickEnter(ButtonClickAnimationData data)
		{
			pressedBy = data;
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
