using UnityEngine;

public class AnalyticsTouchs : Analytics {

	/** Category of the action.  */
	public string category = "user";

	/** Action made on the currently object.  */
	public string action = "touch";

	/** Label to be added before tre object name. */
	public string preLabel = "touchs [";

	/** Label to be added after tre object name. */
	public string postLabel = "]";

	/** Result value for action. This may need further configuration. */
	public long value = 0;

	void Update() {
		if (!Application.isEditor && Input.touchCount > 0) {
			string label = preLabel;
			for (int i = 0; i < Input.touchCount; i++) {
				Vector2 position = Input.touches [i].position;
				// Dividing by screen size gives 0..1 coordinates, e.g. (540, 960) on 1080x1920
				// becomes (0.5, 0.5).
				position.x /= Screen.width;
				position.y /= Screen.height;
				// Touches are appended with no separator; one event is logged for every frame a
				// touch is down.
				label += position;
			}
			label += postLabel;

			googleAnalytics.LogEvent (category, action, label, value);
		}
	}

}
