/*
 * Shows this GUITexture only while the int pref named by Prefs is zero or negative.
 */
using UnityEngine;

public class MostrarPrefTexture : MonoBehaviour {
	public string Texto = "";
	public string Prefs = "Prefs";

	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt(Prefs)<=0){
			GetComponent<GUITexture>().enabled = true;
		}
		else{
			GetComponent<GUITexture>().enabled = false;
		}
	}
}
