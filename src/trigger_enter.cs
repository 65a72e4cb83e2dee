/*
 * Ends a level: when the object named "Collider" enters this trigger, the car is frozen, controls
 * are hidden and audio paused. A per-level finishing animation is then placed and played: an
 * entering taxi, an exiting car, or a fuel pump for level 5. After its wait, each coroutine hides
 * the animation and the Stop object, shows the level-complete object and calls HANDLE_PREFS, which
 * may raise the stored level number. showAnim and showExitAnim also hide the pause button and set
 * Time.timeScale to 0. Controls are reached through the tk2dScript on "tk2dCamera", and
 * disableControls also calls TsAdsManager.ShowChartboost.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class trigger_enter : MonoBehaviour
{
    public GameObject map;
    public GameObject levelcomplete;
    public GameObject player;
    public GameObject Entring_Taxi;
    public GameObject Stop;
    public GameObject time;
    public GameObject Exit_Taxi;
    public GameObject Petrol_fill;
    public GameObject pausebtn;

    private bool onlyOneTime;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // This is the same name check as in trigger_another; onlyOneTime is never cleared, so the
        // level-end sequence runs once per scene instance.
        if (other.transform.name == "Collider")
        {
            // The flag is set on the first entry, so entries during the scene's wait don't pass
            // this check.
            if (!onlyOneTime)
            {
                onlyOneTime = true;
                disableControls();
                controller.timerRunning = false;

                player.GetComponent<Rigidbody>().isKinematic = true;
                Debug.Log("here in collider!");

                // Each level from 1 to 8 has its own object and pose; level 5 uses the pump and
                // FillAnim instead of a taxi animation.
                if (prefs1.GetLevelNumberCURRENT() == 1)
                {
                    Entring_Taxi.SetActive(true);
                    positioning("EnteringTaxi", new Vector3(829.28f, 144.0155f, 462.61f), new Vector3(0, 26.46f, 0));
                    StartCoroutine(showAnim());

                }

                if (prefs1.GetLevelNumberCURRENT() == 2)
                {
                    Exit_Taxi.SetActive(true);
                    positioning("ExitCar", new Vector3(67.5f, 142.1f, 591.3f), new Vector3(0, -161.1f, 0));
                    StartCoroutine(showExitAnim());

                }

                if (prefs1.GetLevelNumberCURRENT() == 3)
                {
                    Entring_Taxi.SetActive(true);
                    positioning("EnteringTaxi", new Vector3(15.49f, 255.9937f, 56.88f), new Vector3(0, 130, 0));
                    StartCoroutine(showAnim());

                }

                if (prefs1.GetLevelNumberCURRENT() == 4)
                {
                    Exit_Taxi.SetActive(true);
                    positioning("ExitCar", new Vector3(831.3f, 144.6987f, 457.23f), new Vector3(0, 27.4f, 0));
                    StartCoroutine(showExitAnim());

                }

                if (prefs1.GetLevelNumberCURRENT() == 5)
                {
                    Petrol_fill.SetActive(true);
                    positioning("Pump", new Vector3(363.97f, 282.32f, -112.81f), new Vector3(-1.093201f, -53.82809f, -176.7448f));
                    StartCoroutine(FillAnim());

                }


                if (prefs1.GetLevelNumberCURRENT() == 6)
                {
                    Exit_Taxi.SetActive(true);
                    positioning("ExitCar", new Vector3(70.97f,142.2487f,585.93f), new Vector3(0f,27.4f,0f));
                    StartCoroutine(showExitAnim());

                }

                if (prefs1.GetLevelNumberCURRENT() == 7)
                {
                    Entring_Taxi.SetActive(true);
                    positioning("EnteringTaxi", new Vector3(833.33f, 145.34f,468.19f), new Vector3(0, -156.8f, 0));
                    StartCoroutine(showAnim());

                }



                if (prefs1.GetLevelNumberCURRENT() == 8)
                {
                    Exit_Taxi.SetActive(true);
                    positioning("ExitCar", new Vector3(9.167f, 256.6287f, 57.62f), new Vector3(0, 141.6f, 0));
                    StartCoroutine(showExitAnim());
                }



            }


        }
    }


    IEnumerator showAnim()
    {

        // map and time are hidden at once, so neither shows during the 3-second animation.
        map.SetActive(false);
        time.SetActive(false);
        player.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(3f);
        Entring_Taxi.SetActive(false);

        Stop.SetActive(false);
        Debug.Log("waiting!");
        onlyOneTime = true;
        map.SetActive(false);
        pausebtn.SetActive(false);
        levelcomplete.SetActive(true);
        // timeScale is set to 0 only after the wait, since a zero scale would have stalled
        // WaitForSeconds; it freezes the scene behind the level-complete object.
        Time.timeScale = 0;
        player.GetComponent<Rigidbody>().isKinematic = false;
        pausebtn.SetActive(false);
        disableControls();


        HANDLE_PREFS();

    }

    IEnumerator showExitAnim()
    {

        map.SetActive(false);
        time.SetActive(false);
        yield return new WaitForSeconds(5f);

        Exit_Taxi.SetActive(false);

        Stop.SetActive(false);
        Debug.Log("waiting!");
        onlyOneTime = true;
        map.SetActive(false);
        pausebtn.SetActive(false);
        levelcomplete.SetActive(true);
        Time.timeScale = 0;
        player.GetComponent<Rigidbody>().isKinematic = false;
        pausebtn.SetActive(false);
        disableControls();

        HANDLE_PREFS();
    }

    IEnumerator FillAnim()
    {

        time.SetActive(false);
        // Seven seconds for the pump animation; this coroutine leaves Time.timeScale and the pause
        // button as they are.
        yield return new WaitForSeconds(7f);
        Petrol_fill.SetActive(false);

        Stop.SetActive(false);
        Debug.Log("waiting!");
        onlyOneTime = true;
        map.SetActive(false);
        levelcomplete.SetActive(true);
        disableControls();
        HANDLE_PREFS();

    }



    void HANDLE_PREFS()
    {
        // Advances only when the level just played is the stored one: stored 3 and current 3 gives
        // 4; stored 5 and current 3 changes nothing; current 8 leaves 8.
        if (prefs1.GetLevelNumber() == prefs1.GetLevelNumberCURRENT())
        {
            if (prefs1.GetLevelNumberCURRENT() < 8)
            {
                prefs1.SetLevelNumber(prefs1.GetLevelNumber() + 1);
            }


        }
    }


    public void disableControls()
    {
        controller.timerRunning = false;
        tk2dScript controls = GameObject.Find("tk2dCamera").GetComponent<tk2dScript>();
        controls.right.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        controls.left.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        controls.race.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        controls.brake.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        controls.steering.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        // Unlike the copy in trigger_another, this version also pauses audio and requests an ad.
        AudioListener.pause = true;


        TsAdsManager.ShowChartboost();
    }

    public void positioning(string name, Vector3 pos, Vector3 rot)
    {
        // The object must be active for GameObject.Find to return it; each caller activates it
        // first.
        GameObject.Find(name).transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
        GameObject.Find(name).transform.eulerAngles = new Vector3(rot.x, rot.y, rot.z);

    }
}
