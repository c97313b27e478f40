/*
 * Exercises the camera, look, zoom and pointer scripts with scripted mouse, key and touch input:
 * Input and SystemInfo fields are set directly, Host.Frame runs the scene, and the checks read
 * transforms, fields and colours back. Cameras are built looking along -z so that the pointer at
 * 512, 384 is expected to cast along the view onto boxes placed on that axis. Walls go on layer 9,
 * where only scripts with the mask 1 << 9 meet them. Several tests trace the expected turn, zoom
 * or velocity from the input deltas.
 */
using UnityEngine;
using Xunit;

public class CameraInputTests : SceneTest
{
	// A camera at (0, y, z) looking along -z.
	private static Camera Eye(string name, float y, float z)
	{
		Camera eye = Make(name, 0, y, z).AddComponent<Camera>();
		eye.transform.rotation = Quaternion.Euler(0, 180, 0);
		return eye;
	}

	// A camera at local z under a pivot at the origin, as the orbit cameras hold it.
	private static Camera Rig(float z, out GameObject pivot)
	{
		Camera eye = Eye("Camera", 0, z);
		pivot = Make("Pivot");
		eye.transform.parent = pivot.transform;
		return eye;
	}

	/// <summary>
	/// The collider is what the scripts' raycasts can hit, and the layer lets a test put a wall on
	/// 9 to match the masks set below.
	/// </summary>
	private static GameObject Box(string name, float x, float y, float z, int layer = 0)
	{
		GameObject box = Make(name, x, y, z);
		box.layer = layer;
		box.AddComponent<BoxCollider>();
		return box;
	}

	private static Touch Finger(float x, float y, TouchPhase phase, float dx = 0, float dy = 0)
	{
		return new Touch { position = new Vector3(x, y, 0), deltaPosition = new Vector3(dx, dy, 0), phase = phase };
	}

	[Fact]
	public void FollowCameraPicksTargetsLooksAroundAndKeepsClearOfObstacles()
	{
		Camera eye = Rig(5, out GameObject pivot);
		CameraLook look = pivot.AddComponent<CameraLook>();
		look.enabled = false;
		CameraControl follow = pivot.AddComponent<CameraControl>();
		follow.MainCamera = eye;
		// Only layer 9 counts as an obstacle to the follow camera, so the Followable fighter on
		// layer 0 never pulls it in.
		follow.CameraDebugRaycastMask = 1 << 9;
		follow.Target = follow.DefaultTarget = Make("Home").transform;
		GameObject fighter = Box("Fighter", 0, 0, -3);
		fighter.tag = "Followable";
		Input.mousePosition = new Vector3(512, 384, 0);
		Input.Press(KeyCode.Mouse0);
		Input.Press(KeyCode.Mouse1);
		Host.Frame();
		// Mouse0 at 512, 384 picks the Followable box straight ahead as the target, and holding
		// Mouse1 turns CameraLook on.
		Assert.Equal(fighter.transform, follow.Target);
		Assert.True(look.enabled);
		Input.Release(KeyCode.Mouse1);
		Input.Release(KeyCode.Mouse2);
		Host.Frame();
		Assert.False(look.enabled);
		// After the release, look is off and the target is back at DefaultTarget.
		Assert.Equal(follow.DefaultTarget, follow.Target);
		Assert.Equal(5, eye.transform.localPosition.z);
		GameObject wall = Box("Wall", 0, 0, 3, 9);
		Host.Frame();
		// The wall stands between the pivot and the camera; 2.3 fits a hit on a near face at 2.5,
		// less a clearance of 0.2.
		Assert.Equal(2.3f, eye.transform.localPosition.z, 4);

		Object.Destroy(wall);
		follow.Target = fighter.transform;
		follow.DoSyncPosition = follow.Smart = true;
		follow.Speed = 10;
		Host.Frame(100);
		// With Speed 10 and Smart set, the pivot is expected to close in on the fighter at -3
		// within 100 frames and stop between -3 and -2.5.
		Assert.InRange(pivot.transform.position.z, -3, -2.5f);
		// A still target reads a TargetVelocity of 0.1, not 0; moving the fighter 3 units in one
		// frame lifts it above 1.
		Assert.Equal(0.1f, follow.TargetVelocity, 4);
		fighter.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		Assert.True(follow.TargetVelocity > 1);
	}

