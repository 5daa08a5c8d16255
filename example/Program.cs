// The start: plays the engine's part for one shooter level. Builds the level in code, as its scene
// would hold it, runs it on the stand-in a frame of 0.02 s per line of input, and prints what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Stands for the game's own character code: targets the player, punches with its hand and turns
// toward the target in Locomotion.
class Brawler : BaseCharacterController {
	public AttackLimb hand;

	protected override void Start() {
		base.Start();
		targetEnemy = GameObject.Find("Player");
		// The hand's collider is on only in the punch state: enabled on entering it and disabled
		// on leaving it.
		EnterState[punchStateHash] = last => hand.Enable(true);
		LeaveState[punchStateHash] = next => hand.Enable(false);
		UpdateState[locoStateHash] = dt => UpdateOreintation();
	}

	// An animation event: the brawler gives up its target.
	void LoseTarget() {
		targetEnemy = null;
	}
}

static class Program {
	const float FrameLength = 0.02f;
	static List<string> lastTexts = new List<string>();
	static Dictionary<string, string> lastValues = new Dictionary<string, string>();

	static void Main() {
		// Level 3 counts as loaded, so a request for 3 rebuilds the scene, while a request for any
		// other level ends the run.
		Application.loadedLevel = 3;
		Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// The first word is the command. The rest keeps everything after it, spaces included,
			// for button texts and state names. An empty line matches no command and only runs one
			// frame.
			string[] w = line.Trim().Split(' ');
			string rest = line.Trim().Substring(w[0].Length).Trim();
			int frames = 1;
			switch (w[0]) {
				// Seconds become whole frames: "wait 0.3" gives 15 frames of 0.02 s.
				case "wait": frames = (int)Math.Round(float.Parse(w[1]) / FrameLength); break;
				case "click": GUI.clicked = rest; break;
				case "key": Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
				case "touch":
					// The other object defaults to "Player". It is moved onto the trigger before
					// the message, so the handler sees it there. An unknown name gives null and
					// throws.
					GameObject trigger = GameObject.Find(w[1]), other = GameObject.Find(w.Length > 2 ? w[2] : "Player");
					other.transform.position = trigger.transform.position;
					trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.RequireReceiver);
					break;
				// The state name is whatever follows the object's name, so it may hold spaces.
				case "play": GameObject.Find(w[1]).GetComponent<Animator>().CrossFade(rest.Substring(w[1].Length).Trim(), 0.1f); break;
				// An optional fourth word is sent as a float; without it the message gets null.
				case "send": GameObject.Find(w[1]).SendMessage(w[2], w.Length > 3 ? (object)float.Parse(w[3]) : null, SendMessageOptions.RequireReceiver); break;
				case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
				case "bool": GameObject.Find(w[1]).GetComponent<Animator>().SetBool(w[2], w[3] == "1"); break;
			}
			for (int i = 0; i < frames; i++) {
				Host.Frame(FrameLength);
				object level = Application.requestedLevel;
				if (level == null) continue;
				// A level requested by name is a string and never equals the int 3, so loading by
				// name always ends the run.
				if (!level.Equals(Application.loadedLevel)) {
					Report();
					Console.WriteLine("level " + level + " loaded: the run ends");
					return;
				}
				// The same level is rebuilt from scratch. lastTexts and lastValues are kept, so
				// the next report shows what the reload changed.
				Host.Clear();
				Build();
				Console.WriteLine("level " + level + " loaded again");
			}
			// One report per input line, after all of its frames, even when a wait rounds to zero
			// frames.
			Report();
		}
	}

	// The level as its scene would hold it, public fields set as the inspector would.
	static void Build() {
		GameObject player = new GameObject("Player") { tag = "Player", layer = 8 };
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<FPSPlayer>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<EnemyCounter>().GameStyle = new GUIStyle();
		player.AddComponent<toggleControls>();
		player.AddComponent<ControlsUI>();
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraKick>().playerObj = player;
		new GameObject("CF-Realistic").AddComponent<TouchController>();
		for (int i = 1; i <= 2; i++) {
			GameObject enemy = new GameObject("Enemy" + i) { tag = "Enemy" };
			enemy.transform.position = new Vector3(5 * i, 0, 10);
			enemy.AddComponent<CharacterDamage>();
			enemy.AddComponent<Collider>();
		}
		GameObject death = new GameObject("Death");
		death.transform.position = new Vector3(0, -20, 0);
		death.AddComponent<Death>();
		death.AddComponent<Collider>();
		GameObject gold = new GameObject("Gold");
		gold.transform.position = new Vector3(3, 1, 0);
		gold.AddComponent<_GoldPickup>().GoldSound = new AudioClip { name = "gold", length = 1.1f };
		gold.AddComponent<AudioSource>();
		gold.AddComponent<Renderer>();
		gold.AddComponent<Collider>();

		GameObject spawner = new GameObject("Spawner");
		AgentSpawner agents = spawner.AddComponent<AgentSpawner>();
		agents.spawnInterval = 2f;
		agents.agentPrefab = new GameObject("Agent");
		// Taken out of the scene so it serves only as the template, and is neither run nor counted
		// as an agent.
		Host.scene.Remove(agents.agentPrefab);
		for (int i = 0; i < 2; i++) {
			GameObject point = new GameObject("SpawnPoint" + i);
			point.transform.position = new Vector3(-10, 0, 5 * i);
			point.transform.parent = spawner.transform;
		}

		GameObject brawler = new GameObject("Brawler");
		brawler.transform.position = new Vector3(0, 0, 2);
		brawler.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
		brawler.AddComponent<Animator>().Play("Base Layer.Idle");
		brawler.AddComponent<CapsuleCollider>();
		GameObject hand = new GameObject("Hand");
		// A child does not follow its parent, so the hand is placed itself: 1 in front of the
		// player at (0, 1, 0), turned 180° to face -z toward it.
		hand.transform.position = new Vector3(0, 1, 1);
		hand.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
		hand.transform.parent = brawler.transform;
		hand.AddComponent<Collider>().enabled = false;
		UFPS_DamageSender sender = hand.AddComponent<UFPS_DamageSender>();
		// 1 << 8 = 256, so the hand hits only the player's layer.
		sender.mask = 1 << player.layer;
		sender.hitSound = new AudioClip { name = "punch hit" };
		hand.AddComponent<AudioSource>();
		brawler.AddComponent<Brawler>().hand = hand.AddComponent<AttackLimb>();

		GameObject spark = new GameObject("Spark");
		spark.AddComponent<ParticleSystem>().duration = 0.3f;
		spark.AddComponent<ImpactVFX>();

		GameObject character = new GameObject("Character");
		character.transform.position = new Vector3(4, 0, -6);
		character.AddComponent<Animator>().Play("Base Layer.Idle");
		GameObject marker = new GameObject("Marker");
		marker.transform.position = new Vector3(0, 0, -6);
		marker.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
		ControlsAnimListUI browser = new GameObject("Animation Browser").AddComponent<ControlsAnimListUI>();
		browser.character = character;
		browser.characterMarker = marker;
	}

	// Prints the texts that came onto or left the screen, and the values that changed.
	static void Report() {
		// Except compares as sets: a text shown twice prints once, and when one of two copies
		// leaves nothing prints.
		foreach (string t in GUI.texts.Except(lastTexts)) Console.WriteLine("+ " + Flat(t));
		foreach (string t in lastTexts.Except(GUI.texts)) Console.WriteLine("- " + Flat(t));
		lastTexts = GUI.texts.ToList();
		Dictionary<string, string> values = Values();
		foreach (var v in values) {
			string last;
			// A key not seen before also prints, so the first report lists every value.
			if (!lastValues.TryGetValue(v.Key, out last) || last != v.Value) Console.WriteLine(v.Key + ": " + v.Value);
		}
		lastValues = values;
	}

	static string Flat(string text) {
		// Lines are joined by " / " and blank ones dropped: "Controls \n\n  WSAD: Movement" prints
		// as "Controls / WSAD: Movement".
		return string.Join(" / ", text.Split('\n').Select(s => s.Trim()).Where(s => s != ""));
	}

	static Dictionary<string, string> Values() {
		var v = new Dictionary<string, string>();
		GameObject player = GameObject.Find("Player");
		v["player hit points"] = player.GetComponent<FPSPlayer>().hitPoints.ToString("F2");
		v["player position"] = player.transform.position.ToString();
		v["player kinematic"] = player.GetComponent<Rigidbody>().isKinematic.ToString();
		foreach (string key in new[] { "Currency", "Deaths", "Killed", "NextLevel" }) v["pref " + key] = PlayerPrefs.GetInt(key).ToString();
		v["touch controls enabled"] = GameObject.Find("CF-Realistic").GetComponent<TouchController>().enabled.ToString();
		// Agents are counted rather than listed, because the spawner keeps adding them.
		v["in scene"] = string.Join(", ", Host.scene.Where(g => g.name != "Agent").Select(g => g.name));
		v["agents"] = Host.scene.Count(g => g.name == "Agent").ToString();
		Animator character = GameObject.Find("Character").GetComponent<Animator>();
		foreach (var p in character.parameters) v["Character " + p.Key] = p.Value.ToString();
		v["Character position"] = character.transform.position.ToString();
		Animator brawler = GameObject.Find("Brawler").GetComponent<Animator>();
		v["Brawler MotionType"] = brawler.GetFloat("MotionType").ToString("F2");
		v["Brawler look-at weight"] = brawler.lookAtWeight.ToString("F2");
		v["Brawler forward"] = brawler.transform.forward.ToString();
		v["Hand collider enabled"] = GameObject.Find("Hand").GetComponent<Collider>().enabled.ToString();
		return v;
	}
}
