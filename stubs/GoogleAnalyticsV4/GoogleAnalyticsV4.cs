// Stand-in for the Google Analytics v4 plug-in: no hits are sent, the session and each screen
// are printed.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {

	public void StartSession () {
		Host.Print ("[analytics] session started");
	}

	public void LogScreen (string title) {
		Host.Print ("[analytics] screen: " + title);
	}
}
