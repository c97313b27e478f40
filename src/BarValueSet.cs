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
		// Maps the saved value to bar scale, e.g. MinValue 0, MaxValue 100, stored 50 gives scale
		// 0.5.
		val = (PlayerPrefs.GetFloat(Prefs, Value) - MinValue)/MaxValue;
		{Vector3 __temp_assign_19 =transform.localScale; var __temp_assign_20 =val; var __temp_assign_21 =__temp_assign_20; __temp_assign_19.x=(__temp_assign_21); transform.localScale=(__temp_assign_19);}
		{Vector3 __temp_assign_22 =transform.localPosition; var __temp_assign_23 =Bar.Offset + transform.localScale.x*5; var __temp_assign_24 =__temp_assign_23; __temp_assign_22.x=(__temp_assign_24); transform.localPosition=(__temp_assign_22);}
	}
	
	public virtual void Update()
	{
		// Inverse of Awake, rebuilding the value from scale and saving it every frame; the
		// indicator shows it times IndicatorBuff with IndicatorSt appended.
		Value = transform.localScale.x*MaxValue + MinValue;
		PlayerPrefs.SetFloat(Prefs, Value);
		if(((Indicator!=null))) { Indicator.text= (RuntimeServices.op_Addition((Value*IndicatorBuff).ToString("0"), IndicatorSt)); }
	}
	#endregion
}
