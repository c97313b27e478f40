/*
 * Drives a camera pivot that follows a chosen target and keeps its child camera from clipping into
 * geometry. Update reads the mouse buttons. The right button enables a CameraLook component while
 * it is held. A left click picks a Followable object as the target, and releasing the middle
 * button restores DefaultTarget. FixedUpdate first sets the camera's local z from a raycast. Then,
 * when enabled, it eases the pivot's position and rotation toward Target, and Smart mode shortens
 * the position smoothing time as the target moves faster.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraControl : MonoBehaviour
{
	public Transform Target;

	public Transform DefaultTarget;

	public Camera MainCamera;

	public float Speed;

	public bool DoSyncRotation;

	public bool DoSyncPosition;

	public Vector3 velocity;

	public bool Smart;

	public float TargetVelocity;

	public float TargetVelocityCalculator;

	public Vector3 TargetBuff1;

	public Vector3 TargetBuff2;

	public LayerMask CameraDebugRaycastMask;

	public CameraControl()
	{
		velocity = Vector3.zero;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("mouse 1")) {
			(gameObject.GetComponent("CameraLook") as MonoBehaviour).enabled = true;
		}
		if (Input.GetKeyUp("mouse 1")) {
			(gameObject.GetComponent("CameraLook") as MonoBehaviour).enabled = false;
		}
		if (Input.GetKeyDown("mouse 0")) {
			RaycastHit hit = default(RaycastHit);
			Ray ray = MainCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				Debug.DrawLine(ray.origin, hit.point);
				// Only objects tagged Followable become targets; clicks on anything else leave
				// Target unchanged.
				if (hit.transform.tag == "Followable") Target = hit.transform;
			}
		}
		if (Input.GetKeyUp("mouse 2")) Target = DefaultTarget;
	}

	public virtual void FixedUpdate()
	{
		RaycastHit hit = default(RaycastHit);
		float distance;
		Vector3 localPosition;
		// Casts from the pivot toward the camera for at most 5 units against
		// CameraDebugRaycastMask. The difference divided by the distance is the unit direction.
		if (Physics.Raycast(transform.position, (MainCamera.transform.position - transform.position) / Vector3.Distance(MainCamera.transform.position, transform.position), out hit, 5, CameraDebugRaycastMask)) {
			// The camera sits 0.2 short of the hit: a wall at 3 puts it at local z 2.8. With no
			// hit it returns to 5.
			distance = hit.distance - 0.2f;
			localPosition = MainCamera.transform.localPosition;
			localPosition.z = distance;
			MainCamera.transform.localPosition = localPosition;
		} else {
			localPosition = MainCamera.transform.localPosition;
			localPosition.z = 5;
			MainCamera.transform.localPosition = localPosition;
		}
		if (Smart) {
			// The counter gains 0.5 per fixed step, so TargetBuff1 is refreshed every second step.
			// TargetVelocity is the distance moved since that refresh, plus 0.1.
			TargetVelocityCalculator += 0.5f;
			TargetBuff2 = Target.transform.position;
			TargetVelocity = Vector3.Distance(TargetBuff1, TargetBuff2) + 0.1f;
			if (!(TargetVelocityCalculator < 1)) {
				TargetBuff1 = Target.transform.position;
				TargetVelocityCalculator = 0;
			}
		}
		// The smooth time is 5 / Speed / TargetVelocity. With Speed 1 and a target that moved 0.4,
		// this gives 5 / 0.5 = 10, so a faster target is followed more tightly.
		if (DoSyncPosition) transform.position = Vector3.SmoothDamp(transform.position, Target.position, ref velocity, 5 / Speed / TargetVelocity);
		if (DoSyncRotation) transform.rotation = Quaternion.Slerp(transform.rotation, Target.rotation, 0.2f / Speed);
	}

	public virtual void Main()
	{
	}
}
