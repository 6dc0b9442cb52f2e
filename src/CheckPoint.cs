/*
 * Gives the player more time when the player drives through this checkpoint. An armed entry starts
 * a timed sequence. After 0.12 s the checkpoint moves 1700 units along x. The CE panel shows the
 * granted time at 0.5 s and hides at 2.5 s. After 2 s CheckPoint_Check arms the trigger again. The
 * time grant runs on every player entry: the integer part of TimePeriod.value picks a new
 * RemainingTime, and TimePeriod.value is then set to 35.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPoint : MonoBehaviour
{
    /// <summary>
    /// Guards the one-time effects of an entry. An entry clears it and ActiveMe sets it again 2 s
    /// later, so repeat contacts in that window skip the move, the panel and the sound.
    /// </summary>
    private bool CheckPoint_Check;

    public GameObject Car;
    public GameObject GameManager;

    public GameObject CE;
    public int[] T;

    public AudioClip Sound;



    // Use this for initialization
    void Start()
    {

        Car = GameObject.FindWithTag("Player");

        GameManager = GameObject.Find("GameManager");
        CheckPoint_Check = true;

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider OtherObject)
    {

        if (OtherObject.gameObject.tag == "Player")
        {
            if (CheckPoint_Check)
            {
                
                // MoveForward and ActiveMe are invoked by name, so renaming either method stops
                // the move or the re-arm without any compile error.
                Invoke("MoveForward", 0.12f);

                Invoke("ActiveMe",2f);
                
                // TimeExtention ends by deactivating CE, so every armed entry switches it back on
                // here.
                CE.SetActive(true);
                // CE shows the time granted below, then hides itself 2 s later.
                CE.GetComponent<CheckPoint_Extended>().Invoke("TimeExtention", 0.5f);
                CE.GetComponent<CheckPoint_Extended>().Invoke("TimeExtention", 2.5f);

                gameObject.GetComponent<AudioSource>().PlayOneShot(Sound);

                Car.GetComponent<Car_Controller>().Alive = true;



                CheckPoint_Check = false;

            }


            // This check is outside the CheckPoint_Check gate. The float is cut toward zero first,
            // so 19.8 becomes 19 and uses the table, while 20.0 gets a flat 35. A second entry
            // soon after finds TimePeriod.value already at 35 and is granted 35 again.
            if ((int)GameManager.GetComponent<GameManager>().TimePeriod.value > 19)
            {
                GameManager.GetComponent<GameManager>().RemainingTime =  35;
                GameManager.GetComponent<GameManager>().TimePeriod.value = 35 ;
            }

            else if ((int)GameManager.GetComponent<GameManager>().TimePeriod.value <= 19 && (int)GameManager.GetComponent<GameManager>().TimePeriod.value > 0)
            {

                // Maps 1–19 to a grant that falls as less time is left. For example, 19 gives 34,
                // 15 and 14 give 30, 12 to 10 give 26, and 3, 2 and 1 give 23. Every case also
                // sets TimePeriod.value back to 35.
                switch ((int)GameManager.GetComponent<GameManager>().TimePeriod.value)
                {
                   

                    case 19:
                        GameManager.GetComponent<GameManager>().RemainingTime = 34;
                        GameManager.GetComponent<GameManager>().TimePeriod.value = 35 ;
                        break;

                    case 18:
                        GameManager.GetComponent<GameManager>().RemainingTime = 33;
                        GameManager.GetComponent<GameManager>().TimePeriod.value = 35 ;

                        break;

                    case 17:
                        GameManager.GetComponent<GameManager>().RemainingTime = 32;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;
                        break;

                    case 16:
                        GameManager.GetComponent<GameManager>().RemainingTime = 31;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;
                        break;

                    case 15:
                        GameManager.GetComponent<GameManager>().RemainingTime = 30;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;
                        break;

                    case 14:
                        GameManager.GetComponent<GameManager>().RemainingTime = 30;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;
                        break;


                    case 13:
                        GameManager.GetComponent<GameManager>().RemainingTime = 29;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;
                        break;

                    // The grant drops by three here: 13 gives 29, but 12 gives 26.
                    case 12:
                        GameManager.GetComponent<GameManager>().RemainingTime = 26;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;
                        break;

                    case 11:
                        GameManager.GetComponent<GameManager>().RemainingTime = 26;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;
                        break;


                    case 10:
                        GameManager.GetComponent<GameManager>().RemainingTime = 26;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;

                        break;


                    case 9:
                        GameManager.GetComponent<GameManager>().RemainingTime = 25;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;
         
                        break;


                    case 8:
                        GameManager.GetComponent<GameManager>().RemainingTime = 25;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;

                        break;


                    case 7:
                        GameManager.GetComponent<GameManager>().RemainingTime = 25;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;

                        break;

                    case 6:
                        GameManager.GetComponent<GameManager>().RemainingTime = 24;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;

                        break;


                    case 5:
                        GameManager.GetComponent<GameManager>().RemainingTime = 24;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;

                        break;

                    case 4:
                        GameManager.GetComponent<GameManager>().RemainingTime = 24;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;

                        break;


                    case 3:
                        GameManager.GetComponent<GameManager>().RemainingTime = 23;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;

                        break;


                    case 2:
                        GameManager.GetComponent<GameManager>().RemainingTime = 23;
                        GameManager.GetComponent<GameManager>().TimePeriod.value =  35;
                        break;


                    case 1:
                        GameManager.GetComponent<GameManager>().RemainingTime = 23;
                        GameManager.GetComponent<GameManager>().TimePeriod.value = 35 ;


                        break;

               


                }
            }


            else
            {
                // This branch is reached when the cut value is 0 or below; both 0.7 and -0.4
                // become 0.
                print("I Tried");

                // The grant of 18 here is lower than any entry in the table.
                GameManager.GetComponent<GameManager>().RemainingTime = 18;
                GameManager.GetComponent<GameManager>().TimePeriod.value = 35;



            }

        }

    }

    private void MoveForward()
    {
        // Moves this same checkpoint 1700 units along world x, so once ActiveMe re-arms it the one
        // object works again further on.
        gameObject.transform.position = gameObject.transform.position + new Vector3(1700, 0, 0);
    }

    private void ActiveMe()
    {
        // Runs 2 s after an entry, well after MoveForward at 0.12 s.
        CheckPoint_Check = true;
    }

    
}
