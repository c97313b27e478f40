using UnityEngine;
[System.Serializable]
public class CameraLook : MonoBehaviour
{
    private Vector2 MousePositionBuffer;
    public Vector2 DeltaMousePosition;
    public bool IsHandheld;
    public bool AutoCheck = true;
    public bool FOVDepends;
    public float DefaultFOV = 60;
    public float FOVDiff;
    public float DesktopSensitivity = 1;
    public float HandheldSensitivity = 1;
    public int TouchCount = 1;
    public KeyCode Key;

    public virtual void Start()
    {
        // With AutoCheck on, touch or mouse input is picked from the device type, overriding the
        // inspector value.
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
            // Only this exact number of touches rotates the view; the last of those touches drives
            // it.
            if ((Input.touchCount == TouchCount))
            {
                if (FOVDepends)
                {
                    // With FOVDepends on, the turn is scaled by fov/DefaultFOV, so a zoomed-in
                    // view turns slower: at fov 30 the rate is halved.
                    float AngleVertical = (transform.localRotation.eulerAngles.y + ((Input.GetTouch((TouchCount - 1)).deltaPosition.x * HandheldSensitivity) * (camera.fov / DefaultFOV)));
                    Quaternion RotatorVertical = transform.localRotation;
                    Vector3 EulersVertical = RotatorVertical.eulerAngles;
                    float _27 = EulersVertical.y = AngleVertical;
                    Vector3 _28 = RotatorVertical.eulerAngles = EulersVertical;
                    Quaternion _29 = transform.localRotation = RotatorVertical;
                    // Vertical drag is negated so that dragging up tilts the view up.
                    float AngleHorizontal = (transform.localRotation.eulerAngles.x + ((-Input.GetTouch((TouchCount - 1)).deltaPosition.y * HandheldSensitivity) * (camera.fov / DefaultFOV)));
                    Quaternion RotatorHorizontal = transform.localRotation;
                    Vector3 EulersHorizontal = RotatorHorizontal.eulerAngles;
                    float _30 = EulersHorizontal.x = AngleHorizontal;
                    Vector3 _31 = RotatorHorizontal.eulerAngles = EulersHorizontal;
                    Quaternion _32 = transform.localRotation = RotatorHorizontal;
                }
                else
                {
                    float AngleVertical = (transform.localRotation.eulerAngles.y + (Input.GetTouch((TouchCount - 1)).deltaPosition.x * HandheldSensitivity));
                    Quaternion RotatorVertical = transform.localRotation;
                    Vector3 EulersVertical = RotatorVertical.eulerAngles;
                    float _33 = EulersVertical.y = AngleVertical;
                    Vector3 _34 = RotatorVertical.eulerAngles = EulersVertical;
                    Quaternion _35 = transform.localRotation = RotatorVertical;
                    float AngleHorizontal = (transform.localRotation.eulerAngles.x + (-Input.GetTouch((TouchCount - 1)).deltaPosition.y * HandheldSensitivity));
                    Quaternion RotatorHorizontal = transform.localRotation;
                    Vector3 EulersHorizontal = RotatorHorizontal.eulerAngles;
                    float _36 = EulersHorizontal.x = AngleHorizontal;
                    Vector3 _37 = RotatorHorizontal.eulerAngles = EulersHorizontal;
                    Quaternion _38 = transform.localRotation = RotatorHorizontal;
                }
            }
        }
        else
        {
            // The mouse delta is measured from the position stored in LateUpdate, so the buffer
            // must be refreshed after every frame's Update.
            DeltaMousePosition = (Input.mousePosition - ((Vector3)MousePositionBuffer));
            // The mouse turns the view only while Key is held, but the delta is computed every
            // frame, so nothing jumps when the key is pressed.
            if (Input.GetKey(Key))
            {
                if (FOVDepends)
                {
                    float AngleVertical = (transform.localRotation.eulerAngles.y + ((DeltaMousePosition.x * DesktopSensitivity) * (camera.fov / DefaultFOV)));
                    Quaternion RotatorVertical = transform.localRotation;
                    Vector3 EulersVertical = RotatorVertical.eulerAngles;
                    float _39 = EulersVertical.y = AngleVertical;
                    Vector3 _40 = RotatorVertical.eulerAngles = EulersVertical;
                    Quaternion _41 = transform.localRotation = RotatorVertical;
                    float AngleHorizontal = (transform.localRotation.eulerAngles.x + ((-DeltaMousePosition.y * DesktopSensitivity) * (camera.fov / DefaultFOV)));
                    Quaternion RotatorHorizontal = transform.localRotation;
                    Vector3 EulersHorizontal = RotatorHorizontal.eulerAngles;
                    float _42 = EulersHorizontal.x = AngleHorizontal;
                    Vector3 _43 = RotatorHorizontal.eulerAngles = EulersHorizontal;
                    Quaternion _44 = transform.localRotation = RotatorHorizontal;
                }
                else
                {
                    float AngleVertical = (transform.localRotation.eulerAngles.y + (DeltaMousePosition.x * DesktopSensitivity));
                    Quaternion RotatorVertical = transform.localRotation;
                    Vector3 EulersVertical = RotatorVertical.eulerAngles;
                    float _45 = EulersVertical.y = AngleVertical;
                    Vector3 _46 = RotatorVertical.eulerAngles = EulersVertical;
                    Quaternion _47 = transform.localRotation = RotatorVertical;
                    float AngleHorizontal = (transform.localRotation.eulerAngles.x + (-DeltaMousePosition.y * DesktopSensitivity));
                    Quaternion RotatorHorizontal = transform.localRotation;
                    Vector3 EulersHorizontal = RotatorHorizontal.eulerAngles;
                    float _48 = EulersHorizontal.x = AngleHorizontal;
                    Vector3 _49 = RotatorHorizontal.eulerAngles = EulersHorizontal;
                    Quaternion _50 = transform.localRotation = RotatorHorizontal;
                }
            }
        }
    }

    public virtual void LateUpdate()
    {
        // Touch mode skips this because it reads per-touch deltas instead.
        if ((IsHandheld != true))
        {
            MousePositionBuffer = Input.mousePosition;
        }
    }

    public virtual void Main()
    {
    }
}
