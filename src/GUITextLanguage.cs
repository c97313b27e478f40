/*
 * Switches the GUIText between Russian and English on every physics step, following the "Language"
 * value in PlayerPrefs. Any other or missing value leaves text and font as they are. With
 * ChangeText false, only the font changes.
 */
using System;
using UnityEngine;

[Serializable]
public class GUITextLanguage : MonoBehaviour
{
	public bool		ChangeText;
	public string	RussianText;
	public string	EnglishText;
	public Font		RussianFont;
	public Font		EnglishFont;
	
	public GUITextLanguage()
	{
		ChangeText = true;
	}
	
	public virtual void FixedUpdate () 
	{
		if (PlayerPrefs.GetString("Language") == "Russian")
		{
			if (ChangeText == true)
				guiText.text = RussianText;
			
			guiText.font = RussianFont;
		}
		
		if (PlayerPrefs.GetString("Language") == "English")
		{
			if (ChangeText == true)				
				guiText.text = EnglishText;
			
			guiText.font = EnglishFont;
		}
	}

	public virtual void Main ()
	{		
	}
}
