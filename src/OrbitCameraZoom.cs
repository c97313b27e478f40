/*
 * Orbit camera distance control: keeps the camera at Zoom from this pivot, or uses it as field of
 * view, with mouse wheel or two-finger pinch changing Zoom. Each Update first casts from the pivot
 * toward the camera, so a collider in between shortens the applied CurrentZoom to just before it.
 * LateUpdate stores the pinch distance, and the next Update compares against it. MinZoom, MaxZoom
 * and Zoom default to 2.5, 250 and 5.
 */
using System;
using UnityEngine;

[Serializable]
public class OrbitCameraZoom : MonoBehaviour
{
	public bool		FOVZoom;
	public float	MinZoom;
	public float	MaxZoom;
	public Transform	CameraTransform;
	public bool		IsHandheld;
	public bool		AutoCheck;
	public LayerMask RayMask;
	public float	Zoom;
	private float	CurrentZoom;
	private float	DeltaDistance;
	private float	DistanceBuffer;
	
	public OrbitCameraZoom()
	{
		MinZoom = 2.5f;
		MaxZoom = 250;
		AutoCheck = true;
		Zoom = 5;
	}
	
	public virtual void Start ()
	{
		if (AutoCheck == true)
			IsHandheld = SystemInfo.deviceType == DeviceType.Handheld;
	}
	
	public virtual void Update ()
	{
		var hit = new RaycastHit();
		// Casts from the pivot outward toward the camera, as far as Zoom and the 0.3 clearance, to find
		// what lies between.
		var ray = new Ray(CameraTransform.position + -(CameraTransform.position - transform.position), (CameraTransform.position - transform.position));
		
		if (Physics.Raycast(ray, out hit, Zoom + 0.3F, RayMask) == true)
		{
			// The 0.3 clearance keeps the camera just short of the hit surface instead of on it.
			CurrentZoom = hit.distance - 0.3f;
			Debug.DrawLine(transform.position, hit.point);
		}
		else
			CurrentZoom = Zoom;
		
		if (IsHandheld == true)
		{
			if (Input.touchCount == 2)
			{
				// DistanceBuffer holds the finger distance from the previous frame's LateUpdate,
				// so fingers moving closer give a positive delta and zoom out.
				DeltaDistance = DistanceBuffer - Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
				
				if (Input.GetTouch(1).phase == TouchPhase.Moved)
					if (Zoom + DeltaDistance * (0.0025f * Zoom) > MinZoom && Zoom + DeltaDistance * (0.0025f * Zoom) < MaxZoom)
						Zoom += DeltaDistance * (0.0025f * Zoom);
			}
			else
				DeltaDistance = 0;
		}
		else
			if (Zoom - Input.GetAxis("ScrollWheel") * (0.01f * Zoom) > MinZoom && Zoom - Input.GetAxis("ScrollWheel") * (0.01f * Zoom) < MaxZoom)
				Zoom -= Input.GetAxis("ScrollWheel") * (0.01f * Zoom);
		
		// In FOV mode CurrentZoom is used directly as the field of view in degrees; otherwise it
		// is the camera's local distance behind the pivot.
		if (FOVZoom == true)
			CameraTransform.camera.fov = CurrentZoom;
		else
		{
			var newPos = CameraTransform.localPosition;
			newPos.z = -CurrentZoom;
			CameraTransform.localPosition = newPos;
		}
	}

    public virtual void LateUpdate()
    {
		// Runs after Update, so the stored distance is read by the next frame's Update; with other
		// than two touches it is cleared to 0.
		if (IsHandheld == true)
		{
			if (Input.touchCount == 2)
				DistanceBuffer = Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
			else
				DistanceBuffer = 0;
		}
    }

    public virtual void Main()
    {
    }
}
