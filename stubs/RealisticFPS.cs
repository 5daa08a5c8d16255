// Stand-in for the Realistic FPS Prefab package's player, camera and enemy scripts (an asset-store
// package, not here), with what the level's scripts call.
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public float hitPoints = 100f;
	Vector3 startPosition;

	void Start() {
		startPosition = transform.position;
	}

	// Never above 100.
	public void HealPlayer(float amount) {
		hitPoints = System.Math.Min(hitPoints + amount, 100f);
	}

	public void ReturnToStart() {
		transform.position = startPosition;
	}

	void Damage(float amount) {
		hitPoints -= amount;
	}

	void Die() {
		hitPoints = 0;
	}
}

public class CameraKick : MonoBehaviour {
	public GameObject playerObj;
}

public class CharacterDamage : MonoBehaviour {
	void Die() {
		Destroy(gameObject);
	}
}
