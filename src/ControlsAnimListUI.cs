/*
 * Provides an on-screen browser for animation clips. A toolbar picks Set1 to Set3, a second
 * toolbar picks a category, and a scroll list shows one button per clip. Pressing a button writes
 * that clip's position, counted from 1, into the Animator integer named after the set and
 * category. In FixedUpdate those integers are set back to -1 while a transition into Base
 * Layer.Idle is running, the "Idle" bool is cleared once Idle is reached, and the character is
 * snapped back to the marker's pose one step after each entry into Idle. OnGUI writes the
 * parameters and FixedUpdate clears them, and the two share only the Animator.
 */
using UnityEngine;

public class ControlsAnimListUI : MonoBehaviour {
	/// <summary>
	/// Must carry an Animator, because Start fetches it from this object.
	/// </summary>
	public GameObject character;
	/// <summary>
	/// Its position and rotation are copied onto the character whenever the character returns to
	/// Idle.
	/// </summary>
	public GameObject characterMarker;

	private Animator animController;
	/// <summary>
	/// Holds the layer-0 state from the previous FixedUpdate and is used to detect the step that
	/// enters Idle. At startup it is default and never counts as Idle, so a character that starts
	/// in Idle still gets snapped once.
	/// </summary>
	private AnimatorStateInfo lastState;
	/// <summary>
	/// Set by ResetPosition and consumed at the start of the next FixedUpdate, so the snap happens
	/// one physics step after Idle is entered.
	/// </summary>
	private bool isResettingPosition = false;

	private string[] mainToolbarStrings = new string[] { "Set1", "Set2", "Set3" };
	private int mainToolbar = 0;

	/// <summary>
	/// Each label's index has to match the case number that handles it in OnGUI. For example, "Run"
	/// is 4 in Set1 and is handled by case 4 there.
	/// </summary>
	private string[] set1Strings = new string[] { "Damage", "Death", "Idle", "Rotate", "Run", "Walk" };
	private string[] set2Strings = new string[] { "Attack", "Damage", "Death", "Defense", "Locomotion" };
	private string[] set3Strings = new string[] { "Ambient", "Damage", "Idle", "Jump", "Reactions", "Rotate", "Run", "Walk" };
	/// <summary>
	/// A single index is shared by all three sets and keeps its value when the set changes. For
	/// example, Set3 "Walk" (7) followed by a switch to Set1 matches no case, so no list is drawn
	/// until a category is clicked.
	/// </summary>
	private int subsetToolbar = 0;

	/// <summary>
	/// Lists every integer parameter that ResetStateParameters clears. It must contain each name
	/// passed to ShowMenu, or that parameter is never reset to -1.
	/// </summary>
	private string[] animParameterNames = new string[] {
		"Set1Damage", "Set1Death", "Set1Idle", "Set1Rotate", "Set1Run", "Set1Walk",
		"Set2Attack","Set2Damage", "Set2Death", "Set2Defense", "Set2Locomotion",
		"Set3Ambient", "Set3Damage", "Set3Idle", "Set3Jump", "Set3Reactions", "Set3Rotate", "Set3Run", "Set3Walk"
	};

