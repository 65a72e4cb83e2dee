/*
 * Handles a mid-route stop: when the object named "Collider" enters this trigger, the car is
 * frozen, the shared controls are hidden and an entering or exiting animation is placed for the
 * current level. OnTriggerEnter picks the animation object and its pose by level number and starts
 * showAnim or showExitAnim: exit for levels 4 and 8, enter for 6 and 7. The coroutines wait 3 or 5
 * seconds, then hide the animation and the Stop object, restore the controls and restart
 * controller.timerRunning. Controls are reached through the tk2dScript on the object named
 * "tk2dCamera".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class trigger_another : MonoBehaviour
{


    public GameObject player;
    public GameObject Entring_Taxi;
    public GameObject Stop;
    public GameObject time;
    public GameObject Exit_Taxi;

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
        // Only an object named "Collider" starts the stop; any other object entering is ignored.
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


                Debug.Log("here in  trigger anothe - collider!");

                // These are separate checks, not else-if; the level read from prefs1 picks which
                // animation object is activated and where it is placed.
                if (prefs1.GetLevelNumberCURRENT() == 4)
                {
                    Exit_Taxi.SetActive(true);
                    // positioning finds the object by name, so the animation object must be
                    // activated before this call for GameObject.Find to see it.
                    positioning("ExitCar", new Vector3(67.5f, 142.1f, 591.3f), new Vector3(0, -161.1f, 0));
                    StartCoroutine(showExitAnim());

                }

                if (prefs1.GetLevelNumberCURRENT() == 6)
                {
                    Entring_Taxi.SetActive(true);
                    positioning("EnteringTaxi", new Vector3(16.89f, 256.7336f, 50.75f), new Vector3(0, 153.59f, 0));
                    StartCoroutine(showAnim());

                }

                if (prefs1.GetLevelNumberCURRENT() == 7)
                {
                    Entring_Taxi.SetActive(true);
                    positioning("EnteringTaxi", new Vector3(72.5f, 142.5337f, 592.5f), new Vector3(0, 14.44f, 0));
                    StartCoroutine(showAnim());
                }



                if (prefs1.GetLevelNumberCURRENT() == 8)
                {
                    Exit_Taxi.SetActive(true);
                    positioning("ExitCar", new Vector3(407.41f, 285.7023f, -92.11f), new Vector3(0, -3.41f, 0));
                    StartCoroutine(showExitAnim());
                }


            }



        }
    }


    IEnumerator showAnim()
    {


        time.SetActive(false);

        // WaitForSeconds counts scaled time, so if btnPause sets timeScale to 0 during the wait,
        // the wait stretches until play resumes.
        yield return new WaitForSeconds(3f);
        Entring_Taxi.SetActive(false);
        player.GetComponent<Rigidbody>().isKinematic = false;

        Stop.SetActive(false);
        enableControls();
        Debug.Log("waiting!");
        time.SetActive(true);
        controller.timerRunning = true;
        // The flag is never cleared, so this trigger plays its stop once per scene instance.
        onlyOneTime = true;


    }

    IEnumerator showExitAnim()
    {


        time.SetActive(false);

        yield return new WaitForSeconds(5f);

        Exit_Taxi.SetActive(false);
        enableControls();

        player.GetComponent<Rigidbody>().isKinematic = false;

        Stop.SetActive(false);
        time.SetActive(true);
        controller.timerRunning = true;
        Debug.Log("waiting!");
        onlyOneTime = true;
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

    }


    /// <summary>
    /// Sets all five control images to alpha 1, the arrows and wheel included, whatever steering
    /// mode was chosen.
    /// </summary>
    public void enableControls()
    {
        controller.timerRunning = true;
        tk2dScript controls = GameObject.Find("tk2dCamera").GetComponent<tk2dScript>();
        controls.right.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        controls.left.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        controls.race.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        controls.brake.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        controls.steering.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

    public void positioning(string name, Vector3 pos, Vector3 rot)
    {
        // localPosition is relative to the parent, while eulerAngles sets the world rotation.
        GameObject.Find(name).transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
        GameObject.Find(name).transform.eulerAngles = new Vector3(rot.x, rot.y, rot.z);

    }



}
