/*
 * Animates an enemy by swapping its material's main texture through frames. The speed is
 * framesPerSecond times the static velocidad from Enemigo, or from EnemigoDungeon when the
 * "Dungeon" key exists. Start saves clase as "ClaseEnemigo"; when Boss is set, it first picks
 * clase at random from four values, using integer Range 1 to 4.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Texturas : MonoBehaviour
{
	public Texture[] frames;
	public int framesPerSecond;
	public bool Boss;

	private int numero;
	public string clase;
	private int index;

	public Texturas ()
	{
		this.framesPerSecond = 10;
		this.clase = string.Empty;
	}

	// Use this for initialization
	public void  Start (){


		if (Boss) {
		
			numero = UnityEngine.Random.Range (1,5);

			if (numero == 1)
				clase = "1F";

			if (numero == 2)
				clase = "1H";

			if (numero == 3)
				clase = "1R";

			if (numero == 4)
				clase = "1T";
		}

		PlayerPrefs.SetString ("ClaseEnemigo", clase);
	}

	// Update is called once per frame
	public void  Update (){

		if (Boss)
			numero = UnityEngine.Random.Range (1,5);
			
		if (!PlayerPrefs.HasKey ("Dungeon")) {

			// With time 2.35 s, 10 fps, velocidad 1 and 8 frames, 23.5 % 8 is 7.5, so index 7 is
			// shown.
			index = ((int)(UnityEngine.Time.time * this.framesPerSecond * Enemigo.velocidad % frames.Length));

			GetComponent<Renderer>().material.mainTexture = frames [this.index];

		}

		if (PlayerPrefs.HasKey ("Dungeon")) {

			index = ((int)(UnityEngine.Time.time * this.framesPerSecond * EnemigoDungeon.velocidad % frames.Length));

			GetComponent<Renderer>().material.mainTexture = frames [this.index];
		}
	}
}
