/*
 * On a left click, casts a ray from the camera through the mouse position and checks whether the
 * hit transform is one of the ten button transforms. A button whose animation is not already
 * active first fades every clip on the dog, cat, turtle and owl to zero and disables their
 * JumpTest. It then restarts the highlight's frame animation and blends in that action's clip on
 * all four characters, or enables JumpTest for the jump button. Finally it moves the highlight
 * onto the button and records the action name in currentAnimation.
 */
using UnityEngine;

[System.Serializable]
public class AnimationSelect : MonoBehaviour {

	public Camera sceneCamera;
	/// <summary>
	/// Starts as null even though Start plays the walk clips, so the first click on any button,
	/// Walk included, runs its branch.
	/// </summary>
	private string currentAnimation;
	public GameObject dog;
	public GameObject cat;
	public GameObject turtle;
	public GameObject owl; 

	public Transform idleButton;
	public Transform talkButton;
	public Transform rollingButton;
	public Transform successButton;
	public Transform jumpButton;
	public Transform idle2Button;
	public Transform runButton;
	public Transform failureButton;
	public Transform sleepButton;
	public Transform walkButton;

	/// <summary>
	/// The highlight object moved onto whichever button was chosen last.
	/// </summary>
	public Transform selectedButton;
	private SelectedButton selectedButtonScript;





