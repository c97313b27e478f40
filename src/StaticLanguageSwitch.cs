/*
 * Flips the saved language between 0 and 1 on click, then makes every StaticTextLanguage in the
 * scene redraw its text.
 */
using System;

[Serializable]
public class StaticLanguageSwitch : UnityEngine.MonoBehaviour
{
	public bool Language;

	public StaticLanguageSwitch()
	{
	}

	public virtual void Start()
	{
		this.Language = 1 == UnityEngine.PlayerPrefs.GetInt("Language", 0);
	}

	public virtual void OnMouseDown()
	{
		this.Language = 1 == UnityEngine.PlayerPrefs.GetInt("Language", 0);
		this.Language = !this.Language;
		// The setting is re-read first so the switch flips the stored value. bool.GetHashCode
		// gives 1 for true and 0 for false.
		UnityEngine.PlayerPrefs.SetInt("Language", this.Language.GetHashCode());
		foreach (StaticTextLanguage obj in (StaticTextLanguage[])UnityEngine.Object.FindObjectsOfType(typeof(StaticTextLanguage)))
		{
			obj.UpdateLanguage();
		}
	}

	public virtual void Main()
	{
	}
}
