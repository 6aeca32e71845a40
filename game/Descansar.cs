using UnityEngine;

[System.Serializable]
public class Descansar : MonoBehaviour
{
	public GameObject Cartel;
	public bool Aceptar;
	public bool Cancelar;
	public bool Runas;
	public int numero;
	public GameObject Menu;
	
	///Primera funcion
	////////////////////////////CARTEL DESCANSAR//////////////////////
	public virtual void Update ()
	{
		
		
		numero=PlayerPrefs.GetInt("CartelBombilla");
		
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
						
						//Si la tecla aceptar es true hacemos todo esto
						if(Aceptar)
						{
							//Desactivamos el cartel y el menu
							Menu.SetActive(false);
							
							PlayerPrefs.SetInt("Regeneracion",0);
						Cartel.SetActive(false);
						}
						
						//Si la tecla cancelar es true hacemos todo esto
						if(Cancelar)
						{
							Cartel.SetActive(false);
						}
						
						//Eliminamos las keys
						PlayerPrefs.DeleteKey("CartelBombilla");
						PlayerPrefs.DeleteKey("Recogedor");
						PlayerPrefs.DeleteKey("Bombilla");
						PlayerPrefs.DeleteKey("Pildora");
						PlayerPrefs.DeleteKey("Esponja");
					}
				}
			}
		}
	}
	////////////////////////////CARTEL DESCANSAR//////////////////////
}
