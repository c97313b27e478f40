/*
 * Moves a camera rig to follow a Target. Two-finger drags orbit the rig by the average of both
 * touch deltas, one finger on an object tagged Followable makes it the target, and three fingers
 * return to DefaultTarget. Each physics step a ray from the rig toward MainCamera pulls the camera
 * in to 0.2 short of any hit within 5 units, or otherwise sets its local z to 5. The rig's
 * position and rotation are then smoothed toward the target.
 */
using UnityEngine;
[System.Serializable]
public class TouchCameraControl : MonoBehaviour
{
    public Transform Target;
    public Transform DefaultTarget;
    public Camera MainCamera;
    public float Speed;
    public bool DoSyncRotation;
    public bool DoSyncPosition;
    public Vector3 velocity = Vector3.zero;
    public bool Smart;
    public float TargetVelocity = 1;
    public float TargetVelocityCalculator;
    public Vector3 TargetBuff1;
    public Vector3 TargetBuff2;
    public LayerMask CameraDebugRaycastMask;

    public virtual void Update()
    {
        if ((Input.touchCount == 2))
        {
            // Pitch changes by the mean vertical delta of both fingers; the next step does the
            // same for yaw with the mean horizontal delta.
            float Angle = (transform.rotation.eulerAngles.x + ((Input.GetTouch(0).deltaPosition.y + Input.GetTouch(1).deltaPosition.y) / 2f));
            Quaternion Rot = transform.rotation;
            Vector3 Eulers = Rot.eulerAngles;
            Eulers.x = Angle;
            Rot.eulerAngles = Eulers;
            transform.rotation = Rot;
            Angle = (transform.rotation.eulerAngles.y + ((Input.GetTouch(0).deltaPosition.x + Input.GetTouch(1).deltaPosition.x) / 2f));
            Rot = transform.rotation;
            Eulers = Rot.eulerAngles;
            Eulers.y = Angle;
            Rot.eulerAngles = Eulers;
            transform.rotation = Rot;
        }
        if ((Input.touchCount == 1))
        {
            RaycastHit Hit = new RaycastHit();
            Ray RayPos = MainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(RayPos, out Hit))
            {
                Debug.DrawLine(RayPos.origin, Hit.point);
                if ((Hit.transform.tag == "Followable"))
                {
                    Target = Hit.transform;
                }
            }
        }
        if ((Input.touchCount == 3))
        {
            Target = DefaultTarget;
        }
    }

    public virtual void FixedUpdate()
    {
        RaycastHit Hit = new RaycastHit();
        // The direction is the normalised vector from the rig to the camera, and the ray runs at
        // most 5 units against CameraDebugRaycastMask.
        if (Physics.Raycast(transform.position, ((MainCamera.transform.position - transform.position) / Vector3.Distance(MainCamera.transform.position, transform.position)), out Hit, 5, CameraDebugRaycastMask))
        {
            // A hit at 3 units puts the camera at local z 2.8.
            float BuffZ = (Hit.distance - 0.2f);
            Vector3 Pos = MainCamera.transform.localPosition;
            Pos.z = BuffZ;
            MainCamera.transform.localPosition = Pos;
        }
        else
        {
            Vector3 Pos = MainCamera.transform.localPosition;
            Pos.z = 5;
            MainCamera.transform.localPosition = Pos;
        }
        // Smart mode samples how far the target moved over two steps, adding 0.1 so TargetVelocity
        // is never zero; it then divides the damping time. Without Smart it keeps its value, 1 by
        // default.
        if (Smart)
        {
            // At 0.5 per step, TargetBuff1 is refreshed every second step, so TargetVelocity
            // alternates between one and two steps of target travel.
            TargetVelocityCalculator += 0.5f;
            TargetBuff2 = Target.transform.position;
            TargetVelocity = (Vector3.Distance(TargetBuff1, TargetBuff2) + 0.1f);
            if ((TargetVelocityCalculator >= 1))
            {
                TargetBuff1 = Target.transform.position;
                TargetVelocityCalculator = 0;
            }
        }
        if (DoSyncPosition)
        {
            // The damping time is 5/Speed/TargetVelocity: Speed 5 with TargetVelocity 1 gives 1
            // second, and a faster-moving target shortens it.
            transform.position = Vector3.SmoothDamp(transform.position, Target.position, ref velocity, (5f / Speed / TargetVelocity));
        }
        if (DoSyncRotation)
        {
            // Each step the Slerp covers 0.2/Speed of the remaining angle, so Speed 2 closes 10%.
            transform.rotation = Quaternion.Slerp(transform.rotation, Target.rotation, (0.2f / Speed));
        }
    }

    public virtual void Main()
    {
    }
}
