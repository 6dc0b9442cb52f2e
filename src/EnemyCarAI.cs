/*
 * Moves a traffic car or ramp forward each frame and plays its crash reactions. Destroy makes it
 * fly up and spin; MoveAway makes it veer aside; Up and Down give a short pitch wobble after a
 * push. The player side calls CarPushed, and collisions between "Cars" objects call CarPushedbyCar
 * or set Destroy on the other car. Car_Controller's Sheild and power-up flags decide between
 * destroying and pushing, and how soon DisableCar deactivates the object. DisableCar resets the
 * flags so the object can be reactivated, and every hit calls GameManager.CrashEffects.
 */
using UnityEngine;

public class EnemyCarAI : MonoBehaviour {


public float Speed;
public bool Destroy;
/// <summary>
/// Latch so each crash state schedules DisableCar and its effects only once.
/// </summary>
public bool DisableCheck;
public bool MoveAway;
public bool Up;
public bool Down;
public bool Destory_P_Check;
/// <summary>
/// When set together with Destroy, the collider is turned off and CrashEffects runs an extra time.
/// </summary>
public bool Wall;
public bool EnemyCarStart;
public GameObject Hit_Particle;
public GameObject Destroy_Particles;

public GameObject D;
public GameObject Car;

public GameObject GameManager;
public GameObject RampCollider;
/// <summary>
/// 0 veers toward -z, any other value toward +z.
/// </summary>
public int direction;
public GameObject InsPoint;
public GameObject MonsterTruck;

// Use this for initialization
	void Start () 
    {
        Car = GameObject.FindWithTag("Player");
        this.GameManager = GameObject.Find("GameManager");
        EnemyCarStart = true;
	}
	
	// Update is called once per frame
	void Update () {

        if (Time.timeScale == 0)
        {
            return;
        }

        // Objects named "Ramp" or "RampJeep" translate along their local up axis; everything else
        // moves along local back.
        if (gameObject.name == "Ramp" || (gameObject.name == "RampJeep"))
        {
            transform.Translate(Vector3.up * Time.deltaTime * Speed);

        }
        else
        {
            transform.Translate(Vector3.back * Time.deltaTime * Speed);
        }


        if (Destroy == true)
        {


            if (Wall == true)
            {
                gameObject.GetComponent<BoxCollider>().enabled = false;
                DisableCheck = false;
                Wall = false;
                GameManager.GetComponent<GameManager>().CrashEffects();
            }
            

            // Each frame the car rises 1.4 units, pitches at 170 degrees per second and loses 10
            // speed. Example: from 70 it reaches 0 after 7 frames.
            transform.position += new Vector3(0, 1.4f, 0);
            transform.Rotate(Vector3.left * Time.deltaTime * 170);
            Speed = Speed - 10;


            if (direction == 0)
            {
                transform.Rotate(Vector3.up * Time.deltaTime * 80);
                transform.position = transform.position - new Vector3(0, 0, 0.55f);

            }
            else
            {
                transform.Rotate(Vector3.down * Time.deltaTime * 80);
                transform.position = transform.position + new Vector3(0, 0, 0.55f);
            }

            // The car is deactivated after 0.3 s if the player is in Boost, Special_Vehcile or
            // Jump, and after 1 s otherwise.
            if (DisableCheck == false)
            {

                if (Car.GetComponent<Car_Controller>().Boost == true ||
                    Car.GetComponent<Car_Controller>().Special_Vehcile == true ||
                    Car.GetComponent<Car_Controller>().Jump == true)
                {
                    Invoke("DisableCar", 0.3f);
                }
                else
                {
                    Invoke("DisableCar", 1f);
                }

                DisableCheck = true;
                Instantiate(Destroy_Particles, this.gameObject.transform.position, Quaternion.identity);
                GameManager.GetComponent<GameManager>().CrashEffects();
            }
            
            

        }
        else if (MoveAway == true)
        {
            

            // The car drifts 0.15 units per frame sideways while turning at 60 degrees per second.
            // Ramps roll about forward/back instead of yawing.
            if (direction == 0)
            {
                if (gameObject.name == "Ramp" || (gameObject.name == "RampJeep"))
                {
                    transform.Rotate(Vector3.forward * Time.deltaTime * 60);
                }
                else
                {
                transform.Rotate(Vector3.up * Time.deltaTime * 60);
                }
                transform.position = transform.position - new Vector3(0, 0, 0.15f);

            }
            else
            {
                if (gameObject.name == "Ramp" || (gameObject.name == "RampJeep"))
                {
                    transform.Rotate(Vector3.back * Time.deltaTime * 60);
                }
                else
                {
                transform.Rotate(Vector3.down * Time.deltaTime * 60);
                }
                transform.position = transform.position + new Vector3(0, 0, 0.15f);
            }
            Speed = Speed - 2;

            if (DisableCheck == false)
            {
                if (Car.GetComponent<Car_Controller>().Boost == true ||
                    Car.GetComponent<Car_Controller>().Special_Vehcile == true ||
                    Car.GetComponent<Car_Controller>().Jump == true)
                {
                    Invoke("DisableCar", 0.5f);
                }
                else
                {
                    Invoke("DisableCar", 1.3f);
                }

                PlayParticle();
                DisableCheck = true;

                GameManager.GetComponent<GameManager>().CrashEffects();
            }


        }
        else { }

            // This sits outside the state chain, so the push wobble also runs during Destroy or
            // MoveAway.
            if (Up == true)
            {
                transform.Rotate(Vector3.right * Time.deltaTime * 5);
            }
            else if (Down == true)
            {
                transform.Rotate(Vector3.left * Time.deltaTime * 5);
            }
	}

