/*
 * Drives one island on a level map. Start takes its level number from the object's name, places it
 * along x and loads its remaining enemy count from PlayerPrefs. Each frame, Update shows the
 * island as locked, enterable, boss or finished, depending on whether the previous level's
 * completion key exists. It calls Empezar once when the island sits at rounded x 0.5. While active
 * it saves the enemy count, and at zero it writes the completion key that unlocks the next island.
 * The statics E and nombrenivel are shared by all islands and hold the last active island's
 * values.
 */
using UnityEngine;
using System;

[System.Serializable]
public class IslasScript : MonoBehaviour {
	public int monstruos;
	/// <summary>
	/// Shared by every island; Empezar and each active frame overwrite it, so it holds the count of
	/// the island sitting at x 0.5.
	/// </summary>
	static public int E;
	public GUIText Texto;
	public GameObject Entrar;
	public GameObject Peligro;
	public GameObject Terminado;
	public GameObject Prohibido;
	public GameObject Isla;
	public GameObject Islas;
	/// <summary>
	/// True only while the island stays at rounded x 0.5 after Empezar ran; it stops Empezar from
	/// running again every frame.
	/// </summary>
	public bool Activo;
	public float nivel;
	public int nivel2; //el nombre original del nivel en numero
	string s = "";
	float r;
	float g;
	float b;
	public string necesario = ""; 
	public int numero; 
	public GameObject Cartel;
	public GameObject Mover;
	public float pos;
	public int hora; //permite cambiar luminosidad del mapa dependiendo de la hora de la partida
	static public int nombrenivel; //es para que al guardar en prefs el nivel pueda guardarlo
	/// <summary>
	/// Offset added to origen; equals multi times the level number.
	/// </summary>
	float n; //multiplicador de la posicion de cada isla
	public float multi;
	public float origen;
	public GameObject MiniEntrar;
	public GameObject MiniProhibido;
	public GameObject MiniTerminado;
	public GameObject MiniPeligro;
	
	public void Start () {
		// Island 1 has nivel2 0, so the 0E key marks it as unlocked; every level checks the key of
		// the level before it.
		PlayerPrefs.DeleteKey("Dungeon");
		PlayerPrefs.SetInt("0E", 0); //al principio del juego todas se ponen desactivadas para evitar que dejen puertas para entrar
		Activo = false; //inicialmente todo esta desactivado y se ira activando lo que se entra y en pos esterá
		s = gameObject.name; //cambiar nombre de las Islas
		// Drops the first six characters and the last one, then parses the rest. For a name of six
		// characters, then 12, then one closing character, the level is 12. A remainder that isn't
		// an integer makes int.Parse throw.
		s=s.Remove (0,6);
		s=s.Substring(0,s.Length-1);
		gameObject.name = s;
		nivel = int.Parse (s);
		// Each level sits multi units further along x than the one before.
		n = multi * nivel;
		nivel2 = (int)(nivel - 1);
		transform.position = new Vector3(origen+n,transform.position.y,transform.position.z);	
		// Multiples of 5 up to 100 are boss levels with a single enemy; the rest start with 5. The
		// same list is repeated in Empezar and Update.
		if (nivel==5|| nivel==10|| nivel==15|| nivel==20|| nivel==25|| nivel==30|| nivel==35|| nivel==40|| nivel==45|| nivel==50|| nivel==55|| nivel==60|| nivel==65|| nivel==70|| nivel==75|| nivel==80|| nivel==85|| nivel==90|| nivel==95|| nivel==100)
			monstruos = 1;
		else monstruos = 5;
		
		
		// A count saved earlier under the bare level number replaces the default, so a cleared
		// island loads with 0.
		if (PlayerPrefs.HasKey(nivel.ToString()))
			monstruos = PlayerPrefs.GetInt(nivel.ToString());
	}
	
