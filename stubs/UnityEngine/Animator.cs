// Stand-in for Unity's Animator (the engine is not here). The controller asset that moves it between
// states is not here either, so the host moves it with Play and CrossFade.
using System.Collections.Generic;

namespace UnityEngine {
	// A default one names no state.
	public struct AnimatorStateInfo {
		public int nameHash { get; internal set; }

		public bool IsName(string name) {
			return nameHash != 0 && nameHash == Animator.StringToHash(name);
		}
	}

	public class Animator : Component {
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public Vector3 lookAtPosition;
		public float lookAtWeight;
		int current, next;
		float fadeEnd;

		public static int StringToHash(string name) {
			int hash = name.GetHashCode();
			return hash == 0 ? 1 : hash;
		}

		T Get<T>(string name) {
			object value;
			return parameters.TryGetValue(name, out value) ? (T)value : default(T);
		}

		public float GetFloat(string name) { return Get<float>(name); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetLookAtPosition(Vector3 position) { lookAtPosition = position; }
		public void SetLookAtWeight(float weight) { lookAtWeight = weight; }

		public void Play(string state) {
			current = StringToHash(state);
			next = 0;
		}

		// The state is the next one until the fade's time has passed, then the current one.
		public void CrossFade(string state, float seconds) {
			next = StringToHash(state);
			fadeEnd = Time.time + seconds;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) {
			EndFade();
			return new AnimatorStateInfo { nameHash = current };
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) {
			EndFade();
			return new AnimatorStateInfo { nameHash = next };
		}

		void EndFade() {
			if (next != 0 && Time.time >= fadeEnd) {
				current = next;
				next = 0;
			}
		}
	}
}
