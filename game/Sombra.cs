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
		bool abj = true;

		if (Player == abj) {
		
			Transform jg;
			float a;

			// The width depends on facing: an Obj2 x scale of 1 gives 3.3, and a mirrored scale of
			// -1 gives 1.3.
			a = 2.3f + Obj2.transform.localScale.x;
			jg = transform;
			Vector3 localScale = jg.transform.localScale;
			float do2;
			localScale.x = do2 = a;
			Vector3 vector2;
			jg.transform.localScale = vector2 = localScale;
		}

		Transform jg4;
		jg4 = transform;
		Quaternion rotation = jg4.transform.rotation;
		int g;
		// After x, y and z are zeroed, only w is left, so the shadow ends up with no rotation
		// whatever the parent does.
		rotation.x = g = 0;
		Quaternion quaternion;
		jg4.transform.rotation = quaternion = rotation;

		Transform jg5;
		jg5 = transform;
		Quaternion rotation2 = jg5.transform.rotation;
		int n;
		rotation2.y = n = 0;
		Quaternion quaternion2;
		jg5.transform.rotation = quaternion2 = rotation2;

		Transform jg6;
		jg6 = transform;
		Quaternion rotation3 = jg6.transform.rotation;
		int s;
		rotation3.z = s = 0;
		Quaternion quaternion3;
		jg6.transform.rotation = quaternion3 = rotation3;


		Transform jg2;
		jg2 = transform;
		Vector3 position = jg2.transform.position;
		float a2;
		// The fixed y and z keep the shadow at one height and depth, while only x tracks Obj.
		position.z = a2 = z;
		Vector3 vector;
		jg2.transform.position = vector = position;

		Transform jg3;
		jg3 = transform;
		Vector3 position2 = jg3.transform.position;
		float a3;
		position2.y = a3 = y;
		Vector3 vector3;
		jg3.transform.position = vector3 = position2;

		Transform jg7;
		float num;
		num = Obj.transform.position.x;
		jg7 = transform;
		Vector3 position3 = jg7.transform.position;
		float a4;
		position3.x = a4 = num;
		Vector3 vector4;
		jg7.transform.position = vector4 = position3;
	}
}
