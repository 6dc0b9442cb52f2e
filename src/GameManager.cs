/*
 * Runs one lane-based driving round. Start finds the scene objects, loads the saved coin total and
 * starts several self-renewing Invoke chains: the engine sound, the GO message and countdown,
 * enemy spawns, coin drops and the pick-up cycle. Each frame, Update turns the car's distance to
 * the checkpoint into the slider and text values, and slides the car toward
 * PlayerPositions[Pos_num] while the Left or Right flag is set. The button handlers change Pos_num
 * and the flags that Update reads. The CountTime coroutine drains RemainingTime and marks the car
 * not alive once time runs out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// CallBoost uses index 0, SheildOrMagnet uses index 1 or 2, and JeepOrRamp uses index 3 or 4,
	/// so at least five entries are needed.
	/// </summary>
	public GameObject[] PickUps;
	/// <summary>
	/// EnemyCall draws Random.Range(0,40), an index from 0 to 39, so this array needs at least 40
	/// entries.
	/// </summary>
	public GameObject[] EnemyCars;
	/// <summary>
	/// Every random lane draw uses an upper bound of 5, so at least five spawn points are needed.
	/// </summary>
	public GameObject[] SpawnPoints;
	/// <summary>
	/// These are the lane targets, indexed by Pos_num, which the handlers keep between 0 and 4.
	/// </summary>
	public GameObject[] PlayerPositions;
	public GameObject[] PickUp_Positions;

	public GameObject Car;
	public GameObject Road1, Road2,Roadname;
	public GameObject Model;
	public GameObject Destroyer;
	public GameObject MonsterJeep;
	public GameObject CarGreen;
	public GameObject Coins;
	public GameObject CarPosition;
	public GameObject CheckPoint;



	public bool StopMovment, TimeCheck,TimeSound_Check,Dis_Measured;

	public bool CheckHit;

	public bool Left=false,Right=false; 
	public bool LeftBackStraight=false,RightBackStraight=false;
	public bool LB_Click=false,RB_Click=false; 

	public bool BackLeft=false,BackRight=false;
	public bool BL_Pressed=false,BR_Pressed=false;

	public  bool Call_Left=false,Call_Right=false;
	public bool RCheck,LCheck;

	public bool LilBoostCheck,StopControl_Jump;
	public bool LR_Check,ML_Check,MR_Check;
	public bool GameOverCheck;


	public Transform RotationofCar;
	public Transform StartPosition;


	public float Pos_Num = 0;

	public float DistanceCovered;
	/// <summary>
	/// This is the clock in seconds. CountTime subtracts 0.12 per tick, and TimePeriod mirrors the
	/// value.
	/// </summary>
	public float RemainingTime = 35.0f;
	public float DistanceC;

	/// <summary>
	/// Pos_num starts at 2, the middle of lanes 0 to 4. BoostCalled steps through 1, 2, 3 and back
	/// to 1 in CallBoost.
	/// </summary>
	public int Pos_num =2,BoostCalled =1 , Cnum = 3;

	
	private GameObject EnemyCar;
	/// <summary>
	/// This is the lane of the last spawned enemy. EnemyCall draws again when the new lane matches
	/// it, so two spawns in a row never share a lane.
	/// </summary>
	public int num;
	private Transform DefaultPos;


	public Text DistanceText,DistanceText_Shadow , TimeText,TimeText_Shadow,TotalCoinText,TotalDistanceCovered,TotalDistanceCovered_Shadow, Msg ,Msg_Shadow ;

	public Slider Distance, TimePeriod;


	public AudioClip[] Crash, Horns;
	public AudioClip MonsterTruck_Sound, RemainingTimeSound, StartEngineSound, Sound;
    /// <summary>
    /// TDV adds 1690 for each checkpoint passed and TDI is the progress toward the current one. The
    /// shown total TDC is (TDV + TDI) / 3.
    /// </summary>
    public int NumCoins,TDC,TDV,TDI;


	public GameObject GamePlay, PausePopUp, GameOverPopup ,Pausebtn , StopWatch , HurryUpMsg;
	public GameObject Button_Left, Button_Right;
    public GameObject Ads;
    public GameObject GAV4;

    // Use this for initialization
    
    void Start () {

        // Keeps the screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Ads = GameObject.Find("Admob");
        GAV4 = GameObject.Find("GAv4");
        //If analytic is not on always check
        if (GAV4 != null){

            GAV4.GetComponent<GoogleAnalyticsV4>().StartSession();
            GAV4.GetComponent<GoogleAnalyticsV4>().LogScreen("Game Started.... Main Menu");
        }
        
        // Loading Objects 

        Destroyer = GameObject.Find ("Destroyer");

		// Model and CarGreen both take the first object tagged "Model". Update looks Model up
		// again every frame.
		Model = GameObject.FindWithTag ("Model");
		CarGreen = GameObject.FindWithTag ("Model");

		Car = GameObject.FindWithTag ("Player");
		RotationofCar = Car.transform;
		StartPosition =Car.transform;
		
		DefaultPos = CarPosition.transform; 
	

		// The first enemy spawns after 0.5 s. From then on, EnemyCall keeps scheduling itself.
		Invoke("EnemyCall", 0.5f);

		// These flags start true, so the first press of either button acts and the first
		// checkpoint pass is counted.
		Call_Left = true;
		Call_Right=true;
		LilBoostCheck = true;
		LR_Check = true;
		MR_Check = true;
		ML_Check = true;
		CheckHit = true;
		Dis_Measured = true;

		// CountTime reads BarText[1], so the TimePeriod slider needs at least two Text children.
		BarText = TimePeriod.GetComponentsInChildren<Text> ();
		Bar = TimePeriod.GetComponentsInChildren<Image> ();



	    // The saved coin total defaults to 0 on a first run.
	    NumCoins = PlayerPrefs.GetInt("Coins",0);
	    TotalCoinText.text = NumCoins.ToString();


			CheckPoint = GameObject.Find ("CheckPoint");


   
			// This is the starting gap to the checkpoint. Update counts a shrinking gap as
			// progress.
			DistanceC = Vector3.Distance (Car.transform.position,  CheckPoint.transform.position);


			// GoMsg follows 1.5 s later and CountDown 2.5 s later, so the controls and clock
			// appear after the engine sound.
			EngineSound ();
			Invoke("Coins_Distributor",1.8f);

			Invoke("CallBoost",5f);

			if (Ads != null) {
				Ads.GetComponent<GoogleMobileAdsImplement> ().HideBanner ();
			}

	}


	// Update is called once per frame


	void Update () {


		// PauseBtn sets timeScale to 0. While it stays there, no movement or UI update happens.
		if (Time.timeScale == 0) {

			return;
		}


		DistanceCovered = Vector3.Distance (Car.transform.position,  CheckPoint.transform.position);
	
	
		// For example, a gap of 1600 gives a slider value of 90 and TDI of 90. With TDV at 0, TDC
		// is 90 / 3 = 30, shown as "30 m".
		if (DistanceCovered <= DistanceC) {
			DistanceC = DistanceCovered;
			Distance.value = 1690 - DistanceC;
			TDI =(int) Distance.value;
			TDC = TDV + TDI ;
            TDC = TDC / 3;
			TotalDistanceCovered.text = TDC.ToString () +" m";
				TotalDistanceCovered_Shadow.text= TotalDistanceCovered.text;
			
		}
		 else 
		 {
				// A growing gap means the checkpoint was passed. The flag is cleared so the 1690
				// is added only once while it stays false.
				if (Dis_Measured) 
				{
					TDV = TDV + 1690;
					Dis_Measured =false;
				}
				
				// Resets the reference gap so that the next frame compares against the new
				// distance.
				DistanceC =  Vector3.Distance (Car.transform.position,  CheckPoint.transform.position);
			 	Distance.value = 0;
		}


				if (CheckHit) {
			
			CheckHit = false;

		}


		int Dis = (int)DistanceC;

        // Game units are shown divided by 3, so a gap of 300 reads "100 m".
        Dis = Dis / 3;


		DistanceText.text = Dis.ToString () +" m";
		DistanceText_Shadow.text= DistanceText.text;

		// Lane changes move 18 units per second, independent of frame rate.
		float Speed = 18.0f * Time.deltaTime;


		if (!StopMovment) {

			Model = GameObject.FindWithTag ("Model");

			// While Left is set, the code tilts the model until the rotation's y component reaches
			// -0.04 and moves the car to the target lane. Once the car is within 0.1 units and the
			// left button is still held, it steps one more lane left.
			if (Left) {
				if (Model.transform.localRotation.y >-0.04f) {
					Model.transform.Rotate (Vector3.down * Time.deltaTime * 55);
				}

				LCheck = true;
				if (Vector3.Distance (Car.transform.position, PlayerPositions [Pos_num].transform.position) > 0.1f) {
					Car.transform.position = Vector3.MoveTowards (Car.transform.position, PlayerPositions [Pos_num].transform.position, Speed);

				} 
				else
				{
						if (BL_Pressed) {
							if (Car.GetComponent<Car_Controller> ().NotLanded) {


								// While NotLanded is set, left steps stop at lane 1. On the ground
								// they can reach lane 0.
								if (Pos_num > 1) {// 1 because we are never going to reach pos 0 so whatever we do.

									Pos_num--;
									Left = true;

								}

							} else if (Pos_num > 0) {

								Pos_num--;
								Left = true;
							}


						} else {
							Left = false;

						}
				}



			// A small boost fires when the speed is at least 62 and RO1 and RO2 are both set and
			// share a name. Clearing RO1, RO2 and LilBoostCheck keeps it from firing again while
			// the check flag stays false. The right-hand branch uses 60 instead.
			if ((Car.GetComponent<Car_Controller> ().Speed >= 62)  && Car.GetComponent<Car_Controller> ().RO1 != null && Car.GetComponent<Car_Controller> ().RO2 != null && Car.GetComponent<Car_Controller> ().RO1.name == Car.GetComponent<Car_Controller> ().RO2.name && LilBoostCheck) {
					Car.GetComponent<Car_Controller> ().LittleBoost = true;
					Car.GetComponent<Car_Controller> ().RO1 = null;
					Car.GetComponent<Car_Controller> ().RO2 = null;
					LilBoostCheck = false;
				}
			
			
			}else if (LCheck) {

				// After a left move ends, LCheck eases CarPosition back by 0.06 in z per frame and
				// turns the model back toward 0, until z is 0.06 or less.
				if (CarPosition.transform.position.z > 0.06f) {

					if (CarPosition.transform.position.z >= 0) {
						CarPosition.transform.position -= new Vector3 (0, 0, 0.06f);

					}

					if (Model.transform.localRotation.y < 0.0f) {

						Model.transform.Rotate (Vector3.up * Time.deltaTime * 55);
					}
				} else {
					LCheck = false;
				}
			}

			if (Right) {


				if (Model.transform.localRotation.y < 0.04f) {
					Model.transform.Rotate (Vector3.up * Time.deltaTime * 55);
				}


				if (Vector3.Distance (Car.transform.position, PlayerPositions [Pos_num].transform.position) > 0.1f) {
					Car.transform.position = Vector3.MoveTowards (Car.transform.position, PlayerPositions [Pos_num].transform.position, Speed);

				}
				else
				{

					if (BR_Pressed) {

						if (Car.GetComponent<Car_Controller> ().NotLanded) {

							// While NotLanded is set, right steps stop at lane 3. On the ground
							// they can reach lane 4.
							if (Pos_num < 3) {

								Pos_num++;
								Right = true;
							}

						} else if (Pos_num < 4) {

							Pos_num++;
							Right = true;
						}

					} else {
						Right = false;

					}
				}

				if ((Car.GetComponent<Car_Controller> ().Speed >= 60)  && Car.GetComponent<Car_Controller> ().RO1 != null && Car.GetComponent<Car_Controller> ().RO2 != null && Car.GetComponent<Car_Controller> ().RO1.name == Car.GetComponent<Car_Controller> ().RO2.name && LilBoostCheck) {

				
					Car.GetComponent<Car_Controller> ().LittleBoost = true;
					Car.GetComponent<Car_Controller> ().RO1 = null;
					Car.GetComponent<Car_Controller> ().RO2 = null;
					LilBoostCheck = false;
				}
			}else if (RCheck) {

				// This mirrors the LCheck ease-back. CarPosition z rises by 0.06 per frame until
				// it is no longer negative.
				if (CarPosition.transform.position.z < 0) {

					if (CarPosition.transform.position.z < 0.06f) {
						CarPosition.transform.position += new Vector3 (0, 0, 0.06f);
					}

					if (Model.transform.localRotation.y > 0.0f) {
						
						Model.transform.Rotate (Vector3.down * Time.deltaTime * 55 );
					}
				} else {
					RCheck = false;
				}

			}







			// ML_Check is false while the left button is held, which shifts CarPosition z up to 1
			// in steps of 0.1. The right button shifts it down to -1. If both buttons are held,
			// left wins.
			if (!ML_Check) {

				if (CarPosition.transform.position.z < 1) {
					CarPosition.transform.position += new Vector3 (0, 0, 0.1f);

				}

			} else if (!MR_Check) {

				if (CarPosition.transform.position.z > -1) {
					CarPosition.transform.position -= new Vector3 (0, 0, 0.1f);
				}
			
			} 
		}


		// This runs even when StopMovment is set, so the car always keeps converging on its lane
		// target.
		Car.transform.position = Vector3.MoveTowards (Car.transform.position, PlayerPositions [Pos_num].transform.position, Speed);

		// Below 8 s, the stopwatch pulses. The font size grows by 1 per frame from 20 to 28, then
		// TimeCheck flips it to shrink back to 20.
		if (Car.GetComponent<Car_Controller> ().Speed >= 0.01f) {
			if (TimePeriod.value < 8) {
				
				if (BarText [0].fontSize < 28 && !TimeCheck) {

					StopWatch.transform.localScale += new Vector3 (0.02f, 0.02f, 0);
					BarText [0].fontSize += 1;



				} else {

					TimeCheck = true;
				}

				if ((BarText [0].fontSize > 20) && TimeCheck) {

					StopWatch.transform.localScale -= new Vector3 (0.02f, 0.02f, 0);
					BarText [0].fontSize -= 1;




				} else {

					TimeCheck = false;
				}

			}
		}
	}
		
	void EngineSound () {
		gameObject.GetComponent<AudioSource>().PlayOneShot(StartEngineSound);
		// These delays count from the engine sound, so GO shows at 1.5 s and the clock starts at
		// 2.5 s.
		Invoke ("GoMsg", 1.5f);
		Invoke ("CountDown", 2.5f); 

				


	}

	void GoMsg () {


		gameObject.GetComponent<AudioSource>().PlayOneShot(Sound);
		Msg.text = "GO..";
		Msg_Shadow.text = "GO..";



	}

	/// <summary>
	/// Enables the pause and lane buttons, then starts the clock and hides the GO text.
	/// </summary>
	void CountDown () {

		Pausebtn.SetActive (true);
		Button_Left.SetActive (true);
		Button_Right.SetActive (true);
		StartCoroutine (CountTime ());
		Msg.enabled = false;
		Msg_Shadow.enabled = false;

	}

	private Text[] BarText;
	private Image[] Bar;
	// Time counter

	IEnumerator CountTime () {
		
		// Each tick waits 0.1 s and subtracts 0.12, so the starting 35 s lasts roughly 29 s of
		// play or a bit more.
		yield return new WaitForSeconds (0.1f);

		

		// The value is truncated before the subtraction and truncation goes toward zero. A
		// RemainingTime of -0.5 still reads 0, so the clock keeps running until the value reaches
		// -1 or below.
		int RemainingSeconds = (int)RemainingTime;

		if (RemainingSeconds >= 0) {
			RemainingTime = RemainingTime - 0.12f;
			TimePeriod.value = RemainingTime;

			if (TimePeriod.value < 8) {
				
				// GameOverCheck is cleared while time remains, so the out-of-time branch can set
				// Alive once.
				GameOverCheck = false;
				Bar [0].color = Color.red;
				// The warning sound and HurryUpMsg play once per entry below 8 s, and Stop_HM
				// hides the message 2.5 s later.
				if (!TimeSound_Check) {

					HurryUpMsg.SetActive (true);
					gameObject.GetComponent<AudioSource> ().PlayOneShot (RemainingTimeSound);
					TimeSound_Check = true;
					Invoke ("Stop_HM", 2.5f);
				}

			}
			else 
			{
				// Above 8 s, the stopwatch visuals reset. If the warning had played, everything
				// playing on this AudioSource is stopped.
				HurryUpMsg.SetActive (false);

				BarText [0].fontSize = 20;
				BarText [1].fontSize = 20;
				StopWatch.transform.localScale = new Vector3(0.6f,0.6f,0.6f);

				Bar [0].color = Color.yellow;

				if (TimeSound_Check) {
					gameObject.GetComponent<AudioSource> ().Stop ();
					TimeSound_Check = false;


				}
			}

		    TimeText.text = RemainingSeconds.ToString () + " s";
		    TimeText_Shadow.text = TimeText.text;
			}
		else 
		{ 
			if (!GameOverCheck) 
			{
				// When time runs out, the car is flagged as not alive, once.
				Car.GetComponent<Car_Controller> ().Alive = false;
				GameOverCheck = true;

			}
		}


		// The next tick is scheduled only while the car's speed is at least 0.01. Otherwise this
		// clock chain ends.
		if (Car.GetComponent<Car_Controller> ().Speed >= 0.01f) {
			if (TimePeriod.value < 8) {
	

				if (BarText [0].fontSize < 28 && !TimeCheck) {
				
					StopWatch.transform.localScale += new Vector3 (0.02f, 0.02f, 0);
					BarText [0].fontSize += 1;
					// BarText[1] follows BarText[0], so both labels pulse together.
					BarText [1].fontSize = BarText [0].fontSize;



				} else {

					TimeCheck = true;
				}

				if ((BarText [0].fontSize > 20)&& TimeCheck) {

					StopWatch.transform.localScale -= new Vector3 (0.02f, 0.02f, 0);
					BarText [0].fontSize -= 1;
					BarText [1].fontSize = BarText [0].fontSize;




				} else {

					TimeCheck = false;
				}

			}

			StartCoroutine (CountTime ());
		}
		
	}

	void Stop_HM (){

				HurryUpMsg.SetActive (false);
	}

	void StopGame(){

		print ("Stop Game");
		GameOverPopup.SetActive (true);

	}
		








	/// <summary>
	/// Steps one lane left, stopping at lane 0. The LB_Click latch sets both click flags until
	/// StopMovement clears them.
	/// </summary>
	public void moveLeft () {

		if (Pos_num > 0) {
			Pos_num--;
			Left = true;

		}
		if (!LB_Click) {
			
			Right = false;
			Left = true;

			RB_Click = true;

			LB_Click = true;


		}
	}

	/// <summary>
	/// Steps one lane right, stopping at lane 4, and sets the same shared click latch as moveLeft.
	/// </summary>
	public void moveRight () {


		if (Pos_num < 4) {
			Pos_num++;
			Right = true;

		}
		if (!RB_Click) {
			
			Left = false;
			Right = true;
			RB_Click = true;
			LB_Click = true;


		}
	}

	public void CloseLeft () {

		RightBackStraight = true;
		// StopMovement runs 0.45 s later and clears both straighten flags and the click latch.
		Invoke ("StopMovement", 0.45f);

	}

	public void CloseRight () {


		LeftBackStraight = true;
		Invoke ("StopMovement", 0.45f);

	}


	public void StopMovement() {
		LeftBackStraight = false;
		RightBackStraight = false;
		// On the ground, the model is set back to face 270 degrees about y. While Jump is set,
		// only the local x angle is changed.
		if (!Car.GetComponent<Car_Controller> ().Jump) {
		Model.transform.rotation = Quaternion.Euler (0, 270, 0);
		}
		else if(Car.GetComponent<Car_Controller> ().Jump){
			Model.transform.localEulerAngles = new Vector3 (Car.transform.rotation.x, 0, 0);
		}
		RB_Click = false;
		LB_Click = false;
	}



	/// <summary>
	/// The road segment the Destroyer touched jumps 329.92 units ahead of the other segment, with y
	/// and z set to 0. For example, with Road2 at x 329.92, hitting Road01 moves Road1 to x 659.84.
	/// </summary>
	public void MakePatch () {
		
		if(Destroyer.GetComponent<CarDestroyer>().OtherBody.name == "Road01"){
			Road1.transform.position = new Vector3 (Road2.transform.position.x +329.92f , 0 , 0);
		}
		else if(Destroyer.GetComponent<CarDestroyer>().OtherBody.name == "Road02"){
			Road2.transform.position = new Vector3 (Road1.transform.position.x +329.92f , 0 , 0);
		}

	}



	public void PauseBtn () {

		// Setting timeScale to 0 also holds back scaled-time Invoke calls and WaitForSeconds, so
		// the spawn chains and clock stop too.
		Time.timeScale = 0;
		GamePlay.SetActive (false);
		PausePopUp.SetActive (true);
        if (Ads != null)
        {
            Ads.GetComponent<GoogleMobileAdsImplement>().Show_Heyzapp();
        }
	}




	public void EnemyCall ()
    {
			
			// The enemy index is 0 to 39 and the lane is 0 to 4.
			EnemyCar = EnemyCars[Random.Range(0,40)];
			int Lane = Random.Range(0,5);






			// A draw is rejected and retried through Invoke with no delay when any of these is
			// true: it is RampJeep during a special vehicle, the enemy is already active in the
			// scene, the car is slower than 60, or the lane repeats.
			if (Car.GetComponent<Car_Controller> ().Special_Vehcile && EnemyCar.name == "RampJeep") {
				EnemyCar.SetActive (false);
				Invoke ("EnemyCall", 0);
				return;
			}

			if (GameObject.Find(EnemyCar.name) != null ) {
				
				Invoke ("EnemyCall", 0);
				return;
			}

			if (Car.GetComponent<Car_Controller> ().Speed < 60) {
				Invoke ("EnemyCall", 0);
				return;
			}

			if (num == Lane){

				Invoke ("EnemyCall", 0);
				return;
			}


			EnemyCar.SetActive (true);
			EnemyCar.GetComponent<EnemyCarAI> ().EnemyCarStart = true;


			if (EnemyCar.name == "Ramp" || EnemyCar.name == "RampJeep") {

				// Ramps get an x rotation of 270 and are raised 3 units. Other enemies only face
				// 270 degrees about y.
				EnemyCar.transform.rotation = Quaternion.Euler (270, 270, 0);
			} else {
				EnemyCar.transform.rotation = Quaternion.Euler (0, 270, 0);
			}

			EnemyCar.transform.position = SpawnPoints [Lane].transform.position;

			if (EnemyCar.name == "Ramp" || EnemyCar.name == "RampJeep") {

				EnemyCar.transform.position += new Vector3(0,3,0);
			}

			num = Lane;

			EnemyCar.GetComponent<EnemyCarAI> ().Speed = 50;


			// The next spawn comes after 0.4 s during a boost, jump or special vehicle, and after
			// 1.2 s otherwise.
			if (Car.GetComponent<Car_Controller> ().Boost) {
			
				Invoke ("EnemyCall", 0.4f);

			} else if (Car.GetComponent<Car_Controller> ().Jump) {

				Invoke ("EnemyCall", 0.4f);

			} else if (Car.GetComponent<Car_Controller> ().Special_Vehcile) {
				
				Invoke ("EnemyCall", 0.4f);

			} else {

				Invoke ("EnemyCall", 1.2f);
			}


		}

		public void CallRamp()
		{

			// Reactivates the enemy most recently drawn by EnemyCall.
			EnemyCar.SetActive (true);
		}

	public void ActiveMonterTruck ()
		{
			
			gameObject.GetComponent<AudioSource>().PlayOneShot(MonsterTruck_Sound);
				MonsterJeep.SetActive (true);
				CarGreen.SetActive (false);

		}




	public void ButtonLeftPressed () {

		// Input is ignored while StopControl_Jump is set. Call_Left limits each press to one
		// moveLeft, and further steps come from Update reading BL_Pressed.
		if (!StopControl_Jump) {

			BL_Pressed = true;

			if (Call_Left) {
				moveLeft ();
				Call_Left = false;
				LR_Check = false;
				ML_Check = false;
			}
		}
	}

	public void ButtonLeftReleased () {

		// Re-arms the button and starts the LCheck ease-back in Update.
		BL_Pressed = false;
		Call_Left = true;
		LCheck = true;
		LR_Check = true;
		ML_Check = true;

	}

	public void ButtonRightPressed () {


		if (!StopControl_Jump) {

			BR_Pressed = true;

			if (Call_Right) {
				moveRight ();
				Call_Right = false;
				MR_Check =false;
			}
		}
	}

	public void ButtonRightReleased () {

		BR_Pressed = false;
		Call_Right = true;
		RCheck = true;
		LR_Check = true;
		MR_Check =true;


	}





	public void Coins_Distributor() {
		

		// The coin is placed in a random lane, 1.5 units above the spawn point.
		GameObject Coin = Instantiate (Coins ,SpawnPoints [Random.Range(0,5)].transform.position , Quaternion.identity);
		Coin.transform.position += new Vector3 (0, 1.5f, 0);

		// The chain continues only while the speed is above 50. The next coin comes after 2 s
		// during a boost, 3 s during a jump or special vehicle, and 4.5 s otherwise.
		if (Car.GetComponent<Car_Controller> ().Speed >  50) {
			if (Car.GetComponent<Car_Controller> ().Boost) {
			
			Invoke ("Coins_Distributor", 2f);

			} else if (Car.GetComponent<Car_Controller> ().Jump) {

				Invoke ("Coins_Distributor", 3f);

			} else if (Car.GetComponent<Car_Controller> ().Special_Vehcile) {

				Invoke ("Coins_Distributor", 3f);

			} else {

				Invoke ("Coins_Distributor" , 4.5f);

			}

		} 
	}




		// PickUp Spawner

		public void CallBoost () {

		// PickUps[0] is placed only if it is not already active, because Find skips inactive
		// objects.
		if (GameObject.Find(PickUps[0].name) == null) {
	
			PickUps [0].SetActive (true);
			PickUps [0].transform.position = SpawnPoints [Random.Range (0, 5)].transform.position;
			PickUps [0].transform.position += new Vector3(0,3,0);
		}

			// BoostCalled runs a cycle: first JeepOrRamp, then SheildOrMagnet, then CallBoost
			// again. DelayinFunction always fires 0.5 s before the next spawn.
			if (BoostCalled == 1) {
				Invoke ("DelayinFunction", 7f);
				Invoke ("JeepOrRamp", 7.5f);
				BoostCalled++;

			} else if (BoostCalled == 2) {

				Invoke ("DelayinFunction", 6f);
				Invoke ("SheildOrMagnet", 6.5f);
				BoostCalled++;

			} else if (BoostCalled == 3) {
				Invoke ("DelayinFunction", 7f);
				Invoke ("CallBoost", 7.5f);
				BoostCalled = 1;
			}
		}

		public void JeepOrRamp () {

		// Picks index 3 or 4 and spawns it in lane 1 to 4, never lane 0.
		GameObject CarGameObject = PickUps [Random.Range (3, 5)];

		if (GameObject.Find (CarGameObject.name) == null) {

			CarGameObject.SetActive (true);

			CarGameObject.GetComponent<EnemyCarAI> ().Speed = 55.5f;
			CarGameObject.transform.rotation = Quaternion.Euler (270, 270, 0);
			CarGameObject.transform.position = SpawnPoints [Random.Range(1,5)].transform.position;
			CarGameObject.transform.position += new Vector3 (0, 3, 0);
			CarGameObject.GetComponent<JumpStopper> ().LetsOnit ();

		}
			Invoke ("DelayinFunction", 6f);
			Invoke ("CallBoost", 6.5f);


		}
		public void SheildOrMagnet () {
		
		// Picks index 1 or 2 and spawns it in any lane.
		GameObject PickUpGameObject = PickUps [Random.Range(1,3)];

		if (GameObject.Find (PickUpGameObject.name) == null) {

			PickUpGameObject.SetActive (true);

			PickUpGameObject.transform.position = SpawnPoints [Random.Range(0,5)].transform.position;
			PickUpGameObject.transform.position += new Vector3 (0, 3, 0);

		}
			Invoke ("DelayinFunction", 9.5f);
			Invoke ("CallBoost", 10f);
		}


		public void DelayinFunction () {

			// Drops every pending EnemyCall and restarts the chain after 1 s, which leaves a gap
			// in enemy spawns around each pick-up.
			CancelInvoke ("EnemyCall");
			Invoke ("EnemyCall", 1f);
		}







		public void CountCoins () {

			// Each coin is saved under "Coins" at once; NumCoins is the on-screen total seeded
			// from "Coins".
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 1);

			// This keeps the on-screen count in step with the saved value.
			NumCoins =  NumCoins + 1;
			TotalCoinText.text = NumCoins.ToString ();


	}
	// Car _sound for crash

	public void CrashEffects () {
		
		// Plays Crash[0] or Crash[1]. A coin toss then may add one of Horns[0] to Horns[2].
		gameObject.GetComponent<AudioSource>().PlayOneShot(Crash[Random.Range(0,2)]);
		int HornToss = Random.Range (0, 2);

		if (HornToss == 0) {
		
				gameObject.GetComponent<AudioSource>().PlayOneShot(Horns[Random.Range(0,3)]);
		}

	}
}
