/*
 * Lets the user drag this object left or right to change its width along x. A mouse press on its
 * collider starts the drag and release ends it. While dragging, Update turns the change in mouse x
 * since the last frame into a change of localScale.x, then moves localPosition.x along with it.
 * LateUpdate stores the mouse x after Update has used it, so each delta spans exactly one frame.
 */
using System;
using UnityEngine;

[Serializable]
public class BarMove : MonoBehaviour
{
	private float MousePositionBuffer;

	public float DeltaMousePosition;

	public float MaxScale;

	public float Sensitivity;

	public float Offset;

	public bool Move;

	public BarMove()
	{
		MaxScale = 1;
		Sensitivity = 1;
	}

	public virtual void OnMouseDown()
	{
		Move = true;
	}

	public virtual void OnMouseUp()
	{
		Move = false;
	}

	public virtual void Update()
	{
		if (Move) {
			// MousePositionBuffer is written in LateUpdate every frame, even when not dragging, so
			// the first dragging frame already has a valid previous x.
			DeltaMousePosition = Input.mousePosition.x - MousePositionBuffer;
			// The bound check tests the step that is applied, Sensitivity * 450 / Screen.width.
			if (!(transform.localScale.x + (DeltaMousePosition * (Sensitivity * 450 / Screen.width)) >= MaxScale) && !(transform.localScale.x + (DeltaMousePosition * (Sensitivity * 450 / Screen.width)) <= 0)) {
				// A move that would reach 0 or MaxScale is dropped whole, not clamped. With
				// Sensitivity 1 and a screen 900 wide, each pixel adds 0.5.
				float x;
				Vector3 localScale;
				float positionX;
				Vector3 localPosition;
				x = transform.localScale.x + (DeltaMousePosition * (Sensitivity * 450 / Screen.width));
				localScale = transform.localScale;
				localScale.x = x;
				transform.localScale = localScale;
				// Position follows scale: Offset 0 and scale 0.4 give x = 2.
				positionX = Offset + (transform.localScale.x * 5);
				localPosition = transform.localPosition;
				localPosition.x = positionX;
				transform.localPosition = localPosition;
			}
		}
	}

	public virtual void LateUpdate()
	{
		MousePositionBuffer = Input.mousePosition.x;
	}

	public virtual void Main()
	{
	}
}
