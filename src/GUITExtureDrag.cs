/*
 * Drags a GUITexture with the mouse along the axes enabled by SyncX and SyncY. OnMouseDown records
 * the offset between the texture position and the mouse, both in 0 to 1 screen units. FixedUpdate
 * then moves the texture with the mouse while the button is held and the mouse stays inside the
 * MinX to MaxX, MinY to MaxY box.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITExtureDrag : MonoBehaviour
{
	public bool		Drag;
	public bool		SyncX;
	public bool		SyncY;
	public bool		TempDrag;
	public Vector3	Difference;
	public float	MinX;
	public float	MinY;
	public float	MaxX;
	public float	MaxY;
	
	public virtual void OnMouseDown () 
	{		
		Drag = true;
		TempDrag = true;
		// With the texture at x 0.5 and the mouse at 0.4 of the width, Difference.x is 0.1; moving
		// the mouse to 0.6 then puts the texture at 0.7, so it does not jump to the cursor.
		Difference.x = guiTexture.transform.position.x - Input.mousePosition.x / Screen.width;
		Difference.y = guiTexture.transform.position.y - Input.mousePosition.y / Screen.height;
	}

	public virtual void OnMouseUp () 
	{	
		Drag = false;
		TempDrag = false;
	}

	public virtual void FixedUpdate () 
	{
		// TempDrag is recomputed every step, overwriting the value OnMouseDown set; leaving the
		// box pauses dragging, and re-entering it resumes while Drag is still true.
		if (Input.mousePosition.x / Screen.width >= MinX && 
			Input.mousePosition.x / Screen.width <= MaxX &&
		    Input.mousePosition.y / Screen.height >= MinY && 
			Input.mousePosition.y / Screen.height <= MaxY)
		{
			TempDrag = true;
		}
		else
			TempDrag = false;

		if (Drag == true && TempDrag == true) 
		{
			
			if (SyncX == true)
			{
				var newPos = transform.position;
				newPos.x = Input.mousePosition.x / Screen.width + Difference.x;
				transform.position = newPos;
			}
			
			if (SyncY == true)
			{
				var newPos = transform.position;
				newPos.y = Input.mousePosition.y / Screen.height + Difference.y;
				transform.position = newPos;
			}
		}
	}

	public virtual void Main ()
	{		
	}
}
