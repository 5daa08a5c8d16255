/*
 * Destroys its GameObject once the attached particle system is no longer alive.
 */
using UnityEngine;

public class ImpactVFX : MonoBehaviour {
	ParticleSystem ps;

	void Start () {
		ps = transform.GetComponent<ParticleSystem>();
	}
		
	void Update () {
		if(ps && !ps.IsAlive()) {
			Destroy(gameObject);	
		}
	}
}
