using UnityEngine;
using System;

[System.Serializable]
public class Translate : MonoBehaviour {
	
	public Vector3 translation;
	public Space relativeTo;

	
	// Use this for initialization
	public virtual void Start () {
		;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// translation is units per second in relativeTo space; at 60 fps each frame moves one
		// sixtieth of it.
		transform.Translate(translation * Time.deltaTime, relativeTo);
	}
	
	public virtual void Main () {
		;
	}
}
