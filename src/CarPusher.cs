/*
 * Gives the player car a short knock when it hits a traffic car without a shield, and flags the
 * traffic car for destruction when the shield is on. The knock is a timed chain. A collision sets
 * Hit, which lifts the car each frame. StopHit then switches to NotHit 0.2 s later, which tilts
 * the model. Stop clears that flag 0.2 s after that and resets the model's rotation. Update
 * advances neither phase while Sheild is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarPusher : MonoBehaviour {

    public GameObject Car;
    public GameObject GameManager;

    private Transform OrignalPos;

    public bool Hit;
    public bool NotHit;
    public bool YesHit;

	// Use this for initialization
	void Start () {

        Car = GameObject.FindWithTag("Player");
        GameManager = GameObject.Find("GameManager");
        OrignalPos = GameObject.FindWithTag("Model").transform;
    }
	
	// Update is called once per frame
	void Update () {

        if (Car.GetComponent<Car_Controller>().Sheild == false)
        {
            

            if (Hit)
            {

                // The lift is per frame, not per second: at 60 fps the 0.2 s phase raises the car
                // about 12 × 0.1 = 1.2 units.
                Car.transform.position += new Vector3(0, 0.1f, 0);


            }
            else if (NotHit)
            {


                Car.GetComponent<Car_Controller>().GameManager.GetComponent<GameManager>().Model.transform.Rotate(Vector3.left * Time.deltaTime * 60);


            }
        }
	}



    private void OnCollisionEnter(Collision OtherBody)
    {
        if (OtherBody.gameObject.tag == "Cars")
        {

            if (Car.GetComponent<Car_Controller>().Sheild == false)
            {
                OtherBody.gameObject.GetComponent<EnemyCarAI>().CarPushed();

                Car.GetComponent<Car_Controller>().CarHit();
                Hit = true;

                Invoke("StopHit", 0.2f);
            }

           

            else if (OtherBody.gameObject.name != "Ramp" && OtherBody.gameObject.name != "RampJeep")
            {

                // This branch runs only with the shield on, and cars named Ramp or RampJeep are
                // left alone.
                OtherBody.gameObject.GetComponent<EnemyCarAI>().Destroy = true;
                

            }




        }



    }


    private void StopHit()
    {
        Hit = false;
        NotHit = true;
        Invoke("Stop", 0.2f);
    }

    private void Stop()
    {

        NotHit = false;
        // Tilting for 0.2 s at 60 degrees per second turns the model about 12 degrees, and this
        // turn goes back by that amount before the absolute rotation is set.
        Car.GetComponent<Car_Controller>().GameManager.GetComponent<GameManager>().Model.transform.Rotate(12, 0, 0);
        GameObject.FindWithTag("Model").transform.rotation = Quaternion.Euler(0, -90, 0);
    }



}
