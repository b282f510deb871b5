// The host's part: builds the scenes, feeds input, runs frames of 1/8 s and prints what each script computed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static UnityEngine.Host;

// Each frame advances Time.time by 0.125 s, so 8 frames make one second, and the frame counts
// below are chosen from this.
const float dt = 0.125f;
// Collects the printed results by job number; being sorted, it prints them in job order whatever
// order the lines are added in.
SortedDictionary<int, string> lines = new SortedDictionary<int, string>();
// Appends to an existing entry after a comma, so Line(6, "a") then Line(6, "b") leaves job 6 as
// "a, b".
void Line(int job, string text) => lines[job] = lines.TryGetValue(job, out string before) ? before + ", " + text : text;
void Scene(int index)
{
	SceneManager.LoadScene(index);
	// LoadScene only queues the old root objects for removal. This frame removes them, so
	// GameObject.Find, which returns the first match in creation order, finds the objects made
	// next and not leftovers with the same name.
	Step(dt);
	Make("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
	Make("GameManager").AddComponent<GameManager>();
	Make("hand1");
}
void Swipe(float y, int count, GameObject parent)
{
	// Lays count unit boxes at x = 0, 2, 4 and so on; a y above 15 tags them Collider1 (y 20 is
	// the second lane), any other y tags them Collider.
	for (int i = 0; i < count; i++)
		Make("Piece", 2 * i, y, 1, parent).AddComponent<BoxCollider>().gameObject.tag = y > 15 ? "Collider1" : "Collider";
	Input.mouseHeld = true;
	// Holds the pointer over one box per frame; with the camera at z -10, screen (2i, y) becomes
	// world (2i, y, -10), in front of box i.
	for (int i = 0; i < count; i++) {
		Input.mousePosition = new Vector3(2 * i, y, 0);
		Step(dt);
	}
}

Scene(1);
Make("SoundController").AddComponent<SoundController>();
Transform ship = Make("Ship").AddComponent<AccelerationScript>().Set("maximum", 3f).Set("minimum", -3f).Set("speed", 100f).transform;
Transform background = Make("Background", 1).AddComponent<Done_BGScroller>().Set("scrollSpeed", 2f).Set("tileSizeZ", 10f).transform;
tk2dSprite fade = Make("Fade").AddComponent<tk2dSprite>(), fadeIn = Make("FadeIn").AddComponent<tk2dSprite>(), fadeOut = Make("FadeOut").AddComponent<tk2dSprite>();
fade.gameObject.AddComponent<Fade>().Set("CurAlpha", 0.2f).Set("increment", true).Set("incDecVal", 0.5f);
fadeIn.gameObject.AddComponent<FadeIn>();
fadeOut.gameObject.AddComponent<FadeOut>();
Transform jumper = Make("Jumper", 2, 1).AddComponent<JumpOutIn>().Set("xVlaue", -5f).Set("delaytime", 0.5f).Set("JumpPower", 2f).transform;
EllipsoidParticleEmitter sparks = Make("Sparks").AddComponent<EllipsoidParticleEmitter>();
Transform mover = Make("Mover", 4, 4).AddComponent<MoveFrom>().Set("MovFrom", new Vector3(-4, 4, 0)).Set("moveTime", 1f).Set("delayTime", 0.5f).Set("particle", sparks.gameObject).Set("EmitQuantity", 30).transform;
Transform bare = Make("Bare", 4, 6).AddComponent<MoveFrom>().Set("MovFrom", new Vector3(-4, 6, 0)).Set("moveTime", 1f).transform;
Transform swing = Make("Swing").AddComponent<Rotation>().Set("time", 1f).transform;
Transform pulse = Make("Pulse").AddComponent<ScaleTo>().Set("scaleValue", 1.5f).transform;
Transform grow = Make("Grow", scale: 0.2f).AddComponent<ScaleUpObject>().transform;
Renderer layer = Make("Layer").AddComponent<Renderer>();
layer.gameObject.AddComponent<SortingOrder>().Set("Order", 5);
AudioSource click = Make("Click").AddComponent<AudioSource>();
UiSound button = Make("Button").AddComponent<UiSound>().Set("PressSound", click);
foreach (string name in new[] { "hand2", "Upper1", "Upper2", "Sc01", "CollisionContainer (1)" })
	Make(name);
Transform container = Make("Container").transform;
Make("circle", 0, -30);
Make("Bee", -20, 0, 4).AddComponent<RaycastCheck>();

// For the first second, tilt right and hold the pointer at the Bee's position (-20, 0).
Input.acceleration = Vector3.right;
Input.mousePosition = new Vector3(-20, 0, 0);
Input.mouseHeld = true;
// The first frame runs Awake and Start of every script made above, then their first Update.
Step(dt);
Line(6, $"JumpOutIn put out at {jumper.position}");
// Seven more frames bring the scripts to one second of updates.
Step(dt, 7);
Line(1, $"AccelerationScript x {ship.position.x} tilted right");
Line(6, $"in the air at {jumper.position} after 1 s");
Line(10, $"RaycastCheck hitCounter {GameManager.Instance.hitCounter}, circles {container.childCount}");
Line(11, $"Rotation z {swing.eulerAngles.z:0.##} after 1 s");
Line(12, $"ScaleTo scale {pulse.localScale} after 1 s");
// For the second second, tilt left and release the pointer.
Input.acceleration = Vector3.right * -1;
Input.mouseHeld = false;
Step(dt, 8);
Line(1, $"{ship.position.x} tilted left");
// Time.time counts from program start, so it reads 2.125 here: the frame inside Scene(1) plus 16
// more.
Line(2, $"Done_BGScroller x {background.position.x} at {Time.time} s");
Line(3, $"Fade alpha {fade.color.a:0.##} from 0.2");
Line(4, $"FadeIn alpha {fadeIn.color.a:0.##}");
Line(5, $"FadeOut alpha {fadeOut.color.a:0.##}");
Line(6, $"landed at {jumper.position} after 2 s");
Line(7, $"MoveFrom arrives at {mover.position} with {sparks.particleCount} particles; without a particle object at {bare.position}");
Line(11, $"{swing.eulerAngles.z:0.##} after 2 s");
Line(12, $"{pulse.localScale} after 2 s");
Line(13, $"ScaleUpObject scale {grow.localScale} from 0.2");
Line(14, $"SortingOrder sortingOrder {layer.sortingOrder}");
// Called directly, outside any frame, so isPlaying is read straight after the call.
button.PlaySound();
Line(16, $"UiSound PressSound playing {click.isPlaying}");

Make("Cream").AddComponent<RayCastCount>();
Swipe(10, 14, Make("CollisionContainer"));
Line(8, $"RayCastCount lane 1 CountRay {GameManager.Instance.CountRay}, CollisionContainer gone {GameObject.Find("CollisionContainer") == null}, circles {container.childCount}");
// Lane 1 leaves CountRay at 2, as the tests also expect, so 13 pieces are enough to reach 15, the
// count the lane-two test sees when that lane finishes.
Swipe(20, 13, GameObject.Find("CollisionContainer (1)"));
Line(8, $"lane 2 CountRay {GameManager.Instance.CountRay}, CollisionContainer (1) gone {GameObject.Find("CollisionContainer (1)") == null}");

Scene(4);
Transform next = Make("NextButton", scale: 0).transform;
Make("Sc04");
Make("Cream").AddComponent<RayCastCount1>();
// A null parent makes these pieces root objects of scene 4.
Swipe(10, 14, null);
Line(9, $"RayCastCount1 NextButton scale {next.localScale}, CountRay {GameManager.Instance.CountRay}");

// The SoundController made at the start must outlive the load of scene 4, which removes every root
// object not flagged to be kept; only DontDestroyOnLoad sets that flag.
Scene(1);
Input.keysHeld.Add(KeyCode.Escape);
Step(dt, 2);
Line(15, $"SoundController Escape held in scene 1 loads scene {SceneManager.GetActiveScene().buildIndex}");
// Releasing for one frame drops Escape from Input.keysLast, so the next press counts as a new
// key-down.
Input.keysHeld.Clear();
Step(dt);
Input.keysHeld.Add(KeyCode.Escape);
Step(dt);
Line(15, $"then in scene 0 quits {Application.quit}");

// Keys are right-aligned to two places, so jobs 1 to 16 line up.
foreach (KeyValuePair<int, string> line in lines)
	Console.WriteLine($"{line.Key,2}. {line.Value}");
