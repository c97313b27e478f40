using UnityEngine;
[System.Serializable]
public class BloodFade : MonoBehaviour
{
    private float ColorBright;

    /// <summary>
    /// Gives each mark a random shade, parents its holder under the "ParticleCollector" object and
    /// scales its width by that shade: a shade of 0.7 gives a scale of 0.1.
    /// </summary>
    public virtual void Awake()
    {
        ColorBright = Random.Range(0.7f, 1f);
        transform.parent.transform.parent = GameObject.FindGameObjectWithTag("ParticleCollector").transform;
        float Red = ColorBright;
        Color Colors = renderer.material.color;
        float _16 = Colors.r = Red;
        Color _17 = renderer.material.color = Colors;
        float Scalar = (ColorBright / 7f);
        Vector3 Scale = transform.localScale;
        float _18 = Scale.x = Scalar;
        Vector3 _19 = transform.localScale = Scale;
        float _20 = Scalar = (ColorBright / 7f);
        Scale = transform.localScale;
        float _21 = Scale.z = Scalar;
        Vector3 _22 = transform.localScale = Scale;
    }

    public virtual void FixedUpdate()
    {
        // The mark fades by 0.0025 alpha per step and is destroyed below 0.05, so about 380 steps
        // from full alpha.
        float Alpha = (renderer.material.color.a - 0.0025f);
        Color Colors = renderer.material.color;
        float _23 = Colors.a = Alpha;
        Color _24 = renderer.material.color = Colors;
        float Red = (renderer.material.color.r - 0.0015f);
        Colors = renderer.material.color;
        float _25 = Colors.r = Red;
        Color _26 = renderer.material.color = Colors;
        if ((renderer.material.color.a < 0.05f))
        {
            // Destroys the parent so the holder goes with the mark.
            Destroy(gameObject.transform.parent.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
