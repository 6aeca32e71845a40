/*
 * Fills this GUIText each frame with six lines in the saved language. The Ingles fields are used
 * when the "Ingles" key exists and the Espanol fields when "Espanol" exists. If neither key
 * exists, the text is left unchanged.
 */
using UnityEngine;
    
[System.Serializable]
public class Idioma: MonoBehaviour
{
	public string Espanol1 = ""; 
	public string Espanol2 = "";
	public string Espanol3 = "";
	public string Espanol4 = "";
	public string Espanol5 = "";
	public string Espanol6 = "";
	
	public string Ingles1 = "";
	public string Ingles2 = "";
	public string Ingles3 = "";
	public string Ingles4 = "";
	public string Ingles5 = "";
	public string Ingles6 = "";
	
	// Update is called once per frame
	public void  Update () {
		if (PlayerPrefs.HasKey ("Ingles"))
		     GetComponent<GUIText>().text = "" + Ingles1 + "\n" + Ingles2 + "\n" + Ingles3 + "\n" + Ingles4 + "\n" + Ingles5 + "\n" + Ingles6;
		
		// This check comes second, so Spanish wins when both keys exist.
		if (PlayerPrefs.HasKey ("Espanol"))
			GetComponent<GUIText>().text = "" + Espanol1 + "\n" + Espanol2+ "\n" + Espanol3+ "\n" + Espanol4+ "\n" + Espanol5 + "\n" + Espanol6;
	}
}
