/*
 * Pickup trigger: when the player touches it, the car is flagged as a special vehicle and
 * GameManager switches to the monster truck. The pickup also hides five body-part renderers and
 * its own collider, and Resume restores them one second later through Invoke.
 */
using UnityEngine;

public class JeepR : MonoBehaviour {

	public GameObject GameManager;
	public GameObject Car;
	public GameObject[] CarBodyParts;

	// Use this for initialization
	void Start () {
		GameManager = GameObject.Find ("GameManager");
		Car = GameObject.FindWithTag ("Player");
	}

	// Update is called once per frame
	void Update () {	
	}

	void OnTriggerEnter (Collider OtherBody)
	{
		if (OtherBody.gameObject.tag == "Player" || OtherBody.gameObject.transform.tag == "Player") 
		{
			Car.GetComponent<Car_Controller> ().Special_Vehcile = true;
			GameManager.GetComponent<GameManager> ().ActiveMonterTruck ();
			// CarBodyParts needs at least five entries, and only the first five are hidden here
			// and shown again in Resume.
			for (int a = 0; a < 5; a++) 
			{
				CarBodyParts [a].GetComponent<MeshRenderer> ().enabled = false;
			}
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			Invoke ("Resume", 1);
		}
	}

	void Resume()
	{
		for (int a = 0; a < 5; a++) 
		{
			CarBodyParts [a].GetComponent<MeshRenderer> ().enabled = true;
		}
		gameObject.GetComponent<BoxCollider> ().enabled = true;
	}
}
