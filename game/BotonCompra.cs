/*
 * Each touch that begins on its GUITexture buys one unit of the item whose count is stored under
 * the Prefs key, and Precio is paid from Player.Coins. Pressing the d key adds 10 coins.
 */
using UnityEngine;

[System.Serializable]
public class BotonCompra : MonoBehaviour {

	public int Precio ;
	public GameObject NoDinero;
	public GameObject Supero;
	/// <summary>
	/// This is the PlayerPrefs key that holds the owned count; it is set per button in the
	/// inspector.
	/// </summary>
	public string Prefs  = " Like PN ";

	int dinero;
	int pociones;
	int Monedas;

	public virtual void  Start (){
		Supero = GameObject.Find("SUPERA");
		NoDinero = GameObject.Find("NODINERO");		
	}

	public virtual void  Update (){

	if (Input.GetKeyDown("d")){
		dinero = Player.Coins;
		dinero += 10;
		Player.Coins = dinero;
	}

	
	if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; ++i) {
    			Touch touch = Input.GetTouch(i);
    		
    		// On Touch

    			if (touch.phase == TouchPhase.Began && this.GetComponent<GUITexture>().HitTest(touch.position)) { 
				
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();

    			// The count is capped at 99. At 98 the check is 99 < 100, so the purchase raises
    			// the count to 99; at 99 the check fails and the SUPERA animation plays. Below the
    			// cap, too few coins plays the NODINERO animation and nothing is deducted.
    			if ( (PlayerPrefs.GetInt(Prefs) + 1) < 100)if(Player.Coins >= Precio){Monedas = Player.Coins; Monedas = Monedas - Precio; Player.Coins = Monedas;
    					 pociones = PlayerPrefs.GetInt(Prefs); pociones++; PlayerPrefs.SetInt(Prefs,pociones);
    				}else {NoDinero.GetComponent<Animation>().Play();} else 
    					{
    						Supero.GetComponent<Animation>().Play();
    					}
    			} 
    		}
		}
	}

	public virtual void  Main (){
	}
}
