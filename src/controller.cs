/*
 * Runs a timed level. On enable it shows the object for the current level number. On start it sets
 * the countdown length and places the sedan model for that level. Each frame it counts down and,
 * when time runs out, hides the controls and UI, freezes the player, slides in the time-over
 * screen, pauses audio and shows an ad. The static timerRunning flag gates the countdown, and stop
 * makes the time-out run once. Escape or onNextlevel loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class controller : MonoBehaviour {

		public GameObject[] LEVEL_NUMBERS;
		public GameObject PLAYER;
		float count ;
		public static bool timerRunning;
		public tk2dTextMesh timer;
		public bool stop;
		public GameObject time,pauseBtn,map,levelcomplete;
	
		void OnEnable()
		{
		   // The level number is one-based, so level 1 uses element 0; a number above the array
		   // length throws.
		   LEVEL_NUMBERS[(prefs1.GetLevelNumberCURRENT())-1].SetActive(true);
		}    
    
		void  Start (){
			AudioListener.pause = false;
			stop =true;
			timerRunning=true;
			// Count is in seconds. Level 1 keeps the sedan where it is, and levels outside 1–8
			// leave count at zero, so time-out fires on the first frame.
			if((prefs1.GetLevelNumberCURRENT())==(1)){
				Debug.Log("On 1!!");
				count = 80;}
			if((prefs1.GetLevelNumberCURRENT())==(2)){
				Debug.Log("On 2!!");
				count = 105;
			positioning("Model_Sedan",new Vector3(826.6168f,145.5451f,445.7626f),new Vector3(0.1436812f,10.88876f,-1.09314f));
			}if((prefs1.GetLevelNumberCURRENT())==(3)){
				Debug.Log("On 3!!");
				count = 100;
				positioning("Model_Sedan",new Vector3(73.7151f,142.0245f,592.3151f),new Vector3(-3.97131f,-152.811f,-2.08261f));
			  
			
			
			}
			if((prefs1.GetLevelNumberCURRENT())==(4)){
				count = 150;
				positioning("Model_Sedan",new Vector3(6.223617f,256.4898f,60.46436f),new Vector3(1.095342f,-38.3f,-1.62112f));			
			}
			
			if ((prefs1.GetLevelNumberCURRENT()) == (5))
			{
			    Debug.Log("On 5!!");
			    count = 120;
				positioning("Model_Sedan",new Vector3(6.223617f,256.4898f,60.46436f),new Vector3(1.095342f,139.03f,-1.62112f));				
			}
			if ((prefs1.GetLevelNumberCURRENT()) == (6))
			{
				count = 120;
				positioning("Model_Sedan",new Vector3(127.7676f,259.2224f,-255.1558f),new Vector3(-0.1488618f,-91.18103f,-1.94455f));

			}
			
			if((prefs1.GetLevelNumberCURRENT())==(7)){
				count = 120;
				positioning("Model_Sedan",new Vector3(6.223617f,256.4898f,60.46436f),new Vector3(1.095342f,-38.3f,-1.62112f));			
			}
			
				
			if((prefs1.GetLevelNumberCURRENT())==(8)){
				count = 115;
				positioning("Model_Sedan",new Vector3(565.2f,244.89f,302.6f),new Vector3(0f,-46.8f,0f));
			}
			TsAdsManager.HideAdmob();
			TsAdsManager.InitializeAdmobInterstitial();
		}
		void  Update ()
		{
	     if(Input.GetKey(KeyCode.Escape)) {
	     Application.LoadLevel(1);
         }
   
		  		if(timerRunning == true){
						count -= Time.deltaTime;
						// For example, count 75.4 gives 1 minute and 15 seconds, shown as "01:15".
						float minutes = Mathf.FloorToInt(count / 60);
						float seconds = Mathf.FloorToInt(count % 60);
						timer.text = string.Format("{0:00}:{1:00}", minutes, seconds);
						// At count 0.9 the display already reads 00:00. Clearing stop keeps this
						// block from repeating while the countdown goes on below zero.
						if(count<1 && stop == true){
							disable_carcontrols();
							map.SetActive(false);
							time.SetActive(false);
							pauseBtn.SetActive(false);
							map.SetActive(false);
							// A kinematic body is no longer moved by physics, so the car stops.
							PLAYER.GetComponent<Rigidbody>().isKinematic = true;
							iTween.MoveTo(GameObject.Find("TimeOverScreen"),iTween.Hash("x",-0.1f,"y",-0.1f,"time",1f,"delay",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
							AudioListener.pause = true;
							TsAdsManager.ShowUnityAd();
							stop = false;
						}
					 }
           
		}

        public void positioning(string name,Vector3 pos,Vector3 rot)
        {
            // Position is set relative to the parent, but rotation is set in world space.
            GameObject.Find(name).transform.localPosition = new Vector3(pos.x,pos.y,pos.z);
            GameObject.Find(name).transform.eulerAngles = new Vector3(rot.x, rot.y, rot.z);
        }


		public void onNextlevel(){
			// Time scale carries across scene loads, so a paused value of 0 is reset first.
			Time.timeScale = 1;
			Application.LoadLevel(1);
		}
		private void disable_carcontrols(){
			// Alpha 0 only hides the touch control images; their objects stay active.
			GameObject.Find("tk2dCamera").GetComponent<tk2dScript>().right.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("tk2dCamera").GetComponent<tk2dScript>().left.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("tk2dCamera").GetComponent<tk2dScript>().race.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("tk2dCamera").GetComponent<tk2dScript>().brake.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
			GameObject.Find("tk2dCamera").GetComponent<tk2dScript>().steering.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
		}
}