	/// <summary>
	/// A clip's parameter value is its position in its list, counted from 1. For example, the
	/// third entry sets its parameter to 3, so reordering an array changes which button plays which
	/// clip.
	/// </summary>
	private string[] set1DamageAnimNames = new string[] {
		"Action_Unarmed_001_Bumped_Front", "Action_Unarmed_001_Col_DeadFall_Front", "Action_Unarmed_001_Flinch_FrontA", "Action_Unarmed_001_Stn_Fall_Back", "Action_Unarmed_002_Bumped_Back",
		"Action_Unarmed_002_Col_DeadFall_Back", "Action_Unarmed_002_Flinch_BackA", "Action_Unarmed_002_Stn_Prone_Back", "Action_Unarmed_007_Stn_Fall_Front", "Action_Unarmed_008_Stn_Prone_Front",
		"Action_Unarmed_008_Stn_Prone_Front", "Action_Unarmed_019_Stn_LegL_FallB", "Action_Unarmed_020_Stn_LegL_ProneB", "Action_Unarmed_021_Stn_LegLGetUpB", "Action_Unarmed_022_Col_GetUp_Back",
		"Action_Unarmed_022_Stn_LegR_FallB", "Action_Unarmed_023_Col_GetUp_Front", "Action_Unarmed_023_Stn_LegR_ProneB", "Action_Unarmed_024_MvDth_Bdy_Back", "Action_Unarmed_024_Stn_LegR_GetUpB",
		"Action_Unarmed_025_HighImpact_Front", "Action_Unarmed_026_Col_MvDth_Hd_Back", "Action_Unarmed_026_HighImpact_Back", "Action_Unarmed_027_Col_MvDth_Hd_Front", "Action_Unarmed_028_ColFlnch_OnBack",
		"Action_Unarmed_029_Col_Flnch_OnFront", "Action_Unarmed_050_Col_MvDth_ArmL_B", "Action_Unarmed_051_Col_MvDth_ArmL_F", "Action_Unarmed_052_Col_MvDth_ArmR_B", "Action_Unarmed_053_Col_MvDth_ArmR_F",
		"Action_Unarmed_054_Col_MvDth_Legl_B", "Action_Unarmed_055_Col_MvDth_LegL_F", "Action_Unarmed_056_Col_MvDth_LegR_B", "Action_Unarmed_057_Col_MvDth_LegR_F"
	};

	/// <summary>
	/// Holds 14 entries, so the values run from 1 to 14.
	/// </summary>
	private string[] set1DeathAnimNames = new string[] {
		"Action_Unarmed_001_Dth_Hd", "Action_Unarmed_003_Dth_LwrTorso", "Action_Unarmed_005_Dth_Back", "Action_Unarmed_007_Dth_ArmL", "Action_Unarmed_009_Dth_ArmR", "Action_Unarmed_011_Dth_LegL",
		"Action_Unarmed_013_Dth_LegR","Action_Unarmed_015_Dth_Head", "Action_Unarmed_017_Dth_LwrTorso", "Action_Unarmed_019_Dth_Back", "Action_Unarmed_025_Dth_Head", "Action_Unarmed_027_Dth_UprTorso", 
		"Action_Unarmed_029_Dth_Back", "Action_Unarmed_030_Dth_OnFire"
	};

	/// <summary>
	/// Holds 4 entries, with values 1 to 4.
	/// </summary>
	private string[] set1IdleAnimNames = new string[] {
		"Action_Unarmed_001_IdleA", "Action_Unarmed_001_RdyStnd", "Action_Unarmed_004_IdleB", "Action_Unarmed_006_IdleC" 
	};

	/// <summary>
	/// Holds 3 entries, with values 1 to 3.
	/// </summary>
	private string[] set1RotateAnimNames = new string[] {
		"Action_Unarmed_001_TurnR", "Action_Unarmed_002_TurnL", "Action_Unarmed_003_TurnIntro"
	};

	/// <summary>
	/// Holds 9 entries. For example, "Action_Unarmed_003_RunStop" is sixth and sends 6.
	/// </summary>
	private string[] set1RunAnimNames = new string[] {
		"Action_Unarmed_001_Run_Fwd", "Action_Unarmed_001_Sprint", "Action_Unarmed_002_Run_R", "Action_Unarmed_002_SprintStop", "Action_Unarmed_003_Charge", "Action_Unarmed_003_RunStop",
		"Action_Unarmed_004_Run_Bwd", "Action_Unarmed_005_Run_L", "Action_Unarmed_007_ChargeStopped"
	};

	/// <summary>
	/// Holds 5 entries, with values 1 to 5.
	/// </summary>
	private string[] set1WalkAnimNames = new string[] {
		"Action_Unarmed_001_Wlk_Fwd", "Action_Unarmed_002_Wlk_R", "Action_Unarmed_004_WalkBwd", "Action_Unarmed_004_WlkStp", "Action_Unarmed_005_Wlk_L"
	};

