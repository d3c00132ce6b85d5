using UnityEngine;

[System.Serializable]
public class tunnel_sound : MonoBehaviour
{
	public tunnel_sound ()
	{
	}
	// Use this for initialization
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
	}
	
	//При взаимодействии с объектом бегущий персонаж - включаем звук
	public void OnTriggerEnter(Collider other){
		// Unmutes only while music is enabled; the exit handler mutes regardless, so leaving
		// always silences the tunnel.
		if (other.gameObject.name.Equals ("adventurer") && PlayerPrefs.GetInt("music") == 0)			
				audio.mute = false;
	}
	
	//При выходе бегущего персонажа из данной области - выключаем звук
	public void OnTriggerExit(Collider other){
		if (other.gameObject.name.Equals ("adventurer"))
				audio.mute = true;
	}	
}
