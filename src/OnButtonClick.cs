using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class OnButtonClick : MonoBehaviour {

	public KeyCode key;

	private Button button;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(key)) {
			if (button.onClick != null) {
				// Invokes the listeners directly, whether or not the button is interactable.
				button.onClick.Invoke ();
			}
		}
	}
}
