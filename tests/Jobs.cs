/*
 * Plays scripted sessions against a freshly built level and checks the scene state they leave
 * behind. Every test goes through Start, which calls Level.Build and then feeds a short run; after
 * that, string commands such as tap, run, slider, axis, button, key and call reach Level.Do in
 * order through Play. Tests that need a driving player call Board first. The helpers G, C and At
 * look objects up by name through Host.Find on each call, so every assertion reads live state
 * produced by the steps before it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test builds the level as the start does and plays it with a player's input.
public class Jobs
{
	static GameObject G(string n) => Host.Find(n);
	static T C<T>(string n) => G(n).GetComponent<T>();
	static Vector3 At(string n) => G(n).transform.position;
	/// <summary>
	/// Re-reads gpControl.oo on every access rather than caching it, so after a second Start within
	/// one test it returns whatever instance that build set.
	/// </summary>
	static gpControl gp => gpControl.oo;
	/// <summary>
	/// Commands run strictly in the order given, and a later line sees the effects of every earlier
	/// one.
	/// </summary>
	static void Play(params string[] lines) { foreach (var l in lines) Level.Do(l); }
	/// <summary>
	/// Every test feeds "run 2" after building, before any of its own input.
	/// </summary>
	static void Start(int lvl = 0, bool editor = false) { Level.Build(lvl, 9, true, editor); Play("run 2"); }
	/// <summary>
	/// Releasing the brakes and setting the reverser to 1 after boarding means a later throttle
	/// slider alone sets the train moving.
	/// </summary>
	static void Board() { Start(); Play("tap cab", "run 1", "slider brakes 0", "slider reverser 1"); }

	[Fact]
	public void LevelStartsFromData()
	{
		Start(1);
		Assert.True(G("level1").activeSelf && !G("level0").activeSelf);
		Assert.Equal(-20, At("player").x);
		Assert.Equal(0, gp.camScript.mode);
		Assert.Equal(G("lockblocks1"), gp.lbContainer);
		Assert.True(TOD_Sky.Instance.Cycle.Hour > 9 && C<TOD_Time>("sky").ProgressTime);
	}

	[Fact]
	public void WalkersMoveTurnAndJumpOnlyOnTheGround()
	{
		Start();
		// Forward, turn and held jump input together move the player and the walker forward, yaw
		// both past 30 degrees and lift the walker above 1.5.
		Play("axis cmZ 1", "axis cmR 1", "button Jump on", "run 20");
		Assert.True(At("player").z > -8 && G("player").transform.eulerAngles.y > 30);
		Assert.True(At("walker").z > -29 && G("walker").transform.eulerAngles.y > 30 && At("walker").y > 1.5f);
		Play("axis cmR 0", "axis cmH 1", "run 60");
		Assert.InRange(At("walker").y, 0.9f, 3.1f);
		// Precision 3 compares to three decimal places, so the camera height must settle at -0.1
		// under hold input.
		Assert.Equal(-0.1f, gp.camScript.height, 3);
		Assert.Equal("0.0 km/h", gp.txt_Speedo.text);
		Play("axis cmZ 0", "call player jump", "run 3");
		Assert.True(C<Rigidbody>("player").velocity.y > 4);
		Play("call player jump", "run 1");
		// A second jump one step later, while still airborne, must not add another upward boost,
		// so vertical speed stays under 5.
		Assert.True(C<Rigidbody>("player").velocity.y < 5);
		C<Rigidbody>("walker").angularVelocity = new Vector3(0, -6, 0);
		Play("button Jump off", "axis cmR -1", "run 60");
		// The spin set directly on the walker's body is expected to still read -6 after 60 steps
		// of turn input.
		Assert.Equal(-6, C<Rigidbody>("walker").angularVelocity.y, 3);
	}

	[Fact]
	public void RiderGoesAndTurnsWithTheCar()
	{
		Board();
		Play("slider throttle 10", "run 30");
		var car = C<trainUnit>("engine");
		Assert.Equal(car, C<characterX>("player").rideCar);
		Assert.Equal(At("cab").z, At("player").z, 1);
		C<Rigidbody>("engine").angularVelocity = new Vector3(0, 1, 0);
		Play("run 30");
		// Stripping " KMH" and parsing leaves a number that must equal car.speed when rounded to
		// whole units.
		Assert.Equal(car.speed, float.Parse(gp.txt_Speedo.text.Replace(" KMH", "")), 0);
		// The third argument is a tolerance in degrees: the rider's yaw must stay within 3 of the
		// engine's after the engine spins.
		Assert.Equal(G("engine").transform.eulerAngles.y, G("player").transform.eulerAngles.y, 3.0);
	}

	[Fact]
	public void CameraFollowsOrbitsAndRisesOffObstacles()
	{
		Start();
		Play("run 30");
		Assert.True(Vector3.Distance(At("camera"), At("camTarget")) < 0.2f);
		Play("tap cab", "run 1", "call GP setView", "axis cmR 1", "axis cmH -1", "run 60", "axis cmR 0", "axis cmH 0");
		// The orbit angle must exceed 125, that is 45 plus 80, while height returns to 0 once hold
		// input is released.
		Assert.True(gp.camScript.adjust > 45 + 80 && gp.camScript.height == 0);
		Play("run 90");
		// Moving the tree onto the camera's spot puts an obstacle there; within 15 steps the
		// camera is expected to rise above height 2.
		G("tree").transform.position = At("camera");
		Play("run 15");
		Assert.True(gp.camScript.height > 2);
	}

	[Fact]
	public void BoardingHandsOverTheTrainAndItsControls()
	{
		Start();
		C<train>("train1").tAxis = 0.5f;
		C<train>("train1").bAxis = 1;
		Play("tap cab", "run 1");
		Assert.Equal(C<train>("train1"), gp.plrTrain);
		Assert.Equal(C<trainUnit>("engine"), gp.plrEngine);
		Assert.True(G("trainControl").activeSelf);
		// Boarding copies the train's axes onto the sliders: tAxis 0.5 shows as throttle 5, and
		// bAxis 1 as brakes 1.
		Assert.Equal(5, gp.sld_Throttle.value);
		Assert.Equal(1, gp.sld_Brakes.value);
	}

	[Fact]
	public void DrivingBrakingAndReversing()
	{
		Board();
		Play("slider throttle 10", "run 60");
		Assert.True(C<Rigidbody>("engine").velocity.z > 2);
		// The gap between engine and car must stay 12, to two decimals, while the train
		// accelerates.
		Assert.Equal(12, At("engine").z - At("car").z, 2);
		Assert.Equal(1.5f, C<AudioSource>("engineSound").pitch);
		Play("slider throttle 0", "slider brakes 1", "run 7");
		Assert.True(C<AudioSource>("airbrake").isPlaying);
		Play("run 60");
		Assert.True(C<Rigidbody>("engine").velocity.z < 0.5f && !C<AudioSource>("airbrake").isPlaying);
		Play("slider brakes 0", "slider reverser 0", "slider throttle 10", "run 30");
		// With the reverser at 0, full throttle must leave the train nearly still.
		Assert.True(C<Rigidbody>("engine").velocity.magnitude < 0.5f);
		Play("slider reverser -1", "run 60");
		Assert.True(C<Rigidbody>("engine").velocity.z < -2);
		Play("slider reverser 1", "slider throttle 0", "run 1");
		gp.pBrake = true;
		Play("run 1");
		// Setting pBrake directly is expected to bring the car's bAxis to 1 even though the brakes
		// slider was at 0.
		Assert.Equal(1, C<trainUnit>("car").bAxis);
	}

	[Fact]
	public void BellLightsAndHorn()
	{
		Board();
		Play("call GP setBell", "call GP setHLF", "call GP setHLB", "call engine setCabLight", "call engine startHorn");
		Assert.True(C<AudioSource>("bell").isPlaying && C<AudioSource>("horn").isPlaying);
		// setCabLight was called once, and the cab light is expected off afterwards.
		Assert.True(G("hlF").activeSelf && G("hlB").activeSelf && !G("cabLight").activeSelf);
		Play("call GP setBell", "call GP setHLF", "call engine stopHorn");
		Assert.False(C<AudioSource>("bell").isPlaying || C<AudioSource>("horn").isPlaying || G("hlF").activeSelf);
	}

	[Fact]
	public void ViewCyclesFrontRearAndWalking()
	{
		Board();
		Play("call GP setView");
		Assert.Equal(G("engine").transform, gp.camScript.target);
		Play("call GP setView");
		Assert.Equal(G("car").transform, gp.camScript.target);
		Play("call GP setView");
		Assert.Equal(G("camTarget").transform, gp.camScript.target);
		// Cycling back to the walking view targets camTarget and leaves the sensor object
		// inactive.
		Assert.False(G("sensor").activeSelf);
	}

	[Fact]
	public void LeavingStopsTheTrain()
	{
		Board();
		Play("slider throttle 10", "run 30", "call GP exitTrain");
		// Exiting puts the player exactly at engineExit while the train is still moving.
		Assert.Equal(At("engineExit"), At("player"));
		Play("run 60");
		Assert.True(C<Rigidbody>("engine").velocity.z < 0.3f && gp.plrTrain == null);
		Assert.False(G("trainControl").activeSelf);
	}

	[Fact]
	public void MapPinsAndJumpToTrain()
	{
		Start();
		Play("call mapPanel SetActive true", "call Map setMap", "call Map selTrain 1");
		// Selecting the train places the player pin at y -1 and the train pin at y 4, and
		// selecting again moves the train pin to 0.
		Assert.Equal(-1, C<RectTransform>("playerPin").anchoredPosition.y, 2);
		Assert.Equal(4, C<RectTransform>("trainPin").anchoredPosition.y, 2);
		Play("call Map selTrain 1");
		Assert.Equal(0, C<RectTransform>("trainPin").anchoredPosition.y, 2);
		Play("call Map selTrain -1", "call Map jumpTrain", "run 40");
		Assert.Equal(At("car2Exit").z, At("player").z, 1);
		// After jumping, the player stands at car2Exit along z, so the player pin reaches y 4.
		Assert.Equal(4, C<RectTransform>("playerPin").anchoredPosition.y, 1);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TappingThePinUncouples(bool editor)
	{
		Start(0, editor);
		Play("tap Pin", "run 2");
		Assert.False(G("coupling").activeSelf);
		// Uncoupling is expected to give three trains, with train1 keeping only its engine; a
		// later manualSplit on the front hook leaves the count at three.
		Assert.Equal(3, gp.trains.Count);
		Assert.Single(C<train>("train1").units);
		Play("tap cab", "run 1", "slider brakes 0", "slider reverser 1", "slider throttle 10", "run 60");
		// The detached car stays at z -12 while the engine drives off.
		Assert.Equal(-12, At("car").z, 2);
		C<trainUnit>("engine").manualSplit(G("hookF").transform);
		Assert.Equal(3, gp.trains.Count);
	}

	[Fact]
	public void RunningIntoACarCouplesIt()
	{
		Board();
		Play("slider throttle 10", "run 200");
		// Running into the waiting car closes the front hook, shows its clamp and pushes car2
		// forward faster than 5.
		Assert.True(C<hook>("hookF").closed && G("clampF").activeSelf);
		Assert.True(C<Rigidbody>("car2").velocity.z > 5);
	}

	[Fact]
	public void SwitchThrowsByTapNearAndByTrain()
	{
		Start();
		var sb = C<switchBox>("switch");
		Play("tap Switch", "run 1");
		Assert.Equal(1, sb.pos);
		// From this spot a tap is expected to leave the switch at 1.
		G("player").transform.position = new Vector3(6, 1, -65);
		Play("run 30", "tap Switch", "run 1");
		Assert.Equal(1, sb.pos);
		Play("call Switch SetActive false", "call switch switchTrack", "tap cab", "run 1", "slider brakes 0", "slider reverser 1", "slider throttle 10", "run 150");
		Assert.Equal(1, sb.pos);
		// After a direct switchTrack call and 150 steps of driving, pos must read 1 again and the
		// engine be on layer 11.
		Assert.Equal(11, G("engine").layer);
		Play("call Switch SetActive true", "slider brakes 1", "slider throttle 0", "run 60", "call GP exitTrain", "run 5", "tap Switch", "run 1");
		// With load above zero, tapping the switch leaves pos at 1.
		Assert.True(sb.load > 0 && sb.pos == 1);
	}

	[Fact]
	public void DeliveryFinishesTheLevelUnlessCrashed()
	{
		Start();
		Play("call car setUp 1", "run 300");
		Assert.Equal(G("Level").GetComponent<lvlControl>().yardInd[1], C<MeshRenderer>("indicator").material);
		// Finishing is expected to freeze time with timeScale 0 and pause all audio.
		Assert.True(G("finish").activeSelf && Time.timeScale == 0 && AudioListener.pause);
		Start();
		// Calling setCrash before the delivery keeps the finish screen hidden even after 300
		// steps.
		Play("call car setUp 0", "call GP setCrash", "run 300");
		Assert.False(G("finish").activeSelf);
	}

	[Fact]
	public void OverTopSpeedDerails()
	{
		Board();
		// Full throttle in reverse for 350 steps must derail the engine, show the derailment
		// object, set crashed and silence the engine sound.
		Play("slider reverser -1", "slider throttle 10", "run 350");
		Assert.True(C<trainUnit>("engine").derailed && G("derailment").activeSelf && gp.crashed);
		Assert.False(C<AudioSource>("engineSound").isPlaying);
	}

	[Fact]
	public void PauseResumeAndQuit()
	{
		Start();
		Play("key Escape", "run 1");
		float t = Time.time;
		Play("run 10");
		// Time.time matching t after ten steps shows time is frozen while paused.
		Assert.True(gp.paused && G("pauseMenu").activeSelf && AudioListener.pause && Time.time == t);
		Play("call GP pauseGame", "run 1");
		Assert.True(!gp.paused && Time.time > t && !AudioListener.pause);
		Play("key Escape", "run 1", "call GP quitGame");
		// Quitting from pause starts loading "menu" and restores timeScale 1 and audio.
		Assert.True(SceneManager.loading == "menu" && Time.timeScale == 1 && !AudioListener.pause);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LockedContentNeedsAFinishedAd(bool editor)
	{
		Start(0, editor);
		Play("call level1 SetActive true", "tap Lock0", "run 1", "call GP showRV");
		Assert.True(G("locked").activeSelf && G("noAd").activeSelf && !C<Button>("adButton").interactable);
		Assert.False(G("unlocked").activeSelf);
		// Only a Finished ad result unlocks content; Skipped leaves the unlocked object hidden.
		Advertisement.TestAd(ShowResult.Skipped);
		Play("call GP showRV");
		Assert.False(G("unlocked").activeSelf);
		Advertisement.TestAd(ShowResult.Finished);
		Play("tap Lock0", "run 1", "call GP showRV");
		Assert.True(C<Button>("adButton").interactable && !G("noAd").activeSelf);
		// Unlocking removes lockblocks0 but keeps lockblocks1.
		Assert.True(G("unlocked").activeSelf && G("lockblocks0") == null && G("lockblocks1") != null);
	}

	[Fact]
	public void FloatingOriginShiftsTheWorldBack()
	{
		Start();
		G("player").transform.position = new Vector3(150, 1, 150);
		Play("run 1");
		// Moving the player to 150, 150 shifts the world by -150, -150, bringing the player's x
		// back to 0.
		Assert.Equal(new Vector3(-150, 0, -150), At("world"));
		Assert.Equal(0, At("player").x, 1);
		Play("call moveWorld SetActive false");
		G("player").transform.position = new Vector3(2100, 1, 0);
		Play("run 40");
		Assert.Equal(-2100, At("farHills").x, 1);
		// With moveWorld off, the far hills follow the player to x -2100, while the world adds
		// that shift to the earlier -150 to reach -2250.
		Assert.Equal(-2250, At("world").x, 1);
	}

	[Fact]
	public void ScreenColoursAndOddParts()
	{
		var log = new StringWriter();
		Console.SetError(log);
		Start();
		C<Rigidbody>("balloon").velocity = new Vector3(0, 2, 0);
		Play("run 60");
		// A 30 fps frame time is 1000 / 30 ≈ 33.3 ms, and that label must be drawn.
		Assert.Contains("33.3 ms (30 fps)", GUI.labels);
		Assert.Equal(C<Light>("sun").color, C<MeshRenderer>("block").material.color);
		Assert.Equal(RenderSettings.ambientLight * 2, C<MeshRenderer>("tree").material.color);
		Assert.Equal(0.5f, C<Rigidbody>("balloon").velocity.y, 1);
		// Projecting along the sign's forward by its distance to the player must land on the
		// player, so the sign faces the player.
		Assert.Equal(0, Vector3.Distance(At("sign") + G("sign").transform.forward * Vector3.Distance(At("sign"), At("player")), At("player")), 2);
		// Standard error was redirected above, and its output must begin with a line holding only
		// "0".
		Assert.StartsWith("0" + Environment.NewLine, log.ToString());
	}
}
