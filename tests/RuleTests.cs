/*
 * Drives the showcase, menu and run scenes through Program helpers and checks the edge rules of
 * each script, frame by frame. Each test builds its scene, feeds clicks, key presses or pref
 * values, and advances the engine with Engine.Step or Program.Frames. It then reads back animation
 * weights, positions, prefs and drawn GUI items. Weight appends the character's name to the clip,
 * so "Walk" on the dog reads the clip "Walk Dog".
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the scripts rest on, related cases grouped.</summary>
public class RuleTests : SceneTest {

	[Fact]
	public void AnimationSelectIgnoresEmptySpaceAndTheActiveButtonAndHandsJumpOver () {
		AnimationSelect select = Program.Showcase();
		// The click at (640, 700) hits no button, so Walk stays the only weighted clip and the
		// marker stays on the walk button.
		Input.Click(640, 700);
		Engine.Step(Program.frame);
		Assert.Equal(1, Weight(select.dog, "Walk"));
		Assert.Equal(select.walkButton.position, select.selectedButton.position);
		Program.ClickAt(select.sceneCamera, select.talkButton);
		Program.Frames(1.1f);
		// The second click on the already active button changes nothing. The marker's strip keeps
		// running, so its offset is 1/6 rather than the 0 that a fresh selection gives.
		Program.ClickAt(select.sceneCamera, select.talkButton);
		Engine.Step(Program.frame);
		Assert.Equal(1, Weight(select.dog, "Talk"));
		Assert.Equal(1 / 6f, select.selectedButton.renderer.material.GetTextureOffset("_MainTex").x, 4);
		Program.ClickAt(select.sceneCamera, select.jumpButton);
		Program.Frames(0.7f);
		// The jump button enables JumpTest on every character. After 0.7 s each one is above y
		// 0.5.
		foreach (GameObject character in Program.Characters(select)) {
			Assert.True((character.GetComponent(typeof(JumpTest)) as JumpTest).enabled);
			Assert.True(character.transform.position.y > 0.5f);
		}
		// Idle turns every JumpTest off, which drops each character back to y 0 with Idle fully
		// weighted.
		Program.ClickAt(select.sceneCamera, select.idleButton);
		Engine.Step(Program.frame);
		foreach (GameObject character in Program.Characters(select)) {
			Assert.False((character.GetComponent(typeof(JumpTest)) as JumpTest).enabled);
			Assert.Equal(0, character.transform.position.y);
			Assert.Equal(1, Weight(character, "Idle"));
		}
	}

	[Fact]
	public void JumpTestMixesAirClipsBySpeedAndFadesLandToIdle () {
		GameObject dog = Program.Showcase().dog;
		(dog.GetComponent(typeof(JumpTest)) as JumpTest).enabled = true;
		Program.Frames(0.2f);
		// The air clips sit on layer 1, above the base clips.
		Assert.Equal(1, dog.animation["Up Dog"].layer);
		Assert.Equal(1, dog.animation["Down Dog"].layer);
		// Up and Down always sum to 1, and the split follows vertical speed: 0.8/0.2 early in the
		// rise, 0.2 by 0.6 s.
		Assert.Equal(0.8f, Weight(dog, "Up"), 3);
		Assert.Equal(0.2f, Weight(dog, "Down"), 3);
		Program.Frames(0.4f);
		Assert.Equal(0.2f, Weight(dog, "Up"), 3);
		// Stepping one frame at a time stops on the first frame below 0.1, which is where the
		// landing switch is checked.
		while (dog.transform.position.y >= 0.1f) {
			Engine.Step(Program.frame);
		}
		Assert.Equal(0, Weight(dog, "Up"));
		Assert.Equal(1, Weight(dog, "Land"));
		Program.Frames(0.25f);
		// Land fades into Idle linearly over 0.5 s: 0.25 s in, each weighs 0.5, and by 0.55 s Idle
		// is at 1.
		Assert.Equal(0.5f, Weight(dog, "Land"), 3);
		Assert.Equal(0.5f, Weight(dog, "Idle"), 3);
		Program.Frames(0.3f);
		Assert.Equal(1, Weight(dog, "Idle"));
	}

	[Fact]
	public void JumpOnClickIgnoresAClickThatAnotherColliderTakes () {
		Camera sceneCamera = Program.MainCamera();
		GameObject ball = new GameObject("Ball");
		ball.AddComponent<BoxCollider>();
		ball.AddComponent<JumpOnClick>().sceneCamera = sceneCamera;
		GameObject shield = new GameObject("Shield");
		// The shield's collider sits at z -2, in front of the ball on the click ray, so the ray
		// hits it first and the ball must stay at y 0.
		shield.transform.position = new Vector3(0, 0, -2);
		shield.AddComponent<BoxCollider>();
		Engine.Step(Program.frame);
		Program.ClickAt(sceneCamera, ball.transform);
		Engine.Step(Program.frame);
		Assert.Equal(0, ball.transform.position.y);
	}

	[Fact]
	public void MenuTogglesKeepMusicAndSoundInPlayerPrefs () {
		// A value of 1 means muted, so the menu starts silent, and each press flips the pref and
		// the music together.
		PlayerPrefs.SetInt("music", 1);
		menu mainMenu = Program.Menu();
		Engine.Step(Program.frame);
		Assert.False(mainMenu.audio.isPlaying);
		Program.PressMenu("music");
		Engine.Step(Program.frame);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.True(mainMenu.audio.isPlaying);
		Program.PressMenu("music");
		Engine.Step(Program.frame);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.False(mainMenu.audio.isPlaying);
		// The two music presses so far each played one click sound.
		Assert.Equal(2, mainMenu.audio.oneShots.Count);
		Program.PressMenu("sound");
		Engine.Step(Program.frame);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Program.PressMenu("music");
		Engine.Step(Program.frame);
		Program.PressMenu("sound");
		Engine.Step(Program.frame);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		// While sound is 1, presses play no click, including the press that sets it back to 0, so
		// the count stays at 2.
		Assert.Equal(2, mainMenu.audio.oneShots.Count);
	}

	[Fact]
	public void MenuWindowsOpenAndCloseByClickAndEscape () {
		menu mainMenu = Program.Menu();
		// Each pair is a press and the only texture expected on screen two frames later: Escape
		// closes help or the quit box back to the title, and opens the quit box from the title.
		foreach ((string button, Texture window) in new[] { ("help", mainMenu.help_bg), ("screen", mainMenu.title),
				("Escape", mainMenu.quit_bg), ("Escape", mainMenu.title), ("help", mainMenu.help_bg), ("Escape", mainMenu.title),
				("Escape", mainMenu.quit_bg), ("No", mainMenu.title) }) {
			Program.PressMenu(button);
			Program.Frames(2 * Program.frame);
			Assert.Equal(new object[] { window }, GUI.drawn);
		}
		// Opening the quit box alone does not quit; only "Yes" sets quitRequested.
		Program.PressMenu("Escape");
		Engine.Step(Program.frame);
		Assert.False(Application.quitRequested);
		Program.PressMenu("Yes");
		Engine.Step(Program.frame);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void RunKeepsSoundsMutedAndTheStarInPlaceForOthers () {
		Program.Run();
		// With the names changed, no object is found as "gladiator" or "adventurer". The star then
		// stays in place and the tunnel stays muted.
		GameObject.Find("gladiator").name = "runner";
		GameObject adventurer = GameObject.Find("adventurer");
		adventurer.name = "walker";
		Program.Frames(1.75f);
		Assert.NotNull(GameObject.Find("Star"));
		AudioSource tunnel = Find<AudioSource>("Tunnel");
		Assert.True(tunnel.mute);
		AudioSource running = Find<AudioSource>("Running Sound");
		// The running sound is muted while time is paused, while the band plays "Idle Cat", and
		// while the music pref is 1.
		Time.timeScale = 0;
		Engine.Step(Program.frame);
		Assert.True(running.mute);
		Time.timeScale = 1;
		Find<Animator>("Band").Play("Idle Cat");
		Engine.Step(Program.frame);
		Assert.True(running.mute);
		Find<Animator>("Band").Play("Run Cat");
		PlayerPrefs.SetInt("music", 1);
		// Even with the adventurer back under its name and moved, a music pref of 1 keeps both
		// sounds muted.
		adventurer.name = "adventurer";
		adventurer.transform.position = new Vector3(-4, 0, 5);
		Program.Frames(1.75f);
		Assert.True(running.mute);
		Assert.True(tunnel.mute);
	}
}
