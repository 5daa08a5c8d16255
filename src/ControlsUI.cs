/*
 * Draws a fixed box that lists the movement, punch and kick inputs.
 */
using UnityEngine;

public class ControlsUI : MonoBehaviour {
	void OnGUI() {
		GUI.Box(new Rect(10, 10, 150, 90), "Controls \n\n  WSAD: Movement \n Press Fire1: Punch \n Press Fire2: Kick");
	}
}
