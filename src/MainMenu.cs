/*
 * Runs the main menu scene. Start restores the coin count and the sound and music toggles from
 * PlayerPrefs, and may swap the menu for a rating popup. Update watches the Escape key, and public
 * button handlers switch panels, open store pages, toggle audio, show ads and load the game scene.
 * Sound and Music prefs use 0 for on and 1 for off, and each On/Off icon pair is kept in step with
 * its pref.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	private bool AdCheck = true;
	private bool adscheck = true;
	public GameObject Shop_Menu;
	public GameObject Car;
	public GameObject LoadingScreen;
	public GameObject Menu;
	public GameObject Share;
	public GameObject MusicObject;
	public GameObject ShopBG;
	public GameObject CarElements;
	//Rate Us
	public GameObject RateUsPopUp;

	public GameObject[] Cars;
	private int GamesPlayed,HighScore,DistanceCovered,Coins,SelectedCar;
	public Text C;
	//AdMob
	public GameObject Ads;
	public GameObject GAV4;
	//Sound
	public GameObject SoundOn,SoundOff,MusicOn,MusicOff;

	//Exit
	public GameObject ExitPopup;
	//Sound
	public AudioClip ButtonClick;

	// Use this for initialization
	void Start () {

		// Keeps the display from dimming or sleeping while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Find returns null when no object has that name, and each later use checks for null, so
		// the menu still runs without the ad or analytics objects.
		Ads = GameObject.Find ("Admob");
		GAV4 = GameObject.Find ("GAv4");
		PlayerPrefs.SetInt ("WVideo", 0);
		Coins = PlayerPrefs.GetInt ("Coins",0);
		C.text = Coins.ToString ();
		if (GAV4 != null) {
			GAV4.GetComponent<GoogleAnalyticsV4> ().StartSession ();
			GAV4.GetComponent<GoogleAnalyticsV4> ().LogScreen ("Game Started.... Main Menu");
		}

		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
			SoundOn.SetActive (true);
			SoundOff.SetActive (false);
		}
		else if(PlayerPrefs.GetInt ("Sound", 0) == 1)
		{
			SoundOn.SetActive (false);
			SoundOff.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Music", 0) == 0) {
			MusicOn.SetActive (true);
			MusicOff.SetActive (false);
		}
		else if(PlayerPrefs.GetInt ("Music", 0) == 1)
		{
			MusicOn.SetActive (false);
			MusicOff.SetActive (true);
		}
		// A Music value of 1 means off, so the menu music is stopped right at start.
		if (PlayerPrefs.GetInt ("Music", 0) == 1) {
			MusicObject.GetComponent<AudioSource> ().Stop ();
		}

		//Rate Us
		if (PlayerPrefs.GetInt ("CallRateUs") >= 3) {
			// Once the stored count is three or more, the menu is hidden behind the rating popup.
			// The count then resets to 0, so the popup returns only after the count climbs back to
			// three.
			Menu.SetActive (false);
			RateUsPopUp.SetActive (true);
			PlayerPrefs.SetInt ("CallRateUs", 0);
		}
	}

	// Update is called once per frame
	void Update () {
		// Escape, which is the Android back button, opens the exit popup rather than quitting
		// straight away.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Exit ();
		}
		SelectedCar = PlayerPrefs.GetInt ("Car_Selected");

	}
	public void Start_Btn()
	{
		// Shop visuals are hidden and the loading screen is shown before LoadLevel loads the scene
		// at build index 1.
		ShopBG.SetActive (false);
		CarElements.SetActive (false);
		LoadingScreen.SetActive (true);
		if (Ads != null) {
			Ads.GetComponent<GoogleMobileAdsImplement> ().ShowInterstitial ();
			Ads.GetComponent<GoogleMobileAdsImplement> ().HideBanner ();
		}
		Application.LoadLevel (1);
	}
	public void Play_Btn()
	{
		Menu.SetActive (false);
		Car.SetActive (false);
		Shop_Menu.SetActive (true);
		Btn_ClickSound ();
		// Resets the scale of the Shop's first five cars, so its Cars array must hold at least
		// five.
		for (int i = 0; i < 5; i++) {
			gameObject.GetComponent<Shop> ().Cars [i].transform.localScale = new Vector3 (22, 22, 22);
		}
		// Offsets CarList for the selected car only when that car is unlocked. For example, if car
		// 3 is selected but Car3Unlocked is not 1, the list falls through to x = 0, the same
		// position as car 1.
		if (PlayerPrefs.GetInt ("Car_Selected") == 2 && PlayerPrefs.GetInt ("Car2Unlocked") == 1) {
			gameObject.GetComponent<Shop> ().CarList.transform.localPosition = new Vector3 (250, 0, 0);
		}
		else if (PlayerPrefs.GetInt ("Car_Selected") == 3 && PlayerPrefs.GetInt ("Car3Unlocked") == 1) {
			gameObject.GetComponent<Shop> ().CarList.transform.localPosition = new Vector3 (-250, 0, 0);
		}
		else if (PlayerPrefs.GetInt ("Car_Selected") == 4 && PlayerPrefs.GetInt ("Car4Unlocked") == 1) {
			gameObject.GetComponent<Shop> ().CarList.transform.localPosition = new Vector3 (500, 0, 0);
		}
		else if (PlayerPrefs.GetInt ("Car_Selected") == 5 && PlayerPrefs.GetInt ("Car5Unlocked") == 1) {
			gameObject.GetComponent<Shop>().CarList.transform.localPosition = new Vector3 (-500, 0, 0);
		}
		else {
			gameObject.GetComponent<Shop> ().CarList.transform.localPosition = new Vector3 (0, 0, 0);
		}
			
		// Hides the first four price objects, so the Shop's CarPrices array must hold at least
		// four.
		for (int i = 0; i < 4; i++) {
			gameObject.GetComponent<Shop> ().CarPrices [i].SetActive (false);
		}
	}

	public void RateUs_Btn()
	{
		Btn_ClickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.trafficgame");
	}

	public void MoreGames_Btn()
	{	
		Btn_ClickSound ();
		Application.OpenURL ("http://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	public void Share_Btn()
	{
		Btn_ClickSound ();
		gameObject.GetComponent<Share> ().CallToShare ();
	}

	public void Btn_ClickSound()
	{
		// Plays the click at quarter volume only when Sound is 0, and BacktoNormal restores full
		// volume 0.2 s later. With sound off, nothing plays and the volume is left unchanged.
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
			gameObject.GetComponent<AudioSource> ().volume = .25f;
			gameObject.GetComponent<AudioSource> ().PlayOneShot (ButtonClick);
			Invoke ("BacktoNormal", .2f);
		}
	}
	void BacktoNormal()
	{
		gameObject.GetComponent<AudioSource> ().volume = 1;
	}

	public void Fb_Btn()
	{
	}

	public void Sound_Btn()
	{
		// GetInt defaults to 0 here, as in Start, so a missing Sound key counts as on and the
		// first press turns it off.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			SoundOn.SetActive (false);
			SoundOff.SetActive (true);
			PlayerPrefs.SetInt ("Sound", 1);
		}
		else if(PlayerPrefs.GetInt ("Sound") == 1)
		{
			SoundOn.SetActive (true);
			SoundOff.SetActive (false);
			PlayerPrefs.SetInt ("Sound", 0);
		}
	}

	public void Music_Btn()
	{
		// Works like Sound_Btn, but it also stops or restarts the music source right away.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			MusicOn.SetActive (false);
			MusicOff.SetActive (true);
			MusicObject.GetComponent<AudioSource> ().Stop ();
			PlayerPrefs.SetInt ("Music", 1);
		}
		else if(PlayerPrefs.GetInt ("Music") == 1)
		{
			MusicOn.SetActive (true);
			MusicOff.SetActive (false);
			MusicObject.GetComponent<AudioSource> ().Play ();
			PlayerPrefs.SetInt ("Music", 0);
		}
	}

	public void Exit()
	{
		// Opens the confirmation popup. Only Yes_btn actually quits, and Close_Exit dismisses the
		// popup.
		ExitPopup.SetActive (true);
		if (Ads != null) {
			Ads.GetComponent<GoogleMobileAdsImplement> ().Show_Heyzapp ();
		}
	}

	public void Yes_btn()
	{
		Application.Quit ();
	}
	public void Close_Exit()
	{
		adscheck = true;
		AdCheck = true;
		ExitPopup.SetActive (false);
	}

	public void Game1()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.othergame1");
	}

	public void Game2()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.othergame2");
	}

	public void Game3()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.othergame3");
	}

	//RateUs
	public void Yes_RU_PopUp()
	{
		// Opens the store page for rating, then closes the popup and returns to the main menu.
		Btn_ClickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.trafficgame");
		RateUsPopUp.SetActive (false);
		Menu.SetActive (true);
	}
	public void No_RU_PopUp()
	{
		Btn_ClickSound ();
		RateUsPopUp.SetActive (false);
		Menu.SetActive (true);
	}
}
