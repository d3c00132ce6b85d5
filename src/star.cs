using UnityEngine;

[System.Serializable]
public class star : MonoBehaviour
{
	public GameObject par;	//Анимированный префаб звездочки, создаваемый при подборе звезды
	//Для поворота звезд
	public void Update()
	{
		transform.RotateAround (transform.position, Vector3.up, Time.deltaTime * 60);
	}
	
	//При взаимодействии с объектом бегущий герой: создается анимированный префаб звездочки и исчезает звезда
	public void OnTriggerEnter(Collider other){
		// Only an object named exactly "gladiator" collects the star; other colliders pass
		// through.
		if (other.gameObject.name.Equals ("gladiator")) 
			{
			GameObject.Instantiate(this.par, transform.position, Quaternion.identity);
			// The burst is spawned before the star is destroyed, so it keeps the star's position.
			Destroy(this.gameObject);
			}
	}
}
