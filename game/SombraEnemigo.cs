/*
 * Grows an enemy shadow from nothing and keeps it under whichever object is tagged "Enemigo".
 * Start collapses the x and y scale to zero and clears the static Activo. While Activo is true,
 * the shadow stays collapsed, its timer resets and it is parked at x 100. Otherwise, unless the
 * "Entrar" key is saved, it sits at y = yy and z = 2.1 with no rotation, grows for up to three
 * seconds to a capped size, and follows the enemy's x.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SombraEnemigo : MonoBehaviour
{

	public  GameObject Obj;
	private float counter;
	public float yy;
	/// <summary>
	/// Static, so it holds one value for every instance and is shared with any other code that sets
	/// it. Start in any instance clears it for all of them.
	/// </summary>
	[System.NonSerialized]
	public static bool Activo;

	// Use this for initialization
	public void  Start (){
	
		Transform jg;
		jg = transform;
		Vector3 localScale = jg.transform.localScale;
		int num;
		localScale.x = num = 0;
		Vector3 vector;
		jg.transform.localScale = vector = localScale;
		Transform jg2;
		jg2 = transform;
		Vector3 localScale2 = jg2.transform.localScale;
		int num2;
		localScale2.y = num2 = 0;
		Vector3 vector2;
		jg2.transform.localScale = vector2 = localScale2;

		Activo = false;

	}

	// Update is called once per frame
	public void  Update (){
	
		bool adu = true;

		if (Activo == adu) {
		
			Transform jg3;
			jg3 = transform;
			Vector3 localScale3 = jg3.transform.localScale;
			int num3;
			localScale3.x = num3 = 0;
			Vector3 vector3;
			jg3.transform.localScale = vector3 = localScale3;
			Transform jg4;
			jg4 = transform;
			Vector3 localScale4 = jg4.transform.localScale;
			int num4;
			localScale4.y = num4 = 0;
			Vector3 vector4;
			jg4.transform.localScale = vector4 = localScale4;

			// Resetting the timer here means the grow phase starts again from zero once Activo is
			// cleared.
			counter = 0;

			Transform jg2;
			jg2 = transform;
			Vector3 position = jg2.transform.position;
			int num2;
			position.x = num2 = 100;
			Vector3 vector2;
			jg2.transform.position = vector2 = position;

		} else if (PlayerPrefs.HasKey ("Entrar") == false) {
		
			// The search runs every frame, so a newly spawned enemy is picked up. It returns null
			// when nothing has the tag, and that case is handled below.
			Obj = GameObject.FindGameObjectWithTag ("Enemigo");

			counter += Time.deltaTime;

			Transform jg;
			jg = transform;
			Vector3 position2 = jg.transform.position;
			float num;
			position2.y = num = yy;
			Vector3 vector;
			jg.transform.position = vector = position2;

			Transform jg51;
			jg51 = transform;
			Vector3 position3 = jg51.transform.position;
			float num2;
			position3.z = num2 = 2.1f;
			Vector3 vector2;
			jg51.transform.position = vector2 = position3;

			Transform jg52;
			jg52 = transform;
			Quaternion rotation = jg52.transform.rotation;
			int num3;
			rotation.x = num3 = 0;
			Quaternion quaternion;
			jg52.transform.rotation = quaternion = rotation;

			Transform jg53;
			jg53 = transform;
			Quaternion rotation2 = jg53.transform.rotation;
			int num4;
			rotation2.y = num4 = 0;
			Quaternion quaternion2;
			jg53.transform.rotation = quaternion2 = rotation2;

			Transform jg54;
			jg54 = transform;
			Quaternion rotation3 = jg54.transform.rotation;
			int num5;
			rotation3.z = num5 = 0;
			Quaternion quaternion3;
			jg54.transform.rotation = quaternion3 = rotation3;
	
			// Growth is 2.4 per second in x and 0.4 per second in y. Starting from zero, x reaches
			// the 2.2 cap after about 0.92 s, when y is only about 0.37.
			if (counter < 3) {
			
				Transform jg9;
				float num6;
				num6 = transform.localScale.x + Time.deltaTime * 2.4f;
				jg9 = transform;
				Vector3 localScale5 = jg9.transform.localScale;
				float num7;
				localScale5.x = num7 = num6;
				Vector3 vector3;
				jg9.transform.localScale = vector3 = localScale5;

				Transform jg10;
				float num8;
				num8 = transform.localScale.y + Time.deltaTime * 0.4f;
				jg10 = transform;
				Vector3 localScale6 = jg10.transform.localScale;
				float num9;
				localScale6.y = num9 = num8;
				Vector3 vector4;
				jg10.transform.localScale = vector4 = localScale6;
			}

		
			// This runs after growth in the same frame. From that point on, each frame's growth is
			// undone and the scale snaps to 2.2 by 0.4, which also lifts y from about 0.37 to 0.4.
			if (transform.localScale.x >= 2.2f) {
			
				Transform jg11;
				float num10;
				num10 = 2.2f;
				jg11 = transform;
				Vector3 localScale7 = jg11.transform.localScale;
				float num11;
				localScale7.x = num11 = num10;
				Vector3 vector5;
				jg11.transform.localScale = vector5 = localScale7;

				Transform jg12;
				float num12;
				num12 = 0.4f;
				jg12 = transform;
				Vector3 localScale8 = jg12.transform.localScale;
				float num13;
				localScale8.y = num13 = num12;
				Vector3 vector6;
				jg12.transform.localScale = vector6 = localScale8;
			}

			if (Obj != null) {
			
				Transform jg2;
				float num14;
				num14 = Obj.transform.position.x;
				jg2 = transform;
				Vector3 position4 = jg2.transform.position;
				float num15;
				position4.x = num15 = num14;
				Vector3 vector7;
				jg2.transform.position = vector7 = position4;
			} else {
			
				Transform jg2;
				jg2 = transform;
				Vector3 position5 = jg2.transform.position;
				int num15;
				position5.x = num15 = 100;
				Vector3 vector7;
				jg2.transform.position = vector7 = position5;
			}

		}
	}

}
