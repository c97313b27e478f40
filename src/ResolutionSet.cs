/*
 * Toggles the game between full screen at the current display resolution and a window at half that
 * size, and keeps the choice in PlayerPrefs under "FullScreen". Start applies the saved value,
 * which defaults to full screen, and OnMouseUp flips and saves it. Either way the button texture
 * shows CheckTex for full screen and Tex otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class ResolutionSet : MonoBehaviour
{
	public bool		FullScreen;
	public float	Multiplier;
	public Texture	Tex;
	public Texture	CheckTex;
	
	public virtual void Start () 
	{
		// Stored values other than 0 or 1 leave FullScreen at its inspector value.
		if (PlayerPrefs.GetInt("FullScreen", 1) == 0)
			FullScreen = false;
		
		if (PlayerPrefs.GetInt("FullScreen", 1) == 1)
			FullScreen = true;
		
		// bool.GetHashCode gives 1 for true and 0 for false, so the scale factor is 1 or 0.5; a
		// 1920 by 1080 display gives 960 by 540 when windowed.
		Multiplier = FullScreen.GetHashCode();
		Screen.SetResolution((int) (Screen.currentResolution.width * (Multiplier / 2 + 0.5f)), (int) (Screen.currentResolution.height * (Multiplier / 2 + 0.5f)), FullScreen);
		
		if (FullScreen == true)
			renderer.material.mainTexture = CheckTex;
		else
			renderer.material.mainTexture = Tex;
	}
	
	public virtual void OnMouseUp () 
	{
		FullScreen = !FullScreen;
		Multiplier = FullScreen.GetHashCode();
		Screen.SetResolution((int) (Screen.currentResolution.width * (Multiplier / 2 + 0.5f)), (int) (Screen.currentResolution.height * (Multiplier / 2 + 0.5f)), FullScreen);
		// Saves 1 or 0, the same values Start checks for.
		PlayerPrefs.SetInt("FullScreen", FullScreen.GetHashCode());
		
		if (FullScreen == true)
			renderer.material.mainTexture = CheckTex;
		else
			renderer.material.mainTexture = Tex;
	}

	public virtual void Main ()
	{		
	}
}
