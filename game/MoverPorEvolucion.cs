/*
 * Snaps this object's x to Evox while "Evolucion" exists and to Normal otherwise, zooming a camera
 * to size 4 or 5 to match, and destroys the object once "GameOver" exists.
 */
using UnityEngine;

public class MoverPorEvolucion : MonoBehaviour {
	public float Evox;
	public float Normal;
	public bool Camara;
	// Use this for initialization
	void Update () {
		if(PlayerPrefs.HasKey("GameOver")){
			Destroy(gameObject);
		}
		if(PlayerPrefs.HasKey("Evolucion")){
			Vector3 pos = transform.position;
			pos.x = Evox;
			transform.position = pos;
			if(Camara==true){
				GetComponent<Camera>().orthographicSize =4;
			}
		}
		else{
			Vector3 pos = transform.position;
			pos.x = Normal;
			transform.position = pos;
			if(Camara==true){
				GetComponent<Camera>().orthographicSize =5;
			}
		}
	}
}
