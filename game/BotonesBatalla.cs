/*
 * Each frame, shows this GUITexture only while the PlayerPrefs key named by Entrar exists.
 */
using UnityEngine;
using System;

[Serializable]
public class BotonesBatalla: MonoBehaviour{

	public string Entrar = "Entrar";

	public void Update () {
	
		if(PlayerPrefs.HasKey (Entrar))GetComponent<GUITexture>().enabled = true;
		else GetComponent<GUITexture>().enabled = false;

	}
}
