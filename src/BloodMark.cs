/*
 * On each particle collision, may spawn Prefab at the first particle's x and z, at height 0.12
 * with a random yaw.
 */
using UnityEngine;
[System.Serializable]
public class BloodMark : MonoBehaviour
{
    public GameObject Prefab;
    public int Spawn;
    public int SpawnRange = 10;

    public virtual void OnParticleCollision(GameObject other)
    {
        // The integer Range excludes its upper bound: with 10 there are 20 values, so the chance
        // is 1 in 20.
        Spawn = Random.Range(-SpawnRange, SpawnRange);
        if ((Spawn == 0))
        {
            Instantiate(Prefab, new Vector3(other.particleEmitter.particles[0].position.x, 0.12f, other.particleEmitter.particles[0].position.z), Quaternion.Euler(0, Random.Range(-180, 180), 0));
        }
    }

    public virtual void Main()
    {
    }
}