	/// <summary>
	/// Holds 10 entries for the Set2Attack parameter, with values 1 to 10.
	/// </summary>
	private string[] Set2AttackAnimNames = new string[] {
		"Melee_Unarmed_Heavy_A1", "Melee_Unarmed_Heavy_A2", "Melee_Unarmed_Heavy_A3", "Melee_Unarmed_Heavy_A4", "Melee_Unarmed_Light_A1", "Melee_Unarmed_Light_A1_90L", 
		"Melee_Unarmed_Light_A1_90R", "Melee_Unarmed_Light_A1_180", "Melee_Unarmed_Light_A2", "Melee_Unarmed_Light_A3"
	};

	/// <summary>
	/// Holds 6 entries, with values 1 to 6.
	/// </summary>
	private string[] set2DamageAnimNames = new string[] {
		"Melee_Unarmed_damage_body_front_LtoR", "Melee_Unarmed_damage_body_front_RtoL", "Melee_Unarmed_heavyDamage_body_front_LowRtoL", "Melee_Unarmed_heavyDamage_body_front_LtoR", 
		"Melee_Unarmed_heavyDamage_body_front_RtoL","Melee_Unarmed_heavyDamage_body_front_UtoD"
	};

	/// <summary>
	/// Holds 3 entries, with values 1 to 3.
	/// </summary>
	private string[] set2DeathAnimNames = new string[] {
		"Melee_Unarmed_front_high_01", "Melee_Unarmed_front_left_01", "Melee_Unarmed_front_right_01"
	};

	/// <summary>
	/// Holds 11 entries, with values 1 to 11.
	/// </summary>
	private string[] set2DefenseAnimNames = new string[] {
		"Melee_Unarmed_block", "Melee_Unarmed_block_additive", "Melee_Unarmed_block_upper", "Melee_Unarmed_dodge_backwards", "Melee_Unarmed_dodge_forwards", "Melee_Unarmed_dodge_left",
		"Melee_Unarmed_dodge_right", "Melee_Unarmed_heavyImpact_high", "Melee_Unarmed_impact_block", "Melee_Unarmed_impact_left", "Melee_Unarmed_impact_right"
	};

	/// <summary>
	/// Holds 12 entries. The idle clip is second, so it sends 2 even though the sprint clip comes
	/// first.
	/// </summary>
	private string[] set2LocomotionAnimNames = new string[] {
		"Melee_Unarmed_sprint", "Melee_Unarmed_idle", "Melee_Unarmed_idle_WeightShift_additive", "Melee_Unarmed_run_forward",  
		"Melee_Unarmed_turn_idle_180", "Melee_Unarmed_turn_left", "Melee_Unarmed_turn_right", "Melee_Unarmed_turn_running_180", "Melee_Unarmed_walk_backwards", 
		"Melee_Unarmed_walk_forward", "Melee_Unarmed_walk_left", "Melee_Unarmed_walk_right"
	};

