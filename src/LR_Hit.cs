/*
 * Side bumper collider named Left or Right. When it hits an object tagged Cars, it flags that
 * enemy's AI to be destroyed if the player's shield is on, or to move away otherwise, setting
 * direction 1 from Left and 0 from Right.
 */
using UnityEngine;

public class LR_Hit : MonoBehaviour {

	public GameObject Car;
	public GameObject Destroy_Particles;

	// Use this for initialization
	void Start () {
		Car = GameObject.FindWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {		
	}

	void OnCollisionEnter (Collision OtherBody)
	{
		if (OtherBody.gameObject.tag == "Cars") {
			if (Car.GetComponent<Car_Controller> ().Sheild) {
				OtherBody.gameObject.GetComponent<EnemyCarAI> ().Destroy = true;
				if (gameObject.name == "Left") {
					OtherBody.gameObject.GetComponent<EnemyCarAI> ().direction = 1;
				} else if (gameObject.name == "Right") {
					OtherBody.gameObject.GetComponent<EnemyCarAI> ().direction = 0;		
				}
			} else if (OtherBody.gameObject.name !="Ramp" && OtherBody.gameObject.name !="RampJeep") {
				OtherBody.gameObject.GetComponent<EnemyCarAI> ().MoveAway = true;
				if (gameObject.name == "Left") {
					OtherBody.gameObject.GetComponent<EnemyCarAI> ().direction = 1;
				} else if (gameObject.name == "Right") {
					OtherBody.gameObject.GetComponent<EnemyCarAI> ().direction = 0;		
				}
			}
			// This check sits inside the Cars tag test, so ramps must carry that tag. They then
			// have their Jumper deactivated, and with the shield on they are also flagged Destroy.
			if(OtherBody.gameObject.name == "RampJeep" || OtherBody.gameObject.name == "Ramp")
			{
				OtherBody.gameObject.GetComponent<JumpStopper> ().LetsOffit ();
			}
		}
	}
}
