/*
 * Touch version of the highlight button: shows PushCol while pressed and restores the color saved
 * at Start when released, with an optional sound. There is no hover state, and PushCol defaults to
 * blue.
 */
using System;
using UnityEngine;

[Serializable]
public class HighlightButtonHandheld : MonoBehaviour
{
	public ButtonTypeEnum	ButtonType;
	public Color			PushCol;		
	private Color			StartingCol;
	public AudioClip		PushSound;
	
	public HighlightButtonHandheld()
	{
		PushCol = Color.blue;
	}

    public virtual void Start()
    {
		// The color is captured only once here, so any later change to the button's color is
		// overwritten on touch up.
		if (ButtonType == ButtonTypeEnum.GUI_Button)
			StartingCol = guiTexture.color;

		if (ButtonType == ButtonTypeEnum.InGameButton)
			StartingCol = renderer.material.color;
    }

    public virtual void OnTouchDown()
    {
		if (PushSound != null)
		{
			// An AudioSource is added the first time one is needed and reused after that.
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
	
	public virtual void OnTouchUp()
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
