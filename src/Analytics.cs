/*
 * Abstract Unity component base whose subclasses share one public analytics tracker field.
 */
using UnityEngine;

public abstract class Analytics : MonoBehaviour {

	public GoogleAnalyticsV3 googleAnalytics;

}
