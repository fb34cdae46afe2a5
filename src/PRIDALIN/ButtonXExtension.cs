/*
 * Turns left-mouse presses and releases into a button protocol sent by SendMessage to the collider
 * that a ray from the given camera hits within 100 units. A press stores the collider and screen
 * point, then sends ButtonOnClickEnter with a ButtonClickAnimationData made from the caller and
 * "Action_" plus the collider name. A release sends ButtonOnClickExit to that collider, with true
 * for a click and false otherwise. The press state is static, so every caller shares one press at
 * a time.
 */
using UnityEngine;

namespace PRIDALIN{
    public static class ButtonXExtension {

		static AudioClip btnClickSound ;
		static float volume ;

		public static bool DoLog = false;
		public static void PlayButtonClickSound()
		{
			if(btnClickSound)
			{
				SoundPlayer.Play2DSound(btnClickSound,volume);
			}
		}

		static Vector2 pointWhenMouseDown;
		static Collider objectHitted;
		/// <summary>
		/// Every raycast in ProcessInput overwrites this, on press or release, so lastHitInfo gives
		/// the most recent hit and not always the pressed object.
		/// </summary>
		static RaycastHit hitObject;

		public static RaycastHit lastHitInfo
		{
			get
			{
				return hitObject;
			}
		}
		
		public static void ProcessInput(this MonoBehaviour reference,Camera cam)
		{
			if(DoLog) Debug.Log("ProcessInput From : "+reference.name);
            bool MouseUp=InputX.GetMouseButtonUp(0);
            if( InputX.GetMouseButtonDown(0)) 
			{
                Ray mouseRay = cam.ScreenPointToRay(InputX.mousePosition);
				if (Physics.Raycast(mouseRay,out hitObject,100)) 
				{
					pointWhenMouseDown=InputX.mousePosition;
					objectHitted=hitObject.collider;
					objectHitted.SendMessage("ButtonOnClickEnter",new ButtonClickAnimationData(reference,"Action_"+objectHitted.name),SendMessageOptions.DontRequireReceiver);
				}
			}
			else if( MouseUp) 
			{
				Vector2 pointWhenMouseUp= InputX.mousePosition;
                Ray mouseRay = cam.ScreenPointToRay(pointWhenMouseUp);               
                if (Physics.Raycast(mouseRay,out hitObject,100)) 
				{
					Collider tmpCollider=hitObject.collider;
					// The match is by name, so any collider with the same name counts as the
					// pressed button.
					if(objectHitted && tmpCollider.name==objectHitted.name)
					{
						Vector2 vdiff=pointWhenMouseUp-pointWhenMouseDown;
						vdiff.x*=UI.inverseScreenWidth;
						vdiff.y*=UI.inverseScreenHeight;
						// The drag is scaled on each axis by UI's inverse width and height
						// factors; more than 0.02 on either axis turns the release into a
						// non-click.
						if(Mathf.Abs(vdiff.x) > 0.02f || Mathf.Abs(vdiff.y) > 0.02f)
							objectHitted.SendMessage("ButtonOnClickExit",false,SendMessageOptions.DontRequireReceiver);
						else
							objectHitted.SendMessage("ButtonOnClickExit",true,SendMessageOptions.DontRequireReceiver);
					}
					else if(objectHitted)
					{
						objectHitted.SendMessage("ButtonOnClickExit",false,SendMessageOptions.DontRequireReceiver);
					}
				}
				else if(objectHitted)
				{
					objectHitted.SendMessage("ButtonOnClickExit",false,SendMessageOptions.DontRequireReceiver);
				}
				// Clearing this means a later release with no recorded press sends nothing.
				objectHitted=null;		
			}
		}
	}
}
