// Stand-in for Unity's built-in components and physics query (the engine is not here): no
// rendering, physics or sound stands behind them.
using System;

namespace UnityEngine {
	public class Camera : Behaviour {
		// The Camera on the object tagged MainCamera.
		public static Camera main {
			get {
				GameObject go = Host.scene.Find(g => g.tag == "MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Behaviour {
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider { }

	public class Renderer : Behaviour { }

	public class Texture : Object { }

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class ParticleSystem : Component {
		public float duration = 1f;
		float startTime = -1f;

		// Alive for its duration from the first frame that asks.
		public bool IsAlive() {
			if (startTime < 0) startTime = Time.time;
			return Time.time < startTime + duration;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public struct LayerMask {
		int mask;
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int mask) { return new LayerMask { mask = mask }; }
	}

	public static class Physics {
		// Each collider is a sphere of its radius around its object; one the ray starts inside is
		// not hit. The nearest enabled one on a layer in the mask within maxDistance is.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			direction.Normalize();
			foreach (GameObject go in Host.scene) {
				Collider c = go.GetComponent<Collider>();
				if (!c || !c.enabled || (layerMask & 1 << go.layer) == 0) continue;
				Vector3 toCentre = go.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction);
				float inside = c.radius * c.radius - Vector3.Dot(toCentre, toCentre) + along * along;
				if (toCentre.magnitude <= c.radius || inside < 0) continue;
				float distance = along - (float)Math.Sqrt(inside);
				if (distance < 0 || distance > maxDistance) continue;
				maxDistance = distance;
				hitInfo.transform = go.transform;
			}
			return hitInfo.transform != null;
		}
	}
}
