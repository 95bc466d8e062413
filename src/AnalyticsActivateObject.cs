using UnityEngine;

/// <summary>
/// Logs under the object's name plus action, e.g. "Door.SetActive", with label "enable"; nothing is
/// logged while playing in the editor.
/// </summary>
public class AnalyticsActivateObject : Analytics {

	/** Category of the action.  */
	public string category = "GameObject";

	/** Action made on the currently object.  */
	public string action = "SetActive";

	/** Label to be added before tre object name. */
	public string preLabel = string.Empty;

	/** Label to be added after tre object name. */
	public string postLabel = string.Empty;

	/** Result value for action. This may need further configuration. */
	public long value = 0;

	public virtual void OnEnable() {
		if (!Application.isEditor) {
			googleAnalytics.LogEvent (category, name + "." + action, "enable", value);
		}
	}

	/// <summary>
	/// Mirrors OnEnable with the label "disable".
	/// </summary>
	public virtual void OnDisable() {
		if (!Application.isEditor) {
			googleAnalytics.LogEvent (category, name + "." + action, "disable", value);
		}
	}

}
