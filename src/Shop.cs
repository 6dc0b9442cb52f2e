using UnityEngine;

public class Shop : MonoBehaviour {

	// MainMenu.Play_Btn scales the five Cars, places CarList for the selected car and hides the
	// first four CarPrices.
	public GameObject[] Cars;
	public GameObject CarList;
	public GameObject[] CarPrices;
}
