using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;

[System.Serializable]
public class ElegirClase : MonoBehaviour
{
	///Variables
	public string nivel=string.Empty;
	public string Clase=string.Empty;

	///Primera funcion
	
	////////////////////////Elegir Clase//////////////////////////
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
						
						PlayerPrefs.SetInt(Clase,0);
						
						//Carga el nivel X
						Application.LoadLevel(nivel);
					}
				}
			}
		}
	}
	////////////////////////Elegir Clase//////////////////////////
}
