// The start: plays the menu, then one level (1 to 8, 1 when left out), doing the engine's part as a player would.
using System.Linq;
using UnityEngine;

// int.Parse throws on an argument that is not a whole number, and no range check is made here; the
// same number serves as both the current and the highest unlocked level.
int chosen = args.Length > 0 ? int.Parse(args[0]) : 1;

var menu = new MenuScene();
void PrintMenu(string step)
{
	Debug.Log("menu, " + step + ":");
	foreach (var o in new[] { menu.title, menu.play, menu.rateUs, menu.exitScreen })
		Debug.Log("  " + o.name + " at " + o.transform.localPosition + (o.activeSelf ? "" : ", hidden"));
	Debug.Log("  scene asked: " + (Host.sceneAsked ?? "none"));
}
// The first frame runs the menu script's OnEnable, Start and Update, so the intro positions print
// after it.
Host.Frame(1f);
PrintMenu("intro");
// Escape is held for one frame only; if it were still held in the level, the tests show it would
// load scene 1.
Host.keys.Add(KeyCode.Escape);
Host.Frame(1f);
Host.keys.Clear();
PrintMenu("Escape");
// SendMessage runs the handler at once, as a button press would, with no frame in between.
menu.menu.gameObject.SendMessage("noBtn");
PrintMenu("noBtn");
menu.menu.gameObject.SendMessage("rateus");
PrintMenu("rateus");
menu.menu.gameObject.SendMessage("playBtn");
PrintMenu("playBtn");

// playBtn's load has already ended the menu scene, so only the level's objects run in the frames
// that follow.
var level = new LevelScene(chosen, chosen);
void Print(string step)
{
	Debug.Log("level " + chosen + ", " + step + ": timer " + level.timer.text + ", car at " + level.car.transform.localPosition
		+ ", controls alpha " + string.Join(" ", level.images.Select(i => i.color.a)) + ", level complete " + level.levelComplete.activeSelf
		+ ", unlocked " + prefs1.GetLevelNumber());
	foreach (var o in new[] { level.enteringTaxi, level.exitCar, level.pump })
		if (o.activeSelf) Debug.Log("  scene " + o.name + " at " + o.transform.localPosition + ", rotation " + o.transform.eulerAngles);
}
void Play(int seconds, string step)
{
	for (int i = 1; i <= seconds; i++)
	{
		Host.Frame(1f);
		Print(step + ", " + i + " s");
	}
}
Play(3, "driving");
level.controls.gameObject.SendMessage("btnPause");
Play(1, "paused");
level.controls.gameObject.SendMessage("SteeringControl");
Print("steering wheel chosen");
if (new[] { 4, 6, 7, 8 }.Contains(chosen))
{
	// The zones are entered with the collider of the object named Collider; the tests show that a
	// collider of another name is ignored.
	level.midRoute.gameObject.SendMessage("OnTriggerEnter", level.carCollider.GetComponent<Collider>());
	Play(5, "mid-route scene");
	Play(1, "driving on");
}
level.finish.gameObject.SendMessage("OnTriggerEnter", level.carCollider.GetComponent<Collider>());
// Seven one-second frames outlast the finish scene, which the tests show reaching level complete
// on its third frame.
Play(7, "finish scene");
