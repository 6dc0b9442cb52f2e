/*
 * Runs one pickup script for three power-ups, told apart by the object's name: "Boost", "shield"
 * or "coin_magnet". Each frame, Boost moves along its local back axis at 10 units per second,
 * while the other two shift 0.3 units along world x. When the player touches a pickup, it hides
 * itself and applies its effect on Car_Controller with a sparkle and a sound. After 0.5 s,
 * activation restores its visuals and collider and then deactivates the object.
 */
using UnityEngine;

public class CoinMagnet_Shield_Boost : MonoBehaviour {

    public GameObject Car;

    public GameObject B1;
    public GameObject B2;

    public AudioClip Sound;
    public AudioClip BoostSound;
	// Use this for initialization
	void Start () {

         Car = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {

        if (gameObject.name == "Boost")
        {
            transform.Translate(Vector3.back * Time.deltaTime * 10);
        }

        else if (gameObject.name == "shield")
        {
            // This step is per frame, so speed follows the frame rate: 0.3 × 60 fps is 18 units
            // per second.
            gameObject.transform.position = gameObject.transform.position + new Vector3(0.3f, 0, 0);

        }

        else if (gameObject.name == "coin_magnet")
        {
            gameObject.transform.position = gameObject.transform.position + new Vector3(0.3f, 0, 0);

        }
	}

    private void OnTriggerEnter(Collider OtherBody)
    {


        // Road and coin contacts are dropped before the parent's tag is read, and a player child
        // collider counts through its parent's tag.
        if (OtherBody.gameObject.tag != "Road" && OtherBody.gameObject.tag != "Coins")
        {

            if (OtherBody.gameObject.tag == "Player" || OtherBody.gameObject.transform.parent.tag == "Player")
            {

                if (gameObject.name != "Boost")
                {
                    gameObject.GetComponent<MeshRenderer>().enabled = false;
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    // For Boost, the renderers hidden are those of B1 and B2, not its own.
                    B1.GetComponent<MeshRenderer>().enabled = false;
                    B2.GetComponent<MeshRenderer>().enabled = false;
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                }
                if (gameObject.name == "coin_magnet")
                {
                    Car.GetComponent<Car_Controller>().CoinsMagnet = true;
                    Car.GetComponent<Car_Controller>().Sparkles_Purple.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(Sound);
                }


                else if (gameObject.name == "shield")
                {
                    Car.GetComponent<Car_Controller>().Shield_Power = true;
                    Car.GetComponent<Car_Controller>().Sparkles_Green.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(Sound);
                }


                else if (gameObject.name == "Boost")
                {
                    Car.GetComponent<Car_Controller>().BoostItUp();
                    Car.GetComponent<Car_Controller>().Sparkles_Blue.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(BoostSound);
                }

                // StopSparkle is invoked by name on the car 2.5 s later, whichever sparkle was
                // lit.
                Car.GetComponent<Car_Controller>().Invoke("StopSparkle", 2.5f);

                Invoke("activation", 0.5f);
          
            }


            else return;

        }
    }

    private void activation()
    {
        if (gameObject.name != "Boost") gameObject.GetComponent<MeshRenderer>().enabled = true;

        else
        {
            B1.GetComponent<MeshRenderer>().enabled = true;
            B2.GetComponent<MeshRenderer>().enabled = true;
        }
        // The collider is turned back on before SetActive(false), so the pickup can trigger again
        // whenever it is reactivated.
        gameObject.GetComponent<BoxCollider>().enabled = true;
        gameObject.SetActive(false);
    }

   
}
