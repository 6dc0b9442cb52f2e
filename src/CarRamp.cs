/*
 * Handles the player driving into this ramp trigger, which sits under a parent that has its own
 * BoxCollider and Rigidbody. The first player contact puts the car in jump mode with gravity off.
 * It also sets GameManager's StopMovment and StopControl_Jump, turns off the parent's collider and
 * makes the parent kinematic. Check stops this setup from repeating. Any player collider that
 * leaves clears those flags, sets Left and Right, restores the parent and re-arms Check.
 */
using UnityEngine;

public class CarRamp : MonoBehaviour
{

    public GameObject Car;
    public GameObject Model;
    public GameObject GameManager;
    public bool Check;

    // Use this for initialization
    void Start()
    {

        Model = GameObject.FindWithTag("Model");
        GameManager = GameObject.Find("GameManager");
        Check = true;
    }

    // Update is called once per frame
    void Update()
    {

       
    }

    void OnTriggerEnter(Collider OtherBody)
    {



        if (OtherBody.gameObject.tag == "Player" || OtherBody.gameObject.transform.root.tag == "Player")
        {
            // Several colliders under the player root can enter one after another, and only the
            // first one runs the setup.
            if (Check )
            {
                Car = GameObject.FindWithTag("Player");
                Car.GetComponent<Car_Controller>().Jump = true;
                GameManager.GetComponent<GameManager>().StopMovment = true;
                GameManager.GetComponent<GameManager>().StopControl_Jump = true;
                Car.GetComponent<Rigidbody>().useGravity = false;
                Car.GetComponent<Car_Controller>().Jump_Check = false;
               
                gameObject.transform.parent.GetComponent<BoxCollider>().enabled = false;
                gameObject.transform.parent.GetComponent<Rigidbody>().isKinematic = true;

            
              
                Check = false;


            }


            // Every player entry sets the car's height to this trigger's y. Car is looked up only
            // inside the Check branch, so this line relies on an earlier first entry.
            Car.transform.position = new Vector3(Car.transform.position.x, gameObject.transform.position.y, Car.transform.position.z);


        }


    }

    /// <summary>
    /// The player leaving restores movement, both steering flags and the parent's physics.
    /// </summary>
    void OnTriggerExit(Collider OtherBody)
    {
        if (OtherBody.gameObject.tag != "Player" && OtherBody.gameObject.transform.root.tag != "Player")
        {
            return;
        }
        GameManager.GetComponent<GameManager>().StopMovment = false;
        GameManager.GetComponent<GameManager>().StopControl_Jump = false;
        GameManager.GetComponent<GameManager>().Left = true;
        GameManager.GetComponent<GameManager>().Right = true;
        // Re-arming here lets the next entry run the full jump setup again.
        Check = true;
        


       gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
       gameObject.transform.parent.GetComponent<Rigidbody>().isKinematic = false;


    }

    private void ColliderReturn(){

      

    }

    private void Conrtol()
    {
       GameManager.GetComponent<GameManager>().StopControl_Jump = false;
    }

}