	[Fact]
	public void MiddlePositionGlidesToTheCentreOfItsTargets()
	{
		MiddlePosition middle = Make("Middle").AddComponent<MiddlePosition>();
		middle.Targets = new[] { Make("A", 0, 0, 2).transform, Make("B", 4, 0, 2).transform };
		middle.SmoothTime = 0.1f;
		Host.Frame(200);
		// (2, 0, 2) is the midpoint of (0, 0, 2) and (4, 0, 2), and 200 frames at SmoothTime 0.1
		// leave the object settled there.
		AssertNear(new Vector3(2, 0, 2), middle.transform.position);
	}

	[Fact]
	public void MouseLookTurnsWhileTheKeyIsHeldScaledByTheFieldOfView()
	{
		Camera eye = Eye("Camera", 0, 0);
		eye.transform.rotation = Quaternion.identity;
		CameraLook look = eye.gameObject.AddComponent<CameraLook>();
		look.Key = KeyCode.Mouse1;
		look.DesktopSensitivity = 2;
		Input.mousePosition = new Vector3(100, 100, 0);
		Host.Frame();
		Input.mousePosition = new Vector3(110, 105, 0);
		Host.Frame();
		// The pointer moved while Mouse1 was up, so there is no turn.
		AssertNear(Vector3.zero, eye.transform.localRotation.eulerAngles);
		Input.Press(KeyCode.Mouse1);
		Input.mousePosition = new Vector3(120, 105, 0);
		Host.Frame();
		// A move of 10 pixels across at DesktopSensitivity 2 gives a 20 degree yaw.
		AssertNear(new Vector3(0, 20, 0), eye.transform.localRotation.eulerAngles);
		look.FOVDepends = true;
		eye.fov = 30;
		Input.mousePosition = new Vector3(130, 100, 0);
		Host.Frame();
		// With FOVDepends and a field of view of 30, a move of 10 across and 5 down adds 10 yaw
		// and 5 pitch, half of the 20 and 10 the move would give without it, which fits a scale of
		// fov / 60.
		AssertNear(new Vector3(5, 30, 0), eye.transform.localRotation.eulerAngles);
	}

	[Fact]
	public void TouchLookFollowsTheChosenFinger()
	{
		SystemInfo.deviceType = DeviceType.Handheld;
		CameraLook look = Make("Camera").AddComponent<CameraLook>();
		look.TouchCount = 2;
		Input.touches = new[] { Finger(0, 0, TouchPhase.Moved, 9, 9) };
		Host.Frame();
		// With TouchCount 2, a single finger does not turn the camera.
		AssertNear(Vector3.zero, look.transform.localRotation.eulerAngles);
		Input.touches = new[] { Finger(0, 0, TouchPhase.Moved, 9, 9), Finger(0, 0, TouchPhase.Moved, 4, -3) };
		Host.Frame();
		// The second finger's delta (4, -3) becomes a yaw of 4 and a pitch of 3, and the first
		// finger's (9, 9) is ignored.
		AssertNear(new Vector3(3, 4, 0), look.transform.localRotation.eulerAngles);
	}

	[Fact]
	public void OrbitZoomFollowsTheWheelAndThePinchWithinItsLimits()
	{
		Camera eye = Rig(-1, out GameObject pivot);
		OrbitCameraZoom zoom = pivot.AddComponent<OrbitCameraZoom>();
		zoom.CameraTransform = eye.transform;
		zoom.RayMask = 1 << 9;
		GameObject wall = Box("Wall", 0, 0, -4, 9);
		Input.SetAxis("ScrollWheel", 10);
		Host.Frame();
		Assert.Equal(4.5f, zoom.Zoom, 4);
		zoom.Zoom = 2.6f;
		Host.Frame();
		Assert.Equal(2.6f, zoom.Zoom, 4);
		// The camera's local z follows Zoom with the sign flipped, because the camera sits behind
		// the pivot.
		Assert.Equal(-2.6f, eye.transform.localPosition.z, 4);
		Input.SetAxis("ScrollWheel", 0);
		zoom.Zoom = 5;
		wall.transform.position = new Vector3(0, 0, -3);
		zoom.FOVZoom = true;
		Host.Frame();
		// With FOVZoom set and the wall moved to -3, the field of view is expected at 2.2.
		Assert.Equal(2.2f, eye.fov, 4);

		zoom.IsHandheld = true;
		Input.touches = new[] { Finger(0, 0, TouchPhase.Moved), Finger(100, 0, TouchPhase.Began) };
		// This frame, with the second finger just begun, gives the pinch its starting gap of 100
		// pixels.
		Host.Frame();
		Input.touches = new[] { Finger(0, 0, TouchPhase.Moved), Finger(60, 0, TouchPhase.Moved) };
		Host.Frame();
		// Narrowing the gap from 100 to 60 pixels is expected to leave Zoom at 5.5.
		Assert.Equal(5.5f, zoom.Zoom, 4);
	}

