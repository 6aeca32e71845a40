/*
 * Spell button for battle. A tap does something only when the saved "Cargas" count is at least 3.
 * It then hands the turn over by setting "Turno" to 1, clears the battle-menu keys and resets
 * Cargas to 0. If the "Guerrero" key exists, the player plays "Curacion", Ojos gets "Contento" and
 * Magia2 sends "Golpe2" to the enemy. Otherwise the player plays "PlayerAtaque", Ojos gets
 * "Ataque" and Magia plays Magic's animation and sends "Magia".
 */
using UnityEngine;

[System.Serializable]
public class Hechizos : MonoBehaviour
{
	public GameObject Magic;
	public GameObject Fondo;
	public GameObject Damage;
	public GameObject Enem;
	
	public GameObject Ojos;
	
	public GameObject P;
	
	/// <summary>
	/// Suffix of the "Magia" key that both branches set to 0.
	/// </summary>
	public string Pref = "";
	
	public void  Magia2 (){
		
	
		
		Enem.SendMessage ("Golpe2");
	
	}
	
	public void  Magia (){
		 print ("Magia Empezado");
		 
		 // All four element keys are cleared before the chosen one is reset.
		 PlayerPrefs.DeleteKey("MagiaFuego");
		 
		 
		PlayerPrefs.DeleteKey("MagiaHielo");
		     
		PlayerPrefs.DeleteKey("MagiaTierra");
		     
		PlayerPrefs.DeleteKey("MagiaRayo");
		     
		 Magic.GetComponent< Animation > ().Play ();
		 
		 
		 PlayerPrefs.SetInt("Magia" + Pref,0);
		  
		 Enem.SendMessage ("Magia");
		
	}
	
	// Update is called once per frame
	public void  Update (){
		
		
		
		// These are looked up again each frame, so whatever enemy, player or Ojos exists now is
		// used. If one is missing, calling a method on the null result throws.
		Enem = GameObject.FindGameObjectWithTag("Enemigo");
		
		 P = GameObject.Find("Player");
		
		Ojos =GameObject.Find("Ojos");
		
		
		 if(Input.touchCount > 0){
            for(int i = 0;i < Input.touchCount; i++){
                var touch1 = Input.GetTouch(i);
                if(touch1.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch1.position)){
                    GameObject.Find ("SONIDOS").GetComponent<Sonidos>().boton();
                    
                    // With fewer than 3 charges, a tap only plays the button sound.
                    if(PlayerPrefs.GetInt("Cargas") >= 3){
                    if (PlayerPrefs.HasKey("Guerrero")) {
                     
                    
                   Ojos.SendMessage("Contento");
			
			     PlayerPrefs.SetInt ("Turno", 1);
			
			P.GetComponent<Animation>().Play("Curacion");
			
			    PlayerPrefs.DeleteKey("MenuBatalla");
             
                    
                    PlayerPrefs.DeleteKey("Magias");
                    
					   PlayerPrefs.DeleteKey("Objetos");
					   
					    PlayerPrefs.DeleteKey("MagiaFuego");
		    
					    PlayerPrefs.DeleteKey("MagiaHielo");
		     
					    PlayerPrefs.DeleteKey("MagiaTierra");
		     
					  PlayerPrefs.DeleteKey("MagiaRayo");
					  
					   PlayerPrefs.SetInt("Magia" + Pref,0);
					     
                   PlayerPrefs.SetInt("Cargas",0);
                      Magia2();
                      
               } else{
				   
				    Ojos.SendMessage("Ataque");
					 PlayerPrefs.SetInt ("Turno", 1);
			  
			  P.GetComponent<Animation>().Play("PlayerAtaque");
			
			    PlayerPrefs.SetInt("Cargas",0);
             PlayerPrefs.DeleteKey("MenuBatalla");
			 
              PlayerPrefs.DeleteKey("Magias");
                    
				  PlayerPrefs.DeleteKey("Objetos");
				  
				    Magia ();
			   
			   }
                       
                    }
                  
				} 
		}
	}
		
    }
}
