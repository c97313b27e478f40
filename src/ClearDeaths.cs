using System;

[Serializable]
public class ClearDeaths : UnityEngine.MonoBehaviour
{
	public int Counter;

	public PlayerHealth[] Objects;

	public ClearDeaths()
	{
	}

	public virtual void OnMouseDown()
	{
		Objects = (PlayerHealth[])UnityEngine.Object.FindObjectsOfType(typeof(PlayerHealth));
		// Counter is never reset, so only the first click clears deaths; later clicks start past
		// the end of the array.
		while (Counter < Objects.Length) {
			Objects[Counter].ClearDeathsCount();
			Counter++;
		}
	}

	public virtual void Main()
	{
	}
}
