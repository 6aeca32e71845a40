/*
 * A potion-shop button whose role comes from its bool flags: potion selector, plus, minus, buy or
 * cancel. All instances share the static quantity, unit price and stock key, so a selector sets
 * the price and key, the plus and minus buttons change the quantity, and the buy button reads all
 * three. Every frame the total, unit price and quantity are written to three GUITexts. A potion is
 * selected only after a hold of at least 0.3 s, and it is committed when the touch is released.
 */
using UnityEngine;

public class MenuPocionesCasa : MonoBehaviour {
	// Use this for initialization
	public GameObject Cant;
	public bool MiniPocion;
	public bool Pocion;
	public bool Sumar;
	public bool Restar;
	public bool Comprar;
	public bool Cancelar;
	public bool P;
	public GameObject total1;
	public GameObject total2;
	public GameObject total3;
	public int total11;
	public int total22;
	public int total33;
	public int numero;
	public GameObject Contador;
	/// <summary>
	/// Quantity shared by all instances. Sumar and Restar keep it within 0–99, and each instance's
	/// Start resets it to 0.
	/// </summary>
	static public int cantidad;
	/// <summary>
	/// Unit price shared by all instances. A selection sets it from dinero, and cancel sets it to
	/// 75.
	/// </summary>
	static public int Precio;
	public int total;
	public int dinero;
	public string PrefPocion = "";
	/// <summary>
	/// PlayerPrefs key of the selected potion's owned stock, which the buy button reads and
	/// updates.
	/// </summary>
	static public string PN = "";

	public int Comprado;
	public int Restado;
	public GameObject Texto;

	/// <summary>
	/// Seconds that touches have been held down since the last frame with no touches.
	/// </summary>
	public float counter;

	void Start () {
		counter = 0;
		cantidad = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
		print(PlayerPrefs.GetInt("MiniPociones"));
		if(Input.GetKeyDown("l")){
			Player.Coins+= 1000;
		}
		// For example, Precio 75 and cantidad 3 display 225, 75 and 3.
		total11 = Precio * cantidad;
		total1.GetComponent<GUIText>().text = ""+total11;
		total22 = Precio;
		total2.GetComponent<GUIText>().text = ""+total22;
		total33 = cantidad;
		total3.GetComponent<GUIText>().text = ""+total33;
		// A MiniPocion instance stays visible only while it is the selected potion number.
		if(MiniPocion==true){
			if(PlayerPrefs.GetInt("MiniPociones")==numero){
				GetComponent<GUITexture>().enabled =true;
				Cant.SetActive(true);
			}
			if(PlayerPrefs.GetInt("MiniPociones")!=numero){
				GetComponent<GUITexture>().enabled = false;
				Cant.SetActive(false);
			}
			
		}
		// Release handling: a hold under 0.2 s clears P, so a short tap never selects. A hold of
		// 0.2–0.3 s leaves P pending for a later release.
		if(Input.touchCount<=0){
			if(counter<0.2){
				P = false;
			}
			// Commits the selection: the potion number goes to the pref, Contador is shown, and
			// dinero and PrefPocion become the shared price and stock key.
			if(counter>=0.3&&P == true){
				print("Pocion");
				PlayerPrefs.SetInt("MiniPociones",numero);
				Contador.SetActive(true);
				Precio = dinero;
				PN = PrefPocion;
				P =false;
				Pocion = false;
			}
			counter = 0;
		}
		if (Input.touchCount > 0) 
		{
			counter= counter +Time.deltaTime;
			for (int i = 0; i < Input.touchCount; i++) 
			{
					
				
						Touch touch = Input.GetTouch(i); 
				// Only a touch that begins inside this GUITexture counts as a press.
				if (touch.phase == TouchPhase.Began&&GetComponent<GUITexture>().HitTest(touch.position)) 
				{
						
						GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
						
							if(Pocion==true){
								P = true;
							}
					
					
						
						if(Sumar==true){
							print("Sumar");
							if(cantidad<99){
							cantidad +=1;
							}
						}
						if(Restar==true){
							print("Restar");
							if(cantidad>0){
								cantidad -=1;
								}
						}
						if(Cancelar==true){
							print("Cancelar");
						// Cancel returns to selection 1 at price 75 with quantity 0.
						PlayerPrefs.SetInt("MiniPociones",1);
						Precio =75;
						cantidad= 0;
						Contador.SetActive(false);
						}
						if(Comprar==true){
							print("Comprar");
							total = Precio*cantidad;
							// A quantity of zero makes buying do nothing.
							if(cantidad>0){
						
							 if(PlayerPrefs.GetInt("Coins")<total){
								Texto.GetComponent<Animation>().Play();
								Texto.GetComponent<GUIText>().text="No tienes suficiente dinero";
							}
							if(PlayerPrefs.GetInt("Coins")>=total){
									// Stock cap: owned plus quantity may not pass 99. With 95
									// owned, 5 more is rejected and 4 is accepted.
									if(PlayerPrefs.GetInt(PN)+cantidad>99){
										Texto.GetComponent<Animation>().Play();
										Texto.GetComponent<GUIText>().text="No puedes llevar mas...";
									}
									if(PlayerPrefs.GetInt(PN)+cantidad<100){
										// On success, coins are deducted, the stored stock grows
										// by the quantity, and the quantity resets.
										Player.Coins -= total;
										Comprado = PlayerPrefs.GetInt(PN);
										Comprado+=cantidad;
										PlayerPrefs.SetInt(PN,Comprado);
										cantidad=0;
									}
							}
						}
					}
						
					
					
				}
	
			}
	
		
	}
}
}
