using UnityEngine;
using UnityScript;
public class DamageVisualisation : MonoBehaviour // public 
{
	public float StartingRedAmount; // public

	#region UnityScript
	public virtual void Start()
	{
		// Remembers the base red so FixedUpdate knows when the flash has fully faded.
		StartingRedAmount = renderer.material.color.r;
	}
	
	/// <summary>
	/// Only impacts above 5 tint the material; each 30 units of force shift red up and green and
	/// blue down by 1, e.g. force 15 adds 0.5 red.
	/// </summary>
	public virtual void OnCollisionEnter(Collision other)
	{
		if(((other.impactForceSum.magnitude > 5))){
			{Color __temp_assign_1 =renderer.material.color; var __temp_assign_2 =renderer.material.color.r + other.impactForceSum.magnitude/30; var __temp_assign_3 =__temp_assign_2; __temp_assign_1.r=(__temp_assign_3); renderer.material.color=(__temp_assign_1);}
			{Color __temp_assign_4 =renderer.material.color; var __temp_assign_5 =renderer.material.color.g - other.impactForceSum.magnitude/30; var __temp_assign_6 =__temp_assign_5; __temp_assign_4.g=(__temp_assign_6); renderer.material.color=(__temp_assign_4);}
			{Color __temp_assign_7 =renderer.material.color; var __temp_assign_8 =renderer.material.color.b - other.impactForceSum.magnitude/30; var __temp_assign_9 =__temp_assign_8; __temp_assign_7.b=(__temp_assign_9); renderer.material.color=(__temp_assign_7);}
		}
	}
	
	public virtual void FixedUpdate()
	{
		// Fades back at 2 per second per channel while red is above the start value; green and
		// blue are not clamped, so they may overshoot their original values.
		if(((renderer.material.color.r > StartingRedAmount))){
			{Color __temp_assign_10 =renderer.material.color; var __temp_assign_11 =renderer.material.color.r - Time.fixedDeltaTime*2; var __temp_assign_12 =__temp_assign_11; __temp_assign_10.r=(__temp_assign_12); renderer.material.color=(__temp_assign_10);}
			{Color __temp_assign_13 =renderer.material.color; var __temp_assign_14 =renderer.material.color.g + Time.fixedDeltaTime*2; var __temp_assign_15 =__temp_assign_14; __temp_assign_13.g=(__temp_assign_15); renderer.material.color=(__temp_assign_13);}
			{Color __temp_assign_16 =renderer.material.color; var __temp_assign_17 =renderer.material.color.b + Time.fixedDeltaTime*2; var __temp_assign_18 =__temp_assign_17; __temp_assign_16.b=(__temp_assign_18); renderer.material.color=(__temp_assign_16);}
		}
	}
	#endregion
}
