/*
 * A touch panel that ignores input for 1.5 seconds after Start. Then the first touch that begins
 * over its GUITexture plays the button sound, turns on or off up to four objects chosen by the
 * flags, and hides itself. Start sets Explicacion to 0. A Final panel deletes that key and sets
 * InicioCarteles to 0.
 */
using UnityEngine;
using System;
[Serializable]
public class Carteles: MonoBehaviour{

	public GameObject Act;
	public GameObject Act2;
	public GameObject DesAct;
	public GameObject DesAct2;

	public bool Activar;
	public bool Activar2;
	public bool DesActivar;
	public bool DesActivar2;
	public bool Final;
	 public float counter;
	 public void Start () {
		PlayerPrefs.SetInt("Explicacion", 0);
		counter = 0;

	}

	public void Update () {

		counter += Time.deltaTime;

        // counter is reset only in Start, so the 1.5 second wait happens once.
        if(counter > 1.5f){

			if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)) {
			GameObject.Find ("SONIDOS").GetComponent<Sonidos>().boton();
			if(Final == true){
				PlayerPrefs.DeleteKey("Explicacion");
				PlayerPrefs.SetInt("InicioCarteles",0);
				}
			if(Activar == true) Act.SetActive(true);
			if(Activar2 == true) Act2.SetActive(true);
			if(DesActivar == true) DesAct.SetActive(false);
			if(DesActivar2 == true) DesAct2.SetActive(false);
			// Deactivating the object stops its later Update calls, so each panel reacts once.
			gameObject.SetActive(false);

        	}
            }
            } 
        }   
        }

}
