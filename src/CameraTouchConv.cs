using UnityEngine;
using UnityScript;
public class CameraTouchConv : MonoBehaviour // public 
{
	public LayerMask RaycastMask; // public
	private int TouchArray; // private

	#region UnityScript
	public virtual void Update()
	{
		if(((Input.touchCount > 0))){
			// TouchArray is a field and is reset only after the loop, so every touch of this frame
			// is visited once per Update.
			while(((TouchArray < Input.touches.Length))){
				RaycastHit hit;
				hit=new RaycastHit();
				// Casts from the camera's own position along the touch ray direction, so the ray
				// starts at the camera, not at the near-plane point of the touch.
				if(((Physics.Raycast(transform.position,camera.ScreenPointToRay(Input.GetTouch(TouchArray).position).direction,out hit,float.PositiveInfinity,RaycastMask)))){
					hit.transform.gameObject.SendMessage("OnTouchStay");
					if((((Input.GetTouch(TouchArray).phase == TouchPhase.Began)))) { hit.transform.gameObject.SendMessage("OnTouchDown"); }
					if((((Input.GetTouch(TouchArray).phase == TouchPhase.Ended) || (Input.GetTouch(TouchArray).phase == TouchPhase.Canceled)))) { hit.transform.gameObject.SendMessage("OnTouchUp"); }
				}
				
				TouchArray++;
			}
			if(((TouchArray >= Input.touches.Length))) { TouchArray = 0; }
		}
	}
	#endregion
}
