/*
 * Scrolls the main texture left at 0.1 units per second while its vertical offset swings along a
 * cosine.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundScroll : MonoBehaviour {

	public virtual void Start(){
		;
	}

	// Update is called once per frame
	public virtual void Update () {
		renderer.material.SetTextureOffset("_MainTex", new Vector2(-Time.time * 0.1f,Mathf.Cos(Time.time * 0.1f)));
	}

	public virtual void Main() {
		;
	}
}
