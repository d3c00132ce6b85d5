using UnityEngine;
using System;

[System.Serializable]
public class CharacterSpin : MonoBehaviour {
	
	public Transform sceneCamera;
	
	// speed to itterate over 360 degrees in
	public float speed = 25.0f;
	
	// how much longer to face the camera than directly away
	public float bias = 1.0f;
	
	// store the current calculation of how directly the character is facing the camera
	private float facingCamera;
	

	// Use this for initialization
	public virtual void Start () {
		;
	}

	
	// Update is called once per frame
	public virtual void Update () {
		
		// Absolute quaternion dot is 1 when matching the camera's rotation and 0 when turned 180
		// degrees from it.
		facingCamera = Mathf.Abs(Quaternion.Dot(transform.rotation, sceneCamera.rotation));
			
		bias = Mathf.Max(bias, 0.01f);
		// With bias 1 the factor runs from 2 when matching the camera's rotation down to 1 when
		// opposite.
		transform.Rotate(Vector3.up * speed * Time.deltaTime * (facingCamera + (1/bias)));

	}

	public virtual void Main(){
		;
	}
}
