using UnityEngine;
using System;

[System.Serializable]
public class HideCursor : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Escape shows the system cursor again; nothing in this script hides it afterwards.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Screen.showCursor = true;
		}
	}
	
	public virtual void Main () {
		;
	}
}
