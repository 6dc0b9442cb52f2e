/*
 * Moves this object along its local right axis at the player car's Speed while the game runs, and
 * stops its AudioSource at start when the stored Music value is 1.
 */
using UnityEngine;

public class CarFollower : MonoBehaviour
{


    public GameObject Car;
    public GameObject GameManager;
    // Use this for initialization
    void Start()
    {

        Car = GameObject.FindWithTag("Player");
        GameManager = GameObject.Find("GameManager");

        if (PlayerPrefs.GetInt("Music") == 1)
        {
            gameObject.GetComponent<AudioSource>().Stop();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Stops all movement while timeScale is zero and skips the component lookups.
        if (Time.timeScale == 0)
        {
            return;
        }

        if (GameManager.GetComponent<GameManager>().Left || GameManager.GetComponent<GameManager>().LeftBackStraight ||
           GameManager.GetComponent<GameManager>().Right || GameManager.GetComponent<GameManager>().RightBackStraight)
        {

            // Distance per frame is deltaTime times Speed; for example, 0.02 s at Speed 40 moves
            // 0.8 units.
            transform.Translate(Vector3.right * Time.deltaTime * Car.GetComponent<Car_Controller>().Speed);
        }

        else transform.Translate(Vector3.right * Time.deltaTime * Car.GetComponent<Car_Controller>().Speed);



    }
}
