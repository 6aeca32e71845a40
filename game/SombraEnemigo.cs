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
	
		Vector3 localScale = transform.localScale;
		localScale.x = 0;
		transform.localScale = localScale;
		localScale = transform.localScale;
		localScale.y = 0;
		transform.localScale = localScale;

		Activo = false;

	}

	// Update is called once per frame
	public void  Update (){
	
		if (Activo) {
		
			Vector3 localScale = transform.localScale;
			localScale.x = 0;
			transform.localScale = localScale;
			localScale = transform.localScale;
			localScale.y = 0;
			transform.localScale = localScale;

			// Resetting the timer here means the grow phase starts again from zero once Activo is
			// cleared.
			counter = 0;

			Vector3 position = transform.position;
			position.x = 100;
			transform.position = position;

		} else if (PlayerPrefs.HasKey ("Entrar") == false) {
		
			// The search runs every frame, so a newly spawned enemy is picked up. It returns null
			// when nothing has the tag, and that case is handled below.
			Obj = GameObject.FindGameObjectWithTag ("Enemigo");

			counter += Time.deltaTime;

			Vector3 position = transform.position;
			position.y = yy;
			transform.position = position;

			position = transform.position;
			position.z = 2.1f;
			transform.position = position;

			Quaternion rotation = transform.rotation;
			rotation.x = 0;
			transform.rotation = rotation;

			rotation = transform.rotation;
			rotation.y = 0;
			transform.rotation = rotation;

			rotation = transform.rotation;
			rotation.z = 0;
			transform.rotation = rotation;
	
			// Growth is 2.4 per second in x and 0.4 per second in y. Starting from zero, x reaches
			// the 2.2 cap after about 0.92 s, when y is only about 0.37.
			if (counter < 3) {
			
				Vector3 localScale = transform.localScale;
				localScale.x = transform.localScale.x + Time.deltaTime * 2.4f;
				transform.localScale = localScale;

				localScale = transform.localScale;
				localScale.y = transform.localScale.y + Time.deltaTime * 0.4f;
				transform.localScale = localScale;
			}

		
			// This runs after growth in the same frame. From that point on, each frame's growth is
			// undone and the scale snaps to 2.2 by 0.4, which also lifts y from about 0.37 to 0.4.
			if (transform.localScale.x >= 2.2f) {
			
				Vector3 localScale = transform.localScale;
				localScale.x = 2.2f;
				transform.localScale = localScale;

				localScale = transform.localScale;
				localScale.y = 0.4f;
				transform.localScale = localScale;
			}

			if (Obj != null) {
			
				position = transform.position;
				position.x = Obj.transform.position.x;
				transform.position = position;
			} else {
			
				position = transform.position;
				position.x = 100;
				transform.position = position;
			}

		}
	}

}