	[Fact]
	public void TouchedButtonDrivesTheFighterThroughTheTouchCamera()
	{
		Ground();
		Fighter f = new Fighter(0, 40, Make("Opponent", 0, 1.4f, 3).AddComponent<Rigidbody>());
		// The touch camera sits at height 10 looking along -z, with a mask of -1 that covers every
		// layer, so the centre touch meets the button at (0, 10, 0).
		Eye("Camera", 10, 10).gameObject.AddComponent<CameraTouchConv>().RaycastMask = -1;
		GameObject button = Box("Button", 0, 10, 0);
		GUITexture texture = button.AddComponent<GUITexture>();
		texture.color = Color.green;
		GUIControl control = button.AddComponent<GUIControl>();
		control.Control = f.Controls;
		control.IsForward = true;
		Input.touches = new[] { Finger(512, 384, TouchPhase.Began) };
		Host.Frame();
		// While the button is touched, IsForward gives the forward walking force of 40, and the
		// texture turns from green to blue.
		Assert.Equal(40, f.ChestForce.force.z);
		Assert.Equal(Color.blue, texture.color);
		control.IsForward = false;
		Input.touches = new[] { Finger(512, 384, TouchPhase.Moved) };
		Host.Frame();
		// With IsForward cleared, the same held touch pushes backward.
		Assert.Equal(-40, f.ChestForce.force.z);
		control.IsAttack = true;
		Host.Frame();
		Assert.True(f.Controls.ActionLimiter > 0);
		Input.touches = new[] { Finger(512, 384, TouchPhase.Ended) };
		Host.Frame();
		// The touch ending clears ActionLimiter, but the colour returns only once no touch is
		// left.
		Assert.Equal(0, f.Controls.ActionLimiter);
		Input.touches = new Touch[0];
		Host.Frame();
		Assert.Equal(Color.green, texture.color);
	}

	[Fact]
	public void HandheldHighlightTintsOnTouchDownAndBackOnUp()
	{
		Eye("Camera", 0, 10).gameObject.AddComponent<CameraTouchConv>().RaycastMask = -1;
		GameObject button = Box("Button", 0, 0, 0);
		Material material = button.AddComponent<Renderer>().material;
		HighlightButtonHandheld highlight = button.AddComponent<HighlightButtonHandheld>();
		highlight.ButtonType = ButtonTypeEnum.InGameButton;
		highlight.PushSound = new AudioClip();
		Input.touches = new[] { Finger(512, 384, TouchPhase.Began) };
		Host.Frame();
		// A touch beginning on the button tints it blue and plays PushSound through the button's
		// audio.
		Assert.Equal(Color.blue, material.color);
		Assert.True(button.audio.isPlaying);
		Assert.Equal(highlight.PushSound, button.audio.clip);
		Input.touches = new[] { Finger(512, 384, TouchPhase.Canceled) };
		Host.Frame();
		// A canceled touch tints the button back to white, as an ending one would.
		Assert.Equal(new Color(1, 1, 1), material.color);
	}

