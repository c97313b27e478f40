/*
 * Flashes the material toward red on hard hits and fades it back. Each collision above force 5
 * adds force/30 to red and subtracts it from green and blue. Each physics tick, while red is above
 * its starting value, the three channels move back by twice the tick length.
 */
using UnityEngine;
using UnityScript;
public class DamageVisualisation : MonoBehaviour // public 
{
	public float StartingRedAmount; // public

	#region UnityScript
	public virtual void Start()
	{
		// The baseline red that FixedUpdate fades back to.
		StartingRedAmount = renderer.material.color.r;
	}
	
	public virtual void OnCollisionEnter(Collision other)
	{
		// A hit of force 15 raises red and lowers green and blue by 0.5.
		if(((other.impactForceSum.magnitude > 5))){
			Color color = renderer.material.color;
			color.r = renderer.material.color.r + other.impactForceSum.magnitude/30;
			renderer.material.color = color;
			color = renderer.material.color;
			color.g = renderer.material.color.g - other.impactForceSum.magnitude/30;
			renderer.material.color = color;
			color = renderer.material.color;
			color.b = renderer.material.color.b - other.impactForceSum.magnitude/30;
			renderer.material.color = color;
		}
	}
	
	public virtual void FixedUpdate()
	{
		// With a 0.02 s fixed step, each tick moves the channels by 0.04, so a 0.5 shift fades in
		// about 13 ticks.
		if(((renderer.material.color.r > StartingRedAmount))){
			Color color = renderer.material.color;
			color.r = renderer.material.color.r - Time.fixedDeltaTime*2;
			renderer.material.color = color;
			color = renderer.material.color;
			color.g = renderer.material.color.g + Time.fixedDeltaTime*2;
			renderer.material.color = color;
			color = renderer.material.color;
			color.b = renderer.material.color.b + Time.fixedDeltaTime*2;
			renderer.material.color = color;
		}
	}
	#endregion
}
