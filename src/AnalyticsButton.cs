/*
 * A UI button that, outside the editor, logs each pointer click and each submit as a user event
 * labelled with the object's name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AnalyticsButton : Button {

	public GoogleAnalyticsV3 googleAnalytics;

	public override void OnPointerClick (PointerEventData eventData) {
		base.OnPointerClick (eventData);
		// Editor sessions are skipped so play-testing sends no events.
		if (!Application.isEditor) {
			googleAnalytics.LogEvent ("user", "ui_button, onClick", name, 0);
		}
	}

	public override void OnSubmit (BaseEventData eventData) {
		base.OnSubmit (eventData);
		if (!Application.isEditor) {
			googleAnalytics.LogEvent ("user", "ui_button, submit", name, 0);
		}
	}

}
