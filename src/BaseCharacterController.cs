/*
 * Tracks the Animator's layer-0 state each physics step and, when it changes, calls the leave
 * handler of the old state and then the enter handler of the new one. The update handler for the
 * current state runs on every step. The three handler dictionaries are keyed by state-path hashes
 * and are empty in this class. MotionType and the look-at IK weight both ease toward 1 while
 * targetEnemy is set and back toward 0 when it is cleared. animController is assigned in Start, so
 * an override of Start has to call the base version before FixedUpdate runs.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof (Animator))]
[RequireComponent(typeof(CapsuleCollider))]
public class BaseCharacterController : MonoBehaviour {
	// Animation states
	static protected int idleStateHash = Animator.StringToHash("Base Layer.Idle");
	/// <summary>
	/// Each hash is of a full "Layer.State" path, and it matches AnimatorStateInfo.nameHash when
	/// used as a dictionary key.
	/// </summary>
	static protected int restlessStateHash = Animator.StringToHash("Base Layer.Idle_Restless");
	static protected int stopStateHash = Animator.StringToHash("Base Layer.Stop");
	static protected int locoStateHash = Animator.StringToHash("Base Layer.Locomotion");
	static protected int changeDirRunStateHash = Animator.StringToHash("ChangeDir.Running");
	static protected int changeDirIdleStateHash = Animator.StringToHash("ChangeDir.Idle");
	static protected int punchStateHash = Animator.StringToHash("Combat.Punch");
	static protected int kickStateHash = Animator.StringToHash("Combat.Kick");
	static protected int damageStateHash = Animator.StringToHash("Damage.Reactions");

	// Variables
	protected Animator animController;
	/// <summary>
	/// Holds the layer-0 state seen on the previous step. It keeps its default value, with nameHash
	/// 0, until the first FixedUpdate.
	/// </summary>
	protected AnimatorStateInfo currentBaseState;
	
	protected float timeSpentInIdle;
	protected GameObject targetEnemy;
	protected Vector3 desiredOrientation;
	/// <summary>
	/// Current look-at weight, from 0 to 1, eased in OnAnimatorIK.
	/// </summary>
	protected float IKWeight;
	/// <summary>
	/// Blend value from 0 to 1 that is sent to the Animator's "MotionType" float.
	/// </summary>
	protected float MotionType;
	
	protected Dictionary<int, Action< AnimatorStateInfo >> EnterState = new Dictionary<int, Action< AnimatorStateInfo >>();
	protected Dictionary<int, Action< float >> UpdateState = new Dictionary<int, Action< float >>();
	protected Dictionary<int, Action< AnimatorStateInfo >> LeaveState = new Dictionary<int, Action< AnimatorStateInfo >>();
	
	// Methods
	protected virtual void Start() {
		animController = GetComponent<Animator>();
	}
	
	protected virtual void FixedUpdate() {
		// The old state is copied before currentBaseState is overwritten, so the leave handler is
		// looked up under the state being left. On the first step the old hash is 0, so the enter
		// handler for the starting state still fires.
		AnimatorStateInfo lastState = currentBaseState;
		AnimatorStateInfo nextState = animController.GetCurrentAnimatorStateInfo(0);
		
		// if state is changing...
		if (nextState.nameHash != currentBaseState.nameHash)
		{
			currentBaseState = nextState;

			// execute any functions when leaving a state
			if (LeaveState.ContainsKey(lastState.nameHash))
				LeaveState[lastState.nameHash](nextState);

			// execute any functions when entering a state
			if (EnterState.ContainsKey(nextState.nameHash))
				EnterState[nextState.nameHash](lastState);
		}
		
		// if we have a state we've got to do stuff in, updated it...
		if (UpdateState.ContainsKey(currentBaseState.nameHash))
		{
		    // This runs on every step, including a change step, and then it runs after the enter
		    // handler.
		    UpdateState[currentBaseState.nameHash](Time.deltaTime);			
		}
		
		// Eases by deltaTime×2 of the remaining gap. For example, with a 0.02 s step it moves 4%
		// per step, so it goes from 0 to 0.04 on the first step after a target appears.
		MotionType = Mathf.Lerp(MotionType, targetEnemy ? 1.0f : 0.0f, Time.deltaTime * 2.0f);
		animController.SetFloat("MotionType", MotionType);		

	}
	
	/// <summary>
	/// Picks attack or casual orientation depending on whether targetEnemy is set.
	/// </summary>
	protected void UpdateOreintation() {
		if (targetEnemy) {
			UpdateOrientationAttack();		
		} else {
			UpdateOrientationCasual();			
		}
	}
	
	protected virtual void UpdateOrientationCasual (){
		desiredOrientation = transform.forward;
	}
	
	/// <summary>
	/// The direction is flattened to the horizontal plane, and forward is then lerped by
	/// deltaTime×2π of the gap, about 0.1 per frame at 60 fps. The casual version only records
	/// forward and does not rotate the character.
	/// </summary>
	protected virtual void UpdateOrientationAttack() {
		desiredOrientation = (targetEnemy.transform.position - transform.position);
		desiredOrientation.y = 0;
		desiredOrientation.Normalize();
		
		// rotate towards the enemy
		transform.forward = Vector3.Lerp(transform.forward, desiredOrientation, Time.deltaTime * Mathf.PI * 2);		
	}
	
	/// <summary>
	/// Unity calls this for each IK pass. The layer argument is ignored, and the gaze is aimed 1.7
	/// units above the enemy's origin.
	/// </summary>
	void OnAnimatorIK(int lyr)
	{
		float lookIKWeight = 0;
		if (targetEnemy) {
			animController.SetLookAtPosition(targetEnemy.transform.position + new Vector3(0, 1.7f, 0));
			lookIKWeight = 1.0f;
		}

		// When the target is cleared, the look position is no longer updated, but the weight
		// decays toward 0 at the same rate as MotionType, so the gaze fades out instead of
		// snapping.
		IKWeight = Mathf.Lerp(IKWeight, lookIKWeight, Time.deltaTime * 2.0f);
		
		animController.SetLookAtWeight(IKWeight);
	}
}
