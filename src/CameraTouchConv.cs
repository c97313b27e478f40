using UnityEngine;
using UnityScript;
public class CameraTouchConv : MonoBehaviour // public 
{
	public LayerMask RaycastMask; // public
	private int TouchIndex; // private

	#region UnityScript
	public virtual void Update()
	{
		if(((Input.touchCount > 0))){
			// TouchIndex is a field and is reset only after the loop, so every touch of this frame
			// is visited once per Update.
			while(((TouchIndex < Input.touches.Length))){
				RaycastHit hit;
				hit=new RaycastHit();
				// Casts from the camera's own position along the touch ray direction, so the ray
				// starts at the camera, not at the near-plane point of the touch.
				if(((Physics.Raycast(transform.position,camera.ScreenPointToRay(Input.GetTouch(TouchIndex).position).direction,out hit,float.PositiveInfinity,RaycastMask)))){
					hit.transform.gameObject.SendMessage("OnTouchStay");
					if((((Input.GetTouch(TouchIndex).phase == TouchPhase.Began)))) { hit.transform.gameObject.SendMessage("OnTouchDown"); }
					if((((Input.GetTouch(TouchIndex).phase == TouchPhase.Ended) || (Input.GetTouch(TouchIndex).phase == TouchPhase.Canceled)))) { hit.transform.gameObject.SendMessage("OnTouchUp"); }
				}
				
				TouchIndex++;
			}
			if(((TouchIndex >= Input.touches.Length))) { TouchIndex = 0; }
		}
	}
	#endregion
}
