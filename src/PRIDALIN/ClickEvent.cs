/*
 * Tints an attached TextMesh blue while it is pressed and black on release. A click completed over
 * the collider invokes the method named in SetListener on the listener.
 */
using UnityEngine;

namespace PRIDALIN{
	public class ClickEvent : MonoBehaviour
	{
		MonoBehaviour listner;
		string methodToCall;
		TextMesh myTextMesh;
		
		public ClickEvent(){}
		
		void Start()
		{
			myTextMesh=GetComponent<TextMesh>();
		}

		public void SetListener(MonoBehaviour _listner,string method)
		{
			listner=_listner;
			methodToCall=method;
		}
		
		void OnMouseDown()
		{
			if(myTextMesh)
			{
				myTextMesh.color=Color.blue;
			}
		}
		
		void OnMouseUp()
		{
			if(myTextMesh)			
			{
				myTextMesh.color=Color.black;
			}
		}
		
		void OnMouseUpAsButton()
		{
			listner.Invoke(methodToCall,0);			
		}
	}
}
