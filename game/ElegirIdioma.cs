using System;
using UnityEngine;

[System.Serializable]
public class ElegirIdioma : MonoBehaviour
{
	///Variables
	public bool Espanol;
	public bool Ingles;

	///Primera funcion
	///////////////////////Elegir Idioma./////////////////////////////
	public virtual void Update ()
	{
		
		
		// Comprobar si el número de toques por pantalla es mayor que 0
		if( Input.touchCount > 0 ){
			// Bucle para el número de toques que se están haciendo por la pantalla
			for (int a=0 ; a < Input.touchCount ; ++a){
				// Pasa alguna función a la variable GetTouch
				Touch t = Input.GetTouch(a);
				// Bucle para la fase de la pulsación: Principio, Mantener y Fin
				if (t.phase == TouchPhase.Began){
					// Comprueba si el toque está arriba de la Textura
					if(GetComponent<GUITexture>().HitTest(t.position)){
						
						GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
						
						if(Espanol)
						{
							PlayerPrefs.DeleteKey("Espanol");
							PlayerPrefs.SetInt("Espanol",0);
							
							print("Espanol puesto");
							
							Application.LoadLevel("Historia");
						}
						
						
						if(Ingles)
						{
							PlayerPrefs.DeleteKey("Ingles");
							PlayerPrefs.SetInt("Ingles",0);
							Application.LoadLevel("Historia");
						}
					}
				}
			}
		}
	}
	///////////////////////Elegir Idioma./////////////////////////////
}
