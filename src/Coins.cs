/*
 * Lets the player collect this coin and, while the car's CoinsMagnet flag is set, pulls the coin
 * toward the car. Collecting it counts it in GameManager, plays a sound, hides the coin and shows
 * a yellow sparkle for 1 s.
 */
using UnityEngine;

public class Coins : MonoBehaviour
{


    public GameObject Car;
    public GameObject GameManager;
    public int Coin_num;
    public AudioClip Sound;
    // Use this for initialization
    void Start()
    {

        Car = GameObject.FindWithTag("Player");
        GameManager = GameObject.Find("GameManager");

    }

    // Update is called once per frame
    void Update()
    {
        if (Car.GetComponent<Car_Controller>().CoinsMagnet)
        {

            float Dist = Vector3.Distance(gameObject.transform.position, Car.transform.position);
            // Only coins within 25 units are pulled. At 100 units per second, a coin 25 units away
            // reaches a car standing still in about 0.25 s.
            if (Dist < 25)
            {

                gameObject.transform.LookAt(Car.transform.position);
                gameObject.transform.Translate(Vector3.forward * Time.deltaTime * 100);
            }

            
        }
    }

    void OnTriggerEnter(Collider OtherBody)
    {


        if (OtherBody.gameObject.tag != "Road" && OtherBody.gameObject.tag != "Coins" && OtherBody.gameObject.tag != "Cars")
        {

            if (OtherBody.gameObject.tag == "Player" || OtherBody.gameObject.transform.parent.tag == "Player")
            {
                GameManager.GetComponent<GameManager>().CountCoins();
                CoinSound();
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                // The coin stays active, but with its collider off it cannot trigger again, so
                // each coin is counted only once.
                gameObject.GetComponent<BoxCollider>().enabled = false;
                Car.GetComponent<Car_Controller>().Sparkles_Yellow.SetActive(true);
                Car.GetComponent<Car_Controller>().Invoke("StopSparkle", 1f);
            }
            else return;
            






        }


    }

    public void CoinSound()
    {
        // Plays only when the stored Sound value is 0, which is also what GetInt returns for a key
        // that was never saved.
        if (PlayerPrefs.GetInt("Sound") == 0)

        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(Sound);
        }
    }

}
