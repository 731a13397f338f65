/*
 * Shows interactBubble only while the mouse pointer is over this object's collider.
 */
using UnityEngine;

public class HoverInteract : MonoBehaviour {

	public GameObject interactBubble;

	void Start () {
	}

	void Update () {
	}

	void OnMouseEnter() {
		interactBubble.SetActive(true);
	}

	void OnMouseExit() {
		interactBubble.SetActive(false);
	}
}