	/// <summary>
	/// Holds 58 entries, which is the longest list. At 20 px per button it needs 1160 px, which
	/// fits in ShowMenu's 1400 px content area.
	/// </summary>
	private string[] set3AmbientAnimNames = new string[] {
		"NPC_Unarmed_001_Ambi_DownAndOut1", "NPC_Unarmed_001_Ambi_Emote_1", "NPC_Unarmed_001_Ambi_Salesman", "NPC_Unarmed_001_Ambi_Talk_Generic", "NPC_Unarmed_001_Ambi_TremorReact", 
		"NPC_Unarmed_001_AmbiBroadcast_Listen", "NPC_Unarmed_001_AmbiScreen_Point", "NPC_Unarmed_002_Ambi_Crowd1", "NPC_Unarmed_002_Ambi_Cry", "NPC_Unarmed_002_Ambi_DownAndOut2", 
		"NPC_Unarmed_002_Ambi_Emote_2", "NPC_Unarmed_002_Ambi_SaleCiv1", "NPC_Unarmed_002_Ambi_Talk_Generic", "NPC_Unarmed_002_Ambi_TremorReact", "NPC_Unarmed_002_AmbiBroadcast_Listen", 
		"NPC_Unarmed_002_AmbiScreen_Look", "NPC_Unarmed_003_Ambi_Crowd2", "NPC_Unarmed_003_Ambi_Emote_3", "NPC_Unarmed_003_Ambi_Music_Listen", "NPC_Unarmed_003_Ambi_SaleCiv2", 
		"NPC_Unarmed_003_Ambi_ScanWall", "NPC_Unarmed_003_Ambi_Talk_Generic", "NPC_Unarmed_003_Ambi_WallLean", "NPC_Unarmed_003_AmbiBroadcast_ListenCr", "NPC_Unarmed_003_AmbiScreen_Look",
		"NPC_Unarmed_004_Ambi_Crowd3", "NPC_Unarmed_004_Ambi_Emote_4", "NPC_Unarmed_004_Ambi_Music_Listen", "NPC_Unarmed_004_Ambi_SaleCiv3", "NPC_Unarmed_004_Ambi_Talk_Angry", 
		"NPC_Unarmed_004_Ambi_WallLean", "NPC_Unarmed_004_AmbiBroadcast_ListenCr", "NPC_Unarmed_004_AmbiScreen_Celebrate", "NPC_Unarmed_005_Ambi_Crowd4", "NPC_Unarmed_005_Ambi_SaleCiv4", 
		"NPC_Unarmed_005_Ambi_Talk_Angry", "NPC_Unarmed_005_Ambi_WallLean", "NPC_Unarmed_005_AmbiBroadcast_ReactPos", "NPC_Unarmed_005_AmbiScreen_Celebrate", "NPC_Unarmed_006_Ambi_Crowd5", 
		"NPC_Unarmed_006_Ambi_Talk_Upset", "NPC_Unarmed_006_Ambi_WallLean1m", "NPC_Unarmed_006_AmbiBroadcast_ReactPos", "NPC_Unarmed_006_AmbiScreen_Cheer", "NPC_Unarmed_007_Ambi_Crowd6", 
		"NPC_Unarmed_007_Ambi_Talk_Upset", "NPC_Unarmed_007_AmbiBroadcast_ReactNeg", "NPC_Unarmed_007_AmbiScreen_Cheer", "NPC_Unarmed_008_Ambi_Talk_Upset", "NPC_Unarmed_008_AmbiBroadcast_ReactNeg", 
		"NPC_Unarmed_008_AmbiScreen_Cheer", "NPC_Unarmed_009_Ambi_Talk_Concern", "NPC_Unarmed_009_AmbiBroadcast_ReactNeg", "NPC_Unarmed_009_AmbiScreen_Dejected", "NPC_Unarmed_010_Ambi_Talk_Threaten",
		"NPC_Unarmed_010_Ambi_WallLean", "NPC_Unarmed_011_Ambi_Talk_Defensive", "NPC_Unarmed_013_Ambi_WallLean1mA"
	};

	/// <summary>
	/// Holds 10 entries, with values 1 to 10.
	/// </summary>
	private string[] set3DamageAnimNames = new string[] {
		"NPC_Unarmed_003_Flnch_ArmShotR", "NPC_Unarmed_004_Flnch_ArmShotL", "NPC_Unarmed_019_Stn_LegL_FallB", "NPC_Unarmed_020_Stn_LegL_ProneB", "NPC_Unarmed_021_Stn_LegL_GetUpB", 
		"NPC_Unarmed_022_Col_GetUp_Back", "NPC_Unarmed_022_Stn_LegR_FallB", "NPC_Unarmed_023_Col_GetUp_Front", "NPC_Unarmed_023_Stn_LegR_ProneB", "NPC_Unarmed_024_Stn_LegR_GetUpB"
	};

	/// <summary>
	/// Holds only one entry, so Set3Idle only ever receives 1.
	/// </summary>
	private string[] set3IdleAnimNames = new string[] {
		"NPC_Unarmed_001_Idle"
	};

	/// <summary>
	/// Holds 2 entries, with values 1 and 2.
	/// </summary>
	private string[] set3JumpAnimNames = new string[] {
		"NPC_Unarmed_007_Jump_Lnd", "NPC_Unarmed_008_Jmp_Vrt_fall"
	};

