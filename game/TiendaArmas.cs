/*
 * Drives one shop widget whose job is chosen by the boolean flags: a stat-difference label, a
 * selection highlight, an item button or the buy button. Each frame, labels and buttons read saved
 * preferences to refresh their text and tint, and touches are tracked per component. A short tap
 * on an item button stores the item in shared static fields and the MiniClase preference, and
 * equips or unequips it if owned. The buy button then reads those statics to charge Precio and
 * mark the item purchased, so an item must be tapped before buying.
 */
using UnityEngine;

[System.Serializable]
public class TiendaArmas : MonoBehaviour {

	/// <summary>
	/// Each flag enables one independent block in Update, and several can be set on the same
	/// component.
	/// </summary>
	public bool DifAtaque;
	public bool DifMagia;
	public bool DifDefensa;
	public bool DifVida;
	public bool MiniObjetos;
	public bool Tocar;
	public bool Comprar;
	/// <summary>
	/// Static, so every instance shares it: an item tap writes it and the buy button reads it.
	/// </summary>
	public static int Precio;

	public GameObject Aviso;

	public int Cantidad;
	/// <summary>
	/// Item id stored in the Clase and MiniClase preferences, where 0 means nothing is equipped or
	/// selected.
	/// </summary>
	public int numero;
	public int Valor;

	/// <summary>
	/// Item name: the item counts as purchased when the key objeto+"comprado" exists, whatever
	/// value it holds.
	/// </summary>
	public string objeto="";

	public GameObject Contador;
	public GameObject Total;
	public GameObject Imagen;
	public GameObject Moneda;
	public GameObject Texto;

	public string Clase="Armas";
	public string MiniClase="MiniArmas";
	public string PREFS="";

	public static string Poner="";
	
	private int Diferencia;
	private float Diferencia2;
	private float porciento;
	private int porciento2;
	private int Dif;
	private float Dif2;
	private float Dif3;
	/// <summary>
	/// Seconds that touches have been held, reset to 0 on every frame with no touches.
	/// </summary>
	public float counter;

	public static string PrefArmas="";	
	public static string PrefEscudos="";
	public static string PrefCascos="";
	public static string necesario="";

	/// <summary>
	/// Set when a touch begins on an item button, and acted on only after all fingers lift.
	/// </summary>
	private bool P;
	
