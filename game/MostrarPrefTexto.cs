/*
 * Shows the int pref named by Prefs followed by Texto, hiding it while the value is negative.
 */
using UnityEngine;

public class MostrarPrefTexto : MonoBehaviour {
	public string Texto = "";
	public string Prefs = "Prefs";

	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt(Prefs)<0){
			GetComponent<GUIText>().enabled = false;
		}
		else
		{
			GetComponent<GUIText>().enabled = true;
		}
		GetComponent<GUIText>().text = PlayerPrefs.GetInt(Prefs) + Texto;
	}
}
