/*
 * Highlights text under the mouse and plays an optional sound when it is clicked. TextType picks a
 * GUIText material or the renderer's material for a TextMesh. The color is saved on enter and
 * restored on exit or release; HighlightCol and PushCol default to yellow and blue.
 */
using System;
using UnityEngine;

[Serializable]
public class HighlightText : MonoBehaviour
{	
	public TextTypeEnum	TextType;
	public Color		HighlightCol;	
	public Color		PushCol;		
	private Color		StartingCol;
	public AudioClip	PushSound;
	
	public HighlightText()
	{
		HighlightCol = Color.yellow;
		PushCol = Color.blue;
	}

	public virtual void OnMouseEnter () 
	{
		if (TextType == TextTypeEnum.GUI_Text) 
		{
			// The color is captured on each enter, so it holds whatever color the text had just
			// before the hover.
			StartingCol = guiText.material.color;		
			guiText.material.color = HighlightCol;
		}
		
		if (TextType == TextTypeEnum.Text_Mesh)
	    {
			StartingCol = renderer.material.color;		
			renderer.material.color = HighlightCol;
		}
	}

	public virtual void OnMouseExit ()
	{
	    if (TextType == TextTypeEnum.GUI_Text) 
			guiText.material.color = StartingCol;

		if (TextType == TextTypeEnum.Text_Mesh) 
			renderer.material.color = StartingCol;
	}

	public virtual void OnMouseDown ()
	{
		if (PushSound != null)
		{
			// An AudioSource is added when the object has none, then set to play PushSound.
			if (audio == null) 
				gameObject.AddComponent(typeof(AudioSource));
			
			audio.playOnAwake = false;
		 	audio.clip = PushSound;
			audio.Play();
		}
		
	    if (TextType == TextTypeEnum.GUI_Text) 
			guiText.material.color = PushCol;
		
		if (TextType == TextTypeEnum.Text_Mesh) 
		    renderer.material.color = PushCol;
	}
	
	public virtual void OnMouseUp ()
	{
	    if (TextType == TextTypeEnum.GUI_Text) 
			guiText.material.color = StartingCol;
		
		if (TextType == TextTypeEnum.Text_Mesh) 
			renderer.material.color = StartingCol;
	}

	public virtual void Main ()
	{		
	}
}
