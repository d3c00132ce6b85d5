/*
 * Keeps a textured quad one unit in front of the camera under the mouse, shifted by offset along
 * the camera's own x and y axes, and swaps in the click texture briefly after each press.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Cursor : MonoBehaviour {

	public Camera sceneCamera;
	public Vector2 offset;
	public Texture defaultTexture;
	public Texture clickTexture;
	public float clickImageDuration = 0.05f;

	private float lastClickTime;



	// Use this for initialization
	public virtual void Start () {
		;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		transform.position = sceneCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1)) + 
			sceneCamera.transform.TransformDirection(offset.x, offset.y, 0);

		
		if(Input.GetMouseButtonDown(0)){
			lastClickTime = Time.time;
		}
		// For example, a click at t=10 with duration 0.05 shows clickTexture until t=10.05, and
		// because lastClickTime starts at 0 it also shows during the first 0.05 s of play.
		if(Time.time <= lastClickTime+clickImageDuration) {
			renderer.material.SetTexture("_MainTex", clickTexture);
		} else {
			renderer.material.SetTexture("_MainTex", defaultTexture);
		} 
	}
	
	public virtual void Main () {
		;
	}
}
