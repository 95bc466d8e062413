/*
 * Holds just a public tracker reference and defines no behaviour itself.
 */
using UnityEngine;

public class GoogleAnalyticsStarter : MonoBehaviour {

	public GoogleAnalyticsV3 googleAnalytics;

}
