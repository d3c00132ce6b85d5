/*
 * Runs one main scenario for each scene script and checks its visible effect after a set amount of
 * simulated time. Scenes come from Program helpers, such as Showcase, Scenery, Menu and Run, or
 * from bare GameObjects with a single component added. Expected values are mostly closed-form
 * numbers, such as curve values, sines, texture offsets or composed rotations, compared within a
 * tolerance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each script, as the stand-in's frame loop runs it.</summary>
public class ScriptTests : SceneTest {

	[Fact]
	public void AnimationSelectClickSwitchesEveryCharacterAndMovesTheMarker () {
		AnimationSelect select = Program.Showcase();
		// After the first click on a new button, every character plays only that clip, and the
		// marker moves to the button with its strip restarted at offset 0.
		Program.Frames(1.1f);
		Program.ClickAt(select.sceneCamera, select.talkButton);
		Engine.Step(Program.frame);
		foreach (GameObject character in Program.Characters(select)) {
			Assert.Equal(1, Weight(character, "Talk"));
			Assert.Equal(0, Weight(character, "Walk"));
		}
		Assert.Equal(select.talkButton.position, select.selectedButton.position);
		Assert.Equal(0, select.selectedButton.renderer.material.GetTextureOffset("_MainTex").x);
	}

	[Fact]
	public void SelectedButtonPlaysItsStripOnceAndHoldsTheLastFrame () {
		GameObject marker = new GameObject("Marker");
		marker.AddComponent<Renderer>();
		// The strip has six frames (offset k/6). After 1.6 s at speed 2 it shows frame 3. By 6.6 s
		// it has stopped on frame 5 instead of wrapping.
		marker.AddComponent<SelectedButton>().animationSpeed = 2;
		Program.Frames(1.6f);
		Assert.Equal(3 / 6f, marker.transform.renderer.material.GetTextureOffset("_MainTex").x, 4);
		Program.Frames(5);
		Assert.Equal(5 / 6f, marker.transform.renderer.material.GetTextureOffset("_MainTex").x, 4);
	}

	[Fact]
	public void JumpTestFollowsItsCurveShowsDebugAndRestoresHeight () {
		GameObject dog = Program.Showcase().dog;
		JumpTest jump = dog.GetComponent(typeof(JumpTest)) as JumpTest;
		jump.multiplier = 2;
		jump.offset = 0.5f;
		jump.debug = true;
		jump.enabled = true;
		Program.Frames(0.3f);
		// Height is curve(Time.time) × multiplier + offset, here × 2 + 0.5.
		Assert.Equal(jump.heightCurve.Evaluate(Time.time) * 2 + 0.5f, dog.transform.position.y, 4);
		// With debug on, three strings are drawn each frame.
		Assert.Equal(3, GUI.drawn.OfType<string>().Count());
		jump.enabled = false;
		// Disabling restores y 0 at once, with no further step.
		Assert.Equal(0, dog.transform.position.y);
	}

	[Fact]
	public void JumpOnClickJumpsAndFallsBackToItsStartHeight () {
		Camera sceneCamera = Program.MainCamera();
		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(2, 3, 0);
		ball.AddComponent<BoxCollider>();
		ball.AddComponent<JumpOnClick>().sceneCamera = sceneCamera;
		Engine.Step(Program.frame);
		Program.ClickAt(sceneCamera, ball.transform);
		Program.Frames(0.1f);
		// Within 0.1 s of the click the ball is more than 0.05 above its start of 3. By 1.1 s it
		// is back at exactly 3, not at 0.
		Assert.True(ball.transform.position.y > 3.05f);
		Program.Frames(1);
		Assert.Equal(3, ball.transform.position.y);
	}

	[Fact]
	public void BlendTwoAnimationsWeighsBothClipsWithAClampedBlend () {
		Program.Scenery(Program.MainCamera());
		BlendTwoAnimations blend = Find<BlendTwoAnimations>("Blender");
		Engine.Step(Program.frame);
		// Run gets 1 − blend: a blend of 0.3 gives 0.7.
		Assert.Equal(0.3f, blend.animation["Walk"].weight);
		Assert.Equal(0.7f, blend.animation["Run"].weight, 4);
		// A blend of 1.5 is clamped to 1, leaving Run at 0.
		blend.blend = 1.5f;
		Engine.Step(Program.frame);
		Assert.Equal(1, blend.animation["Walk"].weight);
		Assert.Equal(0, blend.animation["Run"].weight);
	}

	[Fact]
	public void CharacterSpinTurnsFasterFacingTheCameraWay () {
		Camera sceneCamera = Program.MainCamera();
		Transform facing = new GameObject("Facing").transform;
		Transform away = new GameObject("Away").transform;
		away.rotation = Quaternion.Euler(0, 180, 0);
		facing.gameObject.AddComponent<CharacterSpin>().sceneCamera = sceneCamera.transform;
		away.gameObject.AddComponent<CharacterSpin>().sceneCamera = sceneCamera.transform;
		Engine.Step(Program.frame);
		// At identity the object turns 50° per second, twice the 25° per second of the one yawed
		// 180°, so one frame adds 2 × 25 × frame degrees against 25 × frame.
		Same(Quaternion.Euler(0, 25 * Program.frame * 2, 0), facing.rotation);
		Same(Quaternion.Euler(0, 180 + 25 * Program.frame, 0), away.rotation);
	}

	[Fact]
	public void CursorFollowsTheMouseAndShowsTheClickTexture () {
		Program.Scenery(Program.MainCamera());
		Cursor cursor = Find<Cursor>("Cursor");
		Program.Frames(0.1f);
		Assert.Same(cursor.defaultTexture, cursor.renderer.material.GetTexture("_MainTex"));
		// A click at (640, 400) places the cursor at (0.2, −0.2, −9) and swaps in the click
		// texture. Within 0.1 s it is back to the default.
		Input.Click(640, 400);
		Engine.Step(Program.frame);
		Near(new Vector3(0.2f, -0.2f, -9), cursor.transform.position);
		Assert.Same(cursor.clickTexture, cursor.renderer.material.GetTexture("_MainTex"));
		Program.Frames(0.1f);
		Assert.Same(cursor.defaultTexture, cursor.renderer.material.GetTexture("_MainTex"));
	}

	[Fact]
	public void HideCursorHidesAtStartAndEscapeShowsIt () {
		new GameObject("Game").AddComponent<HideCursor>();
		Engine.Step(Program.frame);
		// The cursor is hidden from the first frame and shown again on Escape.
		Assert.False(Screen.showCursor);
		Input.PressKey(KeyCode.Escape);
		Engine.Step(Program.frame);
		Assert.True(Screen.showCursor);
	}

	[Fact]
	public void BackgroundScrollMovesTheTextureOffset () {
		GameObject background = new GameObject("Background");
		background.AddComponent<Renderer>();
		background.AddComponent<BackgroundScroll>();
		Program.Frames(3);
		Vector2 offset = background.transform.renderer.material.GetTextureOffset("_MainTex");
		// After 3 s, x has moved by −0.1 per second to −0.3, and y is cos(0.3).
		Assert.Equal(-0.3f, offset.x, 3);
		Assert.Equal(Mathf.Cos(0.3f), offset.y, 3);
	}

	[Fact]
	public void TittleAnimationBobsEachLetterInASineWaveAlongX () {
		Program.Scenery(Program.MainCamera());
		Program.Frames(0.5f);
		Transform[] letters = GameObject.Find("Title").GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes Title's own transform, so the six entries are Title and
		// its children.
		Assert.Equal(6, letters.Length);
		foreach (Transform letter in letters) {
			// Each letter bobs as 3.5 + 0.2·sin(t + x), so its phase follows its x position.
			Assert.Equal(3.5f + Mathf.Sin(Time.time + letter.position.x) * 0.2f, letter.position.y, 4);
		}
	}

	[Fact]
	public void WaveMotionRocksAboutWorldZ () {
		new GameObject("Cloud").AddComponent<WaveMotion>().multiplier = 10;
		Program.Frames(1);
		// The angle about world z is sin(t) × multiplier: after 1 s that is sin(1) × 10, about
		// 8.4°.
		Same(Quaternion.AngleAxis(Mathf.Sin(Time.time) * 10, Vector3.forward), GameObject.Find("Cloud").transform.rotation);
	}

	[Fact]
	public void RotateTurnsBySpeedInItsSpace () {
		GameObject windmill = new GameObject("Windmill");
		windmill.transform.rotation = Quaternion.Euler(0, 90, 0);
		windmill.AddComponent<Rotate>().eulerAngles = new Vector3(0, 0, 45);
		Program.Frames(1);
		// The expected rotation puts the 45° z turn before the starting 90° yaw. The reverse
		// product is a different rotation, so this fixes the space the turn is applied in.
		Same(Quaternion.Euler(0, 0, 45) * Quaternion.Euler(0, 90, 0), windmill.transform.rotation);
	}

	[Fact]
	public void TranslateMovesBySpeedInItsSpace () {
		GameObject bird = new GameObject("Bird");
		bird.transform.rotation = Quaternion.Euler(0, 90, 0);
		bird.AddComponent<Translate>().translation = new Vector3(1, 0, 0);
		Program.Frames(1);
		// Under a 90° yaw, local x points along −z. Ending at (1, 0, 0) shows the step is taken
		// along world x.
		Near(new Vector3(1, 0, 0), bird.transform.position);
	}

	[Fact]
	public void ChartBoostAsksForAnInterstitialAtStartAndEachEscapeRelease () {
		new GameObject("Game").AddComponent<ChartBoost>();
		Engine.Step(Program.frame);
		// One "Default" interstitial is requested at start, and another after Escape is pressed
		// and released.
		Assert.Equal(new[] { "Default" }, Chartboost.CBBinding.interstitials);
		Input.PressKey(KeyCode.Escape);
		Engine.Step(Program.frame);
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Step(Program.frame);
		Assert.Equal(new[] { "Default", "Default" }, Chartboost.CBBinding.interstitials);
	}

	[Fact]
	public void HeyZapStartsAndAsksForOneInterstitial () {
		new GameObject("Game").AddComponent<HeyZap>();
		Program.Frames(1);
		// HeyZap starts with FLAG_NO_OPTIONS, and over one second exactly one interstitial is
		// shown.
		Assert.Equal(HeyzapAds.FLAG_NO_OPTIONS, HeyzapAds.options);
		Assert.Single(HZInterstitialAd.shown);
	}

	[Fact]
	public void MenuPlaysMusicAndPlayLoadsTheRunOnAScaledScreen () {
		Screen.width = 1920;
		Screen.height = 1200;
		menu mainMenu = Program.Menu();
		Engine.Step(Program.frame);
		// Music plays when no pref is set.
		Assert.True(mainMenu.audio.isPlaying);
		Program.PressMenu("Play");
		Program.Frames(2 * Program.frame);
		// "Play" loads RingRunway, draws only the loading texture and plays one click.
		Assert.Equal("RingRunway", Application.loadedLevelName);
		Assert.Equal(new object[] { mainMenu.load_text }, GUI.drawn);
		Assert.Equal(new[] { mainMenu.click_sound }, mainMenu.audio.oneShots);
	}

	[Fact]
	public void RunningSoundIsHeardWhileTheBandRuns () {
		Program.Run();
		AudioSource running = Find<AudioSource>("Running Sound");
		Engine.Step(Program.frame);
		Assert.False(running.mute);
	}

	[Fact]
	public void StarIsCollectedByTheGladiator () {
		Program.Run();
		Program.Frames(1.5f);
		Assert.Null(GameObject.Find("Star"));
		// The gladiator collects the star within 1.5 s, leaving a burst at the origin.
		Near(Vector3.zero, GameObject.Find("Star Burst(Clone)").transform.position);
	}

	[Fact]
	public void TunnelSoundIsHeardWhileTheAdventurerIsInside () {
		Program.Run();
		AudioSource tunnel = Find<AudioSource>("Tunnel");
		Program.Frames(1.75f);
		// The tunnel is heard at 1.75 s and muted again one second later.
		Assert.False(tunnel.mute);
		Program.Frames(1);
		Assert.True(tunnel.mute);
	}
}
