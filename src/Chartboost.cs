/*
 * Starts the Chartboost binding with an app id and signature and shows the "Default" interstitial
 * at launch. It shows the same interstitial again each time Escape is released.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ChartBoost : MonoBehaviour {
	
	
	// Use this for initialization
	public virtual void Start () {
		string appId = "YOUR_CHARTBOOST_APP_ID";
		string appSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";
		Chartboost.CBBinding.init( appId, appSignature);
		Chartboost.CBBinding.showInterstitial("Default");
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			Chartboost.CBBinding.showInterstitial("Default");
		}
	}

	public virtual void Main () {
		;
	}
}
