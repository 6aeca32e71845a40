/*
 * After six seconds, loads "Menu" if a language key has been saved, otherwise "Choose".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Intro: MonoBehaviour
{
	// Use this for initialization

	 public IEnumerator  Start (){
		 yield return new WaitForSeconds(6);
		 
		 if (PlayerPrefs.HasKey("Espanol") || PlayerPrefs.HasKey("Ingles"))
			Application.LoadLevel("Menu");
		 else
			 Application.LoadLevel("Choose");
		 
	 }

}
