/*
 * Keeps a bar's x scale and a float setting in PlayerPrefs in step. Awake loads the stored value
 * into the scale and places the bar. After that, each Update turns the scale back into a value,
 * saves it under Prefs and shows it on Indicator when one is assigned.
 */
using UnityEngine;
using Boo.Lang.Runtime; using UnityScript.Lang;
using UnityScript;
public class BarValueSet : MonoBehaviour // public 
{
	public BarMove Bar; // public
	public float Value; // public
	public float MinValue; // public
	public float MaxValue; // public
	public string Prefs; // public
	public TextMesh Indicator; // public
	public float IndicatorBuff; // public
	public string IndicatorSt; // public

	#region UnityScript
	public BarValueSet()
	{
		MaxValue = 1;
		IndicatorBuff = 1;
	}
	
	public virtual void Awake()
	{
		float val;
		// Maps the stored value to a scale fraction. For example, stored 30 with MinValue 10 and
		// MaxValue 40 gives (30-10)/40 = 0.5.
		val = (PlayerPrefs.GetFloat(Prefs, Value) - MinValue)/MaxValue;
		Vector3 localScale = transform.localScale;
		localScale.x = val;
		transform.localScale = localScale;
		Vector3 localPosition = transform.localPosition;
		// The bar's x becomes Bar.Offset plus five times the scale, so a scale of 0.5 puts it at
		// Offset + 2.5.
		localPosition.x = Bar.Offset + transform.localScale.x*5;
		transform.localPosition = localPosition;
	}
	
	public virtual void Update()
	{
		// This reverses the Awake mapping: a scale of 0.5 with MinValue 10 and MaxValue 40 gives
		// 30, which is written back every frame.
		Value = transform.localScale.x*MaxValue + MinValue;
		PlayerPrefs.SetFloat(Prefs, Value);
		// Value 30 with IndicatorBuff 2 and IndicatorSt "%" shows "60%".
		if(((Indicator!=null))) { Indicator.text= (RuntimeServices.op_Addition((Value*IndicatorBuff).ToString("0"), IndicatorSt)); }
	}
	#endregion
}
