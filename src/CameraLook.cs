/*
 * Rotates the camera's local yaw and pitch from either touch drags or mouse movement. Start picks
 * the input mode from the device type unless AutoCheck is off. On handheld devices it turns only
 * when exactly TouchCount fingers are down, reading the last touch's delta. On desktop it turns
 * while Key is held, using the mouse delta since the previous frame; LateUpdate stores the mouse
 * position after Update has used it, which keeps that delta per frame. With FOVDepends, the turn
 * rate scales with the current field of view over DefaultFOV.
 */
using UnityEngine;
[System.Serializable]
public class CameraLook : MonoBehaviour
{
    /// <summary>
    /// Mouse position recorded in the previous LateUpdate. It is zero before the first LateUpdate,
    /// so the first desktop delta equals the full mouse position.
    /// </summary>
    private Vector2 MousePositionBuffer;
    public Vector2 DeltaMousePosition;
    public bool IsHandheld;
    public bool AutoCheck = true;
    public bool FOVDepends;
    public float DefaultFOV = 60;
    public float FOVDiff;
    public float DesktopSensitivity = 1;
    public float HandheldSensitivity = 1;
    /// <summary>
    /// Number of fingers that must be down; GetTouch(TouchCount - 1) reads the last of them, so the
    /// value must be at least 1.
    /// </summary>
    public int TouchCount = 1;
    public KeyCode Key;

    public virtual void Start()
    {
        if (AutoCheck)
        {
            if ((SystemInfo.deviceType == DeviceType.Handheld))
            {
                IsHandheld = true;
            }
            else
            {
                IsHandheld = false;
            }
        }
    }

    public virtual void Update()
    {
        if (IsHandheld)
        {
            if ((Input.touchCount == TouchCount))
            {
                if (FOVDepends)
                {
                    // A horizontal drag turns yaw. The factor camera.fov/DefaultFOV is 0.5 at fov
                    // 30 with the default of 60, so zoomed-in views turn more slowly.
                    float AngleVertical = (transform.localRotation.eulerAngles.y + ((Input.GetTouch((TouchCount - 1)).deltaPosition.x * HandheldSensitivity) * (camera.fov / DefaultFOV)));
                    Quaternion RotatorVertical = transform.localRotation;
                    Vector3 EulersVertical = RotatorVertical.eulerAngles;
                    EulersVertical.y = AngleVertical;
                    RotatorVertical.eulerAngles = EulersVertical;
                    transform.localRotation = RotatorVertical;
                    // Starts from the rotation just written, then adds pitch. An upward drag
                    // (positive y) lowers x, which tilts the view up.
                    float AngleHorizontal = (transform.localRotation.eulerAngles.x + ((-Input.GetTouch((TouchCount - 1)).deltaPosition.y * HandheldSensitivity) * (camera.fov / DefaultFOV)));
                    Quaternion RotatorHorizontal = transform.localRotation;
                    Vector3 EulersHorizontal = RotatorHorizontal.eulerAngles;
                    EulersHorizontal.x = AngleHorizontal;
                    RotatorHorizontal.eulerAngles = EulersHorizontal;
                    transform.localRotation = RotatorHorizontal;
                }
                else
                {
                    // Same as above without FOV scaling: a 10-pixel drag with sensitivity 1 turns
                    // 10 degrees.
                    float AngleVertical = (transform.localRotation.eulerAngles.y + (Input.GetTouch((TouchCount - 1)).deltaPosition.x * HandheldSensitivity));
                    Quaternion RotatorVertical = transform.localRotation;
                    Vector3 EulersVertical = RotatorVertical.eulerAngles;
                    EulersVertical.y = AngleVertical;
                    RotatorVertical.eulerAngles = EulersVertical;
                    transform.localRotation = RotatorVertical;
                    float AngleHorizontal = (transform.localRotation.eulerAngles.x + (-Input.GetTouch((TouchCount - 1)).deltaPosition.y * HandheldSensitivity));
                    Quaternion RotatorHorizontal = transform.localRotation;
                    Vector3 EulersHorizontal = RotatorHorizontal.eulerAngles;
                    EulersHorizontal.x = AngleHorizontal;
                    RotatorHorizontal.eulerAngles = EulersHorizontal;
                    transform.localRotation = RotatorHorizontal;
                }
            }
        }
        else
        {
            // The delta is computed every frame even while Key is up, because LateUpdate refreshes
            // the buffer each frame. Pressing Key again therefore causes no jump.
            DeltaMousePosition = (Input.mousePosition - ((Vector3)MousePositionBuffer));
            if (Input.GetKey(Key))
            {
                if (FOVDepends)
                {
                    float AngleVertical = (transform.localRotation.eulerAngles.y + ((DeltaMousePosition.x * DesktopSensitivity) * (camera.fov / DefaultFOV)));
                    Quaternion RotatorVertical = transform.localRotation;
                    Vector3 EulersVertical = RotatorVertical.eulerAngles;
                    EulersVertical.y = AngleVertical;
                    RotatorVertical.eulerAngles = EulersVertical;
                    transform.localRotation = RotatorVertical;
                    float AngleHorizontal = (transform.localRotation.eulerAngles.x + ((-DeltaMousePosition.y * DesktopSensitivity) * (camera.fov / DefaultFOV)));
                    Quaternion RotatorHorizontal = transform.localRotation;
                    Vector3 EulersHorizontal = RotatorHorizontal.eulerAngles;
                    EulersHorizontal.x = AngleHorizontal;
                    RotatorHorizontal.eulerAngles = EulersHorizontal;
                    transform.localRotation = RotatorHorizontal;
                }
                else
                {
                    float AngleVertical = (transform.localRotation.eulerAngles.y + (DeltaMousePosition.x * DesktopSensitivity));
                    Quaternion RotatorVertical = transform.localRotation;
                    Vector3 EulersVertical = RotatorVertical.eulerAngles;
                    EulersVertical.y = AngleVertical;
                    RotatorVertical.eulerAngles = EulersVertical;
                    transform.localRotation = RotatorVertical;
                    float AngleHorizontal = (transform.localRotation.eulerAngles.x + (-DeltaMousePosition.y * DesktopSensitivity));
                    Quaternion RotatorHorizontal = transform.localRotation;
                    Vector3 EulersHorizontal = RotatorHorizontal.eulerAngles;
                    EulersHorizontal.x = AngleHorizontal;
                    RotatorHorizontal.eulerAngles = EulersHorizontal;
                    transform.localRotation = RotatorHorizontal;
                }
            }
        }
    }

    public virtual void LateUpdate()
    {
        // Only desktop mode reads the buffer.
        if ((IsHandheld != true))
        {
            MousePositionBuffer = Input.mousePosition;
        }
    }

    public virtual void Main()
    {
    }
}
