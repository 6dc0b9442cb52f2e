/*
 * Shows the time-extension message as a two-step toggle. The first TimeExtention call reads
 * RemainingTime through the object named CheckPoint, shows it, plays a sound and sets Dis_Measured
 * on GameManager. The next call restores the text, resets the counter and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPoint_Extended : MonoBehaviour {


    public Text TimeExtended;
    public GameObject CheckPoint;
    public GameObject GameManager;
    private int Time_E;
    private int CallCount;
    public AudioClip SoundEffect1;

    // Use this for initialization
    void Start()
    {
        CheckPoint = GameObject.Find("CheckPoint");
        TimeExtended = gameObject.GetComponent<Text>();
        GameManager = GameObject.Find("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void TimeExtention()
    {
        // CallCount alternates between 0 and 1, so calls must come in show-then-hide pairs.
        if (CallCount == 0)
        {
            Time_E = (int)CheckPoint.GetComponent<CheckPoint>().GameManager.GetComponent<GameManager>().RemainingTime;
            TimeExtended.text = "Time Extended..\n" + Time_E + " Secs";
            CallCount++;

            gameObject.GetComponent<AudioSource>().PlayOneShot(SoundEffect1);
            GameManager.GetComponent<GameManager>().Dis_Measured = true;

        }

        else
        {

            TimeExtended.text = "CheckPoint";
            CallCount = 0;
            gameObject.SetActive(false); 

        }
    }
}