	// Update is called once per frame
	public virtual void Update () {

	// Pressing the m key sets the preference named by PREFS to 0.
	if(Input.GetKeyUp("m")){
		PlayerPrefs.SetInt(PREFS, 0);
		print("Prefs : "+ PREFS);}

	if(DifAtaque == true){
		// Net change if this item replaced the current gear. A negative result is shown as its
		// absolute value in red, so -3 shows as "3".
		Diferencia = Player.Ataque +  Player.Ataque3 + Player.Ataque4 + Cantidad - Player.Ataque2;
		Dif = -Diferencia;
		if( Diferencia < 0){
			GetComponent<GUIText>().text = Dif.ToString();
			GetComponent<GUIText>().color = new Color(0.8f, 0.2f, 0.0f, GetComponent<GUIText>().color.a);}
				
		if(Diferencia == 0){
			GetComponent<GUIText>().text = "-";
			GetComponent<GUIText>().color = new Color(0.2f, 0.1f, 0.0f, GetComponent<GUIText>().color.a);}
		
		
		if(Diferencia > 0){
			GetComponent<GUIText>().text = Diferencia.ToString();
			GetComponent<GUIText>().color = new Color(0.2f, 0.7f, 0.0f, GetComponent<GUIText>().color.a);}
		}


	if(DifMagia == true){
		Diferencia = Player.Magia +  Player.Magia3 + Player.Magia4 + Cantidad - Player.Magia2;
		Dif = -Diferencia;
		if( Diferencia < 0 ){
			GetComponent<GUIText>().text = Dif.ToString();
			GetComponent<GUIText>().color = new Color(0.8f, 0.2f, 0.0f, GetComponent<GUIText>().color.a);}
	
		if(Diferencia == 0){
			GetComponent<GUIText>().text = "-";
			GetComponent<GUIText>().color = new Color(0.2f, 0.1f, 0.0f, GetComponent<GUIText>().color.a);}

		if(Diferencia > 0){
			GetComponent<GUIText>().text = Diferencia.ToString();
			GetComponent<GUIText>().color = new Color(0.2f, 0.7f, 0.0f, GetComponent<GUIText>().color.a);}
		}

	if(DifDefensa==true){
		// Cantidad is in hundredths. With Defensa 0.3, Defensa2 0.1 and Cantidad 25, Diferencia2
		// is -0.05, so porciento is 5 and the label shows a green "5%". It is rounded to the
		// nearest whole percent, so a float error such as 4.99999 still shows 5.
		Dif3 = Cantidad;
		Dif2 = Dif3/100;
		Diferencia2 = Player.Defensa - Dif2 - Player.Defensa2;
		porciento = -Diferencia2*100;
		porciento2 = (int)Mathf.Round(porciento);
		Dif = -porciento2;

		if(porciento2 < 0) {
			GetComponent<GUIText>().text = (Dif.ToString())+"%";
			GetComponent<GUIText>().color = new Color(0.8f, 0.2f, 0.0f, GetComponent<GUIText>().color.a);}
		
		if(porciento2 == 0) {
			GetComponent<GUIText>().text = "-";
			GetComponent<GUIText>().color = new Color(0.2f, 0.1f, 0.0f, GetComponent<GUIText>().color.a);}
				
		if(porciento2 > 0) {
			GetComponent<GUIText>().text = (porciento2.ToString())+"%";
			GetComponent<GUIText>().color = new Color(0.2f, 0.7f, 0.0f, GetComponent<GUIText>().color.a);}
		}

	if(DifVida==true){
		// The saved helmet id gives its health as id times 5, except that ids 3 and 4 give 5 and
		// ids 7 and 8 give 20. With helmet 2 worth 10 and Cantidad 15, the label shows a green
		// "5%".
		Diferencia = PlayerPrefs.GetInt("Cascos")*5 - Cantidad;
		if(PlayerPrefs.GetInt("Cascos")==3){Diferencia = 5 - Cantidad;}
		if(PlayerPrefs.GetInt("Cascos")==4){Diferencia = 5 - Cantidad;}
		if(PlayerPrefs.GetInt("Cascos")==7){Diferencia = 20 - Cantidad;}
		if(PlayerPrefs.GetInt("Cascos")==8){Diferencia = 20 - Cantidad;}
		porciento = -Diferencia;
		Dif = (int)(-porciento);

		if(porciento < 0) {
			GetComponent<GUIText>().text = (Dif.ToString())+"%";
			GetComponent<GUIText>().color = new Color(0.8f, 0.2f, 0.0f, GetComponent<GUIText>().color.a);}
		
		if(porciento == 0) {
			GetComponent<GUIText>().text = "-";
			GetComponent<GUIText>().color = new Color(0.2f, 0.1f, 0.0f, GetComponent<GUIText>().color.a);}
				
		if(porciento > 0) {
			GetComponent<GUIText>().text = (porciento.ToString())+"%";
			GetComponent<GUIText>().color = new Color(0.2f, 0.7f, 0.0f, GetComponent<GUIText>().color.a);}
		}

	if(MiniObjetos==true){
		// Items the player cannot afford are dimmed, and owned ones less so.
		if(PlayerPrefs.GetInt("Coins") < Valor){
		 if(PlayerPrefs.HasKey(objeto+"comprado")){
		 GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, GetComponent<GUITexture>().color.a);}

		 if(PlayerPrefs.HasKey(objeto+"comprado")==false){
		 GetComponent<GUITexture>().color = new Color(0.1f, 0.1f, 0.1f, GetComponent<GUITexture>().color.a);}		
        			
		}

	// The highlight is visible only while this item is the selected one.
	if(PlayerPrefs.GetInt(MiniClase)== numero) GetComponent<GUITexture>().enabled = true;
	if(PlayerPrefs.GetInt(MiniClase)!= numero) GetComponent<GUITexture>().enabled = false;
	}

	if(Tocar==true){
		// Owned items hide the coin icon and offer Equip or Unequip, while unowned ones show their
		// price.
		if(PlayerPrefs.HasKey(objeto+"comprado")){
		Moneda.SetActive(false);
		if(PlayerPrefs.GetInt(Clase) == numero)Texto.GetComponent<GUIText>().text = "Unequip";
		if(PlayerPrefs.GetInt(Clase) != numero)Texto.GetComponent<GUIText>().text = "Equip";
		}
		if(PlayerPrefs.HasKey(objeto+"comprado")==false){
		Texto.GetComponent<GUIText>().text = Valor.ToString();
		if(PlayerPrefs.GetInt("Coins") < Valor){
		Imagen.GetComponent<GUITexture>().color = new Color(0.1f, 0.1f, 0.1f, Imagen.GetComponent<GUITexture>().color.a);}
		}
	}
			
