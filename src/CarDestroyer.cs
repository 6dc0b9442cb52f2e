/*
 * Clears or adjusts whatever enters this trigger by its tag or name. Traffic cars and power-ups
 * are deactivated, coins are destroyed, ramp cars lose gravity, and a road piece triggers
 * GameManager.MakePatch.
 */
using UnityEngine;

public class CarDestroyer : MonoBehaviour
{

	public GameObject GameManager;
	public GameObject OtherBody;
	private void Start()
	{
		GameManager = GameObject.Find("GameManager");
	}

	void Update()
	{
	}




	void OnTriggerEnter(Collider Other)
	{


		if (Other.gameObject.tag == "Cars" || Other.gameObject.tag == "Powerups")
		{
			Other.gameObject.SetActive(false);

		}

		if (Other.gameObject.name == "RampJeep" || Other.gameObject.name == "Ramp")
		{

			Other.gameObject.GetComponent<Rigidbody>().useGravity = false;

		}


		if (Other.gameObject.tag == "Road")
		{

			// OtherBody is set before MakePatch is called, so the road piece is already stored
			// when that call runs.
			OtherBody = Other.gameObject;

			GameManager.GetComponent<GameManager>().MakePatch();

		}

		if (Other.gameObject.tag == "Coins")
		{

			Destroy(Other.gameObject);

		}


	}
}
