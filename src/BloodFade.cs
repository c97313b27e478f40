/*
 * Fades a blood decal. On wake it moves the decal's parent under the object tagged
 * ParticleCollector, picks a random red tint and scales x and z from it. Each step it then lowers
 * alpha and red until the parent is destroyed.
 */
using UnityEngine;
[System.Serializable]
public class BloodFade : MonoBehaviour
{
    private float ColorBright;

    public virtual void Awake()
    {
        ColorBright = Random.Range(0.7f, 1f);
        transform.parent.transform.parent = GameObject.FindGameObjectWithTag("ParticleCollector").transform;
        Color Colors = renderer.material.color;
        Colors.r = ColorBright;
        renderer.material.color = Colors;
        // Scale is tint/7, so it lies between 0.1 and about 0.143.
        float Scalar = (ColorBright / 7f);
        Vector3 Scale = transform.localScale;
        Scale.x = Scalar;
        transform.localScale = Scale;
        Scale = transform.localScale;
        Scale.z = Scalar;
        transform.localScale = Scale;
    }

    public virtual void FixedUpdate()
    {
        float Alpha = (renderer.material.color.a - 0.0025f);
        Color Colors = renderer.material.color;
        Colors.a = Alpha;
        renderer.material.color = Colors;
        float Red = (renderer.material.color.r - 0.0015f);
        Colors = renderer.material.color;
        Colors.r = Red;
        renderer.material.color = Colors;
        // Alpha drops 0.0025 per step, so from a full alpha of 1 it falls below 0.05 after about
        // 380 steps.
        if ((renderer.material.color.a < 0.05f))
        {
            Destroy(gameObject.transform.parent.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
