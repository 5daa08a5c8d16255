/*
 * A trigger volume that kills enemies entering it and, when the player enters, freezes the player
 * and offers a rescue for watching an ad. OnTriggerEnter sets offerRescue, raises the Deaths count
 * stored in PlayerPrefs and makes the player's Rigidbody kinematic. OnGUI then draws the prompt on
 * every GUI pass while offerRescue holds. Yes picks an ad source from the death count and returns
 * the player to start. No sends Die to the player, and both buttons clear the flag and restore
 * physics.
 */
using UnityEngine;
using UnityEngine.UI;

public class Death : MonoBehaviour {
	
	public string methodName = "Damage";
	public float damage;
	private CharacterDamage NPCDamage;
	private bool offerRescue;
	private int numberOfDeaths;
	private FPSPlayer Player;
	private GUIStyle GameStyle;
	
	public void OnTriggerEnter (Collider other){
		if(other.gameObject.tag == "Enemy"){
			other.SendMessage("Die", SendMessageOptions.DontRequireReceiver);
			
		}
		
		if(other.gameObject.tag == "Player"){
			Player = Camera.main.transform.GetComponent<CameraKick>().playerObj.GetComponent<FPSPlayer>();
			GameStyle = Player.GetComponent<EnemyCounter>().GameStyle;
			offerRescue = true;
			// Deaths is also raised by EnemyCounter, so this count covers both falls and
			// low-health offers.
			numberOfDeaths = PlayerPrefs.GetInt("Deaths");
			numberOfDeaths = numberOfDeaths + 1;
			PlayerPrefs.SetInt("Deaths", numberOfDeaths);
			PlayerPrefs.Save();
			Player.GetComponent<Rigidbody>().isKinematic = true;
		}
	}
	
	private void OnGUI(){
		if(offerRescue){
			GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.2f, Screen.width*0.5f, Screen.height*0.11f), "You Are Falling", GameStyle);
			GUI.Label(new Rect(Screen.width*0.25f, (Screen.height*0.35f), Screen.width*0.5f, Screen.height*0.11f), "Want to be saved by viewing an Ad?", GameStyle);
			if(GUI.Button(new Rect(Screen.width*0.2f, Screen.height*0.65f, Screen.width*0.1f, Screen.height*0.11f), "Yes", GameStyle)){
				// Ad sources rotate by death count. For example, 4 gives 4 % 3 == 1 and tries
				// Vungle first. 5 gives 2 and tries the HZ chain first. 6 gives 0 and shows AdMob.
				if(numberOfDeaths % 3 == 1){
					if(Vungle.isAdvertAvailable()){
						Vungle.displayIncentivizedAdvert(false, "death");
					}
					else{
						if(HZIncentivizedAd.isAvailable("default"))
						{
							//A rewarded ad is ready to be shown
							HZIncentivizedAd.show("default");
						}
						else{
							if(HZVideoAd.isAvailable("default"))
							{
								//A video ready to be shown
								HZVideoAd.show("default");
							
							}
						
							else
							{
								// When no ad is ready, an interstitial is shown and a video is
								// requested for a later prompt.
								HZInterstitialAd.show("default");
								HZVideoAd.fetch("default");
							}
						}
					}
				}
				else if(numberOfDeaths % 3 == 2){
					if(HZIncentivizedAd.isAvailable("default"))
					{
						//A rewarded ad is ready to be shown
						HZIncentivizedAd.show("default");
					}
					else if(HZVideoAd.isAvailable("default"))
					{
						//A video ready to be shown
						HZVideoAd.show("default");
					}
					else if(Vungle.isAdvertAvailable()){
						Vungle.displayIncentivizedAdvert(false, "death");
					}
					else
					{
						HZInterstitialAd.show("default");
						HZVideoAd.fetch("default");
					}
				}
				else{
					AdMob.instance.ShowAd();
				}
				
				// The rescue runs right after the ad call, without waiting for the ad to finish.
				Player.ReturnToStart();
				Player.GetComponent<Rigidbody>().isKinematic = false;
				offerRescue = false;
				
				
			}	
			
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.65f, Screen.width*0.1f, Screen.height*0.11f), "No", GameStyle)){
				offerRescue = false;
				Player.GetComponent<Rigidbody>().isKinematic = false;
				Player.SendMessage("Die", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
