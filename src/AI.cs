/*
 * Drives a fighter each physics step through its Controls: it walks forward until its chest is
 * within HoldingDistance of the opponent's chest, then backs off and swings on a timed cycle.
 */
using UnityEngine;
[System.Serializable]
public class AI : MonoBehaviour
{
    public Controls Control;
    public Transform Hand;
    public Transform Hand2;
    public Transform Chest;
    public Transform OpponentChest;
    public float HoldingDistance;
    public float HitCycle;

    public virtual void FixedUpdate()
    {
        if (Control.enabled)
        {
            if ((Vector3.Distance(Chest.position, OpponentChest.position) >= HoldingDistance))
            {
                Control.Forwards();
            }
            else
            {
                Control.Backwards();
                // HitCycle grows 0.04 per step, so it passes 1 after about 26 steps in range.
                // After about 51 steps it passes 2, which resets it and zeroes ActionLimiter.
                HitCycle += 0.04f;
                // Attacks only when a hand is more than 0.5 and a hand is less than 1.5 units from
                // the opponent's chest, though the two bounds may be met by different hands.
                if (((Vector3.Distance(Hand.position, OpponentChest.position) > 0.5f) || (Vector3.Distance(Hand2.position, OpponentChest.position) > 0.5f)))
                {
                    if (((Vector3.Distance(Hand.position, OpponentChest.position) < 1.5f) || (Vector3.Distance(Hand2.position, OpponentChest.position) < 1.5f)))
                    {
                        if ((HitCycle > 1))
                        {
                            Control.PrimaryAction();
                        }
                    }
                }
                if ((HitCycle > 2))
                {
                    HitCycle = 0;
                    Control.ActionLimiter = 0;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
