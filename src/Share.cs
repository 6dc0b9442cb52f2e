using System;
using UnityEngine;

public class Share : MonoBehaviour {

	// Shares the game by mail, with the store page that MainMenu.RateUs_Btn opens.
	public void CallToShare () {
		Application.OpenURL ("mailto:?subject=" + Uri.EscapeDataString ("A traffic racing game") + "&body=" + Uri.EscapeDataString ("Try it: https://play.google.com/store/apps/details?id=com.example.trafficgame"));
	}
}
