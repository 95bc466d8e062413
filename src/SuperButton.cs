using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class SuperButton : Button {
	/// <summary>
	/// Left empty so onClick fires only from OnPointerDown, on press, not again on release. As the
	/// base button does, a press of an inactive or non-interactable button is ignored.
	/// </summary>
	public override void OnPointerClick(PointerEventData eventData) {
	}

	public override void OnPointerDown(PointerEventData eventData) {
		if (onClick != null && IsActive() && IsInteractable()) {
			onClick.Invoke ();
		}
	}
	
	public override void OnPointerUp(PointerEventData eventData) {
	}
	
}
