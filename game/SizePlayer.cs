/*
 * Moves this object left and right along x while the saved "NG" key exists, and flips the Pla
 * object's horizontal scale so it faces the way it moves. Start deletes four saved keys and
 * records Pla's starting x scale in posicion. Each cycle, Update rerolls a movement pattern (prob)
 * and a cycle length (prob2) during the first second, moves from the second second on, and resets
 * counter once it passes prob2. Activo carries the direction from the movement step to the flip
 * step. Nothing happens while the "Regen" key exists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SizePlayer : MonoBehaviour
{

	public float nivel;
	public float origen;
	public float size;
	public float numero;
	public float counter;
	public int prob;
	public int prob2;
	public bool Activo;
	public float posicion;
	public GameObject Pla;

	// Use this for initialization
	public void  Start (){
	
		PlayerPrefs.DeleteKey ("Arena");
		PlayerPrefs.DeleteKey ("Dungeon");
		PlayerPrefs.DeleteKey ("Batalla");
		PlayerPrefs.DeleteKey ("Batalla2");

		// posicion holds the unflipped scale, so it is read here before Update mirrors Pla.
		posicion = Pla.transform.localScale.x;

	}

	public SizePlayer ()
	{
		prob2 = 4;
	}

	// Update is called once per frame
	public void  Update (){

		if (PlayerPrefs.HasKey ("NG")) {
		
			if (PlayerPrefs.HasKey ("Regen"))
				return;

			counter += Time.deltaTime;

			// Integer Range excludes its max, so prob is 1 to 5 and prob2 is 6 to 14. Both are
			// rolled every frame of the first second, and the last roll is kept.
			if (counter < 1) {

				prob = UnityEngine.Random.Range (1, 6);
				prob2 = UnityEngine.Random.Range (6, 15);
			}

			if (counter > 2) {

				// Patterns 1 and 2 walk toward a bound rerolled each frame (1.5 to 2, or -2 to
				// -1.5). Patterns 3 and 4 use 1 and -1. Pattern 5 walks back toward 0 and stops
				// within 0.05 of it.
				if (prob == 1)
					if (transform.position.x < UnityEngine.Random.Range (1.5f, 2f)) {
						transform.Translate (Time.deltaTime, 0, 0);
						Activo = false;
					}

				if (prob == 2)
					if (transform.position.x > UnityEngine.Random.Range (-2f, -1.5f)) {
						transform.Translate (- Time.deltaTime, 0, 0);
						Activo = true;
					}

				if (prob == 3)
					if (transform.position.x < 1) {
						transform.Translate (Time.deltaTime, 0, 0);
						Activo = false;
					}

				if (prob == 4)
					if (transform.position.x > - 1) {
						transform.Translate (- Time.deltaTime, 0, 0);
						Activo = true;
					}

				if (prob == 5) {
				
					if (transform.position.x < 3)
					if (transform.position.x > 0.05f) {
					
						transform.Translate (- Time.deltaTime, 0, 0);
						Activo = true;
					}
					if (transform.position.x > - 3)
					if (transform.position.x < - 0.05f) {
					
						transform.Translate (Time.deltaTime, 0, 0);
						Activo = false;
					}
				}

				// With prob2 = 8, rolls happen from 0 to 1 s, there is no movement from 1 to 2 s,
				// movement runs from 2 to 8 s, and then counter restarts.
				if (counter > prob2)
						counter = 0;
			}

			nivel = PlayerPrefs.GetInt ("Level");

			// Float division: Level 20 gives size 7 and numero 1.05.
			size = 5 + nivel / 10;

			numero = size * 0.15f;

			// Moving left mirrors Pla with the negated posicion, and moving right restores it.
			if (Activo) {

				Vector3 localScale = Pla.transform.localScale;
				localScale.x = - posicion;
				Pla.transform.localScale = localScale;
			}

			if (Activo == false) {

				Vector3 localScale2 = Pla.transform.localScale;
				localScale2.x = posicion;
				Pla.transform.localScale = localScale2;
			}

			if (PlayerPrefs.GetInt ("Level") <= 40) {
			}

			if (PlayerPrefs.GetInt ("Level") > 40) {
			}
		}	
	}
}
