using UnityEngine;

public class JumpStopper : MonoBehaviour {

	public GameObject Jumper;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Jumper stays inactive until LetsOnit is called.
	/// </summary>
	public void LetsOffit()
	{
		Jumper.SetActive (false);
	}

	public void LetsOnit()
	{
		Jumper.SetActive (true);
	}
}