	/// <summary>
	/// Runs on the frame the island reaches x 0.5. It publishes this level through lvlE,
	/// nombrenivel and E, and sets or removes the global Boss key so the checks below see this
	/// island's boss status.
	/// </summary>
	public void Empezar(){
		Isla.SetActive(true);
		PlayerPrefs.SetInt("lvlE",(int)nivel);  //al principio esta en lvl 1
		print ("lvlE : " + PlayerPrefs.GetInt("lvlE"));
		nombrenivel = (int) nivel;  //para guardar el nivel actual de la partida
		
		E = monstruos;
		if(nivel==5|| nivel==10|| nivel==15|| nivel==20|| nivel==25|| nivel==30|| nivel==35|| nivel==40|| nivel==45|| nivel==50|| nivel==55|| nivel==60|| nivel==65|| nivel==70|| nivel==75|| nivel==80|| nivel==85|| nivel==90|| nivel==95|| nivel==100){
			print ("se pone Boss");
			PlayerPrefs.SetInt("Boss",0);
		}
		else {
			print ("se quita Boss");            
			PlayerPrefs.DeleteKey("Boss");
		}
		if (monstruos>0) { //si quedan monstruos
			print ("monstruos > 0");
			Texto.enabled = true;
			Terminado.SetActive(false);
			// A door shows only when the previous level's completion key exists; Boss picks the
			// danger marker over the normal entrance.
			if(PlayerPrefs.HasKey((nivel2).ToString()+"E")){   //true es que esta terminado
				if(PlayerPrefs.HasKey("Boss"))
					Peligro.SetActive(true);
				if (!PlayerPrefs.HasKey("Boss"))
					Entrar.SetActive(true);
			}	
		}
		// A cleared island shows just its number and the finished marker, hiding both entrances.
		if (monstruos<=0) { //si no hay monstruos
			print ("monstruos <= 0");
			Texto.text = "Island #"+nivel.ToString(); //aparece el numero de la Isla
			Terminado.SetActive(true);
			Entrar.SetActive (false);
			Peligro.SetActive (false); 
		}	
		Activo = true;
	}
	
