using UnityEngine;
using System;

[System.Serializable]
public class Rotate : MonoBehaviour {
	
	public Vector3 eulerAngles;
	public Space relativeTo;
	
	
	
	// Use this for initialization
	public virtual void Start () {
		;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// eulerAngles is degrees per second in relativeTo space, so turning speed does not depend
		// on frame rate.
		transform.Rotate(eulerAngles * Time.deltaTime, relativeTo);
	}
	
	public virtual void Main () {
		;
	}
}
