using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// What a press on a button carries: the screen script that saw the press and the name of the
	/// method to call on it when the click completes.
	/// </summary>
	public class ButtonClickAnimationData
	{
		public MonoBehaviour reference;
		public string methodToCall;

		public ButtonClickAnimationData(MonoBehaviour _reference, string method)
		{
			reference = _reference;
			methodToCall = method;
		}
	}
}