	/// <summary>
	/// Holds 18 entries, with values 1 to 18.
	/// </summary>
	private string[] set3ReactionsAnimNames = new string[] {
		"NPC_Unarmed_001_Bumped_Front", "NPC_Unarmed_002_Bumped_Back", "NPC_Unarmed_003_Dive_Left", "NPC_Unarmed_004_Dive_Right", "NPC_Unarmed_005_Bumped_FrontB",
		"NPC_Unarmed_006_Bumped_BackB", "NPC_Unarmed_010_Fright_FrontA", "NPC_Unarmed_011_Fright_FrontB", "NPC_Unarmed_012_Fright_FrontC", "NPC_Unarmed_020_Fright_BackA",
		"NPC_Unarmed_021_Fright_BackB", "NPC_Unarmed_022_Fright_BackC", "NPC_Unarmed_030_Fright_BackOffA", "NPC_Unarmed_031_Fright_BackOffB", "NPC_Unarmed_040_Fright_Turn180",
		"NPC_Unarmed_041_Fright_Turn180", "NPC_Unarmed_042_Fright_Turn180", "NPC_Unarmed_050_Fright_DownNOut"
	};

	/// <summary>
	/// Holds 3 entries, with values 1 to 3.
	/// </summary>
	private string[] set3RotateAnimNames = new string[] {
		"NPC_Unarmed_001_TurnR", "NPC_Unarmed_002_TurnL", "NPC_Unarmed_003_TurnIntro"
	};

	/// <summary>
	/// Holds 9 entries, with values 1 to 9.
	/// </summary>
	private string[] set3RunAnimNames = new string[] {
		"NPC_Unarmed_001_RunA", "NPC_Unarmed_002_RunB", "NPC_Unarmed_003_RunC", "NPC_Unarmed_003_RunStop", "NPC_Unarmed_004_RunD", "NPC_Unarmed_004_RunStop", 
		"NPC_Unarmed_005_RunE", "NPC_Unarmed_005_RunStop", "NPC_Unarmed_006_RunF"
	};

	/// <summary>
	/// Holds 8 entries, with values 1 to 8.
	/// </summary>
	private string[] set3WalkAnimNames = new string[] {
		"NPC_Unarmed_001_Walk", "NPC_Unarmed_004_WlkStp", "NPC_Unarmed_006_Walk", "NPC_Unarmed_007_Walk", "NPC_Unarmed_008_Walk", "NPC_Unarmed_009_Walk", "NPC_Unarmed_011_Walk",
		"NPC_Unarmed_012_Walk" 
	};

	/// <summary>
	/// Every list shares this scroll offset, so switching category keeps the current scroll
	/// position.
	/// </summary>
	private Vector2 scrollViewVector = Vector2.zero;

	void Start() {
		animController = character.GetComponent<Animator>();
	}

	/// <summary>
	/// The order of steps matters. The snap requested on the previous step is applied first, then
	/// the parameters are cleared, and then the Idle transitions are checked.
	/// </summary>
	void FixedUpdate() {

		if (isResettingPosition) {

			// Position and rotation are copied directly from the marker's transform. The
			// character's own movement is not blended toward it.
			character.transform.position = characterMarker.transform.position;
			character.transform.rotation = characterMarker.transform.rotation;
			isResettingPosition = false;
		}

		ResetStateParameters();

		AnimatorStateInfo currentState = animController.GetCurrentAnimatorStateInfo(0);
		// The Idle bool is cleared only once layer 0 is actually in Base Layer.Idle. This class
		// never sets it to true.
		if (animController.GetBool("Idle") && currentState.IsName("Base Layer.Idle"))
		{
			animController.SetBool("Idle", false);
		}
		
		// This is true only on the step where the state turns into Idle. For example, going from
		// Run to Idle triggers it once, and staying in Idle does not trigger it again.
		if (!lastState.IsName("Base Layer.Idle") && currentState.IsName("Base Layer.Idle")) {
			ResetPosition();
		}
		
		// Saved so the next step can compare against this state.
		lastState = currentState;
	}

