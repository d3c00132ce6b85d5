/*
 * Plays a horizontal flipbook of maxFrame+1 frames on the main texture, counting from the time
 * passed to SetAnimationStart and holding the last frame afterwards.
 */
using UnityEngine;

[System.Serializable]
public class SelectedButton : MonoBehaviour {

	[System.NonSerialized] 
	public static int maxFrame = 5;
	public float animationSpeed = 1.0f;

	private float animationStart = 0.0f;
	private int currentFrame = 0;
	private float animationTime = 0.0f;
	private float textureOffset = 0.0f;




	// Use this for initialization
	public virtual void Start () {
		;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		animationTime = Time.time - animationStart;
		currentFrame = (Mathf.FloorToInt (Mathf.Clamp (animationTime * animationSpeed, 0, maxFrame )));
		// For example, at speed 1 and 2.5 s after the start, frame 2 gives an offset of 2/6 ≈
		// 0.333, and from 5 s onward the offset stays at 5/6.
		textureOffset = (1.0f / (maxFrame+1.0f)) * currentFrame;
		renderer.material.SetTextureOffset("_MainTex", new Vector2(textureOffset,0));
	}

	public virtual void SetAnimationStart(float time){
		animationStart = time;
		currentFrame = 0;
	}
	
	public virtual void Main () {
		;
	}
}
