/*
 * Turns a touch that begins on this GUITexture into a "Crear" or "Unirse" message to Objeto. It
 * checks each touch in the frame, so two touches that begin on the texture send two messages.
 */
using UnityEngine;

[System.Serializable]
public class Ejecutar : MonoBehaviour {

	public GameObject Objeto;

	public bool CrearJuego;
	public bool UnirseJuego;

	public virtual void  Update () {
		

		
		if(Input.touchCount > 0) {
			for (var i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch(i);
					if(touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)){
						if(CrearJuego)Objeto.SendMessage("Crear");
						if(UnirseJuego)Objeto.SendMessage("Unirse");
				}
			}
		}
	}
	
	public virtual void  Main () {
		
	}
	
}
