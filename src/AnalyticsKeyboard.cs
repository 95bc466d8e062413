using UnityEngine;

public class AnalyticsKeyboard : Analytics {

	/** Category of the action.  */
	public string category = "user";

	/** Action made on the currently object.  */
	public string action = "button";

	/** Label to be added before tre object name. */
	public string preLabel = string.Empty;

	/** Label to be added after tre object name. */
	public string postLabel = string.Empty;

	/** Result value for action. This may need further configuration. */
	public long value = 0;

	void Update() {
		if (!Application.isEditor && Input.anyKeyDown) {
			// inputString holds only characters typed this frame, so keys like Shift or arrows log
			// just preLabel plus postLabel.
			googleAnalytics.LogEvent (category, action, preLabel + Input.inputString + postLabel, value);
		}
	}

}
