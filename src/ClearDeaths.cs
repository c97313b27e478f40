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
		// Counter starts from 0 on each click, so every click clears every player's deaths.
		Counter = 0;
		while (Counter < Objects.Length) {
			Objects[Counter].ClearDeathsCount();
			Counter++;
		}
	}

	public virtual void Main()
	{
	}
}
