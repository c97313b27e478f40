/*
 * Lets the player grab rigidbodies with the mouse or with touches and pull them along the
 * pointer's ray. Rays from the camera on this object, filtered by RaycastMask, pick a body;
 * grabbing makes it non-kinematic and stores its distance from this object. Each frame a held body
 * gets a velocity toward the point at that distance along the pointer's ray, scaled by Strength.
 * Touches keep one body per touch index in Currents; the mouse uses Current.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MoveRigidbody : MonoBehaviour
{
	public LayerMask 				RaycastMask;
	public bool		 				IsHandheld;
	public bool		 				AutoCheck;
	public float	 				Strength;
	/// <summary>
	/// One shared value set by the most recent grab, so all touch-held bodies use the same
	/// distance.
	/// </summary>
	private float					Distance;
	private int						TouchIndex;
	private List<Rigidbody>			Currents; 
	private GameObject				Mover;
	private Rigidbody				Current;
	
	public MoveRigidbody()
	{
		AutoCheck = true;		
		// With Distance 10 and a body 2 units short of its target point, Strength 5 gives a speed
		// of 10 toward that point.
		Strength = 5;
		Currents = new List<Rigidbody>();
	}
	
	public virtual void Start ()
	{
		if (AutoCheck == true)
			IsHandheld = SystemInfo.deviceType == DeviceType.Handheld;
	}

	public virtual void Update () 
	{
		var hit = new RaycastHit();
		
		if (IsHandheld == true)
		{			
			if (Input.touchCount > 0)
			{
				// TouchIndex is a field that resumes from its last value and is reset after the
				// loop.
				for (; TouchIndex < Input.touches.Length; TouchIndex++)
				{
					// A body is only grabbed on the touch's Began phase, but bodies already held
					// keep following on later phases.
					if (Physics.Raycast(camera.transform.position, camera.ScreenPointToRay(Input.GetTouch(TouchIndex).position).direction, out hit, Mathf.Infinity, RaycastMask))
						if (Input.GetTouch(TouchIndex).phase == TouchPhase.Began)
							if (hit.rigidbody != null)
							{
								hit.rigidbody.isKinematic = false;
								// Touches that grabbed nothing hold an empty place, so each body stays at its
								// touch's index.
								while (Currents.Count < TouchIndex) Currents.Add(null);
								Currents.Insert(TouchIndex, hit.rigidbody);
								Distance = Vector3.Distance(transform.position, hit.transform.position);
							}
						
					if (Currents.Count > TouchIndex && Currents[TouchIndex] != null)
						Currents[TouchIndex].velocity = ((transform.position + (camera.ScreenPointToRay(Input.GetTouch(TouchIndex).position).direction * Distance)) - Currents[TouchIndex].transform.position) * Strength;
					
					// Removal shifts the later entries of Currents down by one.
					if (Input.GetTouch(TouchIndex).phase == TouchPhase.Ended || Input.GetTouch(TouchIndex).phase == TouchPhase.Canceled)
						if (Currents.Count > TouchIndex)
							Currents.Remove(Currents[TouchIndex]);
				}
				
				if (TouchIndex >= Input.touches.Length)
					TouchIndex = 0;
			}
		}
		else
		{
			// The ray is cast while the button is held, but a body is grabbed only on the frame
			// the button goes down.
			if (Input.GetKey("mouse 0"))
				if (Physics.Raycast(camera.transform.position, camera.ScreenPointToRay(Input.mousePosition).direction, out hit, Mathf.Infinity, RaycastMask))
					if (Input.GetKeyDown("mouse 0"))
						if (hit.rigidbody != null)
						{
							hit.rigidbody.isKinematic = false;
							Current = hit.rigidbody;
							Distance = Vector3.Distance(transform.position, hit.transform.position);
						}
			
			// The body is pulled only while non-kinematic; bodies stay non-kinematic after
			// release.
			if (Current != null)
				if (!Current.isKinematic)
					Current.velocity = ((transform.position + (camera.ScreenPointToRay(Input.mousePosition).direction * Distance)) - Current.transform.position) * Strength;
			
			if (Input.GetKeyUp("mouse 0"))
				if (Current != null)
					Current = null;
		}
	}

	public virtual void Main ()
	{		
	}
}
