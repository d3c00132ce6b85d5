using UnityEngine;
using Xunit;

/// <summary>One test for each job of the scripts, as the stand-in's frame loop runs them.</summary>
public class JobTests : SceneTest {

	[Fact]
	public void AnimationSelectClickSwitchesEveryCharacterAndMovesTheMarker () {
		AnimationSelect select = Program.Showcase();
		Program.Frames(1.1f);
		Program.ClickAt(select.sceneCamera, select.talkButton);
		Engine.Step(Program.frame);
		foreach (GameObject character in Characters(select)) {
			Assert.Equal(1, Weight(character, "Talk"));
			Assert.Equal(0, Weight(character, "Walk"));
		}
		Assert.Equal(select.talkButton.position, select.selectedButton.position);
		Assert.Equal(0, select.selectedButton.renderer.material.GetTextureOffset("_MainTex").x);
	}
}