	[Fact]
	public void TouchCameraOrbitsPicksAndReturnsToItsDefaultTarget()
	{
		Camera eye = Rig(5, out GameObject pivot);
		TouchCameraControl touch = pivot.AddComponent<TouchCameraControl>();
		touch.MainCamera = eye;
		touch.Target = touch.DefaultTarget = Make("Home").transform;
		touch.DoSyncPosition = true;
		touch.Speed = 1;
		GameObject fighter = Box("Fighter", 0, 0, -3);
		fighter.tag = "Followable";
		Input.mousePosition = new Vector3(512, 384, 0);
		Input.touches = new[] { Finger(512, 384, TouchPhase.Began) };
		Host.Frame();
		// A single touch at the centre picks the Followable box as the target.
		Assert.Equal(fighter.transform, touch.Target);
		Assert.Equal(5, eye.transform.localPosition.z);
		Input.touches = new[] { Finger(0, 0, TouchPhase.Moved, 10, 4), Finger(0, 0, TouchPhase.Moved, 20, 8) };
		Host.Frame();
		// Two fingers moving by (10, 4) and (20, 8) turn the pivot by their mean, (15, 6), as yaw
		// 15 and pitch 6 at Speed 1; pitch here follows dy with the opposite sign to CameraLook's
		// touch test.
		AssertNear(new Vector3(6, 15, 0), pivot.transform.rotation.eulerAngles);
		// DoSyncPosition moves the pivot toward the fighter at z -3.
		Assert.True(pivot.transform.position.z < 0);
		Input.touches = new Touch[3];
		// Three default touches send the camera back to DefaultTarget.
		Host.Frame();
		Assert.Equal(touch.DefaultTarget, touch.Target);
	}

	[Fact]
	public void PointerDragsTheBodyItGrabbed()
	{
		Camera eye = Eye("Camera", 1, 10);
		MoveRigidbody mover = eye.gameObject.AddComponent<MoveRigidbody>();
		mover.RaycastMask = -1;
		Rigidbody body = Box("Body", 0, 1, 0).AddComponent<Rigidbody>();
		body.isKinematic = true;
		Input.mousePosition = new Vector3(512, 384, 0);
		Input.Press(KeyCode.Mouse0);
		Host.Frame();
		// Grabbing the kinematic body makes it non-kinematic.
		Assert.False(body.isKinematic);
		Input.mousePosition = new Vector3(600, 300, 0);
		Host.Frame();
		Vector3 point = eye.transform.position + eye.ScreenPointToRay(Input.mousePosition).direction * 10;
		// The grab point is carried 10 units along the new pointer ray, the camera's distance to
		// the body when it was grabbed, and the velocity is set to five times the gap to that
		// point.
		AssertNear((point - body.position) * 5, body.velocity);
		Input.Release(KeyCode.Mouse0);
		Host.Frame();
		Input.mousePosition = new Vector3(512, 384, 0);
		Host.Frame();
		// After the release the pointer moves back, yet the velocity is expected to stay the same,
		// so the body is no longer driven.
		AssertNear((point - body.position) * 5, body.velocity);
	}

	[Fact]
	public void EachTouchDragsItsOwnBody()
	{
		SystemInfo.deviceType = DeviceType.Handheld;
		Camera eye = Eye("Camera", 1, 10);
		MoveRigidbody mover = eye.gameObject.AddComponent<MoveRigidbody>();
		mover.RaycastMask = -1;
		Vector3 Along(float x) { return eye.transform.position + eye.ScreenPointToRay(new Vector3(x, 384, 0)).direction * 10; }
		Rigidbody left = Box("Left", 0, 0, 0).AddComponent<Rigidbody>(), right = Box("Right", 0, 0, 0).AddComponent<Rigidbody>();
		// Each body is placed 10 units along one touch's ray, so the touches at 300 and 700 grab
		// them and the one at 100 is expected to meet nothing.
		left.position = Along(300);
		right.position = Along(700);
		Input.touches = new[] { Finger(100, 384, TouchPhase.Began), Finger(300, 384, TouchPhase.Began), Finger(700, 384, TouchPhase.Began) };
		Host.Frame();
		Input.touches = new[] { Finger(100, 384, TouchPhase.Moved), Finger(250, 384, TouchPhase.Moved), Finger(800, 384, TouchPhase.Moved) };
		Host.Frame();
		// Each body's velocity is five times its gap to the point 10 units along its own finger's
		// new ray.
		AssertNear((Along(250) - left.position) * 5, left.velocity);
		AssertNear((Along(800) - right.position) * 5, right.velocity);
	}
}
