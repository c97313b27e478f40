/*
 * Starts the menu music only on the first menu load of a run and keeps that object across scenes.
 * Its volume fades up to the MusicVolume pref and then follows that pref; the load counter is
 * reset on quit.
 */
using UnityEngine;
using UnityScript;
public class MusicAtFirstLoad : MonoBehaviour // public 
{
	private bool Normalized; // private

	#region UnityScript
	public virtual void Start()
	{
		// The counter is cleared in OnApplicationQuit, so later loads in the same run skip
		// playback.
		if(((PlayerPrefs.GetInt("MenuTempLoadCount", 0) < 1))){
			audio.Play();
			Object.DontDestroyOnLoad(gameObject);
			PlayerPrefs.SetInt("MenuTempLoadCount", PlayerPrefs.GetInt("MenuTempLoadCount", 0) + 1);
		}
	}
	
	public virtual void FixedUpdate()
	{
		// Volume rises 0.001 per tick: with a 0.02 s step, going from 0 to the default 0.2 takes
		// 200 ticks, about 4 s.
		if(!(Normalized)){ if(!((audio.volume >= PlayerPrefs.GetFloat("MusicVolume", 0.2f)))) { audio.volume = audio.volume + 0.001f; } else { Normalized = true; } }
		else{ audio.volume = PlayerPrefs.GetFloat("MusicVolume", 0.2f); }
	}
	
	public virtual void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("MenuTempLoadCount", 0);
	}
	#endregion
}
