/*
 * Builds the animation showcase, the main menu and the running level in the shared GameObject
 * scene, using blank placeholder assets, and drives each one frame by frame. Main feeds each click
 * or key through Input and then calls Print. Print's two Engine steps let the scripts take the
 * input, and a report then reads positions, animation weights, GUI draws, audio, prefs, ad records
 * and what Application was asked. Input lasts only for the next step, so each input needs a Print
 * or Frames before the next input is queued. Engine.Reset must run between the showcase and the
 * menu, and the screen size is set after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part, which Unity plays for a real build: builds in code what the scenes would hold
/// (blank placeholder textures, no art), runs the stand-in's frame loop at 60 frames a second,
/// feeds input as a user would, and prints what the scripts changed.
/// </summary>
public static class Program {

	/// <summary>
	/// Order matters: Showcase takes dog, cat, turtle and owl by index, and Character places them
	/// at x = -4.5 + 3i, which gives -4.5, -1.5, 1.5 and 4.5.
	/// </summary>
	public static readonly string[] animals = { "Dog", "Cat", "Turtle", "Owl" };
	/// <summary>
	/// Showcase binds the ten buttons to its fields by index, 1.5 apart from x = -6.75 to 6.75.
	/// Character also names one clip per entry, so reordering or renaming an entry changes both.
	/// </summary>
	public static readonly string[] actions = { "Idle", "Talk", "Rolling", "Success", "Jump", "Idle 2", "Run", "Failure", "Sleep", "Walk" };
	/// <summary>
	/// One Engine step; Frames rounds seconds to a whole count of these, so 0.4 s is 24 steps and 6
	/// s is 360.
	/// </summary>
	public const float frame = 1.0f / 60;

	public static void Main () {
		AnimationSelect select = Showcase();
		Scenery(select.sceneCamera);
		Print("start", () => ShowcaseReport(select));
		foreach (Transform button in new[] { select.talkButton, select.talkButton, select.jumpButton }) {
			ClickAt(select.sceneCamera, button);
			Print("click " + button.name, () => ShowcaseReport(select));
		}
		// The height curve built in Character reaches its peak of 1.2 at 0.4 s.
		Frames(0.4f);
		Print("0.4 s of jumping", () => ShowcaseReport(select));
		ClickAt(select.sceneCamera, select.runButton);
		Print("click " + select.runButton.name, () => ShowcaseReport(select));
		Frames(6);
		Print("6 s later", () => ShowcaseReport(select));
		ClickAt(select.sceneCamera, GameObject.Find("Ball").transform);
		Print("click Ball", () => ShowcaseReport(select));
		// At 1280x800, with the camera from MainCamera, this is world point (-6.75, 3.75), which
		// no collider covers.
		Input.Click(100, 700);
		Print("click at (100, 700)", () => ShowcaseReport(select));
		// Press and release are printed separately, so the key-down and the key-up fall in
		// different frames.
		Input.PressKey(KeyCode.Escape);
		Print("Escape down", () => ShowcaseReport(select));
		Input.ReleaseKey(KeyCode.Escape);
		Print("Escape up", () => ShowcaseReport(select));

		// Reset empties the scene, prefs, ad records and Application's requests and puts the
		// screen back to 1280x800, so the new size must be set after it.
		Engine.Reset();
		Screen.width = 1920;
		Screen.height = 1200;
		// At this size PressMenu scales the 1280x800 layout by 1.5; Play, for example, lands at
		// screen pixel (555, 375).
		menu mainMenu = Menu();
		Print("menu at 1920x1200", () => MenuReport(mainMenu));
		// Escape in this list is a key release, not a click; see PressMenu.
		foreach (string button in new[] { "music", "music", "sound", "sound", "help", "screen", "Escape", "No", "Escape", "Escape", "Play" }) {
			PressMenu(button);
			Print(button, () => MenuReport(mainMenu));
		}
		// Only LoadLevelAsync sets loadedLevelName, and it records the name without loading
		// anything, so the run is built here only if the menu asked for that level.
		if (Application.loadedLevelName == "RingRunway") {
			// Taking the menu out of the scene stops its scripts, because a script runs only while
			// its object is in the scene.
			Object.Destroy(mainMenu.gameObject);
			Run();
			// Five reports half a second apart, 30 steps each.
			for (int i = 0; i < 5; i++) {
				Frames(0.5f);
				Print("run", RunReport);
			}
			// Print's two frames run with deltaTime 0; the scale goes back to 1 before any later
			// step.
			Time.timeScale = 0;
			Print("paused", RunReport);
			Time.timeScale = 1;
			(GameObject.Find("Band").GetComponent("Animator") as Animator).Play("Idle Cat");
			Print("band idle", RunReport);
		}
		// No Reset here: prefs, the run's objects and the recorded level all carry over to this
		// menu.
		mainMenu = Menu();
		foreach (string button in new[] { "Escape", "Yes" }) {
			PressMenu(button);
			Print(button, () => MenuReport(mainMenu));
		}
	}

	/// <summary>Ten units before the scene's plane, looking along z.</summary>
	public static Camera MainCamera () {
		// With orthographicSize 5 on a 1280x800 screen the view spans x -8 to 8 and y -5 to 5. A
		// click becomes a ray along +z starting at z = -10.
		Camera sceneCamera = new GameObject("Main Camera").AddComponent<Camera>();
		sceneCamera.transform.position = new Vector3(0, 0, -10);
		return sceneCamera;
	}

	/// <summary>The showcase's camera, characters, buttons and marker, joined by AnimationSelect.</summary>
	public static AnimationSelect Showcase () {
		AnimationSelect select = new GameObject("Animation Select").AddComponent<AnimationSelect>();
		select.sceneCamera = MainCamera();
		GameObject[] characters = animals.Select((animal, i) => Character(animal, -4.5f + 3 * i)).ToArray();
		select.dog = characters[0];
		select.cat = characters[1];
		select.turtle = characters[2];
		select.owl = characters[3];
		Transform[] buttons = actions.Select((action, i) => Button(action, -6.75f + 1.5f * i)).ToArray();
		select.idleButton = buttons[0];
		select.talkButton = buttons[1];
		select.rollingButton = buttons[2];
		select.successButton = buttons[3];
		select.jumpButton = buttons[4];
		select.idle2Button = buttons[5];
		select.runButton = buttons[6];
		select.failureButton = buttons[7];
		select.sleepButton = buttons[8];
		select.walkButton = buttons[9];
		GameObject marker = new GameObject("Selected Button");
		marker.transform.position = select.walkButton.position;
		marker.AddComponent<Renderer>();
		marker.AddComponent<SelectedButton>();
		select.selectedButton = marker.transform;
		return select;
	}

	/// <summary>
	/// Each clip is registered under "&lt;action&gt; &lt;animal&gt;", such as "Idle Dog", and the
	/// Animation indexer finds states only by that full name.
	/// </summary>
	private static GameObject Character (string animal, float x) {
		GameObject character = new GameObject(animal);
		character.transform.position = new Vector3(x, 0, 0);
		Animation animation = character.AddComponent<Animation>();
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		foreach (string action in actions.Concat(new[] { "Up", "Down", "Land" })) {
			clips[action] = new AnimationClip { name = action + " " + animal };
			animation.AddClip(clips[action], clips[action].name);
		}
		JumpTest jump = character.AddComponent<JumpTest>();
		// The curve rises to 1.2 at 0.4 s, falls back to 0 at 0.8 s and rests until 1.6 s, then
		// loops. For example, Evaluate(2.0) wraps to 0.4 and gives 1.2.
		jump.heightCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.4f, 1.2f), new Keyframe(0.8f, 0), new Keyframe(1.6f, 0));
		jump.heightCurve.postWrapMode = WrapMode.Loop;
		// Linear from 0 to 1, then held at 1 past time 1, because its wrap mode stays Default.
		jump.upDownBlendCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		jump.upAnimation = clips["Up"];
		jump.downAnimation = clips["Down"];
		jump.landAnimation = clips["Land"];
		jump.idleAnimation = clips["Idle"];
		jump.debug = animal == "Dog";
		// AddComponent already enabled it, so this call runs OnDisable. A disabled script gets no
		// Start or Update until it is enabled again.
		jump.enabled = false;
		return character;
	}

	private static Transform Button (string action, float x) {
		GameObject button = new GameObject(action + " Button");
		button.transform.position = new Vector3(x, -4, 0);
		// Each box is 1.2 wide with centres 1.5 apart, so neighbours leave a 0.3 gap and a click
		// hits at most one button.
		button.AddComponent<BoxCollider>().size = new Vector3(1.2f, 0.8f, 0.2f);
		return button.transform;
	}

	/// <summary>The rest of the showcase: cursor, title, background, moving scenery and the ads.</summary>
	public static void Scenery (Camera sceneCamera) {
		GameObject pointer = new GameObject("Cursor");
		pointer.AddComponent<Renderer>();
		Cursor cursor = pointer.AddComponent<Cursor>();
		cursor.sceneCamera = sceneCamera;
		cursor.offset = new Vector2(0.2f, -0.2f);
		cursor.defaultTexture = new Texture2D(32, 32) { name = "Cursor" };
		cursor.clickTexture = new Texture2D(32, 32) { name = "Cursor Click" };
		GameObject title = new GameObject("Title");
		title.transform.position = new Vector3(0, 3.5f, 0);
		for (int i = 0; i < 5; i++) {
			// Places the letters T, I, T, L and E at x -2 to 2. Parenting them lets ShowcaseReport
			// read them in order after the title.
			GameObject child = new GameObject("TITLE".Substring(i, 1));
			child.transform.position = new Vector3(i - 2, 3.5f, 0);
			child.transform.parent = title.transform;
		}
		title.AddComponent<TittleAnimation>().waveAmplitude = 0.2f;
		GameObject background = new GameObject("Background");
		background.AddComponent<Renderer>();
		background.AddComponent<BackgroundScroll>();
		new GameObject("Cloud").AddComponent<WaveMotion>().multiplier = 10;
		new GameObject("Windmill").AddComponent<Rotate>().eulerAngles = new Vector3(0, 0, 45);
		new GameObject("Bird").AddComponent<Translate>().translation = new Vector3(1, 0, 0);
		new GameObject("Podium").AddComponent<CharacterSpin>().sceneCamera = sceneCamera.transform;
		GameObject blender = new GameObject("Blender");
		BlendTwoAnimations blend = blender.AddComponent<BlendTwoAnimations>();
		blend.firstAnimation = new AnimationClip { name = "Walk" };
		blend.secondAnimation = new AnimationClip { name = "Run" };
		// The state names must be "Walk" and "Run", because ShowcaseReport looks them up by those
		// names.
		blender.AddComponent<Animation>().AddClip(blend.firstAnimation, "Walk");
		blender.animation.AddClip(blend.secondAnimation, "Run");
		blend.blend = 0.3f;
		GameObject ball = new GameObject("Ball");
		// At 1280x800, ClickAt turns this position into screen point (1160, 640).
		ball.transform.position = new Vector3(6.5f, 3, 0);
		ball.AddComponent<BoxCollider>();
		ball.AddComponent<JumpOnClick>().sceneCamera = sceneCamera;
		GameObject game = new GameObject("Game");
		game.AddComponent<HideCursor>();
		game.AddComponent<ChartBoost>();
		game.AddComponent<HeyZap>();
	}

	public static menu Menu () {
		GameObject menuObject = new GameObject("Menu");
		menuObject.AddComponent<AudioSource>();
		menu mainMenu = menuObject.AddComponent<menu>();
		mainMenu.title = new Texture2D(900, 450) { name = "Title" };
		mainMenu.quit_bg = new Texture2D(400, 300) { name = "Quit Window" };
		mainMenu.help_bg = new Texture2D(1280, 800) { name = "Help" };
		mainMenu.load_text = new Texture2D(300, 60) { name = "Loading" };
		mainMenu.progressBar = new Texture2D(400, 20) { name = "Progress" };
		mainMenu.empty_progressBar = new Texture2D(400, 20) { name = "Empty Progress" };
		// One empty style serves every button, since GUI.Button here decides by rectangle and
		// click alone.
		mainMenu.play_btn = mainMenu.help_btn = mainMenu.music_on = mainMenu.music_off = new GUIStyle();
		mainMenu.sound_on = mainMenu.sound_off = mainMenu.yes = mainMenu.no = mainMenu.ls = new GUIStyle();
		mainMenu.bg_music = new AudioClip { name = "Music" };
		mainMenu.click_sound = new AudioClip { name = "Click" };
		return mainMenu;
	}

	/// <summary>The run: two runners, a star, a tunnel and the band with its running sound.</summary>
	public static void Run () {
		// The reference stays usable after Destroy. Instantiating it puts "Star Burst(Clone)" in
		// the scene, the name RunReport looks for.
		GameObject burst = new GameObject("Star Burst");
		// A prefab is an asset, not a scene object.
		Object.Destroy(burst);
		GameObject pickup = new GameObject("Star");
		pickup.AddComponent<BoxCollider>().isTrigger = true;
		pickup.AddComponent<star>().par = burst;
		GameObject tunnel = new GameObject("Tunnel");
		// The 2-unit box spans x 2 to 4 and z 4 to 6. Only the runner at z 5 can overlap it; the
		// one at z 0 shares its row with the star at the origin.
		tunnel.transform.position = new Vector3(3, 0, 5);
		BoxCollider inside = tunnel.AddComponent<BoxCollider>();
		inside.size = new Vector3(2, 2, 2);
		inside.isTrigger = true;
		// Sound adds the AudioSource before tunnel_sound is added, so the tunnel's audio property
		// finds this looping, muted, playing source.
		Sound(tunnel);
		tunnel.AddComponent<tunnel_sound>();
		foreach ((string name, float z) in new[] { ("gladiator", 0f), ("adventurer", 5f) }) {
			GameObject runner = new GameObject(name);
			runner.transform.position = new Vector3(-4, 0, z);
			runner.AddComponent<BoxCollider>();
			runner.AddComponent<Translate>().translation = new Vector3(4, 0, 0);
		}
		GameObject band = new GameObject("Band");
		band.AddComponent<Animator>().Play("Run Cat");
		GameObject running = new GameObject("Running Sound");
		Sound(running);
		running.AddComponent<running_sound>().banda = band;
	}

	private static void Sound (GameObject source) {
		AudioSource audio = source.AddComponent<AudioSource>();
		audio.loop = true;
		audio.mute = true;
		audio.Play();
	}

	public static void Frames (float seconds) {
		// The bound is rounded to a whole number of steps, so 2 * frame gives exactly two steps.
		for (int i = 0; i < Math.Round(seconds / frame); i++) {
			Engine.Step(frame);
		}
	}

	public static void ClickAt (Camera sceneCamera, Transform target) {
		// For the Ball at (6.5, 3) on a 1280x800 screen this gives (1160, 640).
		Vector3 point = sceneCamera.WorldToScreenPoint(target.position);
		Input.Click(point.x, point.y);
	}

	/// <summary>Where the menu's buttons lie in its 1280x800 layout (y from the top).</summary>
	private static readonly Dictionary<string, Vector2> menuButtons = new Dictionary<string, Vector2> {
		{ "Play", new Vector2(370, 550) }, { "music", new Vector2(1200, 440) }, { "sound", new Vector2(1200, 540) },
		{ "help", new Vector2(1200, 640) }, { "Yes", new Vector2(480, 460) }, { "No", new Vector2(860, 460) },
		{ "screen", new Vector2(640, 100) }
	};

	/// <summary>Releases Escape, or clicks that menu button where it lies on this screen.</summary>
	public static void PressMenu (string button) {
		// Only a key-up is queued, which Input.GetKeyUp reports; no key-down comes with it.
		if (button == "Escape") {
			Input.ReleaseKey(KeyCode.Escape);
		} else {
			Vector2 at = menuButtons[button];
			// Scales the layout point to this screen and makes y count from the bottom. Play at
			// 1920x1200 gives (555, 375), and GUI.Button flips y back to 825, which is 550 times
			// 1.5.
			Input.Click(at.x * Screen.width / 1280, Screen.height - at.y * Screen.height / 800);
		}
	}

	public static GameObject[] Characters (AnimationSelect select) {
		return new[] { select.dog, select.cat, select.turtle, select.owl };
	}

	/// <summary>Runs the frame that takes the input and one more, then prints what the second shows.</summary>
	private static void Print (string step, Func<IEnumerable<string>> report) {
		// The first step consumes the queued input and then clears Input. The second step runs
		// with no input pending and is the frame the report reads.
		Frames(2 * frame);
		List<string> parts = report().ToList();
		// Step clears GUI.drawn before each OnGUI pass, so this lists only the second frame's
		// drawing.
		parts.Add("drew " + string.Join(",", GUI.drawn));
		if (Application.loadedLevelName != null || Application.quitRequested) {
			parts.Add("level asked " + Application.loadedLevelName + ", quit asked " + Application.quitRequested);
		}
		Console.WriteLine(step + ": " + string.Join("; ", parts));
	}

	private static IEnumerable<string> ShowcaseReport (AnimationSelect select) {
		foreach (GameObject character in Characters(select)) {
			// Lists only states with weight above 0. A partial weight prints with two decimals, as
			// in "Up Dog 0.25", and a full weight by name alone.
			IEnumerable<AnimationState> playing = character.animation.Cast<AnimationState>().Where(s => s.weight > 0);
			yield return string.Join("+", playing.Select(s => s.weight < 1 ? string.Format("{0} {1:F2}", s.name, s.weight) : s.name))
				+ " y " + character.transform.position.y.ToString("F2");
		}
		yield return "marker at " + select.selectedButton.position + " offset " + select.selectedButton.renderer.material.GetTextureOffset("_MainTex");
		Transform cursor = GameObject.Find("Cursor").transform;
		yield return "cursor " + cursor.position + " " + cursor.renderer.material.GetTexture("_MainTex");
		yield return "system cursor " + (Screen.showCursor ? "shown" : "hidden");
		yield return "ball y " + GameObject.Find("Ball").transform.position.y.ToString("F2");
		// GetComponentsInChildren puts the Title's own transform first, so six values print: the
		// title, then T, I, T, L and E.
		yield return "letters y " + string.Join(" ", GameObject.Find("Title").GetComponentsInChildren<Transform>().Select(t => t.position.y.ToString("F2")));
		yield return "background " + GameObject.Find("Background").transform.renderer.material.GetTextureOffset("_MainTex");
		foreach (string name in new[] { "Cloud", "Windmill", "Podium" }) {
			Quaternion rotation = GameObject.Find(name).transform.rotation;
			yield return string.Format("{0} ({1:F2}, {2:F2}, {3:F2}, {4:F2})", name, rotation.x, rotation.y, rotation.z, rotation.w);
		}
		yield return "bird at " + GameObject.Find("Bird").transform.position;
		Animation blender = GameObject.Find("Blender").animation;
		yield return "blend Walk " + blender["Walk"].weight + " Run " + blender["Run"].weight;
		yield return "Chartboost asked for " + string.Join(",", Chartboost.CBBinding.interstitials);
		yield return "Heyzap asked for " + HZInterstitialAd.shown.Count;
	}

	private static IEnumerable<string> MenuReport (menu mainMenu) {
		// audio finds the AudioSource that Menu added to this object.
		yield return "music " + (mainMenu.audio.isPlaying ? "playing" : "stopped") + " (pref " + PlayerPrefs.GetInt("music") + ")";
		yield return "sound pref " + PlayerPrefs.GetInt("sound") + ", clicks " + mainMenu.audio.oneShots.Count;
	}

	private static IEnumerable<string> RunReport () {
		yield return "gladiator at " + GameObject.Find("gladiator").transform.position;
		// When no clone exists, ?. leaves the burst part empty.
		yield return "star " + (GameObject.Find("Star") == null ? "gone" : "there") + ", burst " + GameObject.Find("Star Burst(Clone)")?.transform.position;
		yield return "tunnel " + (GameObject.Find("Tunnel").transform.audio.mute ? "muted" : "heard");
		yield return "running " + (GameObject.Find("Running Sound").transform.audio.mute ? "muted" : "heard");
	}
}
