/*
 * Tests each game script on the engine classes one behaviour at a time: a test builds the objects
 * the script looks up by name, sets fields as the inspector would, runs 1/8 s frames with Step and
 * asserts on positions, scales, alphas and GameManager counters. The constructor runs before every
 * test, clearing the static world and making the camera and GameManager. Because that world is
 * static, the assembly attribute turns off parallel runs. Cream and Swipe set up and drive the
 * swipe lanes, and Receiver records which completion messages arrive.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Host.Call finds these private methods by name through reflection; calls keeps every arrival in
/// order, so two CreamDone messages would read CreamDoneCreamDone.
/// </summary>
public class Receiver : MonoBehaviour
{
	public string calls = "";
	void CreamDone() { calls += "CreamDone"; }
	void CreamDone2() { calls += "CreamDone2"; }
}

public class JobTests
{
	const float dt = 0.125f;

	/// <summary>
	/// xUnit makes a new instance per test, so Reset runs first each time; the camera at z -10 puts
	/// ray origins in front of boxes at z 0, and GameManager.Instance is set only once a Step runs
	/// Awake.
	/// </summary>
	public JobTests()
	{
		Reset();
		Make("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		Make("GameManager").AddComponent<GameManager>();
	}

	static Transform Find(string name) => GameObject.Find(name)?.transform;

	static int CountRay => GameManager.Instance.CountRay;

	[Fact]
	public void AccelerationFollowsTiltEitherWayWithinBothClamps()
	{
		Transform[] ships = new[] { false, true }.Select(neg => Make("Ship").AddComponent<AccelerationScript>()
			.Set("maximum", 3f).Set("minimum", -3f).Set("speed", 10f).Set("neg", neg).transform).ToArray();
		Input.acceleration = Vector3.right;
		Step(dt);
		// One frame is speed 10 × tilt 1 × 0.125 s = 1.25, mirrored for the neg ship.
		Assert.Equal((1.25f, -1.25f), (ships[0].position.x, ships[1].position.x));
		Step(dt, 4);
		// Five frames would give 6.25, so both stop at the clamp of 3 or -3.
		Assert.Equal((3f, -3f), (ships[0].position.x, ships[1].position.x));
		Input.acceleration = Vector3.right * -1;
		Step(dt, 5);
		Assert.Equal((-3f, 3f), (ships[0].position.x, ships[1].position.x));
	}

	[Fact]
	public void BackgroundScrollLoopsOverTheTile()
	{
		Transform background = Make("Background", 1).AddComponent<Done_BGScroller>().Set("scrollSpeed", 2f).Set("tileSizeZ", 10f).transform;
		// 48 frames are 6 s; the expected 3 is the start x of 1 plus 12 (6 s × scrollSpeed 2)
		// wrapped over the tile of 10.
		Step(dt, 48);
		Assert.Equal(3f, background.position.x, 3);
	}

	[Fact]
	public void FadeRisesOrFallsFromCurAlphaAndStops()
	{
		tk2dSprite up = Make("Up").AddComponent<tk2dSprite>(), down = Make("Down").AddComponent<tk2dSprite>();
		up.gameObject.AddComponent<Fade>().Set("CurAlpha", 0.2f).Set("increment", true).Set("incDecVal", 0.5f);
		down.gameObject.AddComponent<Fade>().Set("CurAlpha", 0.8f).Set("decrement", true).Set("incDecVal", 0.5f);
		Step(dt);
		// One frame moves each alpha by incDecVal 0.5 × 0.125 = 0.0625.
		Assert.Equal((0.2625f, 0.7375f), (up.color.a, down.color.a));
		Step(dt, 40);
		// The ranges allow about one step (0.0625) past the limit.
		Assert.InRange(up.color.a, 1f, 1.07f);
		Assert.InRange(down.color.a, -0.07f, 0f);
	}

	/// <summary>The one at 2 per second is done after four frames and removes the other on the fifth.</summary>
	static GameObject Both(float IncVal, float DecVal)
	{
		GameObject both = Make("Both");
		both.AddComponent<tk2dSprite>();
		both.AddComponent<FadeIn>().Set("IncVal", IncVal);
		both.AddComponent<FadeOut>().Set("DecVal", DecVal);
		Step(dt, 4);
		Assert.NotNull(both.GetComponent<FadeIn>());
		Assert.NotNull(both.GetComponent<FadeOut>());
		Step(dt);
		return both;
	}

	[Fact]
	public void FadeInRisesAndOnceOpaqueRemovesFadeOut()
	{
		Assert.Null(Both(2, 0.5f).GetComponent<FadeOut>());
	}

	[Fact]
	public void FadeOutFallsAndOnceTransparentRemovesFadeIn()
	{
		Assert.Null(Both(0.5f, 2).GetComponent<FadeIn>());
	}

	[Fact]
	public void JumpOutInIsPutOutThenHopsBackAfterTheDelay()
	{
		Transform jumper = Make("Jumper", 2, 1).AddComponent<JumpOutIn>().Set("xVlaue", -5f).Set("delaytime", 0.5f).Set("JumpPower", 2f).transform;
		// The first four frames are the 0.5 s delaytime, with the jumper waiting at xVlaue -5.
		Step(dt, 4);
		Assert.Equal(new Vector3(-5, 1, 0), jumper.position);
		Step(dt, 4);
		// Halfway through the hop, y is the start 1 plus JumpPower 2, the top of Tween's arc
		// 4·p·h·(1−h) at h = 0.5.
		Assert.Equal(3f, jumper.position.y, 3);
		Step(dt, 4);
		Assert.Equal(new Vector3(2, 1, 0), jumper.position);
	}

	[Fact]
	public void MoveFromArrivesThenEmitsOnlyWithAParticleObject()
	{
		EllipsoidParticleEmitter sparks = Make("Sparks").AddComponent<EllipsoidParticleEmitter>();
		Transform mover = Make("Mover", 4, 4).AddComponent<MoveFrom>().Set("MovFrom", new Vector3(-4, 4, 0)).Set("moveTime", 1f)
			.Set("delayTime", 0.5f).Set("particle", sparks.gameObject).Set("EmitQuantity", 30).transform;
		Transform bare = Make("Bare", 4, 6).AddComponent<MoveFrom>().Set("MovFrom", new Vector3(-4, 6, 0)).Set("moveTime", 1f).transform;
		Step(dt, 4);
		Assert.Equal(-4f, mover.position.x);
		// At 11 frames (1.375 s) the move is not done and nothing is emitted.
		Step(dt, 7);
		Assert.Equal(0, sparks.particleCount);
		// Frame twelve reaches 1.5 s, the delay plus moveTime 1; bare, with no delay, arrived at 1
		// s.
		Step(dt);
		Assert.Equal((new Vector3(4, 4, 0), new Vector3(4, 6, 0), 30), (mover.position, bare.position, sparks.particleCount));
	}

	static Receiver Cream<T>(float y, string tag, string receiver) where T : Component
	{
		foreach (string name in new[] { "hand1", "hand2", "Upper1", "Upper2" })
			Make(name);
		Make("NextButton", scale: 0);
		Make("Cream circle", 0, -30, 1, Make("Container"));
		GameObject lane1 = Make("CollisionContainer"), lane2 = Make("CollisionContainer (1)");
		// Fourteen unit boxes at x = 0 to 26; Collider puts them in lane 1, any other tag in lane
		// 2.
		for (int i = 0; i < 14; i++)
			Make("Piece", 2 * i, y, 1, tag == "Collider" ? lane1 : lane2).AddComponent<BoxCollider>().gameObject.tag = tag;
		Make("Cream").AddComponent<T>();
		return Make(receiver).AddComponent<Receiver>();
	}

	/// <summary>
	/// Covers pieces from to to − 1, one per frame; splitting a swipe shows the state before the
	/// last hit.
	/// </summary>
	static void Swipe(float y, int from, int to)
	{
		Input.mouseHeld = true;
		for (int i = from; i < to; i++) {
			Input.mousePosition = new Vector3(2 * i, y, 0);
			Step(dt);
		}
	}

	[Fact]
	public void RayCastCountFinishesLaneOneOnTheHitThatFinds14()
	{
		Receiver sc01 = Cream<RayCastCount>(10, "Collider", "Sc01");
		// CountRay starts at 1, so 13 hits give 14 and nothing has finished yet.
		Swipe(10, 0, 13);
		Assert.Equal((14, Vector3.zero, ""), (CountRay, Find("hand1").localScale, sc01.calls));
		Swipe(10, 13, 14);
		Assert.Equal((2, "CreamDone", null, null, 0), (CountRay, sc01.calls, Find("CollisionContainer"), Find("Upper1"), Find("Container").childCount));
	}

	[Fact]
	public void RayCastCountLaneTwoFinishesWithoutReset()
	{
		Receiver sc01 = Cream<RayCastCount>(20, "Collider1", "Sc01");
		// Through all 14 hits of lane 2, the counter rises to 15 without the drop lane 1 had.
		Swipe(20, 0, 14);
		Assert.Equal((15, Vector3.zero, "CreamDone2"), (CountRay, Find("hand2").localScale, sc01.calls));
		Assert.Equal((null, null, 0), (Find("CollisionContainer (1)"), Find("Upper2"), Find("Container").childCount));
		Assert.NotNull(Find("CollisionContainer"));
	}

	[Fact]
	public void RayCastCount1ShowsNextButtonOnTheHitThatFinds14()
	{
		Receiver sc04 = Cream<RayCastCount1>(10, "Collider", "Sc04");
		Swipe(10, 0, 13);
		Assert.Equal(Vector3.zero, Find("NextButton").localScale);
		Swipe(10, 13, 14);
		Assert.Equal((2, Vector3.one, "CreamDone"), (CountRay, Find("NextButton").localScale, sc04.calls));
	}

	[Fact]
	public void RaycastCheckPaintsACircleEachFrameThePointerIsHeldOverTheBee()
	{
		Transform container = Make("Container").transform;
		Make("circle", 0, -30);
		Make("Bee", -20, 0, 4).AddComponent<RaycastCheck>();
		// (-21, 1) lies within 2 units of the Bee's centre (-20, 0), half its scale of 4; with the
		// button up, nothing counts.
		Input.mousePosition = new Vector3(-21, 1, 0);
		Step(dt);
		Assert.Equal(0, GameManager.Instance.hitCounter);
		Input.mouseHeld = true;
		Step(dt, 3);
		Assert.Equal((3, 3), (GameManager.Instance.hitCounter, container.childCount));
		Assert.Equal(new Vector3(-21, 1, 0), container.GetChild(0).position);
		// Moving the held pointer to (0, 0), away from the Bee, adds no hit.
		Swipe(0, 0, 1);
		Assert.Equal(3, GameManager.Instance.hitCounter);
	}

	[Fact]
	public void RotationSwingsBetweenPlusAndMinusRotationvalue()
	{
		Transform swing = Make("Swing").AddComponent<Rotation>().Set("time", 1f).transform;
		Step(dt, 8);
		Assert.Equal(-15f, swing.eulerAngles.z, 3);
		Step(dt, 8);
		Assert.Equal(15f, swing.eulerAngles.z, 3);
	}

	[Fact]
	public void ScaleToPulsesWithBounceAfterTheDelay()
	{
		Transform pulse = Make("Pulse").AddComponent<ScaleTo>().Set("scaleValue", 1.5f).Set("delay", 0.5f).transform;
		Step(dt, 4);
		Assert.Equal(Vector3.one, pulse.localScale);
		Step(dt, 2);
		// 0.25 s past the delay, 1.2363 is 1 + 0.5 × the bounce curve at 0.25 (7.5625 × 0.25² ≈
		// 0.4727).
		Assert.Equal(1.2363f, pulse.localScale.x, 3);
		Step(dt, 14);
		Assert.Equal(1f, pulse.localScale.x, 3);
	}

	[Fact]
	public void ScaleUpObjectGrowsToOneInOneSecond()
	{
		Transform grow = Make("Grow", scale: 0.2f).AddComponent<ScaleUpObject>().transform;
		Step(dt, 4);
		// Going from 0.2 to 1 in 1 s is 0.8 per second, so 0.6 at the half second.
		Assert.Equal(0.6f, grow.localScale.x, 3);
		Step(dt, 4);
		Assert.Equal(Vector3.one, grow.localScale);
	}

	[Fact]
	public void SortingOrderSetsTheRendererOrder()
	{
		Renderer layer = Make("Layer").AddComponent<Renderer>();
		layer.gameObject.AddComponent<SortingOrder>().Set("Order", 5);
		Step(dt);
		Assert.Equal(5, layer.sortingOrder);
	}

	[Fact]
	public void SoundControllerEscapeLoadsSceneZeroThenQuits()
	{
		// Loading before any frame also queues the constructor's camera and GameManager, so the
		// first Step removes them.
		SceneManager.LoadScene(2);
		Make("SoundController").AddComponent<SoundController>();
		Step(dt);
		Input.keysHeld.Add(KeyCode.Escape);
		Step(dt, 2);
		Assert.Equal((0, null, false), (SceneManager.GetActiveScene().buildIndex, Find("GameManager"), Application.quit));
		Assert.NotNull(Find("SoundController"));
		Input.keysHeld.Clear();
		// Releasing for a frame clears Escape from Input.keysLast, so the next press is a new
		// key-down.
		Step(dt);
		Input.keysHeld.Add(KeyCode.Escape);
		Step(dt);
		Assert.True(Application.quit);
	}

	[Fact]
	public void UiSoundPlaysPressSound()
	{
		AudioSource click = Make("Click").AddComponent<AudioSource>();
		Make("Button").AddComponent<UiSound>().Set("PressSound", click).PlaySound();
		Assert.True(click.isPlaying);
	}
}
