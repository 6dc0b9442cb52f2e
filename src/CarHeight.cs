using UnityEngine;

public class CarHeight : MonoBehaviour {

    public GameObject Car;
	// Use this for initialization
	void Start () {
        Car = GameObject.FindWithTag("Player");

    }
	
	// Update is called once per frame
	void Update () {

        // Copies only the car's height, keeping this object's own x and z.
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, Car.transform.position.y, gameObject.transform.position.z);

    }
}
