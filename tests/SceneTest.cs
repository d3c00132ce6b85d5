using UnityEngine;
using Xunit;

// The stand-in engine's scene, time and input are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene at time 0.</summary>
public abstract class SceneTest {

	protected SceneTest () {
		Engine.Reset();
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		for (int i = 0; i < 3; i++) {
			Assert.Equal(expected[i], actual[i], 3);
		}
	}

	/// <summary>q and -q are the same rotation.</summary>
	protected static void Same (Quaternion expected, Quaternion actual) {
		float sign = Quaternion.Dot(expected, actual) < 0 ? -1 : 1;
		Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w },
			new[] { actual.x * sign, actual.y * sign, actual.z * sign, actual.w * sign }, (a, b) => Mathf.Abs(a - b) < 1e-4f);
	}

	protected static float Weight (GameObject character, string clip) {
		return character.animation[clip + " " + character.name].weight;
	}

	protected static T Find<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent(typeof(T)) as T;
	}
}
