using UnityEngine;
using System;

[System.Serializable]
public class JumpOnClick : MonoBehaviour {

	/// <summary>
	/// Starting height doubles as the floor; the object never rests below it.
	/// </summary>
	private float groundY;
	private float ySpeed;
	[System.NonSerialized] 
	public static float gravity = 0.3f;
	[System.NonSerialized] 
	public static float jumpSpeed = 0.03f;

	public Camera sceneCamera;

	// Use this for initialization
	public virtual void Start () {
		// store the initial height of object, this works as the ground height as well
		groundY = transform.position.y;
	}

	// Update is called once per frame
	public virtual void Update () {
		
		// gravity is always applied
		if (transform.position.y > groundY){
			// ySpeed is added to y as a per-frame step; only the gravity change is scaled by
			// deltaTime.
			ySpeed = ySpeed - (gravity * Time.deltaTime);
			Vector3 fallPosition = transform.position;
			fallPosition.y = transform.position.y + ySpeed;
			transform.position = fallPosition;
		}
		// Snaps to the floor and clears speed, both on landing and while resting at the start.
		if (transform.position.y <= groundY){
			Vector3 groundPosition = transform.position;
			groundPosition.y = groundY;
			transform.position = groundPosition;
			ySpeed = 0;
		}
		
		// jump if mouse is over the character and mouse1 is pressed
		if(Input.GetMouseButtonDown(0)){
			Ray ray = sceneCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if ( Physics.Raycast(ray, out hit) ) {
				// Only a hit on this object's own collider jumps, and the nearest collider along
				// the ray wins.
				if ( hit.collider == this.collider ) {
					ySpeed = jumpSpeed;
					Vector3 jumpPosition = transform.position;
					// Lifted above groundY at once so gravity runs next frame; a mid-air click
					// restarts the jump from the floor.
					jumpPosition.y = groundY + jumpSpeed;
					transform.position = jumpPosition;
				}
			}
		}
	}

	public virtual void Main () {
		;
	}
	
}
