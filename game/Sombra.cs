/*
 * Holds a shadow flat under a target. Each frame it zeroes the rotation's x, y and z, sets
 * position y and z from the y and z fields (2.1 by default), and copies x from Obj. When Player is
 * set, the shadow's x scale also follows Obj2's x scale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Sombra : MonoBehaviour
{
	public float z;
	public float y;
	public bool Player;
	public GameObject Obj2;
	public GameObject Obj;

	public Sombra ()
	{
		z = 2.1f;
		y = 2.1f;
	}

	// Update is called once per frame
	public void  Update (){

		if (Player) {

			// The width depends on facing: an Obj2 x scale of 1 gives 3.3, and a mirrored scale of
			// -1 gives 1.3.
			Vector3 localScale = transform.localScale;
			localScale.x = 2.3f + Obj2.transform.localScale.x;
			transform.localScale = localScale;
		}

		Quaternion rotation = transform.rotation;
		// After x, y and z are zeroed, only w is left, so the shadow ends up with no rotation
		// whatever the parent does.
		rotation.x = 0;
		transform.rotation = rotation;

		Quaternion rotation2 = transform.rotation;
		rotation2.y = 0;
		transform.rotation = rotation2;

		Quaternion rotation3 = transform.rotation;
		rotation3.z = 0;
		transform.rotation = rotation3;


		Vector3 position = transform.position;
		// The fixed y and z keep the shadow at one height and depth, while only x tracks Obj.
		position.z = z;
		transform.position = position;

		Vector3 position2 = transform.position;
		position2.y = y;
		transform.position = position2;

		Vector3 position3 = transform.position;
		position3.x = Obj.transform.position.x;
		transform.position = position3;
	}
}
