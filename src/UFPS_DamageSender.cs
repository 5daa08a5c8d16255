/*
 * Casts a ray forward from this object and passes a damage amount to whatever it hits within
 * maxDistance.
 */
using UnityEngine;

public class UFPS_DamageSender : MonoBehaviour
{
    public float maxDistance = 2.1f;
    public string methodName = "Damage";
    public LayerMask mask;
    public AudioClip hitSound;

    void SendDamage(float damage)
    {
        RaycastHit Hit;
        if (Physics.Raycast(transform.position, transform.forward, out Hit, maxDistance, mask))
        {
            // Only layers in mask can be hit. The named method runs on the hit object and its
            // parents, with no error if none of them define it.
            Hit.transform.SendMessageUpwards(methodName, damage, SendMessageOptions.DontRequireReceiver);
            audio.PlayOneShot(hitSound);
        }
    }
}
