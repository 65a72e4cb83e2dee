// The engine's part: builds the objects of scenes 0_maimenu and 2_levels that the scripts look up by name or
// are wired to, fields wired as the editor's scene would. The example and the tests both build from here.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only play and rateUs are wired to the menu script, so Title and ExitScreen must keep these exact
/// names to be found; GameObject.Find sees only active objects.
/// </summary>
public class MenuScene
{
	public readonly GameObject title = new GameObject("Title"), play = new GameObject("Play"), rateUs = new GameObject("Rateus"), exitScreen = new GameObject("ExitScreen");
	public readonly Mainmenu menu = new GameObject("Menu").AddComponent<Mainmenu>();

	public MenuScene()
	{
		// ExitScreen starts above the view at y 10.7, and the tests expect noBtn to put it back at
		// exactly this position.
		exitScreen.transform.localPosition = new Vector3(-0.99f, 10.7f, 0);
		menu.play = play;
		menu.rateUs = rateUs;
	}
}

public class LevelScene
{
	public readonly GameObject[] levelNumbers = new GameObject[8];
	/// <summary>
	/// The zones react only to a collider on an object named Collider, so this name must not
	/// change.
	/// </summary>
	public readonly GameObject car = new GameObject("Model_Sedan"), carCollider = new GameObject("Collider");
	public readonly GameObject map = new GameObject("Map"), time = new GameObject("Time"), pauseBtn = new GameObject("PauseBtn"), pauseMenu = new GameObject("PauseMenu");
	public readonly GameObject levelComplete = new GameObject("LevelComplete"), timeOver = new GameObject("TimeOverScreen");
	public readonly GameObject enteringTaxi = new GameObject("EnteringTaxi"), exitCar = new GameObject("ExitCar"), pump = new GameObject("Pump"), stop = new GameObject("Stop");
	public readonly tk2dTextMesh timer = new GameObject("Timer").AddComponent<tk2dTextMesh>();
	/// <summary>
	/// The order race, brake, right, left, steering is the order of every alpha array the tests
	/// compare.
	/// </summary>
	public readonly Image[] images = new Image[5];
	public readonly controller level = new GameObject("Controller").AddComponent<controller>();
	public readonly tk2dScript controls = new GameObject("tk2dCamera").AddComponent<tk2dScript>();
	public readonly trigger_another midRoute = new GameObject("MidRouteZone").AddComponent<trigger_another>();
	public readonly trigger_enter finish = new GameObject("FinishZone").AddComponent<trigger_enter>();

	/// <summary>Writes the chosen level and the highest unlocked one as the level-selection screen would, then builds.</summary>
	public LevelScene(int current, int unlocked)
	{
		// Start runs only on the first frame, so both prefs must be written before that frame for
		// the level script to read them.
		PlayerPrefs.SetInt(prefs1.CurrentKey, current);
		prefs1.SetLevelNumber(unlocked);
		for (int i = 0; i < 8; i++)
		{
			// Level1 to Level8 all start hidden; with level 3 the tests expect only index 2 to be
			// shown after the first frame.
			levelNumbers[i] = new GameObject("Level" + (i + 1));
			levelNumbers[i].SetActive(false);
		}
		// The Rigidbody carries isKinematic and the car controller carries the steering flags that
		// the scripts switch.
		car.AddComponent<Rigidbody>();
		car.AddComponent<RCCCarControllerV2>();
		carCollider.AddComponent<Collider>();
		string[] names = { "race", "brake", "right", "left", "steering" };
		for (int i = 0; i < 5; i++) images[i] = new GameObject(names[i]).AddComponent<Image>();
		// TimeOverScreen starts above the view, and time over is expected to move it to (-0.1,
		// -0.1).
		timeOver.transform.localPosition = new Vector3(-0.1f, 10f, 0);
		// These five start hidden because the scripts show them only on pause, completion or a
		// zone's scene.
		foreach (var o in new[] { pauseMenu, levelComplete, enteringTaxi, exitCar, pump }) o.SetActive(false);

		level.LEVEL_NUMBERS = levelNumbers;
		level.PLAYER = car;
		level.timer = timer;
		level.time = time;
		level.pauseBtn = pauseBtn;
		level.map = map;
		level.levelcomplete = levelComplete;

		controls.map = map;
		controls.pause = pauseMenu;
		controls.player = car;
		controls.time = time;
		controls.pauseBtn = pauseBtn;
		controls.race = images[0].gameObject;
		controls.brake = images[1].gameObject;
		controls.right = images[2].gameObject;
		controls.left = images[3].gameObject;
		controls.steering = images[4].gameObject;
		controls.timer = timer;

		// Both zones share the car, the scene objects, Stop and Time; only the finish zone also
		// gets the map, level complete, pump and pause button.
		midRoute.player = finish.player = car;
		midRoute.Entring_Taxi = finish.Entring_Taxi = enteringTaxi;
		midRoute.Exit_Taxi = finish.Exit_Taxi = exitCar;
		midRoute.Stop = finish.Stop = stop;
		midRoute.time = finish.time = time;
		finish.map = map;
		finish.levelcomplete = levelComplete;
		finish.Petrol_fill = pump;
		finish.pausebtn = pauseBtn;
	}
}
