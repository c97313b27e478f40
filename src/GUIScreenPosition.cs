/*
 * Sizes and places the GUITexture's pixel inset as fractions of the screen: position and size
 * fields run from 0 to 1 of the width or height. Awake applies them once, and FixedUpdate
 * reapplies them while Dynamic is set.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIScreenPosition : MonoBehaviour
{
	public bool		Dynamic;
	public float	screenSizeX;
	public float	screenSizeY;
	public float	screenPosX;
	public float	screenPosY;
	
	public virtual void Awake ()
	{
		// pixelInset is a Rect struct, so each field is changed on a copy that is written back.
		// With screenPosX 0.25 on a 1920-pixel-wide screen, x becomes 480.
		var newRect = guiTexture.pixelInset;
		newRect.x = screenPosX * Screen.width;
		guiTexture.pixelInset = newRect;

		newRect = guiTexture.pixelInset;
		newRect.y = screenPosY * Screen.height;
		guiTexture.pixelInset = newRect;
		
		newRect = guiTexture.pixelInset;
		newRect.width = Screen.width * screenSizeX;
		guiTexture.pixelInset = newRect;
		
		newRect = guiTexture.pixelInset;
		newRect.height = Screen.height * screenSizeY;
		guiTexture.pixelInset = newRect;
	}

	public virtual void FixedUpdate () 
	{
		if (Dynamic == true)
		{
			// Same steps as Awake, so screen size changes are followed each physics step.
			var newRect = guiTexture.pixelInset;
			newRect.x = screenPosX * Screen.width;
			guiTexture.pixelInset = newRect;

			newRect = guiTexture.pixelInset;
			newRect.y = screenPosY * Screen.height;
			guiTexture.pixelInset = newRect;
			
			newRect = guiTexture.pixelInset;
			newRect.width = Screen.width * screenSizeX;
			guiTexture.pixelInset = newRect;
			
			newRect = guiTexture.pixelInset;
			newRect.height = Screen.height * screenSizeY;
			guiTexture.pixelInset = newRect;
		}
	}

	public virtual void Main ()
	{		
	}
}
