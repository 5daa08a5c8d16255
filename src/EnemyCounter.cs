/*
 * Tracks the enemies left in a level and the player's health, and offers a full heal for watching
 * an ad when health drops low. Start counts Enemy-tagged objects, stores that count and the next
 * level's index in PlayerPrefs, and caches the player object. Update opens the offer once hit
 * points fall below 25, raises the shared Deaths count, reloads the level at zero hit points, and
 * leaves for LevelSelect on Escape. OnGUI recounts enemies on each pass, loads Score when none
 * remain, and draws the offer.
 */
using UnityEngine;

public class EnemyCounter : MonoBehaviour {
	public int enemyCount;
	private int enemiesInLevel;
	public GUIStyle GameStyle;
	private GameObject playerObj;
	private Transform myTransform;
	private bool offerHealth;
	private int numberOfDeaths;
	private FPSPlayer FPSPlayerComponent;
	
	private string AdColonyAd5Death;
	
	// Use this for initialization
	void Start () {
		enemyCount  = GameObject.FindGameObjectsWithTag("Enemy").Length;
		enemiesInLevel = GameObject.FindGameObjectsWithTag("Enemy").Length;
		PlayerPrefs.SetInt("Killed", enemiesInLevel);
		// NextLevel is the build index after the current one, for example 3 while level 2 is
		// loaded.
		PlayerPrefs.SetInt("NextLevel", Application.loadedLevel + 1);
		PlayerPrefs.Save();
		
		
		// Integer division scales the font to the screen, so 1920 / 35 gives 54; Death reuses this
		// style.
		GameStyle.fontSize = Screen.width/35;
		
		myTransform = transform;
		playerObj = Camera.main.transform.GetComponent<CameraKick>().playerObj;
		
		AdColonyAd5Death = PlayerPrefs.GetString("AdColonyAd5Death");
	}
	
	// Update is called once per frame
	void Update () {
		FPSPlayerComponent = playerObj.GetComponent<FPSPlayer>();
		// The flag keeps this from firing every frame, and because both buttons clear it, a later
		// drop below 25 opens the offer again.
		if(FPSPlayerComponent.hitPoints < 25 && !offerHealth){
			offerHealth = true;
			// Deaths rises once as the offer opens.
			numberOfDeaths = PlayerPrefs.GetInt("Deaths");
			numberOfDeaths = numberOfDeaths + 1;
			PlayerPrefs.SetInt("Deaths", numberOfDeaths);
			PlayerPrefs.Save();
		}
		
		// This reload happens even while the offer is on screen.
		if(FPSPlayerComponent.hitPoints < 1){
			KillPlayer();
		}
		
		if(Input.GetKey(KeyCode.Escape)){
				Application.LoadLevel("LevelSelect");
		}
		
	}
	
	private void OnGUI(){
		// This check sees the count from the previous pass, since the recount comes after it.
		if(enemyCount == 0){
			Application.LoadLevel("Score");	
		}
		enemyCount = GameObject.FindGameObjectsWithTag("Enemy").Length;
		GUI.Label(new Rect(Screen.width/2, Screen.height/25, 50, 50), "Enemies x " + enemyCount, GameStyle);
		
		if(offerHealth){
			GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.2f, Screen.width*0.5f, Screen.height*0.11f), "You are About to Die", GameStyle);
			GUI.Label(new Rect(Screen.width*0.25f, (Screen.height*0.35f), Screen.width*0.5f, Screen.height*0.11f), "Want to be Saved by viewing an Ad?", GameStyle);
			if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.65f, Screen.width*0.1f, Screen.height*0.11f), "Yes! Save Me!", GameStyle)){
				// The AdColony zone id comes from the string read in Start.
				if(AdColony.IsVideoAvailable(AdColonyAd5Death)){AdColony.ShowVideoAd(AdColonyAd5Death);
				}

				else if(Vungle.isAdvertAvailable()){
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
							HZInterstitialAd.show("default");
							HZVideoAd.fetch("default");
						}
					}
				}
				
				// The heal happens right after the ad call, without waiting for the ad to end.
				FPSPlayerComponent.HealPlayer(100f);
				offerHealth = false;
				
				
			}	
			
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.65f, Screen.width*0.1f, Screen.height*0.11f), "No, Let me Die", GameStyle)){
				KillPlayer();
				offerHealth = false;
				
			}
		}
		
		
	}
	
	void KillPlayer(){
		// Reloading the current scene restarts the whole level.
		Application.LoadLevel(Application.loadedLevel);
	}
	
}
