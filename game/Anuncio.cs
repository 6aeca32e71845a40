/*
 * Drives a timer loop around the static GoogleMobileAdsDemoScript.interstitial field and keeps
 * this object alive across scene loads. When another script sets the static contar flag, Update
 * waits over 3 seconds, then calls Mostrar if interstitial is set or Cargar if it is null, and
 * clears the flag. Separately, while interstitial stays null, Cargar is called again every 6
 * seconds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Anuncio : MonoBehaviour
{
	public bool Activo;
	public float counter;
	public float counter2;
	[NonSerialized]
	public static bool contar;

	void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		Anuncio.contar = false;
		Activo = false;
	}

	void Update()
	{	
		if(Anuncio.contar)
		{
			counter2 += UnityEngine.Time.deltaTime;
			if(counter2 > 3)
			{
				if(!RuntimeServices.EqualityOperator(GoogleMobileAdsDemoScript.interstitial, null))
				{
					((GoogleMobileAdsDemoScript)GetComponent(typeof(GoogleMobileAdsDemoScript))).Mostrar();
				counter2=0;
				Anuncio.contar=false;
				}
				
						if(RuntimeServices.EqualityOperator(GoogleMobileAdsDemoScript.interstitial, null))
				{
					((GoogleMobileAdsDemoScript)GetComponent(typeof(GoogleMobileAdsDemoScript))).Cargar();
					counter2=0;
					Anuncio.contar=false;
				}
			}
		}
		
		// Activo tracks whether interstitial is set. Resetting counter here means the 6-second
		// wait restarts from zero once interstitial becomes null again.
		if(!RuntimeServices.EqualityOperator(GoogleMobileAdsDemoScript.interstitial, null))
		{
			Activo=true;
			counter=0;
		}
		if(RuntimeServices.EqualityOperator(GoogleMobileAdsDemoScript.interstitial, null)) Activo = false;
		
		if(!Activo)
		{
			counter += UnityEngine.Time.deltaTime;
			
			if(!(counter<=6))
			{
				((GoogleMobileAdsDemoScript)GetComponent(typeof(GoogleMobileAdsDemoScript))).Cargar();
				counter=0;
			}
		}
	}
}
