/*
 * Runs the main menu: it bounces the title, play and rate buttons into place, and Escape slides in
 * an exit prompt while hiding both buttons. Answering no restores and re-animates the buttons and
 * moves the prompt away; yes quits. The static buttonsShown flag tracks whether the buttons are
 * visible.
 */
using UnityEngine;

public class Mainmenu : MonoBehaviour {
	
	public GameObject play,rateUs;

	public static bool buttonsShown;


	// Use this for initialization
	void Start () {

		buttonsShown = true;
		AudioListener.pause=false;
		iTween.MoveTo (GameObject.Find ("Title"), iTween.Hash ("x", -1.40439f, "y", 0.75f, "time", 1f, "delay", 2.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo (GameObject.Find ("Play"), iTween.Hash ("x", -1.86f, "y", -0.69f, "time", 1f, "delay", 2.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo (GameObject.Find ("Rateus"), iTween.Hash ("x", -1.86f, "y", -1.4f, "time", 1f, "delay", 2.6f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so the tween restarts each frame, while
		// setting_false hides the buttons only the first time.
		if (Input.GetKey (KeyCode.Escape)) {
			iTween.MoveTo (GameObject.Find ("ExitScreen"), iTween.Hash ("x", -0.99f, "y",0.42f ,"time",1f,"delay",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
			setting_false();
		}
	}

	void playBtn()
	{
		Application.LoadLevel ("1_levelselection");
	}

	void noBtn(){
		buttonsShown = true;
		play.SetActive(true);
		rateUs.SetActive(true);
		iTween.MoveTo (GameObject.Find ("Play"), iTween.Hash ("x", -1.86f, "y", -0.69f, "time", 1f, "delay", 2.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
		iTween.MoveTo (GameObject.Find ("Rateus"), iTween.Hash ("x", -1.86f, "y", -1.4f, "time", 1f, "delay", 2.6f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
		// Sends the exit prompt back to y 10.7, away from its shown position at y 0.42.
		iTween.MoveTo (GameObject.Find ("ExitScreen"), iTween.Hash ("x", -0.99f, "y", 10.7f, "time", 1f, "delay", 0.1f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
	}
	void setting_false(){
		if (buttonsShown) {
			play.SetActive(false);
			rateUs.SetActive(false);
			buttonsShown = false;
		}
	}

	void yesbtn(){
		Application.Quit ();
	}

	void rateus()
	{
		TsAdsManager.RateUs();
	}
}
