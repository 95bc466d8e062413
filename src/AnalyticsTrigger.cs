using UnityEngine;

public class AnalyticsTrigger : Analytics {

	/** Category of the action.  */
	public string category = "user";

	/** Action made automatically.  */
	public string action = "trigger";

	/** Value for the trigertr action. */
	public long value = 0;

	/** In case that this triggerer should be called only once. */
	public bool once = false;

	/** Label to be added before tre object name. */
	public string preLabel = string.Empty;

	/** Label to be added after tre object name. */
	public string postLabel = string.Empty;

	public bool trackLikeAScreen = true;

	/** The flag indicated if this triggerer was already triggered or not. */
	private bool wasTriggered = false;

	///////////////////////////////////////////////////////////////////////

	void OnTriggerEnter(Collider other) {
		// Only objects tagged Player count; the 3D and 2D callbacks both lead to Enter.
		if ("Player".Equals (other.gameObject.tag) ) {
			Enter ();
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if ("Player".Equals (other.gameObject.tag)) {
			Enter ();
		}
	}

	public void Enter() {
		if (!Application.isEditor) {
			
			// && binds before ||, so this passes every time unless once is set, and then only on
			// the first entry.
			if (once && !wasTriggered || !once ) {
				wasTriggered = true;
					
				googleAnalytics.LogEvent (category, action, preLabel + name + postLabel, value);
				// Also logs a screen named scene::object, e.g. "Level1::Door".
				googleAnalytics.LogScreen (Application.loadedLevelName + "::" + name);
			}
		}
	}
}
