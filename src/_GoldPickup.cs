/*
 * Adds GoldValue to the saved Currency total the first time a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class _GoldPickup : MonoBehaviour {
	public AudioClip GoldSound;
	public int GoldValue=1;
	/// <summary>
	/// Blocks repeat payouts while the hidden object waits to be destroyed.
	/// </summary>
	private bool collected;
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag=="Player" && !collected)	
		{
			collected = true;
			audio.PlayOneShot(GoldSound);
			PlayerPrefs.SetInt("Currency", PlayerPrefs.GetInt("Currency")+GoldValue);
			renderer.enabled = false;	
			// Waits the clip length so the sound can finish.
			Destroy(gameObject, GoldSound.length);			
		}
	}
}