	public void Update(){
		
		//ISLA STATS	
		
		if (!PlayerPrefs.HasKey("Entrar")){
			GetComponent<GUITexture>().enabled =false;
			MiniEntrar.GetComponent<GUITexture>().enabled =false;
			MiniProhibido.GetComponent<GUITexture>().enabled =false;
			MiniTerminado.GetComponent<GUITexture>().enabled =false;
			MiniPeligro.GetComponent<GUITexture>().enabled =false;
		}
		if(PlayerPrefs.HasKey("Entrar")){
			GetComponent<GUITexture>().enabled =true;
			MiniEntrar.GetComponent<GUITexture>().enabled =true;
			MiniProhibido.GetComponent<GUITexture>().enabled =true;
			MiniTerminado.GetComponent<GUITexture>().enabled =true;
			MiniPeligro.GetComponent<GUITexture>().enabled =true;
		}
		
		
		
		
		// Rounded to one decimal, so every x that rounds to 0.5 gives pos 0.5, and the 0.49 to
		// 0.51 test below matches the same positions as pos == 0.5.
		pos = (float)Math.Round(transform.position.x,1); //position del entorno del center
		//necesario para que si le das a la flecha Prohibido aparezca si la has completado
		necesario = nivel.ToString ();
		necesario += "E";
		// Locked: the level before this one has no completion key.
		if (!PlayerPrefs.HasKey((nivel2).ToString()+"E")){ //si en el nivel anterior no has terminado el nivel en el que estas no puedes entrar
			MiniEntrar.SetActive(false);
			MiniTerminado.SetActive(false);
			MiniProhibido.SetActive(true);
			Entrar.SetActive(false);
			Prohibido.SetActive(true);}
		if (PlayerPrefs.HasKey((nivel2).ToString()+"E")){ //y si has completado slo puedes si no es boss 
			MiniProhibido.SetActive(false);
			Prohibido.SetActive(false);
			if(monstruos<=0){
				Peligro.SetActive(false);
				MiniPeligro.SetActive(false);
				MiniTerminado.SetActive(true);
				MiniEntrar.SetActive(false);}
			// The else below pairs with the boss test, so the normal mini entrance shows only for
			// a non-boss island that still has enemies.
			if(monstruos>0) //si queda pueden entrar por lo menos una vez
				if(nivel==5|| nivel==10|| nivel==15|| nivel==20|| nivel==25|| nivel==30|| nivel==35|| nivel==40|| nivel==45|| nivel==50|| nivel==55|| nivel==60|| nivel==65|| nivel==70|| nivel==75|| nivel==80|| nivel==85|| nivel==90|| nivel==95|| nivel==100){
			  	MiniPeligro.SetActive(true);
			  	MiniTerminado.SetActive(false);}
			else{
				MiniTerminado.SetActive(false);
				MiniEntrar.SetActive(true);	}
		}
		
		
		// Empezar runs once per arrival. The next block clears Activo as soon as the island leaves
		// 0.5, so coming back runs it again.
		if (pos>=0.49f && pos<=0.51f && Activo==false) {//menos del 0.51 para que solo puedas hacerlo para la actual
			print ("funcion Empezar");
			Empezar ();}
		// Hides every full-size marker away from the center; the mini markers are left to the lock
		// logic above.
		if (pos!=0.5f)	{
			Peligro.SetActive(false);
			Cartel.SetActive(false);
			Entrar.SetActive(false);
			Terminado.SetActive(false);
			Prohibido.SetActive(false);
			Isla.SetActive(false);
			Activo = false;}
		
		
		//ISLA
		if (Activo) {
			E = monstruos;
			PlayerPrefs.SetInt(nivel.ToString(),monstruos);
			if (monstruos<=0) { 
				// Writes the completion key only once. The next island reads that key through its
				// nivel2, so clearing island 3 creates 3E and unlocks island 4.
				if (!PlayerPrefs.HasKey(nivel.ToString()+"E")) {
					PlayerPrefs.SetInt(nivel.ToString()+"E",0);
					PlayerPrefs.SetInt("NivelTerminado", (int)nivel);
					Entrar.SetActive(false);
				}
				Texto.text = "Island #"+nivel.ToString();
			}
			else if(PlayerPrefs.HasKey("Boss"))
				Texto.text =  "Island #"+nivel.ToString()+"\n"+"BOSS";
			else Texto.text = "Island #"+nivel.ToString()+"\n"+"Enemies x "+monstruos.ToString();
		}
		//r baja monstruos, cuando llega a 0 aparece terminado
		if(Input.GetKeyDown("r")) {
			// Clamped so the count never drops below 0, the same as Restar.
			if(monstruos>0) monstruos -=1; if(monstruos <= 0) monstruos = 0;}

		
		hora = System.DateTime.Now.Hour;
		// Locked islands turn both the Isla image and their own texture black, with alpha
		// untouched.
		if (PlayerPrefs.HasKey((nivel2).ToString()+"E")==false) { //oscurece todos las islas que no se pueden entrar porque anteriormente no se ha completado el nivel
			float r = 0f;
			Color cr = Isla.GetComponent<GUITexture>().color; 
			cr.r = r;
			Isla.GetComponent<GUITexture>().color = cr;
			float g = 0f;
			Color cg = Isla.GetComponent<GUITexture>().color; 
			cg.g = g;
			Isla.GetComponent<GUITexture>().color = cg;
			float b = 0f;
			Color cb = Isla.GetComponent<GUITexture>().color; 
			cb.b = b;
			Isla.GetComponent<GUITexture>().color = cb;
			
			float r2 = 0f;
			Color cr2 = GetComponent<GUITexture>().color; 
			cr2.r = r2;
			GetComponent<GUITexture>().color = cr2;
			float g2 = 0f;
			Color cg2 = GetComponent<GUITexture>().color; 
			cg2.g = g2;
			GetComponent<GUITexture>().color = cg2;
			float b2 = 0f;
			Color cb2 = GetComponent<GUITexture>().color; 
			cb2.b = b2;
			GetComponent<GUITexture>().color = cb2;
			
		}
		// Unlocked islands use the same hour bands and tints as IslasColor, applied to both
		// textures.
		if (PlayerPrefs.HasKey((nivel2).ToString()+"E")){ //luz normal en el caso de que puedas entrar
			if (hora>6 && hora<=8) {
				float r = 0.35f;
				Color cr = Isla.GetComponent<GUITexture>().color; 
				cr.r = r;
				Isla.GetComponent<GUITexture>().color = cr;
				float g = 0.25f;
				Color cg = Isla.GetComponent<GUITexture>().color; 
				cg.g = g;
				Isla.GetComponent<GUITexture>().color = cg;
				float b = 0.12f;
				Color cb = Isla.GetComponent<GUITexture>().color; 
				cb.b = b;
				Isla.GetComponent<GUITexture>().color = cb;
				
				float r2 = 0.35f;
				Color cr2 = GetComponent<GUITexture>().color;  
				cr2.r = r2;
				GetComponent<GUITexture>().color = cr2;
				float g2 = 0.25f;
				Color cg2 = GetComponent<GUITexture>().color; 
				cg2.g = g2;
				GetComponent<GUITexture>().color = cg2;
				float b2 = 0.12f;
				Color cb2 = GetComponent<GUITexture>().color;  
				cb2.b = b2;
				GetComponent<GUITexture>().color = cb2;
			}
			if (hora>8 && hora<=19) {
				float r = 0.5f;
				Color cr = Isla.GetComponent<GUITexture>().color;  
				cr.r = r;
				Isla.GetComponent<GUITexture>().color = cr;
				float g = 0.5f;
				Color cg = Isla.GetComponent<GUITexture>().color; 
				cg.g = g;
				Isla.GetComponent<GUITexture>().color = cg;
				float b = 0.5f;
				Color cb = Isla.GetComponent<GUITexture>().color; 
				cb.b = b;
				Isla.GetComponent<GUITexture>().color = cb;
				
				float r2 = 0.5f;
				Color cr2 = GetComponent<GUITexture>().color; 
				cr2.r = r2;
				GetComponent<GUITexture>().color = cr2;
				float g2 = 0.5f;
				Color cg2 = GetComponent<GUITexture>().color; 
				cg2.g = g2;
				GetComponent<GUITexture>().color = cg2;
				float b2 = 0.5f;
				Color cb2 = GetComponent<GUITexture>().color;  
				cb2.b = b2;
				GetComponent<GUITexture>().color = cb2;
			}
			if (hora>19 && hora<21) {
				float r = 0.35f;
				Color cr = Isla.GetComponent<GUITexture>().color;  
				cr.r = r;
				Isla.GetComponent<GUITexture>().color = cr;
				float g = 0.25f;
				Color cg = Isla.GetComponent<GUITexture>().color; 
				cg.g = g;
				Isla.GetComponent<GUITexture>().color = cg;
				float b = 0.25f;
				Color cb = Isla.GetComponent<GUITexture>().color;  
				cb.b = b;
				Isla.GetComponent<GUITexture>().color = cb;
				
				float r2 = 0.35f;
				Color cr2 = GetComponent<GUITexture>().color; 
				cr2.r = r2;
				GetComponent<GUITexture>().color = cr2;
				float g2 = 0.25f;
				Color cg2 = GetComponent<GUITexture>().color; 
				cg2.g = g2;
				GetComponent<GUITexture>().color = cg2;
				float b2 = 0.25f;
				Color cb2 = GetComponent<GUITexture>().color; 
				cb2.b = b2;
				GetComponent<GUITexture>().color = cb2;
			}
			if (hora>=21) {
				float r = 0.25f;
				Color cr = Isla.GetComponent<GUITexture>().color; 
				cr.r = r;
				Isla.GetComponent<GUITexture>().color = cr;
				float g = 0.25f;
				Color cg = Isla.GetComponent<GUITexture>().color; 
				cg.g = g;
				Isla.GetComponent<GUITexture>().color = cg;
				float b = 0.25f;
				Color cb = Isla.GetComponent<GUITexture>().color;  
				cb.b = b;
				Isla.GetComponent<GUITexture>().color = cb;
				
				float r2 = 0.25f;
				Color cr2 = GetComponent<GUITexture>().color;  
				cr2.r = r2;
				GetComponent<GUITexture>().color = cr2;
				float g2 = 0.25f;
				Color cg2 = GetComponent<GUITexture>().color; 
				cg2.g = g2;
				GetComponent<GUITexture>().color = cg2;
				float b2 = 0.25f;
				Color cb2 = GetComponent<GUITexture>().color;  
				cb2.b = b2;
				GetComponent<GUITexture>().color = cb2;				
			}
			if (hora<=6) {
				float r = 0.25f;
				Color cr = Isla.GetComponent<GUITexture>().color; 
				cr.r = r;
				Isla.GetComponent<GUITexture>().color = cr;
				float g = 0.25f;
				Color cg = Isla.GetComponent<GUITexture>().color; 
				cg.g = g;
				Isla.GetComponent<GUITexture>().color = cg;
				float b = 0.25f;
				Color cb = Isla.GetComponent<GUITexture>().color;  
				cb.b = b;
				Isla.GetComponent<GUITexture>().color = cb;
				
				float r2 = 0.25f;
				Color cr2 = GetComponent<GUITexture>().color;  
				cr2.r = r2;
				GetComponent<GUITexture>().color = cr2;
				float g2 = 0.25f;
				Color cg2 = GetComponent<GUITexture>().color; 
				cg2.g = g2;
				GetComponent<GUITexture>().color = cg2;
				float b2 = 0.25f;
				Color cb2 = GetComponent<GUITexture>().color; 
				cb2.b = b2;
				GetComponent<GUITexture>().color = cb2;				
			}
		}
		
	}
	
	/// <summary>
	/// Lowers the remaining enemies by one, never below 0. Update's active block then saves and
	/// publishes the new count.
	/// </summary>
	public void Restar(){if(monstruos > 0) monstruos -=1;
		if(monstruos <= 0) monstruos = 0;}
	
	
	
	
}