		if(Input.touchCount <= 0)//ESTO SERÍA PARA CUANDO NO TOQUES
		{if(counter >= 0.2f){P = false;}
		if(counter < 0.3f ){if(P == true){			
									P = false;
									Aviso.GetComponent<GUIText>().enabled = false;
									if(Clase == "Armas")PrefArmas = objeto;
									if(Clase == "Escudos")PrefEscudos = objeto;
									if(Clase == "Cascos")PrefCascos = objeto;
									print ("Tocado");
									// The selection is saved before the comparison below. So
									// tapping the owned item that is equipped unequips it by
									// setting both keys to 0, and tapping any other owned item
									// equips it.
									PlayerPrefs.SetInt(MiniClase , numero);
									Contador.SetActive(true);
									Precio = Valor;
									Total.GetComponent<GUIText>().text = Valor.ToString();
									necesario = objeto+"comprado";
									Precio = Valor;
										if(PlayerPrefs.HasKey(necesario)){
										if(PlayerPrefs.GetInt(Clase) == PlayerPrefs.GetInt(MiniClase)){GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();PlayerPrefs.SetInt(Clase, 0);PlayerPrefs.SetInt(MiniClase, 0);Contador.SetActive(false);}
										if(PlayerPrefs.GetInt(Clase) != PlayerPrefs.GetInt(MiniClase)){GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();PlayerPrefs.SetInt(Clase, PlayerPrefs.GetInt(MiniClase));Contador.SetActive(false);}}
			}}counter = 0;}
		
		// counter grows while any finger is down anywhere, not only on this widget.
		if (Input.touchCount > 0){counter = counter + Time.deltaTime;
			if(GetComponent<GUITexture>() != null){
			for (var i = 0; i < Input.touchCount; ++i) {
				var touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position)){
					if(Tocar == true)P = true;
					
					// For the buy button, necesario is rebuilt from the item name last tapped in
					// this Clase.
					if(Comprar == true){Aviso.GetComponent<GUIText>().enabled = false;print ("Comprar");
					
						if(Clase == "Armas") {
							 necesario = PrefArmas; 
							 print(necesario); }

						if(Clase == "Escudos") {necesario = PrefEscudos; print(necesario);}
						if(Clase == "Cascos") {necesario = PrefCascos; print(necesario);}
		            
		             print ("Comprar");
		            
						if(PlayerPrefs.HasKey(necesario+"comprado")){
							if(PlayerPrefs.GetInt(Clase)== PlayerPrefs.GetInt(MiniClase)){GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();PlayerPrefs.SetInt(Clase, 0);PlayerPrefs.SetInt(MiniClase, 0);Contador.SetActive(false);}
							if(PlayerPrefs.GetInt(Clase)!= PlayerPrefs.GetInt(MiniClase)){GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();PlayerPrefs.SetInt(Clase, PlayerPrefs.GetInt(MiniClase));Contador.SetActive(false);}}

						if(PlayerPrefs.HasKey(necesario+"comprado") == false){
							// Affordability is checked against the saved Coins preference, and the
							// price is then subtracted from Player.Coins.
							if(PlayerPrefs.GetInt("Coins") < Precio){
								Aviso.GetComponent<GUIText>().enabled = true;
								Aviso.GetComponent<Animation>().Play(); 
							}
			
							if(PlayerPrefs.GetInt("Coins") >= Precio){ 
							 GameObject.Find("SONIDOS").GetComponent<Sonidos>().moneda();
							 Player.Coins = Player.Coins - Precio; 
							 PlayerPrefs.SetInt(Clase, PlayerPrefs.GetInt(MiniClase));
							 // Ownership depends only on the key existing, so the stored 0 is
							 // never read.
							 PlayerPrefs.SetInt(necesario+"comprado", 0);
							 Contador.SetActive(false);
							}
						}
					}
				}
			}
		}
	}
	}

	public virtual void Main () {}
}
