/*
 * Pauses and resumes a race and switches its steering mode by toggling shared UI objects, the
 * player's Rigidbody and global engine state. btnPause freezes time, physics and audio, and stops
 * controller.timerRunning. It saves the arrow and wheel colors, then hides every control by alpha,
 * and btnResume reverses each of those steps. The three control-mode methods unpause the same way,
 * then set the two RCCCarControllerV2 steering flags on the player, at most one of them true.
 * btnRestart and btnMenu reset Time.timeScale to 1 before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using KGFUtils.Settings;

public class tk2dScript : MonoBehaviour
{

    public GameObject map;
    public GameObject pause;
    public GameObject player;
    public GameObject time;
    public GameObject pauseBtn;
    public GameObject race;
    public GameObject brake;
    public GameObject right;
    public GameObject left;
    public GameObject steering;
    public tk2dTextMesh timer;
    public GameObject gameover;
    public bool stop;
    // The arrow and wheel images as btnPause found them, so resume shows the chosen mode again.
    Color arrowsShown, wheelShown;

    // Use this for initialization
    void Start()
    {

        stop = true;

    }

    // Update is called once per frame
    void Update()
    {

    }




    void btnPause()
    {
        // A timeScale of 0 stops physics steps and scaled timers until one of the methods below
        // sets it back to 1.
        Time.timeScale = 0;
        // Only the right arrow's color is stored; btnResume gives the left arrow the same value,
        // so both arrows are expected to share one alpha.
        arrowsShown = right.GetComponent<Image>().color;
        wheelShown = steering.GetComponent<Image>().color;
        map.SetActive(false);
        controller.timerRunning = false;
        // Kinematic keeps the physics engine from moving the car while paused; btnResume and the
        // three mode methods clear it.
        player.GetComponent<Rigidbody>().isKinematic = true;
        // Controls are hidden by alpha 0, not deactivated. Resume gives the arrows and the wheel
        // back the alpha they had and the others 1; the trigger scripts set all back to 1.
        right.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        left.GetComponent<Image>().color = new Color(1, 1, 1, 0);

        race.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        steering.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        brake.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        // Pauses all audio at once; btnResume and the mode methods clear it.
        AudioListener.pause = true;
        time.SetActive(false);
        pauseBtn.SetActive(false);
        pause.SetActive(true);
    }


    void btnRestart()
    {

        Time.timeScale = 1;
        // Time.timeScale is static and survives a scene load, so it is set to 1 first; left at 0,
        // the loaded level would start frozen.
        Application.LoadLevel("2_levels");
    }


    void btnResume()
    {

        Time.timeScale = 1;
        map.SetActive(true);
        controller.timerRunning = true;
        player.GetComponent<Rigidbody>().isKinematic = false;
        right.GetComponent<Image>().color = arrowsShown;
        left.GetComponent<Image>().color = arrowsShown;

        race.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        brake.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        steering.GetComponent<Image>().color = wheelShown;
        AudioListener.pause = false;
        time.SetActive(true);
        pauseBtn.SetActive(true);
        pause.SetActive(false);
    }


    void btnMenu()
    {

        Time.timeScale = 1;
		// The interstitial is requested before the menu scene loads.
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.VisibleAdmob ();
        Application.LoadLevel("0_maimenu");

    }


    void SteeringControl()
    {
        Time.timeScale = 1;
        map.SetActive(true);
        controller.timerRunning = true;
        time.SetActive(true);
        player.GetComponent<Rigidbody>().isKinematic = false;
        pauseBtn.SetActive(true);
        // Wheel mode: race, brake and wheel images at full alpha, arrows hidden.
        race.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        brake.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        right.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        left.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        steering.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        AudioListener.pause = false;
        // Wheel on and accelerometer off; the other two modes set these two flags differently.
        player.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
        player.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        pause.SetActive(false);
    }


    void TiltControl()
    {
        Time.timeScale = 1;
        controller.timerRunning = true;
        time.SetActive(true);
        map.SetActive(true);
        pauseBtn.SetActive(true);
        player.GetComponent<Rigidbody>().isKinematic = false;
        race.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        brake.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        // Arrows are hidden as in wheel mode, but the wheel image is not touched, so it keeps the
        // alpha it had.
        right.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        left.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        AudioListener.pause = false;
        player.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        player.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
        pause.SetActive(false);
    }

    void ArrowControl()
    {
        Time.timeScale = 1;
        controller.timerRunning = true;
        time.SetActive(true);
        map.SetActive(true);
        player.GetComponent<Rigidbody>().isKinematic = false;
        pauseBtn.SetActive(true);
        race.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        brake.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        right.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        left.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        // With both flags off, neither wheel nor tilt steering is enabled on the car controller.
        player.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        player.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        AudioListener.pause = false;
        pause.SetActive(false);
}

        void rateus()
    {

       TsAdsManager.RateUs();

    }





}
