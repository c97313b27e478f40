/*
 * Shows one fighter's health bar and win counter and reports the end of the round. Each step
 * GuiFiller's width is scaled by Health/100, and the legs' visualizer shows only while Health is
 * positive. When Health reaches 0, the bar is emptied, Legs stops holding, Manager.Gets is
 * increased and Win is started once, guarded by Won. Win waits a second. If Manager.Counter is not
 * below 0.5, it credits OpponentID with a win, capped at 5 and stored in PlayerPrefs; otherwise it
 * reports id 2.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class PlayerHealth : MonoBehaviour
{
    public GUITexture GuiFiller;
    public GUIText DeathsIndicator;
    public GameManager Manager;
    public Balance Legs;
    public Balance OpponentLegs;
    public float Health = 100f;
    /// <summary>
    /// Counts are stored under "Player" + OpponentID + "Deaths", for example Player1Deaths, and the
    /// label shows them as wins.
    /// </summary>
    public int OpponentID;
    public float FillerStartingWidth;
    public int Deaths = 0;
    public bool Won;

    public virtual void ClearDeathsCount()
    {
        PlayerPrefs.SetInt((("Player" + OpponentID.ToString("0")) + "Deaths"), 0);
    }

    public virtual void Start()
    {
        FillerStartingWidth = GuiFiller.pixelInset.width;
        Deaths = PlayerPrefs.GetInt((("Player" + OpponentID.ToString("0")) + "Deaths"), Deaths);
        if(GameManager.RussianChosen())
		{
			DeathsIndicator.text = ("Побед: " + Deaths.ToString("0"));
		}
		else
		{
			DeathsIndicator.text = ("Wins: " + Deaths.ToString("0"));
		}
    }

    public virtual void FixedUpdate()
    {
        if ((Legs.Visualizer.enabled != (Health > 0)))
        {
            Legs.Visualizer.enabled = (Health > 0);
        }
        if ((Health > 0))
        {
            // Health 50 halves the starting width, so 200 becomes 100.
            float FillerWidth = (FillerStartingWidth * (Health / 100));
            Rect InsetBuffer = GuiFiller.pixelInset;
            InsetBuffer.width = FillerWidth;
            GuiFiller.pixelInset = InsetBuffer;
        }
        else
        {
            if ((Won != true))
            {
                Rect InsetBuffer = GuiFiller.pixelInset;
                InsetBuffer.width = 0;
                GuiFiller.pixelInset = InsetBuffer;
                Health = 0;
                Legs.IsHolding = false;
                Manager.Get = true;
                Manager.Gets += 1;
                StartCoroutine(Win());
                Won = true;
            }
        }
    }

    public virtual IEnumerator Win()
    {
        yield return new WaitForSeconds(1f);
        if (!(Manager.Counter < 0.5f))
        {
            if ((Deaths < 5))
            {
                Deaths += 1;
                PlayerPrefs.SetInt((("Player" + OpponentID.ToString("0")) + "Deaths"), Deaths);
                if(GameManager.RussianChosen())
				{
					DeathsIndicator.text = ("Побед: " + Deaths.ToString("0"));
				}
				else
				{
					DeathsIndicator.text = ("Wins: " + Deaths.ToString("0"));
				}
            }
            // The second argument becomes true once the count reaches 5.
            Manager.Win(OpponentID, (Deaths >= 5));
        }
        else
        {
            Manager.Win(2, (Deaths >= 5));
        }
        yield break;
    }

    public virtual void Main()
    {
    }
}
