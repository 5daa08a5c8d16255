/*
 * Holds a limb's attack kind and switches its collider on or off.
 */
using UnityEngine;

public class AttackLimb : MonoBehaviour {
	public eAttackLimb type;

	public eAttackLimb Type {
		get { return type; }	
	}

	public void Enable(bool enable) {
		if(collider) {
			collider.enabled = enable;	
		}
	}


}
