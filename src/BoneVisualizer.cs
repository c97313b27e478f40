/*
 * Draws each bone in Bones as a debug line in the Scene view on every physics step, using the
 * entries at the same index in the other arrays. BoneLengths, BoneColors, BoneStartLocalOffsets
 * and BoneEndLocalOffsets must each have at least as many entries as Bones.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class BoneVisualizer : MonoBehaviour
{
	public Transform[]	Bones;
	public float[]		BoneLengths;
	public Color[]		BoneColors;
	public Vector3[]	BoneStartLocalOffsets;
	public Vector3[]	BoneEndLocalOffsets;
	public int			Counter;
	
	
	public virtual void FixedUpdate () 
	{		
		// Counter is a public field that the loop resumes from; it runs to the end of Bones and is
		// then reset, so each FixedUpdate draws all bones. The line spans half the length above
		// and below the bone's position along its local up axis, and each end is moved by its own
		// local offset.
		for (; Counter < Bones.Length; Counter++)
			Debug.DrawLine(	Bones[Counter].position + Bones[Counter].TransformDirection(Vector3.up * (BoneLengths[Counter] / 2)) + Bones[Counter].TransformDirection(BoneStartLocalOffsets[Counter]), 
							Bones[Counter].position + Bones[Counter].TransformDirection(Vector3.down * (BoneLengths[Counter] / 2)) + Bones[Counter].TransformDirection(BoneEndLocalOffsets[Counter]), 
							BoneColors[Counter]);
		
		if (Counter == Bones.Length)
			Counter = 0;
	}

	public virtual void Main ()
	{		
	}
}
