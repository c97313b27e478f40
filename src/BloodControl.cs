/*
 * Each physics step points the particle animator's force along gravity and rereads the BloodAmount
 * preference. About once every 50 steps it sets maxEmission to that amount, or to 0 while a
 * HingeJoint is attached.
 */
using UnityEngine;
[System.Serializable]
public class BloodControl : MonoBehaviour
{
    public ParticleEmitter BloodSource;
    public float BloodEmission = 50f;
    public float PeriodCounter;

    public virtual void FixedUpdate()
    {
        ((ParticleAnimator)BloodSource.GetComponent(typeof(ParticleAnimator))).force = Physics.gravity;
        PeriodCounter += 0.02f;
        BloodEmission = PlayerPrefs.GetFloat("BloodAmount", 50);
        if ((PeriodCounter >= 1))
        {
            PeriodCounter = 0;
            if ((hingeJoint == null))
            {
                BloodSource.maxEmission = BloodEmission;
            }
            else
            {
                BloodSource.maxEmission = 0;
            }
        }
    }

    public virtual void Main()
    {
    }
}
