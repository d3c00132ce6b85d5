using UnityEngine;
using System;

[System.Serializable]
public class TittleAnimation : MonoBehaviour {

	// references to the tittle letters
	private Transform[] letters;
	// store initial letter positions
	private Vector3[] letterStartPosition;
	
	public float waveLength = 1.0f;
	public float waveSpeed = 1.0f;
	public float waveAmplitude = 1.0f;
	
	

	public virtual void Start(){
		// store references to the tittle letters (in sequence spelling title)
		letters = gameObject.GetComponentsInChildren<Transform>();
		// store initial letter positions
		letterStartPosition = new Vector3[letters.Length];
		for(int i =0; i<letters.Length; i++){
			letterStartPosition[i] = letters[i].position;
		}		
	}

	// Update is called once per frame
	public virtual void Update () {

		// make sure we never divide by zero
		waveLength = Mathf.Max(waveLength, 0.01f);
		for(int count = 0; count<letters.Length; count++){
			// The phase uses the letter's x, which the wave never changes, so each letter lags by
			// x / waveLength radians.
			letters[count].position = letterStartPosition[count] + 
				(Vector3.up * (Mathf.Sin(Time.time * waveSpeed + (letters[count].position.x / waveLength)) * waveAmplitude));
		}		
	}

	public virtual void Main(){
		;
	}
}
