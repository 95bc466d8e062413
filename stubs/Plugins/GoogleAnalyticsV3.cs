// Stand-in for the Google Analytics V3 plug-in: records hits instead of sending them.
using UnityEngine;
using System.Collections.Generic;

public class GoogleAnalyticsV3 : MonoBehaviour {
	// Every hit, in order, e.g. "event: category/action/label/value" or "screen: title".
	public List<string> hits = new List<string>();

	public void LogEvent(string category, string action, string label, long value) {
		Hit("event: " + category + "/" + action + "/" + label + "/" + value);
	}

	public void LogScreen(string title) {
		Hit("screen: " + title);
	}

	void Hit(string hit) {
		hits.Add(hit);
		Debug.Log(hit);
	}
}
