/*
 * Builds small scenes of the game's components on a static engine and drives them frame by frame.
 * The tests cover spawning, character state callbacks, the animation browser, death and heal
 * dialogs with their ad choice, melee damage, pickups and level loading. Before each test the
 * constructor resets the shared scene, prefs, ad sets and console. Run advances 0.02 s frames, and
 * a click is simulated by naming a button before a frame. Helpers build the objects several tests
 * share, and ShowsAd reduces an ad offer to the ads it showed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's scene, prefs and ads are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds a small scene of the game's scripts, public fields set as the inspector would, and
// runs it on the stand-in's frame loop.
public class ScriptTests {
	/// <summary>
	/// Catches console output, where played sounds appear as lines such as "sound: punch" that the
	/// damage and gold tests search for.
	/// </summary>
	readonly StringWriter console = new StringWriter();

	/// <summary>
	/// The engine's scene, prefs and ad sets are static and outlive a test, so they are emptied
	/// here; an object or pref left behind would change counts and ad choices in the next test.
	/// </summary>
	public ScriptTests() {
		Host.Clear();
		PlayerPrefs.DeleteAll();
		Ads.ready.Clear();
		Ads.shown.Clear();
		// xUnit makes a new instance per test, so each test writes to its own fresh writer.
		System.Console.SetOut(console);
	}

	/// <summary>
	/// Each frame is 0.02 s, so 50 frames are one second; the timing checks below count frames this
	/// way.
	/// </summary>
	static void Run(int frames) {
		for (int i = 0; i < frames; i++) Host.Frame(0.02f);
	}

	static void Click(string text) {
		// The text is set before the frame so that a button with that text drawn during the frame
		// reads as clicked; one frame is enough for the dialog's action to run.
		GUI.clicked = text;
		Run(1);
	}

	static void Enter(GameObject trigger, GameObject other) {
		// RequireReceiver turns a missing OnTriggerEnter handler into an error, so a test cannot
		// pass just because nothing took the call.
		trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.RequireReceiver);
	}

	static void Send(GameObject target, string message, object value) {
		target.SendMessage(message, value, SendMessageOptions.RequireReceiver);
	}

	// The player as the shooter level holds it, found through the main camera, on layer 8.
	static FPSPlayer Player() {
		GameObject player = new GameObject("Player") { tag = "Player", layer = 8 };
		// This start position, (0,1,0), is where the death-zone rescue later returns the player.
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		// The counter gets a style before its first frame; the counter test later finds its font
		// size set to 30.
		player.AddComponent<EnemyCounter>().GameStyle = new GUIStyle();
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraKick>().playerObj = player;
		return player.AddComponent<FPSPlayer>();
	}

	static GameObject Enemy() {
		GameObject enemy = new GameObject("Enemy") { tag = "Enemy" };
		// The collider is what Enter hands to a trigger as its argument.
		enemy.AddComponent<CharacterDamage>();
		enemy.AddComponent<Collider>();
		return enemy;
	}

	/// <summary>
	/// Replaces the ready set with the given ads, triggers the offer, lets the dialog draw for one
	/// frame, then clicks. It returns the ads shown, joined by ", "; an empty string means none was
	/// shown.
	/// </summary>
	static string ShowsAd(string[] ready, System.Action offer, string button) {
		Ads.ready.Clear();
		Ads.ready.UnionWith(ready);
		Ads.shown.Clear();
		offer();
		Run(1);
		Click(button);
		return string.Join(", ", Ads.shown);
	}

	/// <summary>
	/// Two child spawn points at x = 1 and x = 2, with 1.5 s between spawns.
	/// </summary>
	static AgentSpawner Spawner() {
		AgentSpawner spawner = new GameObject("Spawner").AddComponent<AgentSpawner>();
		spawner.spawnInterval = 1.5f;
		spawner.agentPrefab = new GameObject("Agent");
		// The prefab is also named "Agent", so it is taken out of the scene; left in, every search
		// for spawned agents would find it.
		Host.scene.Remove(spawner.agentPrefab);
		for (int i = 1; i <= 2; i++) {
			GameObject point = new GameObject("Point");
			point.transform.position = new Vector3(i, 0, 0);
			point.transform.parent = spawner.transform;
		}
		return spawner;
	}

	/// <summary>
	/// 125 frames are 2.5 s: one 1.5 s interval has passed but not a second one at 3 s, so exactly
	/// one agent exists. It sits at one of the two points, parented to the spawner, and turned only
	/// about the vertical axis, since its rotation's x and z are 0.
	/// </summary>
	[Fact]
	public void AgentSpawnerPutsAnAgentAtASpawnPointEachInterval() {
		AgentSpawner spawner = Spawner();
		Run(125);
		GameObject agent = Assert.Single(Host.scene, g => g.name == "Agent");
		Assert.Contains(agent.transform.position, spawner.transform.Cast<Transform>().Select(p => p.position));
		Assert.Same(spawner.transform, agent.transform.parent);
		Assert.Equal(0, agent.transform.rotation.x);
		Assert.Equal(0, agent.transform.rotation.z);
	}

	/// <summary>
	/// At 75 frames (1.5 s) there is still no agent. After both points are destroyed, another 3 s,
	/// two more intervals, pass without a spawn.
	/// </summary>
	[Fact]
	public void AgentSpawnerWaitsTheIntervalAndSkipsADestroyedSpawnPoint() {
		AgentSpawner spawner = Spawner();
		Run(75);
		Assert.DoesNotContain(Host.scene, g => g.name == "Agent");
		foreach (Transform point in spawner.transform) Object.Destroy(point.gameObject);
		Run(150);
		Assert.DoesNotContain(Host.scene, g => g.name == "Agent");
	}

	/// <summary>
	/// Enable switches the collider on the limb's own object, and Type reads back the assigned
	/// type.
	/// </summary>
	[Fact]
	public void AttackLimbSwitchesItsCollider() {
		GameObject hand = new GameObject("Hand");
		Collider collider = hand.AddComponent<Collider>();
		AttackLimb limb = hand.AddComponent<AttackLimb>();
		limb.type = eAttackLimb.Foot_R;
		limb.Enable(false);
		Assert.False(collider.enabled);
		limb.Enable(true);
		Assert.True(collider.enabled);
		Assert.Equal(eAttackLimb.Foot_R, limb.Type);
	}

	/// <summary>
	/// Neither script requires its component: without a particle system the effect survives 10
	/// frames, and a limb without a collider can be enabled.
	/// </summary>
	[Fact]
	public void ImpactEffectAndAttackLimbWithoutTheirComponentsDoNothing() {
		GameObject spark = new GameObject("Spark");
		spark.AddComponent<ImpactVFX>();
		new GameObject("Hand").AddComponent<AttackLimb>().Enable(true);
		Run(10);
		Assert.True(spark);
	}

	// Stands for the game's character code: it keeps the states its actions are given and turns
	// toward its target in Locomotion.
	class Fighter : BaseCharacterController {
		/// <summary>
		/// Handed to targetEnemy in Start, after base.Start has run.
		/// </summary>
		public GameObject target;
		public AnimatorStateInfo enteredFrom, leftFor;
		public int updates;

		protected override void Start() {
			base.Start();
			targetEnemy = target;
			// The enter and leave handlers receive the state on the other side of the transition,
			// as the second character test checks.
			EnterState[punchStateHash] = last => enteredFrom = last;
			LeaveState[idleStateHash] = next => leftFor = next;
			UpdateState[locoStateHash] = dt => { updates++; UpdateOreintation(); };
		}
	}

	/// <summary>
	/// The fighter stands at the origin facing +x, and its target at (0,3,5) is above it and ahead
	/// along z. Facing the target therefore takes a 90° turn about y and no pitch.
	/// </summary>
	static Fighter NewFighter() {
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(0, 3, 5);
		GameObject go = new GameObject("Fighter");
		go.transform.forward = new Vector3(1, 0, 0);
		go.AddComponent<Animator>().Play("Base Layer.Idle");
		go.AddComponent<CapsuleCollider>();
		Fighter fighter = go.AddComponent<Fighter>();
		fighter.target = target;
		return fighter;
	}

	/// <summary>
	/// Locomotion's handler runs on all 50 frames after the switch and not on the earlier Idle
	/// frame. The fighter ends facing +z with forward.y at 0, so the turn ignores height, and it
	/// looks at (0,4.7,5), 1.7 above the target. After 51 frames MotionType lies in 0.85–0.9, which
	/// fits easing toward 1 by 4% a frame: 1 − 0.96^51 ≈ 0.875. Look-at weight equals MotionType.
	/// </summary>
	[Fact]
	public void CharacterUpdatesItsStateAndLooksAtItsTarget() {
		Fighter fighter = NewFighter();
		Animator animator = fighter.GetComponent<Animator>();
		Run(1);
		animator.Play("Base Layer.Locomotion");
		Run(50);
		Assert.Equal(50, fighter.updates);
		Assert.Equal(0, fighter.transform.forward.y, 3);
		Assert.Equal(1, fighter.transform.forward.z, 3);
		Assert.Equal(new Vector3(0, 4.7f, 5), animator.lookAtPosition);
		Assert.InRange(animator.GetFloat("MotionType"), 0.85f, 0.9f);
		Assert.Equal(animator.GetFloat("MotionType"), animator.lookAtWeight, 3);
	}

	/// <summary>
	/// After one frame MotionType is 0.04, the first 4% step. Playing Punch calls Idle's leave
	/// handler with Punch and Punch's enter handler with Idle. Once the target is destroyed, each
	/// frame multiplies MotionType and look-at weight by 0.96.
	/// </summary>
	[Fact]
	public void CharacterActionsGetTheOtherStateAndMotionEasesWithTheTarget() {
		Fighter fighter = NewFighter();
		Animator animator = fighter.GetComponent<Animator>();
		Run(1);
		Assert.Equal(0.04f, animator.GetFloat("MotionType"), 3);
		animator.Play("Combat.Punch");
		Run(1);
		Assert.True(fighter.leftFor.IsName("Combat.Punch"));
		Assert.True(fighter.enteredFrom.IsName("Base Layer.Idle"));
		Object.Destroy(fighter.target);
		Run(1);
		float withTarget = animator.GetFloat("MotionType");
		Run(1);
		Assert.Equal(withTarget * 0.96f, animator.GetFloat("MotionType"), 4);
		Assert.Equal(withTarget * 0.96f, animator.lookAtWeight, 4);
	}

	/// <summary>
	/// The character starts in Idle at (5,0,0), and the marker at (0,0,2) is turned 90° about y. A
	/// move onto the marker therefore shows in both position and rotation.
	/// </summary>
	static Animator Browser(out Transform marker) {
		GameObject character = new GameObject("Character");
		character.transform.position = new Vector3(5, 0, 0);
		Animator animator = character.AddComponent<Animator>();
		animator.Play("Base Layer.Idle");
		marker = new GameObject("Marker").transform;
		marker.position = new Vector3(0, 0, 2);
		marker.rotation = Quaternion.AngleAxis(90, Vector3.up);
		ControlsAnimListUI browser = new GameObject("Browser").AddComponent<ControlsAnimListUI>();
		browser.character = character;
		browser.characterMarker = marker.gameObject;
		return animator;
	}

	/// <summary>
	/// Two frames in Idle put the character on the marker and draw set and clip names. Picking Set2
	/// and then a clip writes 3 to Set2Attack. Crossing back into Idle resets the set integers to
	/// -1, including Set3Walk, which was never set.
	/// </summary>
	[Fact]
	public void AnimationBrowserSetsClipsAndClearsThemOnTheWayToIdle() {
		Transform marker;
		Animator character = Browser(out marker);
		Run(2);
		Assert.Equal(marker.position, character.transform.position);
		Assert.Equal(marker.rotation, character.transform.rotation);
		Assert.Contains("Set1", GUI.texts);
		Assert.Contains("Action_Unarmed_001_Bumped_Front", GUI.texts);
		Click("Set2");
		Click("Melee_Unarmed_Heavy_A3");
		Assert.Equal(3, character.GetInteger("Set2Attack"));
		character.Play("Set2.Attack");
		character.CrossFade("Base Layer.Idle", 0.1f);
		Run(1);
		Assert.Equal(-1, character.GetInteger("Set2Attack"));
		Assert.Equal(-1, character.GetInteger("Set3Walk"));
	}

	/// <summary>
	/// In Set1.Walk nothing is cleared or moved. The first frame in Idle clears the Idle bool
	/// without moving, and the second moves the character to the marker. A later move away then
	/// holds for three frames, so the snap happens only once after entering Idle.
	/// </summary>
	[Fact]
	public void AnimationBrowserClearsOnlyTowardIdleAndMovesOnceAfterEnteringIt() {
		Transform marker;
		Animator character = Browser(out marker);
		character.Play("Set1.Walk");
		character.SetInteger("Set1Walk", 2);
		character.SetBool("Idle", true);
		Run(2);
		Assert.Equal(2, character.GetInteger("Set1Walk"));
		Assert.True(character.GetBool("Idle"));
		Assert.Equal(new Vector3(5, 0, 0), character.transform.position);
		character.Play("Base Layer.Idle");
		Run(1);
		Assert.False(character.GetBool("Idle"));
		Assert.Equal(new Vector3(5, 0, 0), character.transform.position);
		Run(1);
		Assert.Equal(marker.position, character.transform.position);
		character.transform.position = new Vector3(5, 0, 0);
		Run(3);
		Assert.Equal(new Vector3(5, 0, 0), character.transform.position);
	}

	/// <summary>
	/// The hint draws exactly one label, listing the keys.
	/// </summary>
	[Fact]
	public void ControlsHintShowsTheKeys() {
		new GameObject("Hint").AddComponent<ControlsUI>();
		Run(1);
		Assert.Equal("Controls \n\n  WSAD: Movement \n Press Fire1: Punch \n Press Fire2: Kick", Assert.Single(GUI.texts));
	}

	/// <summary>
	/// Run(1) lets the scripts start before the triggers fire. An enemy that enters is destroyed.
	/// The player, dropped to y = −20, raises Deaths to 1, turns kinematic and is offered an ad.
	/// With none ready, Yes shows the fallback interstitial and adds a video ad to the ready set.
	/// It also returns the player to (0,1,0) with physics on and 100 hit points.
	/// </summary>
	[Fact]
	public void DeathZoneKillsEnemiesAndOffersTheFallingPlayerARescue() {
		FPSPlayer player = Player();
		GameObject enemy = Enemy();
		GameObject death = new GameObject("Death");
		death.AddComponent<Death>();
		Run(1);
		Enter(death, enemy);
		player.transform.position = new Vector3(0, -20, 0);
		Enter(death, player.gameObject);
		Run(1);
		Assert.False(enemy);
		Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
		Assert.True(player.GetComponent<Rigidbody>().isKinematic);
		Assert.Contains("You Are Falling", GUI.texts);
		Assert.Contains("Want to be saved by viewing an Ad?", GUI.texts);
		Click("Yes");
		Assert.Equal(new[] { "Heyzap interstitial default" }, Ads.shown);
		Assert.Contains("Heyzap video", Ads.ready);
		Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
		Assert.False(player.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(100, player.hitPoints);
	}

	/// <summary>
	/// Given the same ready ads, different death counts pick different ads, so the choice follows
	/// the count and not readiness alone. Counts 1 and 8 get the incentivized death ad, 2 and 4 the
	/// rewarded ad, and 5 and 7 the video. Count 3 gets another network's interstitial even with
	/// others ready, and 11, with nothing ready, the fallback interstitial. No shows nothing and
	/// leaves the player at 0 hit points with physics on.
	/// </summary>
	[Fact]
	public void DeathZonePicksTheAdByDeathCountAndNoLetsThePlayerDie() {
		FPSPlayer player = Player();
		GameObject death = new GameObject("Death");
		death.AddComponent<Death>();
		Run(1);
		string Rescue(int deaths, params string[] ready) {
			// Storing one below the wanted count lets the zone's increment land on it.
			PlayerPrefs.SetInt("Deaths", deaths - 1);
			return ShowsAd(ready, () => Enter(death, player.gameObject), "Yes");
		}
		Assert.Equal("Vungle incentivized death", Rescue(1, "Vungle incentivized", "Heyzap rewarded"));
		Assert.Equal("Heyzap rewarded default", Rescue(4, "Heyzap rewarded", "Heyzap video"));
		Assert.Equal("Heyzap video default", Rescue(7, "Heyzap video"));
		Assert.Equal("Heyzap rewarded default", Rescue(2, "Heyzap rewarded", "Vungle incentivized"));
		Assert.Equal("Heyzap video default", Rescue(5, "Heyzap video", "Vungle incentivized"));
		Assert.Equal("Vungle incentivized death", Rescue(8, "Vungle incentivized"));
		Assert.Equal("Heyzap interstitial default", Rescue(11));
		Assert.Contains("Heyzap video", Ads.ready);
		Assert.Equal("AdMob interstitial", Rescue(3, "Vungle incentivized", "Heyzap rewarded"));
		Ads.shown.Clear();
		Enter(death, player.gameObject);
		Run(1);
		Click("No");
		Assert.Equal(0, player.hitPoints);
		Assert.False(player.GetComponent<Rigidbody>().isKinematic);
		Assert.Empty(Ads.shown);
	}

	/// <summary>
	/// At level 3, NextLevel is stored as 4 and Killed holds the enemy count, 2. Damage of 80
	/// leaves 20 hit points, which raises the heal offer, and Deaths is 1 by two frames later. With
	/// nothing ready, Yes heals to 100 through the fallback interstitial, closes the dialog and
	/// loads no level.
	/// </summary>
	[Fact]
	public void EnemyCounterCountsEnemiesAndOffersAHealBeforeDeath() {
		Application.loadedLevel = 3;
		FPSPlayer player = Player();
		Enemy();
		Enemy();
		Run(1);
		Assert.Equal(2, PlayerPrefs.GetInt("Killed"));
		Assert.Equal(4, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal(30, player.GetComponent<EnemyCounter>().GameStyle.fontSize);
		Assert.Contains("Enemies x 2", GUI.texts);
		Send(player.gameObject, "Damage", 80f);
		Run(1);
		Assert.Contains("You are About to Die", GUI.texts);
		Assert.Contains("Want to be Saved by viewing an Ad?", GUI.texts);
		Run(2);
		Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
		Click("Yes! Save Me!");
		Assert.Equal(100, player.hitPoints);
		Assert.Equal(new[] { "Heyzap interstitial default" }, Ads.shown);
		Assert.Contains("Heyzap video", Ads.ready);
		Run(1);
		Assert.DoesNotContain("You are About to Die", GUI.texts);
		Assert.Null(Application.requestedLevel);
	}

	/// <summary>
	/// Unlike the death zone, the heal offer takes the first ready ad in a fixed order: zone video,
	/// incentivized death ad, rewarded ad, plain video. Each save brings the player, healed to 100
	/// by the previous one, back down to 20.
	/// </summary>
	[Fact]
	public void EnemyCounterShowsTheFirstReadyAdInOrder() {
		// Supplies the zone name that the first ad in the order uses.
		PlayerPrefs.SetString("AdColonyAd5Death", "zone5");
		FPSPlayer player = Player();
		Enemy();
		Run(1);
		string Save(params string[] ready) {
			return ShowsAd(ready, () => Send(player.gameObject, "Damage", 80f), "Yes! Save Me!");
		}
		Assert.Equal("AdColony video zone5", Save("AdColony video", "Vungle incentivized", "Heyzap rewarded"));
		Assert.Equal("Vungle incentivized death", Save("Vungle incentivized", "Heyzap rewarded"));
		Assert.Equal("Heyzap rewarded default", Save("Heyzap rewarded", "Heyzap video"));
		Assert.Equal("Heyzap video default", Save("Heyzap video"));
		Assert.Equal(100, player.hitPoints);
	}

	/// <summary>
	/// Escape requests LevelSelect. Refusing the heal and receiving Die both reload the loaded
	/// level, 3. With the player healed and the last enemy gone, Score is requested within three
	/// frames.
	/// </summary>
	[Fact]
	public void EnemyCounterLoadsLevels() {
		Application.loadedLevel = 3;
		FPSPlayer player = Player();
		GameObject enemy = Enemy();
		Run(1);
		Input.keys.Add(KeyCode.Escape);
		Run(1);
		Assert.Equal("LevelSelect", Application.requestedLevel);
		Send(player.gameObject, "Damage", 80f);
		Run(1);
		Application.requestedLevel = null;
		Click("No, Let me Die");
		Assert.Equal(3, Application.requestedLevel);
		Application.requestedLevel = null;
		Send(player.gameObject, "Die", null);
		Run(1);
		Assert.Equal(3, Application.requestedLevel);
		player.HealPlayer(100);
		Application.requestedLevel = null;
		Object.Destroy(enemy);
		Run(3);
		Assert.Equal("Score", Application.requestedLevel);
	}

	/// <summary>
	/// A 0.1 s particle system keeps the object alive through 3 frames (0.06 s), and it is gone by
	/// 8 frames (0.16 s).
	/// </summary>
	[Fact]
	public void ImpactEffectGoesWhenItsParticlesDie() {
		GameObject spark = new GameObject("Spark");
		spark.AddComponent<ParticleSystem>().duration = 0.1f;
		spark.AddComponent<ImpactVFX>();
		Run(3);
		Assert.True(spark);
		Run(5);
		Assert.False(spark);
	}

	// A target whose receiver sits on the parent of the collider that is hit, and a hand 1 ahead of it.
	static FPSPlayer Target(out UFPS_DamageSender hand) {
		FPSPlayer target = new GameObject("Target").AddComponent<FPSPlayer>();
		GameObject body = new GameObject("Body") { layer = 8 };
		body.transform.position = new Vector3(0, 1, 0);
		body.transform.parent = target.transform;
		body.AddComponent<Collider>();
		GameObject go = new GameObject("Hand");
		// The hand is 2 from the body on the same line, facing it along −z.
		go.transform.position = new Vector3(0, 1, 2);
		go.transform.forward = new Vector3(0, 0, -1);
		go.AddComponent<AudioSource>();
		hand = go.AddComponent<UFPS_DamageSender>();
		// The bit for layer 8, Body's layer.
		hand.mask = 1 << 8;
		hand.hitSound = new AudioClip { name = "punch" };
		// One frame lets the scripts start before any damage is sent.
		Run(1);
		return target;
	}

	/// <summary>
	/// 30 damage takes the target from 100 to 70 and plays the hit sound.
	/// </summary>
	[Fact]
	public void DamageSenderDamagesWhatIsAhead() {
		UFPS_DamageSender hand;
		FPSPlayer target = Target(out hand);
		Send(hand.gameObject, "SendDamage", 30f);
		Assert.Equal(70, target.hitPoints);
		Assert.Contains("sound: punch", console.ToString());
	}

	/// <summary>
	/// At 2.7 the body is out of reach, while 2 was within it; a mask on layer 9 alone skips Body
	/// on layer 8. Neither case deals damage or plays a sound.
	/// </summary>
	[Fact]
	public void DamageSenderSendsNothingOutOfReachOrOffTheMask() {
		UFPS_DamageSender hand;
		FPSPlayer target = Target(out hand);
		hand.transform.position = new Vector3(0, 1, 2.7f);
		Send(hand.gameObject, "SendDamage", 30f);
		hand.transform.position = new Vector3(0, 1, 2);
		hand.mask = 1 << 9;
		Send(hand.gameObject, "SendDamage", 30f);
		Assert.Equal(100, target.hitPoints);
		Assert.DoesNotContain("sound", console.ToString());
	}

	static _GoldPickup Gold() {
		GameObject go = new GameObject("Gold");
		go.AddComponent<AudioSource>();
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		_GoldPickup gold = go.AddComponent<_GoldPickup>();
		gold.GoldValue = 5;
		// The 0.1 s length fits the test below, where the gold is gone only after the sound has
		// had time to finish.
		gold.GoldSound = new AudioClip { name = "gold", length = 0.1f };
		return gold;
	}

	/// <summary>
	/// A pickup adds GoldValue, 5, to Currency, hides the renderer and plays the sound. The object
	/// survives 3 frames (0.06 s) and is gone after 8 (0.16 s).
	/// </summary>
	[Fact]
	public void GoldIsPickedUpByThePlayer() {
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Collider>();
		_GoldPickup gold = Gold();
		Run(1);
		Enter(gold.gameObject, player);
		Assert.Equal(5, PlayerPrefs.GetInt("Currency"));
		Assert.False(gold.renderer.enabled);
		Assert.Contains("sound: gold", console.ToString());
		Run(3);
		Assert.True(gold);
		Run(5);
		Assert.False(gold);
	}

	/// <summary>
	/// An Enemy-tagged object adds nothing and leaves the gold visible, and two player entries add
	/// 5 only once, with no frame run first.
	/// </summary>
	[Fact]
	public void GoldIsTakenOnceAndOnlyByThePlayer() {
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Collider>();
		_GoldPickup gold = Gold();
		Enter(gold.gameObject, Enemy());
		Assert.Equal(0, PlayerPrefs.GetInt("Currency"));
		Assert.True(gold.renderer.enabled);
		Enter(gold.gameObject, player);
		Enter(gold.gameObject, player);
		Assert.Equal(5, PlayerPrefs.GetInt("Currency"));
	}

	/// <summary>
	/// Without the touch pref, the toggle turns the touch controller off on the first frame.
	/// </summary>
	[Fact]
	public void TouchControlsOffWithoutThePrefAndEscapeGoesToLevelSelect() {
		TouchController touch = new GameObject("CF-Realistic").AddComponent<TouchController>();
		new GameObject("Player").AddComponent<toggleControls>();
		Run(1);
		Assert.False(touch.enabled);
		Input.keys.Add(KeyCode.Escape);
		Run(1);
		Assert.Equal("LevelSelect", Application.requestedLevel);
	}

	/// <summary>
	/// A pref of 1 turns an already disabled controller back on.
	/// </summary>
	[Fact]
	public void TouchControlsOnWhenThePrefIsSet() {
		PlayerPrefs.SetInt("touch", 1);
		TouchController touch = new GameObject("CF-Realistic").AddComponent<TouchController>();
		touch.enabled = false;
		new GameObject("Player").AddComponent<toggleControls>();
		Run(1);
		Assert.True(touch.enabled);
	}
}
