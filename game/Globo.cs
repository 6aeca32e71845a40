/*
 * Runs the balloon minigame. A tap on this GUITexture starts play, and Update then spawns balloons
 * from box every 0.3 s until Cantidad runs out. Whenever no object tagged "Globo" is left, Update
 * starts a larger, faster wave. Balloons (GloboExplotar) change the static score and Vidas. When
 * Vidas reaches zero, Die saves the best score under "RecordGlobos", works out the coin reward and
 * shows Cartel. Two seconds later Contar lets Update move coins into the saved "Coins" total step
 * by step, and Botones appears once the total reaches Coin2.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class Globo: MonoBehaviour
{
	public GameObject[] box;
	public GameObject index;
	
	private Rigidbody Globos;
	
	private GameObject Clone;
	public float Tiempo;
	public GameObject[] G;
	
	public GameObject Cartel;
	
	public GameObject Botones;
	
	public bool Activo;
	public GameObject Texto;
	public GameObject Texto2;
	
	private int Ronda;
	
	/// <summary>
	/// Added to every new balloon's upward speed; it grows by 0.005 per wave.
	/// </summary>
	private float wave;
	private int Cantidad;
	/// <summary>
	/// Running wave size. The tap sets Cantidad to 1, but that same frame finds no balloons, so
	/// Counter goes to 4; later waves have 7, 10, 13 balloons.
	/// </summary>
	private float Counter;
	
	public GameObject Record;
	
	public static int score = 0;
	public static float Coin = 0;
	public static int Coin2 = 0;
	public static int Total = 0;
	public static int Total2 = 0;
	
	int sumar;
	
	public bool Muerto;
	public bool Contar;
	/// <summary>
	/// Static so that escaping balloons can subtract from it.
	/// </summary>
	public static int Vidas = 1;
	// Use this for initialization
	public void  Start (){
		Texto.GetComponent<GUIText>().enabled = true;
		Texto2.GetComponent<GUIText>().enabled = false;
		GetComponent<GUITexture>().enabled = true;
		
		Contar = false;
		
		Ronda = 0;
		wave = 0;
		
		GloboExplotar.Activo = true;
		score = 0;
		Activo = false;
		
		Cantidad = 0;
		Counter = 1;
		
		Cartel.SetActive(false);
		
		Vidas = 1;
	  
	}
	
	// Update is called once per frame
	public void  Update (){
		
		// Integer division drops the remainder first: score 37 at Level 2 gives 3 * 2 = 6.
		Total2 = (score/10) * PlayerPrefs.GetInt("Level");
		
		Texto2.GetComponent<GUIText>().text = score.ToString();
		if (Contar == true){
			     
			// Coin2 is the final coin total that Die works out.
			if (PlayerPrefs.GetInt("Coins") >= Coin2)
				Botones.SetActive(true);
			   
			if (PlayerPrefs.GetInt("Coins") < Coin2){
				   // A is the gap to Coin2, and it sets the step per frame: under 50 adds 1, 50–99
				   // adds 2, 100–499 adds 5, 500–999 adds 10, 1000 or more adds 50. No step is
				   // larger than the lower bound of its band, so the count lands exactly on Coin2.
				   int A = Coin2 - PlayerPrefs.GetInt("Coins");
			       if (A < 50){
					   Total--;         
					   sumar = PlayerPrefs.GetInt("Coins");
	                    sumar++;
						PlayerPrefs.SetInt("Coins",sumar);
					}
						
					   if (A >= 50 && A < 100){
						   Total = Total - 2;
						    sumar = PlayerPrefs.GetInt("Coins");
							sumar = sumar + 2;
						    PlayerPrefs.SetInt("Coins",sumar);
						}
						if (A >= 100 && A < 500){
							Total = Total - 5;
							 sumar = PlayerPrefs.GetInt("Coins");
							sumar = sumar + 5;
						    PlayerPrefs.SetInt("Coins",sumar);
						}
						if (A >=500 && A < 1000){
							Total = Total - 10;
							 sumar = PlayerPrefs.GetInt("Coins");
							sumar = sumar + 10;
						    PlayerPrefs.SetInt("Coins",sumar);
						}
						if (A >= 1000){
							Total = Total - 50;
							 sumar = PlayerPrefs.GetInt("Coins");
							sumar = sumar + 50;
						    PlayerPrefs.SetInt("Coins",sumar);
						}
					
				}	
					
				
		}

		
		if(Input.touchCount > 0){
            for(int i = 0;i < Input.touchCount; i++){
                var touch1 = Input.GetTouch(i);
                if(touch1.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch1.position)){
                    GameObject.Find ("SONIDOS").GetComponent<Sonidos>().boton();
                    
                    // Activo stays true once set, so only the first tap starts the game.
                    if (Activo == false){
						 Texto.GetComponent<GUIText>().enabled = false;
	        
			 Texto2.GetComponent<GUIText>().enabled = true;
						
						Ronda = 1;
						 
						 Cantidad = 1;
						 
						 GetComponent<GUITexture>().enabled = false;
                    
                        Activo = true;
						
						
						}
                    
					 
                    
                } 
        }
    }
		
	
		
		
		Tiempo+= Time.deltaTime;
		
		
		G = GameObject.FindGameObjectsWithTag("Globo");
		
		// This runs every frame, even while a wave is still spawning. Popping every balloon on
		// screen early starts the next wave and replaces what was left of Cantidad.
		if (G.Length <= 0 && Activo == true){
			 
			 Ronda ++;
			  
			 wave+= 0.005f;
			 
			 Counter = Counter + 3;
			 
			 Cantidad = (int)Counter;
		}
		
		if (Cantidad > 0){
			
			if (this.Tiempo > 0.3f) {
				this.Tiempo = 0;
				var i = Random.Range (0, box.Length);
				index = box [i];
				// The x range and the start just below 0 are in the same 0–1 screen units that
				// GloboExplotar checks against 1.06.
				Clone = Object.Instantiate (index, new Vector3 (Random.Range (0.045f, 0.955f), -0.1f, 0), transform.rotation);
				
				Vector3 velocity = Clone.GetComponent<Rigidbody>().velocity;
				velocity.y = Random.Range(0.25f,0.5f) + wave;
				Clone.GetComponent<Rigidbody>().velocity = velocity;
			
				
				Cantidad --;
				
			}
		}
		
		// Muerto makes sure Die starts only once. Clearing GloboExplotar.Activo freezes the
		// balloons and ignores taps on them.
		if (Vidas <= 0 && Muerto == false && Activo == true){
			  Muerto = true;
			  
			  GloboExplotar.Activo= false;
				StartCoroutine(Die());
			 
		}	
		
			
		
    }
    
    
    
    
     public IEnumerator  Die (){
		if (Muerto == true) {
			
			// The first finished game becomes the record.
			if (!PlayerPrefs.HasKey("RecordGlobos"))
				PlayerPrefs.SetInt("RecordGlobos",score);
			
			 if (PlayerPrefs.HasKey("RecordGlobos")){   
       	  Record.GetComponent<GUIText>().text = ""+ PlayerPrefs.GetInt ("RecordGlobos");
		 
		  // Only a higher score replaces the stored record.
		  if (PlayerPrefs.GetInt("RecordGlobos") < score) {
			PlayerPrefs.SetInt ("RecordGlobos",score);
			
			Record.GetComponent<GUIText>().text = ""+ PlayerPrefs.GetInt ("RecordGlobos");
			
		  }
		   
  	    	}
			
			Coin = score;
			
			// Coin is a float, so the division keeps its fraction: score 37 at Level 2 gives 7.4,
			// cast to 7.
			Total = (int)((Coin/10) * PlayerPrefs.GetInt("Level"));
			
			Coin2 = Total + PlayerPrefs.GetInt("Coins");
			
			Texto2.GetComponent<GUIText>().enabled = false;
			
			Cartel.SetActive(true);
			
			// The score panel stays up for two seconds before coins start counting.
			yield return new WaitForSeconds (2);
			
			Contar = true;
			
			
			
		}
	}
	
    
     
    
}
