/*
 * Moves the player car forward every frame at a Speed that power-up flags raise and that otherwise
 * decays back toward cruising speed. Power-ups are public booleans set from outside; Boost can
 * also be set by BoostItUp after three pickups. The first frame a flag is seen, its _Check latch
 * is set, timers are scheduled with Invoke, and a TurnOff_ method later clears both and hides the
 * effects. While Jump, Special_Vehcile, Boost or Shield_Power runs, Sheild is held true, which
 * EnemyCarAI reads to decide whether a pushed car is destroyed. Once Alive is false, the car
 * coasts to zero, gameplay UI is hidden and GameOver is scheduled.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class Car_Controller : MonoBehaviour {

public GameObject Hit;
public bool Alive;
public GameObject Ray1;
public GameObject Ray2;
/// <summary>
/// Cars seen by the side raycasts from Ray1 and Ray2; CarHit treats equal names as one car beside
/// both sensors.
/// </summary>
public GameObject RO1;
public GameObject RO2;
/// <summary>
/// Units per second moved along the local back axis.
/// </summary>
public float Speed;
/// <summary>
/// Target that IncreaseSpeed restores Speed to after a slowdown.
/// </summary>
public float StartingSpeed;
public bool Jump;
public bool Special_Vehcile;
public bool Boost;
public bool LittleBoost;
public bool CoinsMagnet;
public bool Shield_Power;

/// <summary>
/// Jump pitch phases run in order: MoveUp (climb), MoveDown (tilt down), then StopDownRotation
/// (level out).
/// </summary>
public bool MoveUp;
public bool MoveDown;
public bool StopDownRotation;

public GameObject Model;
public GameObject LittleBoostBar;
public GameObject BoostBar;
public GameObject GamePlay_Pause;
public GameObject GamePlay_Left;
public GameObject GamePlay_Right;
public GameObject QuitGameGUI;
public GameObject Ads;

public bool IsJumping;
public bool NotLanded;
public bool Jump_Check;
public bool Special_Vehcile_Check;
public bool Boost_Check;
public bool CoinsMagnet_Check;
public bool Shield_Power_Check;

/// <summary>
/// Toggle state for WarningSV's blinking between MonsterJeep and CarGreen.
/// </summary>
public bool WCheck;

public GameObject Boost_P;
public GameObject Magnet_P;
public GameObject Sheild_P;

public bool Sheild;
public bool Jump_Check_Collision;
public GameObject Cam;

public GameObject Disbg1;
public GameObject Disbg2;
public GameObject Disbg3;

public GameObject GameManager;

public Transform ModelPos;

public GameObject Sparkles_Yellow;
public GameObject Sparkles_Green;
public GameObject Sparkles_Purple;
public GameObject Sparkles_Blue;


/// <summary>
/// Pickups counted toward a Boost; it is reset to 0 on the third, so it stays between 0 and 2
/// between calls.
/// </summary>
public int Boost_No;
public GameObject[] Boost_img;

public GameObject[] Cars;


public Slider ComboBar_s;
public Slider BoostBar_s;
public int LilB_Bar;
public int B_bar;

public GameObject HighSpeed;
public AudioClip Sound;
public AudioClip Boost_Sound;

public bool LilBoostCheck;
public GameObject LBoost_P;

public bool Adcheck;

public Text BoostMsg;
public Text BoostMsg_Shadow;

public bool RateUsCheck;
public bool AdsCheck;

// Use this for initialization
	
	void Awake()
	{
		
		// A stored value of 1 to 5 activates Cars[value - 1]; any other value activates no model,
		// including the default 0 when the key is missing.
		switch(PlayerPrefs.GetInt("Car_Selected"))        
     	{
		
		case 1:
		Cars[0].SetActive(true);
		break;
		
		case 2:
		Cars[1].SetActive(true);
		break;
		
		case 3:
		Cars[2].SetActive(true);
		break;
		
		case 4:
		Cars[3].SetActive(true);
		break;
		
		case 5:
		Cars[4].SetActive(true);
		break;		     
        
       	}
		
	}
	
	void Start () {

        Ads = GameObject.Find("Admob");
        this.GameManager = GameObject.Find("GameManager");
        Alive = true;
        
		// Start speed is fixed at 65 and copied so IncreaseSpeed returns to it.
		Speed = 65;
        StartingSpeed = Speed;

        MoveUp = true;
        // True makes the first WarningSV call hide MonsterJeep and show CarGreen.
        WCheck = true;

        Jump_Check_Collision = true;
        Model = GameObject.FindWithTag("Model");
        ModelPos = Model.transform;

        // FindWithTag only finds active objects, so the little-boost effect must start active; it
        // is hidden here until LittleBoost shows it.
        LBoost_P = GameObject.FindWithTag("lilBoost");
        LBoost_P.SetActive(false);

        // The ad object may be absent from the scene, so every use of Ads is null-checked.
        if (Ads != null)
        {
            Ads.GetComponent<GoogleMobileAdsImplement>().HideBanner();
        }

	}
	
	// Update is called once per frame
	void Update () {

        // Skips all movement while paused.
        if (Time.timeScale == 0)
        {
            return;
        }

        if (Alive == true)
        {
            if (Jump == true || Special_Vehcile == true || Boost == true || Shield_Power == true || CoinsMagnet == true || LittleBoost == true)
            {



                // Each step here adds a fixed amount per frame, not scaled by deltaTime. Example:
                // from 65, +1.5 per frame passes 80 on the step from 80 to 81.5, then stops.
                if (Jump == true)
                {
                    if (Speed <= 80)
                    {
                        Speed = Speed + 1.5f;
                    }

                    if (Cam.GetComponent<MotionBlur>().blurAmount < 0.45f)
                    {
                        Cam.GetComponent<MotionBlur>().blurAmount = Cam.GetComponent<MotionBlur>().blurAmount + 0.01f;
                    }

                    // First frame of a jump: gravity is turned off so the car can climb, NotLanded
                    // clears after 2.7 s, and TurnOff_Jump ends everything after 7 s.
                    if (Jump_Check == false)
                    {
                        IsJumping = true;
                        GetComponent<AudioSource>().PlayOneShot(Boost_Sound);
                        GetComponent<Rigidbody>().useGravity = false;
                        Invoke("CallLanded", 2.7f);
                        Invoke("TurnOff_Jump", 7f);
                        Jump_Check = true;
                    }

                    HighSpeed.SetActive(true);


                    // The car pitches up at 20 degrees per second until its height passes 7, then
                    // MoveDownCall switches it to the descent phase.
                    if (MoveUp == true)
                    {
                        if (transform.position.y <= 7)
                        {
                            transform.Rotate(Vector3.right * Time.deltaTime * 20);
                        }
                        else
                        {
                            Invoke("MoveDownCall", 0.1f);
                        }
                    }
                    else if (MoveDown == true)
                    {

                        // localRotation.x is the quaternion component, not an angle in degrees;
                        // tilting down stops once it falls below -0.1.
                        if ((transform.localRotation.x >= -0.1f) && (StopDownRotation == false))
                        {
                            transform.Rotate(Vector3.left * Time.deltaTime * 25);
                        }
                    }

                    // Set by RotateCar: the car pitches back at 150 degrees per second until the
                    // quaternion x reaches zero, then snaps to the level heading (0, -90, 0) that
                    // TurnOff_Jump also uses.
                    if (StopDownRotation == true)
                    {
                        if (transform.localRotation.x <= 0f)
                        {
                            transform.Rotate(Vector3.right * Time.deltaTime * 150);
                        }
                        else
                        {
                            StopDownRotation = false;
                            transform.rotation = Quaternion.Euler(0, -90, 0);
                        }
                    }
                    Sheild = true;


                }


                if (Special_Vehcile == true)
                {
                    if (Speed <= 80)
                    {
                        Speed = Speed + 0.1f;
                    }

                    if (Cam.GetComponent<MotionBlur>().blurAmount < 0.45f)
                    {
                        Cam.GetComponent<MotionBlur>().blurAmount = Cam.GetComponent<MotionBlur>().blurAmount + 0.01f;
                    }

                    HighSpeed.SetActive(true);



                    // The vehicle lasts 8 s; WarningSV starts its blinking 1 s before the end.
                    if (Special_Vehcile_Check == false)
                    {
                        Invoke("TurnOff_SpecialVehcile", 8f);
                        Invoke("WarningSV", 7f);
                        Special_Vehcile_Check = true;
                    }

                    Sheild = true;



                }

                if (Boost == true)
                {


                    // Boost has the highest cap and blur. On the first frame the bar fills to 200
                    // and drains by one every 0.19 s. TurnOff_Boost runs at 8 s, after about 42
                    // ticks.
                    if (Speed <= 90)
                    {
                        Speed = Speed + 0.15f;
                    }

                    if (Cam.GetComponent<MotionBlur>().blurAmount < 0.5f)
                    {
                        Cam.GetComponent<MotionBlur>().blurAmount = Cam.GetComponent<MotionBlur>().blurAmount + 0.01f;
                    }
                    BoostBar.SetActive(true);

                    if (Boost_Check == false)
                    {
                        BoostBar_s.value = 200;
                        GetComponent<AudioSource>().PlayOneShot(Boost_Sound);
                        StartCoroutine(WaitforBoostStop());
                        Invoke("TurnOff_Boost", 8f);
                        Boost_Check = true;
                    }

                    Sheild = true;
                    Boost_P.SetActive(true);

                }

                if (LittleBoost == true)
                {
                    if (Speed <= 80)
                    {
                        Speed = Speed + 0.15f;
                    }

                    if (Cam.GetComponent<MotionBlur>().blurAmount < 0.35f)
                    {
                        Cam.GetComponent<MotionBlur>().blurAmount = Cam.GetComponent<MotionBlur>().blurAmount + 0.01f;
                    }

                    LittleBoostBar.SetActive(true);

                    // The combo bar starts at 35 and drops by one every 0.13 s, so it empties in
                    // about 4.55 s, before the 5 s TurnOff_LittleBoost. LittleBoost never sets
                    // Sheild, so pushed cars are not destroyed during it.
                    if (LilBoostCheck == false)
                    {

                        GetComponent<AudioSource>().PlayOneShot(Sound);
                        ComboBar_s.value = 35;


                        StartCoroutine(ComboStop());
                        Invoke("TurnOff_LittleBoost", 5f);
                        LilBoostCheck = true;
                    }

                    LBoost_P.SetActive(true);

                }


                // Shield power ramps only to about 70 and lasts 8 s.
                if (Shield_Power == true)
                {
                    if (Speed <= 70)
                    {
                        Speed = Speed + 0.1f;
                    }

                    if (Shield_Power_Check == false)
                    {
                        Invoke("TurnOff_Sheild", 8f);
                        Shield_Power_Check = true;
                    }

                    Sheild = true;
                    Sheild_P.SetActive(true);
                }

                if (CoinsMagnet == true)
                {
                    if (CoinsMagnet_Check == false)
                    {
                        Invoke("TurnOff_CoinsMagnet", 8f);
                        CoinsMagnet_Check = true;
                    }
                    Magnet_P.SetActive(true);
                }




            }
            else
            {
                // Without power-ups, speed decays 1 per frame while above 66. Example: 81.5 steps
                // down to 66.5, then to 65.5, and stops there.
                if (Speed > 66)
                {
                    Speed = Speed - 1f;
                }

                // Blur falls 0.1 per frame until it is at or below 0.01.
                if (Cam.GetComponent<MotionBlur>().blurAmount > 0.01f)
                {
                    Cam.GetComponent<MotionBlur>().blurAmount = Cam.GetComponent<MotionBlur>().blurAmount - 0.1f;
                }

                if (LittleBoost == false)
                {
                    RaycastHit hit;
                    // Each ray is cast 10 units along world +X. A hit tagged "Cars" is stored and
                    // any other hit clears the slot; a miss leaves the previous value in place.
                    if (Physics.Raycast(Ray1.transform.position, Vector3.right, out hit, 10))
                    {
                        if (hit.collider.gameObject != null)
                        {
                            if (hit.collider.gameObject.tag == "Cars")
                            {
                                RO1 = hit.collider.gameObject;
                            }
                            else
                            {
                                RO1 = null;
                            }


                        }
                    }

                    RaycastHit hit2;
                    if (Physics.Raycast(Ray2.transform.position, Vector3.right, out hit2, 10))
                    {
                        if (hit2.collider.gameObject != null)
                        {
                            if (hit2.collider.gameObject.tag == "Cars")
                            {
                                RO2 = hit2.collider.gameObject;
                            }
                            else
                            {
                                RO2 = null;
                            }

                        }
                    }
                }

            }



            transform.Translate(Vector3.back * Time.deltaTime * (Speed));
        }
        else
        {
            // After death the car coasts, losing 1 speed per frame.
            if (Speed > 1)
            {
                Speed = Speed - 1f;
                transform.Translate(Vector3.back * Time.deltaTime * Speed);

            }
            else
            {
                // This branch runs every frame once stopped, so GameOver is scheduled again and
                // again; AdsCheck inside it limits the ad call to one.
                if (GameObject.Find("Canvas"))
                {
                    Invoke("GameOver", 1.5f);
                }
                Disbg1.SetActive(false);
                Disbg2.SetActive(false);
                Disbg3.SetActive(false);
                GamePlay_Left.SetActive(false);
                GamePlay_Right.SetActive(false);
                GamePlay_Pause.SetActive(false);


                Speed = 0;
                
                // The rate-us counter in PlayerPrefs is raised once per death.
                if (RateUsCheck == false)
                {
                    PlayerPrefs.SetInt("CallRateUs", PlayerPrefs.GetInt("CallRateUs", 0) + 1);
                    RateUsCheck = true;
                }
            }
        }
    }

    void CallLanded()
    {
        NotLanded = false;
    }

    /// <summary>
    /// Shows the quit screen on every call; the interstitial is requested only once.
    /// </summary>
    void GameOver()
    {
        QuitGameGUI.SetActive(true);
        
        if (AdsCheck == false)
        {
            if (Ads != null)
            {
                Ads.GetComponent<GoogleMobileAdsImplement>().Show_Heyzapp();
            }

            AdsCheck = true;
        }
    }

    /// <summary>
    /// Ends the climb, enables the BoxCollider and starts RotateCar, which restores gravity before
    /// leveling out.
    /// </summary>
    public void MoveDownCall()
    {
        MoveUp = false;
        MoveDown = true;
            GetComponent<BoxCollider>().enabled = true;
            StartCoroutine(RotateCar());
    }

    public IEnumerator StopCar()
    {

        yield return new WaitForSeconds(1f);

       

    }
    /// <summary>
    /// Restores gravity to this body and sets the global Physics.gravity, which affects every
    /// rigidbody in the scene. After a short wait it hands over from tilting down to leveling out.
    /// </summary>
    IEnumerator RotateCar()
    {
        yield return new WaitForSeconds(0.001f);
        GetComponent<Rigidbody>().useGravity = true;
        Physics.gravity = new Vector3(0, -10, 0);
        yield return new WaitForSeconds(0.015f);
        
        
        MoveDown = false;
        StopDownRotation = true;
    }

    void StopRigidBody()
    {
    }

    /// <summary>
    /// With no power-up active and one same-named car beside both sensors, speed drops by 0.5 every
    /// 0.01 s until it reaches 50, then IncreaseSpeed restores it. Example: 65 takes 30 steps to
    /// reach 50. With any power-up active, it only restores speed.
    /// </summary>
    public void CarHit()
    {
        if (
            Jump == false &&
            Special_Vehcile == false &&
            Boost == false &&
            Shield_Power == false &&
            CoinsMagnet == false &&
            LittleBoost == false
            )
        {



            if ((RO1 != null) && (RO2 != null))
            {
                if (RO1.name == RO2.name)
                {
                    if (Speed > 50)
                    {
                        Speed = Speed - 0.5f;
                        Invoke("CarHit", 0.01f);
                    }
                    else if (Speed <= 50)
                    {
                        Invoke("IncreaseSpeed", 0.5f);
                    }


                }
            }
        }
        else
        {
            IncreaseSpeed();
        }
    }

    /// <summary>
    /// Adds 0.5 every 0.0125 s until StartingSpeed is reached. Example: 50 to 65 takes 30 steps.
    /// </summary>
    void IncreaseSpeed()
    {
        if (StartingSpeed > Speed)
        {
            Speed = Speed + 0.5f;
            Invoke("IncreaseSpeed", 0.0125f);
        }

    }


    void TurnOff_Sheild()
    {
        Sheild = false;
        Shield_Power_Check = false;
        Shield_Power = false;
        Sheild_P.SetActive(false);
    }

    void TurnOff_Boost()
    {
        // StopAllCoroutines stops every coroutine on this component, including ComboStop and
        // RotateCar, not only the boost drain.
        StopAllCoroutines();
        Sheild = false;
        Boost = false;
        Boost_Check = false;

        Boost_P.SetActive(false);
        BoostBar.SetActive(false);
    }

    /// <summary>
    /// Public so EnemyCarAI.CarPushed can end a little boost when a car is pushed. It also clears
    /// both ray targets and tells GameManager through its LilBoostCheck flag.
    /// </summary>
    public void TurnOff_LittleBoost()
    {
        StopAllCoroutines();
        LittleBoost = false;
        LilBoostCheck = false;
        LBoost_P.SetActive(false);
        RO1 = null;
        RO2 = null;
        LittleBoostBar.SetActive(false);
        GameManager.GetComponent<GameManager>().LilBoostCheck = true;
    }

    void TurnOff_CoinsMagnet()
    {
        CoinsMagnet = false;
        CoinsMagnet_Check = false;
        Magnet_P.SetActive(false);
    }

    /// <summary>
    /// Restores MoveUp so the next jump starts with a climb, and snaps the car back to its level
    /// heading.
    /// </summary>
    public void TurnOff_Jump()
    {
        Sheild = false;
        Jump = false;
        Jump_Check = false;
        MoveUp = true;
        StopDownRotation = false;
        HighSpeed.SetActive(false);
        IsJumping = false;
        transform.rotation = Quaternion.Euler(0, -90, 0);

    }
    /// <summary>
    /// Flips MonsterJeep and CarGreen every 0.3 s while Special_Vehcile stays on. Example: started
    /// at 7 s, it runs at 7.0, 7.3, 7.6 and 7.9; at 8.2 the flag is off, so CarGreen is left
    /// showing.
    /// </summary>
    void WarningSV()
    {
        if (WCheck == true)
        {
            GameManager.GetComponent<GameManager>().MonsterJeep.SetActive(false);
            GameManager.GetComponent<GameManager>().CarGreen.SetActive(true);
            WCheck = false;
        }
        else
        {
            GameManager.GetComponent<GameManager>().MonsterJeep.SetActive(true);
            GameManager.GetComponent<GameManager>().CarGreen.SetActive(false);
            WCheck = true;
        }


        if (Special_Vehcile == true)
        {
            Invoke("WarningSV", 0.3f);
        }
        else
        {
            GameManager.GetComponent<GameManager>().MonsterJeep.SetActive(false);
            GameManager.GetComponent<GameManager>().CarGreen.SetActive(true);
        }

    }

    public void TurnOff_SpecialVehcile()
    {
        Sheild = false;
        Special_Vehcile = false;
        Special_Vehcile_Check  = false;

        HighSpeed.SetActive(false);

        MoveDown = false;



        
    }

    void StopSparkle()
    {
        Sparkles_Yellow.SetActive(false);
        Sparkles_Green.SetActive(false);
        Sparkles_Purple.SetActive(false);
        Sparkles_Blue.SetActive(false);
    }

    /// <summary>
    /// Pickups 1 and 2 show "Need 2 More..." and "Need 1 More..." and light Boost_img[0] and
    /// Boost_img[1]. The third lights Boost_img[2], starts Boost, resets the count and hides all
    /// three icons after 1.5 s. Every call hides the message 2 s later.
    /// </summary>
    public void BoostItUp()
    {
        Boost_No++;
        
        if (Boost_No <= 2)
        {
            BoostMsg.gameObject.SetActive(true);
            BoostMsg.text = "Need " + (3 - Boost_No) + " More...";
            BoostMsg_Shadow.text = BoostMsg.text;
        }
        Boost_img[Boost_No - 1].SetActive(true);
        if (Boost_No == 3)
        {
            Boost = true;
            Boost_No = 0;
            Invoke("StopBoostUp", 1.5f);
            
        }

        Invoke("StopMsg", 2f);
    }

    void StopMsg()
    {
        BoostMsg.gameObject.SetActive(false);
    }

    void StopBoostUp()
    {
        Boost_img[0].SetActive(false);
        Boost_img[1].SetActive(false);
        Boost_img[2].SetActive(false);
    }

    /// <summary>
    /// Repeats by starting a new copy of itself after each tick; TurnOff_Boost ends the chain with
    /// StopAllCoroutines.
    /// </summary>
    IEnumerator WaitforBoostStop()
    {
        yield return new WaitForSeconds(0.19f);
        BoostBar_s.value = BoostBar_s.value - 1;
        if (BoostBar_s.value >= 0)
        {
        StartCoroutine(WaitforBoostStop());
        }
    }

    /// <summary>
    /// Same self-restarting tick as the boost drain, every 0.13 s for the combo bar.
    /// </summary>
    IEnumerator ComboStop()
    {
        yield return new WaitForSeconds(0.13f);
        ComboBar_s.value = ComboBar_s.value - 1;

        if (ComboBar_s.value >= 0)
        {
            StartCoroutine(ComboStop());

        }
    }
}
