/*
 * When a touch begins on its GUITexture, it wipes saved progress and reloads the Menu scene.
 */
using UnityEngine;

[System.Serializable]
public class Borrar : MonoBehaviour {
	
	int Guardar = 0;
	int Guardar2 = 0;
	string Guardar3 = "";

	public virtual void  Update (){
		
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; ++i) {
    			Touch touch = Input.GetTouch(i);
    		
    		// On Touch

    			if (touch.phase == TouchPhase.Began && this.GetComponent<GUITexture>().HitTest(touch.position)) { 
				
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
				
				// Language, Online and ID are read before PlayerPrefs.DeleteAll and written back
				// afterwards. If both language keys exist, Espanol wins.
				if(PlayerPrefs.HasKey("Ingles"))Guardar3 = "Ingles";
				if(PlayerPrefs.HasKey("Espanol"))Guardar3 = "Espanol";

				if(PlayerPrefs.HasKey("Online"))Guardar2 = PlayerPrefs.GetInt("Online");
				if(PlayerPrefs.HasKey("ID"))Guardar = PlayerPrefs.GetInt("ID");
				
				PlayerPrefs.DeleteAll();	
				// Guardar3 holds a name only when one of the two language keys was found, and that
				// key is restored with the value 0. Online and ID are restored only when they are
				// positive.
				if (Guardar3.Length >1) PlayerPrefs.SetInt(Guardar3,0);
				if (Guardar2 >0) PlayerPrefs.SetInt("Online",Guardar2);
				if (Guardar >0) PlayerPrefs.SetInt("ID",Guardar);
				Application.LoadLevel("Menu");		
    			} 
    		}
		}	
	}

	public virtual void  Main (){
	}
}
