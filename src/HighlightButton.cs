/*
 * Tints a button under the mouse and plays an optional sound when it is pressed. ButtonType picks
 * whether the color is on a GUITexture or on the renderer's material. The color is saved on enter
 * and restored on exit or release; HighlightCol and PushCol default to yellow and blue.
 */
using System;
using UnityEngine;

[Serializable]
public class HighlightButton : MonoBehaviour
{

	public ButtonTypeEnum	ButtonType;
	public Color			HighlightCol;	
	public Color			PushCol;		
	private Color			StartingCol;
	public AudioClip		PushSound;
	
	public HighlightButton()
	{
		HighlightCol = Color.yellow;
		PushCol = Color.blue;
	}

	public virtual void OnMouseEnter () 
	{
		if (ButtonType == ButtonTypeEnum.GUI_Button) 
		{
			// The color is captured each time the mouse enters, so a color changed elsewhere while
			// the mouse is outside is kept.
			StartingCol = guiTexture.color;		
			guiTexture.color = HighlightCol;
		}
		
		if (ButtonType == ButtonTypeEnum.InGameButton)
	    {
			StartingCol = renderer.material.color;		
			renderer.material.color = HighlightCol;
		}
	}

	public virtual void OnMouseExit ()
	{
	    if (ButtonType == ButtonTypeEnum.GUI_Button) 
			guiTexture.color = StartingCol;

		if (ButtonType == ButtonTypeEnum.InGameButton) 
			renderer.material.color = StartingCol;
	}

	public virtual void OnMouseDown ()
	{
		if (PushSound != null)
		{
			// An AudioSource is added on the first press when none exists, and the same one is
			// reused after that.
			if (audio == null) 
				gameObject.AddComponent(typeof(AudioSource));
			
			audio.playOnAwake = false;
		 	audio.clip = PushSound;
			audio.Play();
		}
		
	    if (ButtonType == ButtonTypeEnum.GUI_Button) 
			guiTexture.color = PushCol;
		
		if (ButtonType == ButtonTypeEnum.InGameButton) 
		    renderer.material.color = PushCol;
	}
	
	public virtual void OnMouseUp ()
	{
	    if (ButtonType == ButtonTypeEnum.GUI_Button) 
			guiTexture.color = StartingCol;
		
		if (ButtonType == ButtonTypeEnum.InGameButton) 
			renderer.material.color = StartingCol;
	}

	public virtual void Main ()
	{		
	}
}
