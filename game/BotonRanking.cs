/*
 * Plays the shared button sound and loads the scene named by Nivel when a Fire1 press hits this
 * object's collider within 100 units.
 */
using UnityEngine;
using System;

[Serializable]
public class BotonRanking: MonoBehaviour{

	public string Nivel = "Scena";

	public void Update () {

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if (GetComponent<Collider>().Raycast (ray, out hit, 100) && Input.GetButtonDown ("Fire1")) {

			GameObject.Find ("SONIDOS").GetComponent<Sonidos>().boton ();
			Application.LoadLevel (Nivel);
				
				}
		Debug.DrawLine (ray.origin, hit.point);
	}
}
