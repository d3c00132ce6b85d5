/*
 * Cross-fades two clips every frame using the blend value clamped to 0..1, where 1 gives the first
 * clip full weight and 0 gives the second.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BlendTwoAnimations : MonoBehaviour {
	
	public AnimationClip firstAnimation;
	public AnimationClip secondAnimation;
	
	public float blend = 0;

	public virtual void Start() {
		;
	}
	
	public virtual void Update() {
		blend = Mathf.Clamp01(blend);
		animation.Blend(firstAnimation.name, blend, 0.05f);
		animation.Blend(secondAnimation.name, 1-blend, 0.05f);
	}
	
	public virtual void Main() {
		;
	}
	
}
