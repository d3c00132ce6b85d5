using UnityEngine;

[System.Serializable]
public class running_sound : MonoBehaviour
{
	private Animator anim;
	public GameObject banda;
	// Use this for initialization
	public void Start ()
	{				
		// Animator is looked up once here; banda must be assigned before Start.
		anim=(Animator)banda.GetComponent("Animator"); // получение компонента Animator банды
	}
	
	// Update is called once per frame
	public void Update ()
	{
		//Если банда в состоянии бега, игра не на паузе и музыка не отключена - включаем звук, иначе - выключаем
		if(anim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.Run Cat") && Time.timeScale > 0 && PlayerPrefs.GetInt("music") == 0)
				audio.mute = false;
		else
			audio.mute = true;
	}
}
