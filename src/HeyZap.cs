using UnityEngine;
using System;

[System.Serializable]
public class HeyZap : MonoBehaviour {

	
	// Use this for initialization
	public virtual void Start () {
		// start has to precede the show call; the interstitial is requested only once, when this
		// object starts.
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show(String.Empty);
		
	}
	
	// Update is called once per frame
	public virtual void Update () {

	}
	
	public virtual void Main () {
		;
	}
}
