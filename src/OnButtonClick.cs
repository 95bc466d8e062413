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
			if (button.onClick != null && button.IsActive() && button.IsInteractable()) {
				// Invokes the listeners directly, as a press of the active, interactable button would.
				button.onClick.Invoke ();
			}
		}
	}
}
