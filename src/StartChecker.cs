/*
 * Counts app starts in PlayerPrefs, fires one event on the first start and another on later
 * starts, and logs the earlier count outside the editor; setting checkNow runs Check on the next
 * Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class StartChecker : Analytics {
	public Button.ButtonClickedEvent first;
	public Button.ButtonClickedEvent other;

	public bool checkNow;

	public long value;

	public string category = "user";
	public string action = "start_count";
	public string preLabel = string.Empty;
	public string postLabel = string.Empty;

	public void Check () {
		int start = PlayerPrefs.GetInt ("START_COUNT", 0);

		PlayerPrefs.SetInt ("START_COUNT", start + 1);

		// start is the count before this run, so 0 means the first launch.
		if (start == 0) {
			first.Invoke ();
		} else {
			other.Invoke ();
		}

		if (!Application.isEditor) {
			// On the fourth start the label is preLabel + "3" + postLabel.
			googleAnalytics.LogEvent (category, action, preLabel + start + postLabel, value);
		}
	}
	void Update () {
		if (checkNow) {
			// Cleared first so that one set flag runs exactly one check.
			checkNow = false;
			Check (); 
		}
	}
}
