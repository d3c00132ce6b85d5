/*
 * Rocks the object about the world Z axis through its own position by
 * sin(time*speed+offset)*multiplier degrees, so a multiplier of 10 swings it ±10°.
 */
using UnityEngine;
using System;

[System.Serializable]
public class WaveMotion : MonoBehaviour {

	public float speed = 1.0f;
	public float multiplier = 1.0f;
	public float offset;
	
	private Quaternion startingRotation;
	private float waveAngle = 0.0f;


	 
	// Use this for initialization
	public virtual void Start () {
		startingRotation = transform.rotation;
	}

	// Update is called once per frame
	public virtual void Update () {
		waveAngle = Mathf.Sin(Time.time * speed + offset) * multiplier;
		// Resetting to the Start rotation before each turn stops the angle from adding up across
		// frames.
		transform.rotation = startingRotation;
		transform.RotateAround(transform.position, Vector3.forward, waveAngle);
	}

	public virtual void Main () {
		;
	}
}
