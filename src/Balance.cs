/*
 * Keeps a ragdoll upright while IsHolding is true and tears it down once IsHolding is false. Each
 * step a short ray down from this transform decides IsStanding; when that fails, a chest ray
 * decides IsThrown, whose value then stands in for IsStanding. While standing, the Controller's x
 * torque follows the chest's lean along z, and the limb forces, constraints and rotations saved in
 * Forces, Fixes and FixedRots are put back. While not standing, they are saved and cleared. Once
 * holding ends, forces are zeroed, joints destroyed, the object deactivated and, unless
 * Manager.Set is true, Health set to 0.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class Balance : MonoBehaviour
{
    public Transform Chest;
    /// <summary>
    /// Limb forces switched off while airborne; each index lines up with the same index in Fixed,
    /// which may be shorter.
    /// </summary>
    public ConstantForce[] Forced;
    /// <summary>
    /// Saved forces of Forced, appended in index order when airborne and taken from the front when
    /// standing again, so the lists act as queues.
    /// </summary>
    public List<Vector3> Forces = new List<Vector3>();
    public Rigidbody[] Fixed;
    /// <summary>
    /// Saved constraints and, in FixedRots, rotations, held only for indices below Fixed.Length.
    /// </summary>
    public List<RigidbodyConstraints> Fixes = new List<RigidbodyConstraints>();
    public List<Quaternion> FixedRots = new List<Quaternion>();
    public HingeJoint[] Jointed;
    public SpringJoint[] Springed;
    public PlayerHealth Health;
    public GameManager Manager;
    public Controls Control;
    public BoneVisualizer Visualizer;
    public float Sensitivity = 1f;
    public ConstantForce Controller;
    public bool IsHolding;
    public bool IsStanding;
    public bool IsThrown;
    /// <summary>
    /// True once forces have been saved and cleared, so that saving and restoring each run once per
    /// change between standing and airborne.
    /// </summary>
    public bool IsFlying;
    public string OpponentTag;
    public LayerMask Mask;
    /// <summary>
    /// Loop index shared by the save, restore and teardown loops; each of them leaves it at 0 when
    /// it completes.
    /// </summary>
    private int Counter;
    /// <summary>
    /// Set after teardown so the teardown loop runs only once.
    /// </summary>
    private bool CheckDone;

    public virtual void FixedUpdate()
    {
        // The bone visualizer is shown only while standing.
        if ((Visualizer.enabled != IsStanding))
        {
            Visualizer.enabled = IsStanding;
        }
        if (IsHolding)
        {
            Debug.DrawLine((transform.position + transform.TransformDirection((Vector3.forward * 0.3f))), (transform.position + transform.TransformDirection((Vector3.back * 0.3f))), Color.red);
            Debug.DrawLine((Controller.transform.position + Controller.transform.TransformDirection((Vector3.forward * 0.3f))), (Controller.transform.position + Controller.transform.TransformDirection((Vector3.back * 0.3f))), Color.red);
            Debug.DrawLine(new Vector3(transform.position.x, Chest.position.y, transform.position.z), Chest.position, Color.blue);
            Debug.DrawLine(new Vector3(transform.position.x, (Chest.position.y + 0.5f), transform.position.z), new Vector3(transform.position.x, (Chest.position.y - 0.5f), transform.position.z), Color.blue);
            // The red channel is (2.5/d)^2 - 1 for base-to-chest distance d: 0 at d = 2.5, and 3
            // at d = 1.25.
            Debug.DrawLine(transform.position, Chest.position, new Color((((2.5f / Vector3.Distance(transform.position, Chest.position)) * (2.5f / Vector3.Distance(transform.position, Chest.position))) - 1), 0, 1));
            if (!IsThrown)
            {
                // Standing means ground on Mask layers within 0.5 units below this transform; a
                // thrown body never counts as standing.
                IsStanding = Physics.Raycast(transform.position, Vector3.down, 0.5f, Mask);
            }
            else
            {
                IsStanding = false;
            }
            if (!IsStanding)
            {
                RaycastHit Hit = new RaycastHit();
                // The chest ray is 1 unit long: a layer-8 hit sets IsThrown only when the hit
                // object carries OpponentTag, a hit on any other layer sets it, and no hit clears
                // it.
                if (Physics.Raycast(Chest.position, Vector3.down, out Hit, 1f, Mask))
                {
                    if ((Hit.transform.gameObject.layer == 8))
                    {
                        if ((Hit.transform.tag == OpponentTag))
                        {
                            IsThrown = true;
                        }
                    }
                    else
                    {
                        IsThrown = true;
                    }
                }
                else
                {
                    IsThrown = false;
                }
                // IsStanding takes IsThrown's value, so the torque-control branch below also runs
                // whenever the chest ray found something.
                IsStanding = IsThrown;
            }
            if ((IsStanding == true))
            {
                // Torque.x is proportional to the chest's z offset from the base: with the chest
                // 0.5 ahead and Sensitivity 1 it is 0.5.
                float BufferX = ((Chest.position.z - transform.position.z) * Sensitivity);
                Vector3 Torque = Controller.relativeTorque;
                Torque.x = BufferX;
                Controller.relativeTorque = Torque;
                // A chest more than 2 units off along z either way, or below the base, ends
                // holding. Torque is cleared and IsHolding goes false, which triggers teardown at
                // the end of this same step.
                if (((((Chest.position.z - transform.position.z) > 2) || ((Chest.position.z - transform.position.z) < -2)) || ((Chest.position.y - transform.position.y) < 0)))
                {
                    Vector3 TorquePrev = Controller.relativeTorque;
                    TorquePrev.x = 0;
                    Controller.relativeTorque = TorquePrev;
                    IsHolding = false;
                }
                if ((IsFlying == true))
                {
                    // Restores saved state in the order it was saved, taking each entry from the
                    // front of the lists. The loop finishes in one step and then clears IsFlying.
                    while ((Counter < Forced.Length))
                    {
                        Forced[Counter].force = Forces[0];
                        Forces.RemoveAt(0);
                        if ((Fixed.Length > Counter))
                        {
                            Fixed[Counter].rigidbody.constraints = Fixes[0];
                            Fixed[Counter].transform.rotation = FixedRots[0];
                            Fixes.RemoveAt(0);
                            FixedRots.RemoveAt(0);
                        }
                        ++Counter;
                    }
                    if ((Counter >= Forced.Length))
                    {
                        Counter = 0;
                        IsFlying = false;
                    }
                }
                RaycastHit Hit = new RaycastHit();
                if (Physics.Raycast(transform.position, Vector3.down, out Hit, 0.5f, Mask))
                {
                    Debug.DrawLine(transform.position, Hit.point, Color.red);
                }
                Debug.DrawLine(new Vector3(transform.position.x, (Chest.position.y + 0.5f), Chest.position.z + 2), new Vector3(transform.position.x, (Chest.position.y - 0.5f), Chest.position.z + 2), Color.yellow);
                Debug.DrawLine(new Vector3(transform.position.x, Chest.position.y, Chest.position.z + 1.5f), new Vector3(transform.position.x, Chest.position.y, Chest.position.z + 2), Color.yellow);
                Debug.DrawLine(new Vector3(transform.position.x, (Chest.position.y + 0.5f), Chest.position.z - 2), new Vector3(transform.position.x, (Chest.position.y - 0.5f), Chest.position.z - 2), Color.yellow);
                Debug.DrawLine(new Vector3(transform.position.x, Chest.position.y, Chest.position.z - 1.5f), new Vector3(transform.position.x, Chest.position.y, Chest.position.z - 2), Color.yellow);
            }
            else
            {
                // While airborne, the torque is set against the current x spin to damp tumbling.
                float BufferX = (-Controller.rigidbody.angularVelocity.x);
                Vector3 Torque = Controller.relativeTorque;
                Torque.x = BufferX;
                Controller.relativeTorque = Torque;
                Debug.DrawLine((Chest.position + Chest.TransformDirection(Vector3.back)), (Chest.position + Chest.TransformDirection(Vector3.forward)), Color.yellow);
                Debug.DrawLine((Chest.position + Vector3.back), (Chest.position + Vector3.forward), Color.yellow);
                Debug.DrawRay(Chest.position, Vector3.down, Color.yellow);
                if ((IsFlying == false))
                {
                    // Saves each force and, for indices within Fixed, its constraints and
                    // rotation, then frees them so the body goes limp. With the lists empty as
                    // initialised, Insert at Counter appends in index order.
                    while ((Counter < Forced.Length))
                    {
                        Forces.Insert(Counter, Forced[Counter].force);
                        Forced[Counter].force = Vector3.zero;
                        if ((Fixed.Length > Counter))
                        {
                            Fixes.Insert(Counter, Fixed[Counter].constraints);
                            FixedRots.Insert(Counter, Fixed[Counter].transform.rotation);
                            Fixed[Counter].rigidbody.constraints = RigidbodyConstraints.None;
                        }
                        ++Counter;
                    }
                    if ((Counter >= Forced.Length))
                    {
                        Counter = 0;
                        IsFlying = true;
                    }
                }
            }
        }
        if ((IsHolding != true))
        {
            if ((CheckDone != true))
            {
                // The loop runs to the longest of the four arrays, guarding each index by that
                // array's own length.
                while (((((Counter < Forced.Length) || (Counter < Fixed.Length)) || (Counter < Jointed.Length)) || (Counter < Springed.Length)))
                {
                    if ((Forced.Length > Counter))
                    {
                        Forced[Counter].force = Vector3.zero;
                    }
                    if ((Jointed.Length > Counter))
                    {
                        Destroy(Jointed[Counter]);
                    }
                    if ((Fixed.Length > Counter))
                    {
                        Fixed[Counter].rigidbody.constraints = RigidbodyConstraints.None;
                    }
                    if ((Springed.Length > Counter))
                    {
                        Destroy(Springed[Counter]);
                    }
                    gameObject.SetActive(false);
                    Control.enabled = false;
                    if ((Manager.Set != true))
                    {
                        Health.Health = 0;
                    }
                    ++Counter;
                }
            }
            // The loop above leaves Counter at the longest array length, so this resets it and
            // marks teardown done.
            if (((Counter >= Forced.Length) && (Counter >= Fixed.Length)))
            {
                Counter = 0;
                CheckDone = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
