/*
 * Links a slider knob's world x to a float pref. Awake places the knob from the stored value.
 * FixedUpdate reads the knob back, saves the value and shows it on Indicator.
 */
using UnityEngine;
using Boo.Lang.Runtime; using UnityScript.Lang;
using UnityScript;
public class SettingSliderValueSet : MonoBehaviour // public 
{
	public float Min; // public
	public float Max; // public
	public float Value; // public
	public float MaxValue; // public
	public string Prefs; // public
	public GUIText Indicator; // public
	public string IndicatorSt; // public
	public float IndicatorBuff; // public

	#region UnityScript
	public SettingSliderValueSet()
	{
		MaxValue = 1;
		IndicatorBuff = 1;
	}
	
	public virtual void Awake()
	{
		float val;
		// This reverses the FixedUpdate mapping: Min 1, Max 3, MaxValue 1 and a stored 3 give x =
		// 1 + 3/1.5 = 3.
		val = Min + PlayerPrefs.GetFloat(Prefs, Value)/(Max/(Max-Min))/MaxValue;
		Vector3 position = transform.position;
		position.x = val;
		transform.position = position;
	}
	
	public virtual void FixedUpdate()
	{
		// A knob at x 3 with Min 1, Max 3 and MaxValue 1 gives (3-1)*1.5 = 3.
		Value = (transform.position.x-Min)*(Max/(Max-Min))*MaxValue;
		PlayerPrefs.SetFloat(Prefs, Value);
		if(((Indicator!=null))) { Indicator.text= (RuntimeServices.op_Addition((Value*IndicatorBuff).ToString("0"), IndicatorSt)); }
	}
	#endregion
}