    /// <summary>
    /// Ramps ignore pushes. Under the player's Sheild the car is destroyed. Otherwise it surges to
    /// 70, decays from 1.5 s, pitches up for 0.4 s and down for 0.3 s, and ends the player's
    /// LittleBoost.
    /// </summary>
    public void CarPushed()
    {
        if (gameObject.name != "Ramp" && (gameObject.name != "RampJeep"))
        {

            if (GameObject.FindWithTag("Player").GetComponent<Car_Controller>().Sheild == true)
            {
                Destroy = true;
            }
            else
            {
                Speed = 70;
                Invoke("DecreaseSpeed", 1.5f);
                Up = true;
                PlayParticle();
                Invoke("CarUp", 0.4f);

                GameObject.FindWithTag("Player").GetComponent<Car_Controller>().TurnOff_LittleBoost();
            }
            GameManager.GetComponent<GameManager>().CrashEffects();

        }
    }

    void CarUp()
    {

        Up = false;
        Down = true;
        Invoke("CarDown", 0.3f);


    }
    void CarDown()
    {
        Down = false;
        // Snaps back to level heading after the wobble.
        transform.rotation = Quaternion.Euler(0, 270, 0);
    }

    void PlayParticle()
    {
        Hit_Particle.SetActive(true);
        Invoke("StopParticle", 1f);
    }

    void StopParticle()
    {
        Hit_Particle.SetActive(false);
    }

    public void CarPushedbyCar()
    {

            Speed = 70;
            Invoke("DecreaseSpeed", 0.4f);

        GameManager.GetComponent<GameManager>().CrashEffects();

    }


    /// <summary>
    /// Takes 0.1 off every 0.005 s while Speed is above 50. Example: 70 takes 200 steps.
    /// </summary>
    void DecreaseSpeed()
    {

        if (Speed > 50)
        {
            Speed = Speed - 0.1f;
            Invoke("DecreaseSpeed", 0.005f);
        }

       
    }

    void OnCollisionEnter(Collision OtherBody)
    {

        if (OtherBody.gameObject.tag == "Cars")
        {

            // A ramp piece, or any child of one, destroys the car it hits. It disables its ramp
            // colliders for 0.5 s so the same contact doesn't fire again at once.
            if ((gameObject.name == "Ramp") ||
                (gameObject.name == "RampJeep") ||
                (gameObject.transform.parent.name == "Ramp") ||
                (gameObject.transform.parent.name == "RampJeep"))
            {
                OtherBody.gameObject.GetComponent<EnemyCarAI>().Destroy = true;

                if (gameObject.name == "RampJeep" || (gameObject.transform.parent.name == "RampJeep"))
                {
                    MonsterTruck.GetComponent<BoxCollider>().enabled = false; 
                }

                RampCollider.GetComponent<BoxCollider>().enabled = false;
                Invoke("ColliderChanger", 0.5f);

            }
            else
            {



                // A car already veering away destroys what it hits; otherwise the other car is
                // pushed.
                if (MoveAway == true)
                {
                    OtherBody.gameObject.GetComponent<EnemyCarAI>().Destroy = true;
                }
                else
                {


                    OtherBody.gameObject.GetComponent<EnemyCarAI>().CarPushedbyCar();
                    
                }
            }
                // Speed drops to 50, the floor where DecreaseSpeed stops. Pending decay is
                // cancelled, so the new call only acts if something raises Speed within 0.3 s.
                Speed = 50;
                CancelInvoke("DecreaseSpeed");
                Invoke("DecreaseSpeed", 0.3f);
          

        }

    }

    /// <summary>
    /// Re-enables the collider turned off by the Wall path before deactivating, so the object is
    /// ready for reuse.
    /// </summary>
    void DisableCar()
    {
        DisableCheck = false;
        Destroy = false;
        MoveAway = false;
        gameObject.GetComponent<BoxCollider>().enabled = true;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Undoes the collider switch-off from a ramp collision.
    /// </summary>
    void ColliderChanger()
    {
        if (RampCollider != null)
        {
            
        if (gameObject.name == "RampJeep" || (gameObject.transform.parent.name == "RampJeep"))
        {
            MonsterTruck.GetComponent<BoxCollider>().enabled = true;
        }
        }

        RampCollider.GetComponent<BoxCollider>().enabled = true;

    }
}
