/*
 * Every frame, enables the attached GUIText only while the saved key named by Entrar (default
 * "Mini") exists.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TextoIslas : MonoBehaviour
{

	public string Entrar;

	public TextoIslas ()
	{
		
		this.Entrar = "Mini";
	}

	// Update is called once per frame
	public void  Update (){

		if (PlayerPrefs.HasKey (this.Entrar))
			GetComponent<GUIText>().enabled = true;
		else
			GetComponent<GUIText>().enabled = false;


	}
}
