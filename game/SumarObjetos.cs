/*
 * Grants a reward once, in Start. In coin mode it rolls an amount, waits half a second, plays the
 * coin sound and shows the amount. After another half second it writes the new total to
 * Player.Coins and removes itself after 4 seconds. Otherwise it adds one to the saved count under
 * the Objeto key and removes itself after 5 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class SumarObjetos : MonoBehaviour
{
	public bool Dinero;
	public bool Torneo;
	public string Objeto;
	public int Cantidad;
	public GameObject Texto;
	private int Coin;
	private int Coin2;

	public SumarObjetos ()
	{
		this.Objeto = string.Empty;
	}

	// Use this for initialization
	public IEnumerator Start (){
		

		if (Dinero) {
		
			if (PlayerPrefs.HasKey ("Arena")) {
				
				// For example, Level 10 with a roll of 20.4 gives 204 coins. Without Arena, lvlE 3
				// with a roll of 40 gives 40 * 3 + 2 = 122.
				Coin = ((int)(UnityEngine.Random.Range (15f, 30.1f) * PlayerPrefs.GetInt ("Level")));
		
				Coin2 = Coin + PlayerPrefs.GetInt ("Coins");
			}

			if (PlayerPrefs.HasKey ("Arena") == false) {
			
				Coin = ((int)(UnityEngine.Random.Range (30f, 50.1f) * PlayerPrefs.GetInt ("lvlE") + 2));
		
				Coin2 = Coin + PlayerPrefs.GetInt ("Coins");
			}

			yield return new WaitForSeconds (0.5f);

			GameObject.Find ("SONIDOS").GetComponent<Sonidos> ().moneda ();
			
			Texto.SetActive (true);
			Texto.GetComponent<GUIText> ().text = Coin.ToString ();
		
			yield return new WaitForSeconds (0.5f);

			Player.Coins = Coin2;

			UnityEngine.Object.Destroy (gameObject, 4);
		}

		if (Dinero == false) {
		
			// A missing key reads as 0, so the first pickup saves 1.
			Cantidad = PlayerPrefs.GetInt (Objeto);
			Cantidad = Cantidad + 1;
			PlayerPrefs.SetInt (Objeto, Cantidad);

			UnityEngine.Object.Destroy (gameObject, 5);
		}
			
	}
}
