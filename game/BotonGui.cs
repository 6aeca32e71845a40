/*
 * When a touch begins on its GUITexture, it loads the scene named in nivel, unless the Explicacion
 * key exists.
 */
using UnityEngine;

[System.Serializable]
public class BotonGui : MonoBehaviour {
	
		public string nivel = "";
		public bool Anuncio;
	
	public virtual void  Update (){
		if (PlayerPrefs.HasKey("Explicacion"))return;
		
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; ++i) {
				Touch touch = Input.GetTouch(i);
    		
    //On Touch

    			if (touch.phase == TouchPhase.Began && this.GetComponent<GUITexture>().HitTest(touch.position)){
				
				if(this.Anuncio == true){
				
				// Random.Range over ints gives 1 to 100. Values of 20 and above, 81 of the 100,
				// set Anuncio.contar.
				var random = UnityEngine.Random.Range(1,101);
				if (random >= 20){
					global::Anuncio.contar = true;
				}
					
				}
				
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
				PlayerPrefs.SetInt("Entrar",0);
				PlayerPrefs.DeleteKey("Pantalla");
				PlayerPrefs.DeleteKey("CartelBombilla");
				Application.LoadLevel(nivel);
    			} 
    		}
		}
	}	

	public virtual void  Main (){
	}
}
