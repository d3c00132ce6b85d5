using UnityEngine;
using System;

/// <summary>
/// Sets height from heightCurve timed from startTime, mixes up and down clips on layer 1 while
/// airborne and land and idle clips on layer 0 when grounded.
/// </summary>
[System.Serializable]
public class JumpTest : MonoBehaviour {

	// this script makes a character jump on a curve, the curve is used to determine the height of the character
	
	public float startTime = 0;
	public bool debug = false;
	
	// the height curve of the jump
	public AnimationCurve heightCurve;
	
	public AnimationClip upAnimation;
	public AnimationClip downAnimation;
	public AnimationClip landAnimation;
	public AnimationClip idleAnimation;

	// a multiplier for the height of the curver
	public float multiplier = 1.0f;
	// the base height of the curve
	public float offset = 0.0f;
	[System.NonSerialized] 
	public static float maxVerticalSpeed = 5;
	[System.NonSerialized] 
	public static float landBlendDuration = 0.5f;

	// cached y position for velocity calculation
	private float verticalSpeed = 0;
	/// <summary>
	/// Starts at 0, so the first frame's speed is measured from y = 0 and can be large.
	/// </summary>
	private float previousYPosition = 0;

	private float upDownBlend = 0;
	private float idleLandBlend = 0;
	
	public AnimationCurve upDownBlendCurve;
	
	private bool isLanding = false;
	private float landStartTime = 0.0f;
	private bool isGrounded = false;
	private float storeHeight = 0.0f;
	
	
	// Use this for initialization
	public virtual void Start () {
		// Layer 1 clips override layer 0 while they hold weight, so the air clips must fade to
		// zero on the ground for land and idle to show.
		animation[upAnimation.name].layer = 1;
		animation[downAnimation.name].layer = 1;
		animation[landAnimation.name].layer = 0;
		animation[idleAnimation.name].layer = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		// Y position defined by the curve
		float newHeight = heightCurve.Evaluate(Time.time - startTime) * multiplier + offset;
		// The curve sets y outright each frame, replacing any other vertical movement.
		Vector3 newPosition = transform.position;
		newPosition.y = newHeight;
		transform.position = newPosition;
		
		
		// calculate current vertical speed
		verticalSpeed = (transform.position.y - previousYPosition) / Time.deltaTime;	
		// and remember Y position for next frame
		previousYPosition = transform.position.y;
		
		// calculate the blend between the up and down_jump animations
		upDownBlend = Mathf.Clamp01( (verticalSpeed + maxVerticalSpeed) / (maxVerticalSpeed*2) );

		// Speed was mapped to 0..1 first: -5 gives 0, 0 gives 0.5, +5 or more gives 1; the curve
		// then reshapes it.
		upDownBlend = upDownBlendCurve.Evaluate(upDownBlend);
		
		// determine if the character is grounded
		if (transform.position.y < 0.1f + offset) {
			// Offset cancels out, so grounded means the curve value times multiplier is under 0.1.
			isGrounded = true;
		}else{
			isGrounded = false;
		}
		
		// remember: up and down animations are on layer 1
		// what happens when character is grounded
		if (isGrounded) {
			// stop the jumping animations
			animation.Blend(upAnimation.name, 0, 0.05f);
			animation.Blend(downAnimation.name, 0, 0.05f);
			
			// if the character has just become grounded, store that the character is landing, and the time the landing started
			if(!isLanding) {
				// Touchdown time is taken once, since isLanding clears only while airborne; with
				// landBlendDuration 0.5, 0.25 s later land and idle each get 0.5.
				isLanding = true;
				landStartTime = Time.time;
			}
			
			// calculate idle_land blend from the current time (so it looks like the land animation quickly transitions back to the idle animation)
			idleLandBlend = 1-Mathf.Clamp01((Time.time - landStartTime)/landBlendDuration);
			// blend the idle_land animation in
			animation.Blend(landAnimation.name, idleLandBlend, 0.05f);
			// blend the idle animation out
			animation.Blend(idleAnimation.name, 1-idleLandBlend, 0.05f);
			
			
			// what happens when the character is airborne
		} else {
			// the character is no longer landing
			isLanding = false;
			
			// blend the up_jump and down_jump animations
			animation.Blend(upAnimation.name, upDownBlend, 0.05f);
			// Up and down target weights sum to one, so layer 1 fully covers layer 0 while
			// airborne.
			animation.Blend(downAnimation.name, 1-upDownBlend, 0.05f);
			// ensure the land blending is set to zero
			idleLandBlend = 0;
			
		}
	
	}
	
	public virtual void OnGUI() {
		if(debug) {
			GUILayout.Label("Vertical Speed: " + verticalSpeed.ToString());
			GUILayout.Label("Up & Down Blend: " + upDownBlend.ToString());
			GUILayout.Label("Idle & Land Blend: " + idleLandBlend.ToString());
		}
	}
	
	// When the script is disabled, reset the height of the character
	public virtual void OnEnable() {
		 storeHeight = transform.position.y;
	}
	
	public virtual void OnDisable() {
		Vector3 restoredPosition = transform.position;
		// Only y is restored; x and z stay where they are.
		restoredPosition.y = storeHeight;
		transform.position = restoredPosition;
	}
	
	public virtual void Main () {
		;
	}
}