	// Use this for initialization
	public virtual void Start () {

		// Clip names follow the pattern action, space, animal, and each branch in Update builds
		// the same names.
		dog.animation.Play("Walk Dog");
		cat.animation.Play("Walk Cat");
		turtle.animation.Play("Walk Turtle");
		owl.animation.Play("Walk Owl");
		// selectedButton must carry a SelectedButton component, because Update calls
		// SetAnimationStart on it for every new selection.
		selectedButtonScript = selectedButton.GetComponent(typeof(SelectedButton)) as SelectedButton;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		// check for button selection
		if(Input.GetMouseButtonDown(0)){
			var ray = sceneCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			// Physics.Raycast reports the nearest collider, so a button hidden behind another
			// collider is not selected.
			if ( Physics.Raycast(ray, out hit) ) {
				
				var selection = hit.transform;
				
				if (selection == idleButton) {
					// Clicking the button that is already active does nothing, so the highlight
					// animation is not restarted.
					if (currentAnimation != "Idle") {
						// The fade-out runs before the new Blend calls, so the chosen clip's
						// target weight of 1 replaces the zero target just set on it.
						BlendAllCharactersToZero();
						selectedButtonScript.SetAnimationStart(Time.time);
						// Blend with no weight fades the clip toward full weight, so the
						// characters cross-fade and do not cut to the new clip.
						dog.animation.Blend("Idle Dog");
						cat.animation.Blend("Idle Cat");
						turtle.animation.Blend("Idle Turtle");
						owl.animation.Blend("Idle Owl");
	
						// The highlight copies the button's world position, including its depth.
						selectedButton.position = idleButton.position;
	
						currentAnimation = "Idle";
					}
				} else if (selection == talkButton) {
					if (currentAnimation != "Talk") {
						BlendAllCharactersToZero();
						selectedButtonScript.SetAnimationStart(Time.time);
						dog.animation.Blend("Talk Dog");
						cat.animation.Blend("Talk Cat");
						turtle.animation.Blend("Talk Turtle");
						owl.animation.Blend("Talk Owl");
	
						selectedButton.position = talkButton.position;
	
						currentAnimation = "Talk";
					}
				} else if (selection == rollingButton) {
					if (currentAnimation != "Rolling") {
						BlendAllCharactersToZero();
						selectedButtonScript.SetAnimationStart(Time.time);
						dog.animation.Blend("Rolling Dog");
						cat.animation.Blend("Rolling Cat");
						turtle.animation.Blend("Rolling Turtle");
						owl.animation.Blend("Rolling Owl");
	
						selectedButton.position = rollingButton.position;
	
						currentAnimation = "Rolling";
					}
				} else if (selection == successButton) {
					if (currentAnimation != "Success") {
						BlendAllCharactersToZero();
						selectedButtonScript.SetAnimationStart(Time.time);
						dog.animation.Blend("Success Dog");
						cat.animation.Blend("Success Cat");
						turtle.animation.Blend("Success Turtle");
						owl.animation.Blend("Success Owl");
	
						selectedButton.position = successButton.position;
	
						currentAnimation = "Success";
					}
				} else if (selection == jumpButton) {
					// Jump blends no clips here, because the enabled JumpTest drives the up, down,
					// land and idle clips itself.
					if (currentAnimation != "Jump") {
						BlendAllCharactersToZero();
						selectedButtonScript.SetAnimationStart(Time.time);
						(dog.GetComponent(typeof(JumpTest)) as JumpTest).enabled = true;
						(cat.GetComponent(typeof(JumpTest)) as JumpTest).enabled = true;
						(turtle.GetComponent(typeof(JumpTest)) as JumpTest).enabled = true;
						(owl.GetComponent(typeof(JumpTest)) as JumpTest).enabled = true;
	
						selectedButton.position = jumpButton.position;
	
						currentAnimation = "Jump";
					}
				} else if (selection == idle2Button) {
					if (currentAnimation != "Idle 2") {
						BlendAllCharactersToZero();
						selectedButtonScript.SetAnimationStart(Time.time);
						dog.animation.Blend("Idle 2 Dog");
						cat.animation.Blend("Idle 2 Cat");
						turtle.animation.Blend("Idle 2 Turtle");
						owl.animation.Blend("Idle 2 Owl");
	
						selectedButton.position = idle2Button.position;
	
						currentAnimation = "Idle 2";
					}
				} else if (selection == runButton) {
					if (currentAnimation != "Run") {
						BlendAllCharactersToZero();
						selectedButtonScript.SetAnimationStart(Time.time);
						dog.animation.Blend("Run Dog");
						cat.animation.Blend("Run Cat");
						turtle.animation.Blend("Run Turtle");
						owl.animation.Blend("Run Owl");
	
						selectedButton.position = runButton.position;
	
						currentAnimation = "Run";
					}
				} else if (selection == failureButton) {
					if (currentAnimation != "Failure") {
						BlendAllCharactersToZero();
						selectedButtonScript.SetAnimationStart(Time.time);
						dog.animation.Blend("Failure Dog");
						cat.animation.Blend("Failure Cat");
						turtle.animation.Blend("Failure Turtle");
						owl.animation.Blend("Failure Owl");
	
						selectedButton.position = failureButton.position;
	
						currentAnimation = "Failure";
					}
				} else if (selection == sleepButton) {
					if (currentAnimation != "Sleep") {
						BlendAllCharactersToZero();					
						selectedButtonScript.SetAnimationStart(Time.time);
						dog.animation.Blend("Sleep Dog");
						cat.animation.Blend("Sleep Cat");
						turtle.animation.Blend("Sleep Turtle");
						owl.animation.Blend("Sleep Owl");
	
						selectedButton.position = sleepButton.position;
	
						currentAnimation = "Sleep";
					}
				} else if (selection == walkButton) {
					if (currentAnimation != "Walk") {
						BlendAllCharactersToZero();
						selectedButtonScript.SetAnimationStart(Time.time);
						dog.animation.Blend("Walk Dog");
						cat.animation.Blend("Walk Cat");
						turtle.animation.Blend("Walk Turtle");
						owl.animation.Blend("Walk Owl");
	
						selectedButton.position = walkButton.position;
	
						currentAnimation = "Walk";
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Every branch in Update calls this before applying its own animation, so a character never
	/// keeps the previous action's clips or its jump motion.
	/// </summary>
	public virtual void BlendAllCharactersToZero () {
		BlendAllToZero(dog);
		BlendAllToZero(cat);
		BlendAllToZero(turtle);
		// Disabling JumpTest runs its OnDisable, which puts the character back at the height
		// stored when the script was enabled.
		BlendAllToZero(owl);
		(dog.GetComponent(typeof(JumpTest)) as JumpTest).enabled = false;
		(cat.GetComponent(typeof(JumpTest)) as JumpTest).enabled = false;
		(turtle.GetComponent(typeof(JumpTest)) as JumpTest).enabled = false;
		(owl.GetComponent(typeof(JumpTest)) as JumpTest).enabled = false;


	}
	
	public virtual void BlendAllToZero (GameObject character) {
		Animation anim = character.animation;
		// Loops over every AnimationState on the character, so clips started by JumpTest are faded
		// out as well.
		foreach (AnimationState state in anim) {
			anim.Blend(state.name, 0);
		}
	}
	
	public virtual void Main () {
		;
	}
	
}
