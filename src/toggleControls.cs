/*
 * At start, turns the TouchController on the CF-Realistic object on or off from the saved touch
 * setting, and loads LevelSelect when Escape is pressed.
 */
using UnityEngine;


public class toggleControls : MonoBehaviour {
	private TouchController myController;
	private GameObject cfController;

	public Texture[] Buttons;

	private float xWidth;
	private float yHeight;

	private int touchControl;
	private int mobileDevice;


	void Start () {
		mobileDevice = PlayerPrefs.GetInt("MobileDevice");
		xWidth = Screen.width;
		yHeight = Screen.height;
		cfController = GameObject.Find("CF-Realistic");
		myController = cfController.GetComponent<TouchController>();
		touchControl = PlayerPrefs.GetInt("touch");
		// A missing touch key reads as 0, so touch stays off until a nonzero value is saved.
		if(touchControl==0)
		{
			myController.enabled = false;
		}
		else
		{
			myController.enabled = true;
		}
	}
	void OnGUI () {
		GUI.depth = 2;
		GUI.backgroundColor = new Color(0,0,0,0);
	}
	void Update()
	{
		// On Android, the back button also reports as Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("LevelSelect");
		}
	}
}
