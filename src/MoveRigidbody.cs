using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drags rigidbodies by setting their velocity toward a point along the pointer ray, at the grab
/// distance from this camera.
/// </summary>
[Serializable]
public class MoveRigidbody : MonoBehaviour
{
	public LayerMask 				RaycastMask;
	public bool		 				IsHandheld;
	public bool		 				AutoCheck;
	public float	 				Strength;
	private float					Distance;
	private int						TouchArray;
	/// <summary>
	/// Holds one grabbed body per touch index.
	/// </summary>
	private List<Rigidbody>			Currents; 
	private GameObject				Mover;
	private Rigidbody				Current;
	
	public MoveRigidbody()
	{
		AutoCheck = true;		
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
		var body = new RaycastHit();
		
		if (IsHandheld == true)
		{			
			if (Input.touchCount > 0)
			{
				// TouchArray is a field that resumes from its last value and is reset after the
				// loop.
				for (; TouchArray < Input.touches.Length; TouchArray++)
				{
					if (Physics.Raycast(camera.transform.position, camera.ScreenPointToRay(Input.GetTouch(TouchArray).position).direction, out body, Mathf.Infinity, RaycastMask))
						if (Input.GetTouch(TouchArray).phase == TouchPhase.Began)
							if (body.rigidbody != null)
							{
								// Grabbed bodies are made non-kinematic so velocity moves them.
								body.rigidbody.isKinematic = false;
								// Touches that grabbed nothing hold an empty place, so each body stays at its
								// touch's index.
								while (Currents.Count < TouchArray) Currents.Add(null);
								Currents.Insert(TouchArray, body.rigidbody);
								// One Distance is shared by all touches, so the latest grab sets
								// it for every touch.
								Distance = Vector3.Distance(transform.position, body.transform.position);
							}
						
					if (Currents.Count > TouchArray && Currents[TouchArray] != null)
						Currents[TouchArray].velocity = ((transform.position + (camera.ScreenPointToRay(Input.GetTouch(TouchArray).position).direction * Distance)) - Currents[TouchArray].transform.position) * Strength;
					
					if (Input.GetTouch(TouchArray).phase == TouchPhase.Ended || Input.GetTouch(TouchArray).phase == TouchPhase.Canceled)
						if (Currents.Count > TouchArray)
							Currents.Remove(Currents[TouchArray]);
				}
				
				if (TouchArray >= Input.touches.Length)
					TouchArray = 0;
			}
		}
		else
		{
			// Holding the button keeps the body following. A new body is picked only on the frame
			// of the press.
			if (Input.GetKey("mouse 0"))
				if (Physics.Raycast(camera.transform.position, camera.ScreenPointToRay(Input.mousePosition).direction, out body, Mathf.Infinity, RaycastMask))
					if (Input.GetKeyDown("mouse 0"))
						if (body.rigidbody != null)
						{
							body.rigidbody.isKinematic = false;
							Current = body.rigidbody;
							Distance = Vector3.Distance(transform.position, body.transform.position);
						}
			
			if (Current != null)
				if (!Current.isKinematic)
					Current.velocity = ((transform.position + (camera.ScreenPointToRay(Input.mousePosition).direction * Distance)) - Current.transform.position) * Strength;
			
			// Releasing clears the reference, but the body stays non-kinematic.
			if (Input.GetKeyUp("mouse 0"))
				if (Current != null)
					Current = null;
		}
	}

	public virtual void Main ()
	{		
	}
}