	/// <summary>
	/// Unity can call this several times per frame for different GUI events. Each toolbar call
	/// returns the current selection, which is stored back into the field.
	/// </summary>
	void OnGUI() {
		mainToolbar = GUI.Toolbar (new Rect (10f, 10f, 400, 20), mainToolbar, mainToolbarStrings);

		switch (mainToolbar) {
			case 0:
			// Placed at y 30, just under the main toolbar, which is 20 px tall.
			subsetToolbar = GUI.Toolbar (new Rect (10f, 30f, 400, 20), subsetToolbar, set1Strings);
			switch(subsetToolbar) {
				case 0: ShowMenu("Set1Damage", set1DamageAnimNames); break;
				case 1: ShowMenu("Set1Death", set1DeathAnimNames); break;
				case 2: ShowMenu("Set1Idle", set1IdleAnimNames); break;
				case 3: ShowMenu("Set1Rotate", set1RotateAnimNames); break;
				case 4: ShowMenu("Set1Run", set1RunAnimNames); break;
				case 5: ShowMenu("Set1Walk", set1WalkAnimNames); break;
				}
				break;

			case 1: 
				subsetToolbar = GUI.Toolbar (new Rect (10f, 30f, 400, 20), subsetToolbar, set2Strings);
				switch(subsetToolbar) {
				case 0: ShowMenu("Set2Attack", Set2AttackAnimNames); break;
				case 1: ShowMenu("Set2Damage", set2DamageAnimNames); break;
				case 2: ShowMenu("Set2Death", set2DeathAnimNames); break;
				case 3: ShowMenu("Set2Defense", set2DefenseAnimNames); break;
				case 4: ShowMenu("Set2Locomotion", set2LocomotionAnimNames); break;
				}
				break;
				
			case 2: 
				// Made wider, at 550 px, to fit the eight Set3 labels.
				subsetToolbar = GUI.Toolbar (new Rect (10f, 30f, 550, 20), subsetToolbar, set3Strings);
				switch(subsetToolbar) {
				case 0: ShowMenu("Set3Ambient", set3AmbientAnimNames); break;
				case 1: ShowMenu("Set3Damage", set3DamageAnimNames); break;
				case 2: ShowMenu("Set3Idle", set3IdleAnimNames); break;
				case 3: ShowMenu("Set3Jump", set3JumpAnimNames); break;
				case 4: ShowMenu("Set3Reactions", set3ReactionsAnimNames); break;
				case 5: ShowMenu("Set3Rotate", set3RotateAnimNames); break;
				case 6: ShowMenu("Set3Run", set3RunAnimNames); break;
				case 7: ShowMenu("Set3Walk", set3WalkAnimNames); break;
				}
				break;
				
		}
	}

	/// <summary>
	/// Only raises the flag. The actual move happens at the start of the next FixedUpdate.
	/// </summary>
	void ResetPosition() {
		isResettingPosition = true;
	}

	void ResetStateParameters() {
		// GetNextAnimatorStateInfo describes the target of a transition that is in progress. With
		// no transition running, it does not name Idle, so nothing is cleared.
		AnimatorStateInfo nextState = animController.GetNextAnimatorStateInfo(0);

		foreach(string p in animParameterNames) {
			// The >= 0 test skips parameters that are already -1. ShowMenu never writes 0, so any
			// selected value, 1 or higher, is reset here.
			if (animController.GetInteger(p) >= 0 && nextState.IsName("Base Layer.Idle")) {
				// For example, after clicking the third Set1 Run clip, Set1Run holds 3, and it
				// goes back to -1 on the first step of a transition into Idle.
				animController.SetInteger(p, -1);
			}
		}
	}


	/// <summary>
	/// Draws the given clip list inside a 350×500 scroll window. Pressing a button writes index + 1
	/// into the triggerAnim integer, so the first clip sends 1.
	/// </summary>
	void ShowMenu(string triggerAnim, string[] items) {
		// The content height is fixed at 1400 px, which is room for 70 buttons of 20 px each.
		scrollViewVector = GUI.BeginScrollView (new Rect (10, 50, 350, 500), scrollViewVector, new Rect (0, 0, 330, 1400));
		int index = 0;
		int pos = 0;


		foreach(string animName in items) {
			if (GUI.Button (new Rect (10f, pos, 300, 20), animName)) {
				// Pressing a button sets only this category's parameter. Values already written to
				// other categories stay until the next transition into Idle.
				animController.SetInteger(triggerAnim, index + 1);
			}
			index++;
			// The step equals the button height, so the buttons stack with no gap.
			pos += 20;
		}
		// Must pair with the BeginScrollView call above, or IMGUI layout breaks.
		GUI.EndScrollView();
	}

}
