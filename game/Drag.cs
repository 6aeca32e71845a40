using UnityEngine;

public class Drag : MonoBehaviour {
    public Border border;

	// Change this value to set the size of the border. You can make this
	// public/whatever if you don't anticipate creating too many draggable
	// components.
	[System.Serializable]
	public class Border {
		public float minX, maxX, minY, maxY;
	}

	/* This is a vector3 that represents the position of the cursor at the 
	 * most recent OnMouseDrag call. */
	private  Vector3 lastMousePosition;

	/* The OnMouseDown function is called when the user has pressed the mouse
	 * button while over the GUIElement or Collider. */
	void OnMouseDown () {
        print("Tocado");
		// This stores the new lastMousePosition as our cursor does not get
		// up until we stop dragging the block.
		lastMousePosition = GetClampedMousePosition();
	}

	Vector3 GetClampedMousePosition (){
        print("Tocado2");
		// This returns mousePosition (for some reason, Input.mousePosition is a
		// Vector3 and not a Vector2) clamped between 0 and the width and height of the screen.
		Vector3 clampedMousePosition = Input.mousePosition;
		clampedMousePosition.x = Mathf.Clamp(clampedMousePosition.x, 0, Screen.width);
		clampedMousePosition.y = Mathf.Clamp(clampedMousePosition.y, 0, Screen.height);
		return clampedMousePosition;
	}

	/* The OnMouseDrag function is called every frame while the user holds
	 * down the mouse button that was pressed in OnMouseDown. */
	void OnMouseDrag () {
        print("Tocado3");
		/* This calculates the distance between the mouse at the last mouse drag
		 * and the current position (the distance we want to move by). */
		Vector3 distance = GetClampedMousePosition() - lastMousePosition;
		distance = Camera.main.ScreenToWorldPoint(distance) - Camera.main.ScreenToWorldPoint(Vector3.zero);
		// Grab the position of the block we are dragging
        transform.position += distance;
		Vector3 pos = transform.position;

		pos.x = Mathf.Clamp(pos.x, border.minX, border.maxX);
		pos.y = Mathf.Clamp(pos.y, border.minY, border.maxY);

        // Save the position back to our transform
        transform.position = pos;

		// Save this mouse position for next time
		lastMousePosition = GetClampedMousePosition();
	}
}
