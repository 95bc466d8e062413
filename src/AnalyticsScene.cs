/*
 * On start outside the editor, logs the scene name as a screen.
 */
using UnityEngine;

public class AnalyticsScene : Analytics {

	void Start() {
		if (!Application.isEditor) {
			googleAnalytics.LogScreen (Application.loadedLevelName);
			FB.Init(null, null, null);
		}
	}

}
