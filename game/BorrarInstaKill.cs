/*
 * Clears the Arena and TipoEnemigo keys at start. Each touch that begins on its GUITexture then
 * subtracts 100000 from the static enemy life of both Enemigo and EnemigoDungeon.
 */
using UnityEngine;

[System.Serializable]
public class BorrarInstaKill : MonoBehaviour {

	public virtual void  Start (){
	PlayerPrefs.DeleteKey("Arena");
	PlayerPrefs.DeleteKey("TipoEnemigo");
	}

	public virtual void  Update (){
		
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; ++i) {
    			Touch touch = Input.GetTouch(i);
    		
    		// On Touch

    		if (touch.phase == TouchPhase.Began && this.GetComponent<GUITexture>().HitTest(touch.position)) { 				
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
				// Both counters are reduced whichever enemy type is in play. BarraVida checks
				// these values to decide whether the enemy bar is shown.
				Enemigo.VidaE -= 100000;
				EnemigoDungeon.VidaE -= 100000;
    			} 
    		}
		}	
	}
	
	public virtual void  Main (){
	}
}
