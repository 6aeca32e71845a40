/*
 * Runs the player side of a turn-based fight and keeps the player's stats in PlayerPrefs. Start
 * either reloads a saved character or rolls a new one from the chosen class. The coroutines Def,
 * Curacion, Golpe and Golpe2 each play one player action, then mostly hand control to the enemy
 * object through SendMessage and the "Indicador" and "Turno" keys. Every frame, Update folds
 * weapon, shield and helmet bonuses into the derived totals, checks for level-up and death, and
 * writes the stats back. Most stats are static fields, so they are shared across instances and
 * survive scene loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player : MonoBehaviour {

	public GameObject Estrella;

	/// <summary>
	/// Vida and VidaTotal are the base health pair. They grow on level-up and are saved, but combat
	/// healing and death use Vida2 and VidaTotal2.
	/// </summary>
	public static int Vida = 10;
	public static int VidaTotal = 10;
	public static int Coins;
	public static int Diamantes;
	
	/// <summary>
	/// Base stats as rolled at creation and grown by levelUpSystem. Update turns them into the
	/// Ataque2, Magia2 and Defensa2 totals.
	/// </summary>
	public static int Ataque;
	public static float Defensa;
	public static int Magia;
	/// <summary>
	/// Current fight health: Curacion raises it, Update ends the game when it reaches zero or less,
	/// and resultado divides it by VidaTotal2.
	/// </summary>
	public static int Vida2;
	public static int Vida3;
	public static int VidaTotal2;
	
	/// <summary>
	/// Suffix 2 holds the per-frame totals. Suffix 3 is the shield bonus and suffix 4 the helmet
	/// bonus, both recomputed in Update.
	/// </summary>
	public static int Ataque2;
	public static int Ataque3;
	public static int Ataque4;
	public static float Defensa2;
	public static float Defensa3;
	public static int Magia2;
	public static int Magia3;
	public static int Magia4;
	
	
	/// <summary>
	/// XP needed for the next level. levelUpSystem raises it by 25% each time, truncated toward
	/// zero.
	/// </summary>
	public static int maxXp = 5;

 
	/// <summary>
	/// Scale applied to the screen aspect ratio to place the player horizontally when not at home.
	/// </summary>
	public float tras; 
	
	
	
	public GameObject Fuego;
	public GameObject Hielo;
	public GameObject Rayo;
	public GameObject Tierra;
	
	/// <summary>
	/// Material colour channels cached in Start and used only to pick Elemento.
	/// </summary>
	public float r;
	public float g;
	public float b;
	
	public int exp;
	/// <summary>
	/// Gates the per-frame save and the level-up check. It stays false until Start has either
	/// loaded or created the stats, so defaults are never written over a save.
	/// </summary>
	public bool Activo;
	
	public static int curXp;
	
	public int level;
	public float level2;
	public int total;
	/// <summary>
	/// Health restored by one Curacion. It is also shown as the "+" text.
	/// </summary>
	public static float cantidad = 100;
	public float posicion;
	
	
	//spada 1
	public GameObject arma1;
	
	//spada 2
	public GameObject arma2;
	
	//spada 3
	public GameObject arma3;
	
	//spada 4
	public GameObject arma4;
	
	//spada 5
	public GameObject arma5;
	
	//spada 6
	public GameObject arma6;
	
	//spada 7
	public GameObject arma7;
	
	//spada 8
	public GameObject arma8;
	
	//spada 9
	public GameObject arma9;
	
	//spada 10
	public GameObject arma10;
	
	//spada 11
	public GameObject arma11;
	
	//spada 12
	public GameObject arma12;
	
	//spada 13
	public GameObject arma13;
	public GameObject arma14;
	
	
	//escudo 1
	public GameObject escudo1;
	public GameObject escudo2;
	public GameObject escudo3;
	public GameObject escudo4;
	public GameObject escudo5;
	public GameObject escudo6;
	public GameObject escudo7;
	public GameObject escudo8;
	public GameObject escudo9;
	
	//casco 1
	public GameObject casco1;
	public GameObject casco2;
	public GameObject casco3;
	public GameObject casco4;
	public GameObject casco5;
	public GameObject casco6;
	public GameObject casco7;
	public GameObject casco8;
	public GameObject casco9;
	
	public GameObject CartelEvo;
	public GameObject CartelEvo2;
	
	public float varia;
	/// <summary>
	/// Fraction of fight health left, Vida2 / VidaTotal2, refreshed at the end of every Update.
	/// </summary>
	public static float resultado;
	
	
	public GameObject Enem;
	
	public Texture Neutro;
	/// <summary>
	/// True when the player is at home. Update then clears the combat keys and skips the magic and
	/// position logic. Curacion then neither plays its animation nor passes the turn.
	/// </summary>
	public bool Casa;
	
	public GameObject Ojos;
	
	public float pantalla;
	public GameObject Luces;
	public GameObject Estrellas;
	
	/// <summary>
	/// Local copy of the "Cargas" key; Def increments it by one.
	/// </summary>
	public int cargas;
	public GameObject Curar;
	
	public static float reduccion;
	public GameObject Esc;
	
	public float xx;
	
	public float counter;
	public int nivelevo;
	public GameObject CartelDesbloqueo;
	public GameObject TextoDesbloqueo;
	
	/// <summary>
	/// Seconds spent with Vida2 at or below zero. It drives the delayed game-over sequence.
	/// </summary>
	public float counter3;
	
	/// <summary>
	/// Element code from 1 to 4 chosen by the dominant material colour. It stays 0 when no test in
	/// Start matches.
	/// </summary>
	int Elemento;
	
	public GameObject CartelSucio;
	public GameObject CartelVeneno;
	     /// <summary>
	     /// Resets the turn state keys, finds the scene objects the coroutines need, and then loads
	     /// or creates the character.
	     /// </summary>
	     public virtual void Start () {
	
		PlayerPrefs.SetInt ("Indicador", 2);
		PlayerPrefs.DeleteKey ("Evolucion");
		
		
		
		Ojos = GameObject.Find("Ojos"); 
		
		Esc = GameObject.Find("ESCUDO");
	
		
		
		
		Curar = GameObject.Find("CURACION");
		
		
		Activo = false;
		
		PlayerPrefs.SetInt ("Turno", 1);
		
		// "Nuevo" exists only after a character has been created once, so its presence means a
		// save is restored instead of new stats being rolled.
		if(PlayerPrefs.HasKey("Nuevo"))
		{
		
		
		
		
		
		level = PlayerPrefs.GetInt("Level");
		Vida = PlayerPrefs.GetInt("Vida");
		VidaTotal = PlayerPrefs.GetInt("VidaTotal");
		Ataque = PlayerPrefs.GetInt("Ataque");
		Magia = PlayerPrefs.GetInt("Magia");
		Defensa = PlayerPrefs.GetFloat("Defensa");
		curXp = PlayerPrefs.GetInt("curXP");
		maxXp = PlayerPrefs.GetInt("maxXP");
		Coins = PlayerPrefs.GetInt("Coins");
		Diamantes = PlayerPrefs.GetInt("Diamantes");
		VidaTotal2 = PlayerPrefs.GetInt("VidaTotal2");
		
		Vida2 = PlayerPrefs.GetInt ("Vida2");
		
		
		// Clears the helmet bonus so the first Update recomputes it from the "Cascos" key instead
		// of keeping a stale static value.
		Ataque4 = 0;
		Magia4 = 0;
		PlayerPrefs.SetInt("CascosGuardar", PlayerPrefs.GetInt ("Cascos"));
		
		Activo = true;
		
			
		} else {
		
		
		
		// Integer Random.Range excludes its upper bound, so a warrior gets 270–320 health, 17–22
		// attack and 7–12 magic. If both class keys exist, the Mago block runs second and its
		// values win. If neither exists, the static defaults stay, such as Vida 10.
		if(PlayerPrefs.HasKey ("Guerrero")){
		
		
		
		
		Vida = Random.Range (270,321);
		VidaTotal = Vida;
		Vida2 = Vida;
		VidaTotal2 = Vida2;
		Ataque = Random.Range (17,23);
		Magia = Random.Range (7,13);
		Defensa = 0.75f; //75%
		
		
		}
		if(PlayerPrefs.HasKey ("Mago")){
		
		
		
		
		Vida = Random.Range (130,181);
		VidaTotal = Vida;
		Vida2 = Vida;
		VidaTotal2 = Vida2;
		Ataque = Random.Range (7,13);
		Magia = Random.Range (17,23);
		Defensa = 0.4f; //40%
		
		
		}
		
		
				
		r = GetComponent<Renderer>().material.color.r;
		g = GetComponent<Renderer>().material.color.g;
		b = GetComponent<Renderer>().material.color.b;
		
		// Later tests overwrite earlier ones. For example, r=1, g=0.5, b=0.2 gives 1, and r=g=1,
		// b=0 gives 3. With g=b above r, test 4 fails and test 2 gives 2. With r=g=b, nothing
		// matches and Elemento stays 0.
		if(r > g && r >= b){
		
			Elemento = 1;
		
		}
		
		if(r > b && r == g){
		
		
		Elemento = 3;
		
		}
		
		if(g > r && g > b){
		
		Elemento = 4;
		
		}
		
		if(b > r && b >= g){
		
		
		Elemento = 2;
		
		
		}
		
		
		PlayerPrefs.SetInt ("ElementoPlayer", Elemento);
		
		// Sets the starting progression and writes "Nuevo", so the next Start takes the load
		// branch.
		level = 1;
		curXp = 0;
		maxXp = 5;
		PlayerPrefs.SetInt ("Nuevo", 0);
		Coins = 0;
		
		Activo = true;
		
		
		}
		
		
		
	}
	
	
	
	
	
	
	/// <summary>
	/// Defensive action. It shows the shield, adds one stored charge and sets "Defensivo" to 0.
	/// After 3.2 seconds in all, it passes the turn by setting "Indicador" to 1 and telling the
	/// enemy to attack.
	/// </summary>
	public virtual IEnumerator Def () {
	
		PlayerPrefs.SetInt ("Combate", 1);
		Ojos.SendMessage ("Contento");
	
		GetComponent<Animation>().Play ("Curacion");
		
		PlayerPrefs.SetInt ("Turno", 1);
	
	
		
		PlayerPrefs.SetInt ("Indicador", 2);
		
		GameObject.Find ("SONIDOS").GetComponent<Sonidos>().defensa();
		
		yield return new WaitForSeconds(1.2f);
		
		
		// Reads the stored count fresh so increments from earlier scenes or calls are kept.
		cargas = PlayerPrefs.GetInt("Cargas");
		
		cargas ++;
		
		PlayerPrefs.SetInt("Cargas", cargas);
		
		Esc.GetComponent<Renderer>().enabled = true;
		
		PlayerPrefs.SetInt("Defensivo", 0);
		
		yield return new WaitForSeconds(0.5f);
		PlayerPrefs.SetInt ("Indicador", 1);
		
		yield return new WaitForSeconds(1.5f);
		Enem.SendMessage ("Golpe");
		
		
		
	
	}
	
	
	
	/// <summary>
	/// Heals Vida2 by cantidad, capped at VidaTotal2. Outside home it then waits 3.5 seconds in
	/// total before triggering the enemy's attack. At home it ends after the 2-second wait and the
	/// enemy gets no turn.
	/// </summary>
	public virtual IEnumerator Curacion () {
	
	
		PlayerPrefs.SetInt ("Combate", 1);
		
		PlayerPrefs.SetInt ("Turno", 1);
	
		PlayerPrefs.SetInt ("Indicador", 2);
	
		
		
		
		Ojos.SendMessage ("Contento");
		
		
		
		
		
		Curar.GetComponent<GUIText>().text = "+" + cantidad;
		GameObject.Find ("SONIDOS").GetComponent<Sonidos>().pocion();
		
		if(Casa){Curar.GetComponent<Animation>().Play ("PlayerAciertoCasa");}else{Curar.GetComponent<Animation>().Play ("PlayerAcierto");}
		
		
		
		// Example with cantidad 100: Vida2 120 of 300 becomes 220, but Vida2 250 of 300 would
		// reach 350 and is clamped to 300.
		if((Vida2 + cantidad) <= VidaTotal2){Vida2 = (int)(Vida2 + cantidad);}else{ Vida2 = VidaTotal2;}
		
		if(Casa){}else{
		GetComponent<Animation>().Play ("Curacion");}
		yield return new WaitForSeconds(2);
		
		
		
		if(Casa){} else{
		PlayerPrefs.SetInt ("Indicador", 1);
		
		yield return new WaitForSeconds(1.5f);
		Enem.SendMessage ("Golpe");
		
		}
	
	}
	
	
	/// <summary>
	/// Magic attack. It plays the attack animation and after one second sends "Magia2" to the
	/// enemy. Unlike Golpe, it neither sets "Indicador" nor triggers the enemy's reply itself.
	/// </summary>
	public virtual IEnumerator Golpe2 () {
	
		PlayerPrefs.SetInt ("Combate", 1);
		Ojos.SendMessage ("Ataque");
	
		
		
		PlayerPrefs.SetInt ("Turno", 1);
		GetComponent<Animation>().Play ("PlayerAtaque");
		
		
		
		
		yield return new WaitForSeconds(1);
		
		
		Enem.SendMessage ("Magia2");
		
		
		
		
	
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Physical attack. After one second it plays the hit sound and tells the enemy it was struck.
	/// After another second it passes the turn, but only if the enemy still has health.
	/// </summary>
	public virtual IEnumerator Golpe () {
	
	Ojos.SendMessage ("Ataque");
	
		PlayerPrefs.SetInt ("Indicador", 2);
		PlayerPrefs.SetInt ("Combate", 1);
		
		
		PlayerPrefs.SetInt ("Turno", 1);
		GetComponent<Animation>().Play ("PlayerAtaque");
		
		
		
		
		yield return new WaitForSeconds(1);
		
		
		GameObject.Find ("SONIDOS").GetComponent<Sonidos>().golpe();
		
		
		
		Enem.SendMessage ("Golpeado");
		
		
		yield return new WaitForSeconds(1);
		
		
		
		
		
		// The "Dungeon" key chooses whose static health is checked, so exactly one of these two
		// branches can run. A defeated enemy gets no counterattack.
		if(PlayerPrefs.HasKey ("Dungeon") && EnemigoDungeon.VidaE > 0){
		
		PlayerPrefs.SetInt ("Indicador", 1);
		yield return new WaitForSeconds(1);
		Enem.SendMessage ("Golpe");
		}
		
		
		if(!PlayerPrefs.HasKey ("Dungeon") && Enemigo.VidaE > 0){
		PlayerPrefs.SetInt ("Indicador", 1);
		yield return new WaitForSeconds(1);
		Enem.SendMessage ("Golpe");
		}
		
		
	
	}
	
	
	
	
	/// <summary>
	/// Grants XP for a defeated enemy: its level times a random 1.15–1.35, truncated. For example,
	/// lvlE 10 yields 11 to 13. The level-up itself happens in Update.
	/// </summary>
	public virtual void Exp () {
	
		print(PlayerPrefs.GetInt("lvlE"));
		
		GameObject.Find ("SONIDOS").GetComponent<Sonidos>().moneda();
		
		exp = (int)(PlayerPrefs.GetInt("lvlE")*(Random.Range(1.15f,1.35f)));
		curXp += exp;
		total += exp;
		
		
		
	
	}
	
	
	
	public virtual void Update () {
		
		// Holding "t" lowers base Vida by 5 every frame, not the fight health Vida2.
		if(Input.GetKey ("t")){Vida -= 5;}
		
		if(Casa){
		// At home, fight health is clamped in case the helmet bonus to VidaTotal2 was removed.
		if(Vida2 > VidaTotal2){Vida2 = VidaTotal2;}
		
		
		PlayerPrefs.DeleteKey ("Combate");
		
		PlayerPrefs.DeleteKey ("Combate2");
		
		
		
		}
		
		if(!Casa){
		
		if(PlayerPrefs.HasKey ("MagiaFuego")){Fuego.SetActive (true);}else { Fuego.SetActive (false);}
		
		if(PlayerPrefs.HasKey ("MagiaHielo")){Hielo.SetActive (true); } else {Hielo.SetActive (false);}
		
		if(PlayerPrefs.HasKey ("MagiaRayo")){Rayo.SetActive (true);}else{Rayo.SetActive (false);}
		
		if(PlayerPrefs.HasKey ("MagiaTierra")){Tierra.SetActive (true);}else {Tierra.SetActive (false);}
		
		
		}
		
		
		
		// Weapon slots: each value from 1 to 14 shows only its own mesh. Odd values add attack and
		// even values add magic, in steps of 10, 20, 30, 50, 80, 120 and 150. Any value outside
		// 0–14 leaves Ataque2 and Magia2 as they were. Because this block runs before the shield
		// and helmet blocks, it adds the Ataque3, Ataque4, Magia3 and Magia4 values from the
		// previous frame.
		if(PlayerPrefs.GetInt ("Armas") == 0){
			
			Ataque2 = Ataque + Ataque3 + Ataque4;
			
			Magia2 = Magia + Magia3 + Magia4;
			
		}
		
		
		if(PlayerPrefs.GetInt ("Armas") == 1){
			arma1.GetComponent<Renderer>().enabled = true;
			
			// Example: Ataque 20 with a shield bonus of 15 and a helmet bonus of 10 gives 20 + 10
			// + 15 + 10 = 55.
			Ataque2 = Ataque + 10 + Ataque3 + Ataque4;
			Magia2 = Magia + 0 + Magia3 + Magia4;
			
		}else arma1.GetComponent<Renderer>().enabled = false;
		
		
		
		if(PlayerPrefs.GetInt ("Armas") == 2){
			arma2.GetComponent<Renderer>().enabled = true;
			Ataque2 = Ataque + 0 + Ataque3 + Ataque4;
			
			Magia2 = Magia + 10 + Magia3 + Magia4;
			
			
			
		} else arma2.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 3){
			arma3.GetComponent<Renderer>().enabled = true;
			Ataque2 = Ataque + 20 + Ataque3 + Ataque4;
			Magia2 = Magia + 0 + Magia3 + Magia4;
		} else arma3.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 4){
			arma4.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 0 + Ataque3 + Ataque4;
			Magia2 = Magia + 20 + Magia3 + Magia4;
		} else arma4.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 5){
			arma5.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 30 + Ataque3 + Ataque4;
			Magia2 = Magia + 0 + Magia3 + Magia4;
		} else arma5.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 6){
			arma6.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 0 + Ataque3 + Ataque4;
			Magia2 = Magia + 30 + Magia3 + Magia4;
		} else arma6.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 7){
			arma7.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 50 + Ataque3 + Ataque4;
			Magia2 = Magia + 0 + Magia3 + Magia4;
		} else arma7.GetComponent<Renderer>().enabled = false;
		
		
		
		if(PlayerPrefs.GetInt ("Armas") == 8){
			arma8.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 0 + Ataque3 + Ataque4;
			Magia2 = Magia + 50 + Magia3 + Magia4;
			
		} else arma8.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 9){
			arma9.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 80 + Ataque3 + Ataque4;
			Magia2 = Magia + 0 + Magia3 + Magia4;
		} else arma9.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 10){
			arma10.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 0 + Ataque3 + Ataque4;
			Magia2 = Magia + 80 + Magia3 + Magia4;
		} else arma10.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 11){
			arma11.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 120 + Ataque3 + Ataque4;
			Magia2 = Magia + 0 + Magia3 + Magia4;
		} else arma11.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 12){
			arma12.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 0 + Ataque3 + Ataque4;
			Magia2 = Magia + 120 + Magia3 + Magia4;
		} else arma12.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 13){
			arma13.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 150 + Ataque3 + Ataque4;
			Magia2 = Magia + 0 + Magia3 + Magia4;
		} else arma13.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Armas") == 14){
			
			arma14.GetComponent<Renderer>().enabled = true;
			
			Ataque2 = Ataque + 0 + Ataque3 + Ataque4;
			Magia2 = Magia + 150 + Magia3 + Magia4;
		} else arma14.GetComponent<Renderer>().enabled = false;
		
		
		
		// Bonuses are zeroed first, so only shields 3, 4, 7 and 8 leave a non-zero Ataque3 or
		// Magia3 for the next frame's weapon sum.
		Ataque3 = 0;
		Magia3 = 0;
		if(PlayerPrefs.GetInt ("Escudos") == 0){
		
			Defensa2 = Defensa + Defensa3;
			Ataque3 = 0;
			Magia3 = 0;
			
		}
		
		
		if(PlayerPrefs.GetInt ("Escudos") == 1){
			escudo1.GetComponent<Renderer>().enabled = true;
			
			// Shields lower Defensa2 below Defensa. For example, Defensa 0.75 with shield 1 gives
			// 0.70.
			Defensa2 = Defensa - 0.05f + Defensa3;
		} else escudo1.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Escudos") == 2){
			escudo2.GetComponent<Renderer>().enabled = true;
			
			Defensa2 = Defensa - 0.09f  + Defensa3;
		} else escudo2.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Escudos") == 3){
			escudo3.GetComponent<Renderer>().enabled = true;
			
			Defensa2 = Defensa - 0.03f + Defensa3;
			Magia3 = 0;
			Ataque3 = 15;
		} else escudo3.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Escudos") == 4){
			escudo4.GetComponent<Renderer>().enabled = true;
			
			Defensa2 = Defensa - 0.03f + Defensa3;
			Ataque3 = 0;
			Magia3 = 15;
		} else escudo4.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Escudos") == 5){
			escudo5.GetComponent<Renderer>().enabled = true;
			
			Defensa2 = Defensa - 0.12f + Defensa3;
		} else escudo5.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Escudos") == 6){
			escudo6.GetComponent<Renderer>().enabled = true;
			
			Defensa2 = Defensa - 0.15f + Defensa3;
		} else escudo6.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Escudos") == 7){
			escudo7.GetComponent<Renderer>().enabled = true;
			
			Defensa2 = Defensa - 0.1f + Defensa3;
			Ataque3 = 50;
			Magia3 = 0;
		} else escudo7.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Escudos") == 8){
			escudo8.GetComponent<Renderer>().enabled = true;
			
			Defensa2 = Defensa - 0.1f + Defensa3;
			Magia3 = 50;
			Ataque3 = 0;
		} else escudo8.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Escudos") == 9){
			escudo9.GetComponent<Renderer>().enabled = true;
			
			Defensa2 = Defensa - 0.2f + Defensa3;
		} else escudo9.GetComponent<Renderer>().enabled = false;
		
		
		
		
		
		
		
		
		
		
		//CASCO
		Ataque4 = 0;
		Magia4 = 0;
		if(PlayerPrefs.GetInt ("Cascos") == 0){
			VidaTotal2 = VidaTotal;
			Ataque4 = 0;
			Magia4 = 0;
		}
		
		if(PlayerPrefs.GetInt ("Cascos") == 1){
			casco1.GetComponent<Renderer>().enabled = true;
			VidaTotal2 = (int)(VidaTotal * 1.05f);
		} else casco1.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Cascos") == 2){
			casco2.GetComponent<Renderer>().enabled = true;
			VidaTotal2 = (int)(VidaTotal * 1.1f);
		} else casco2.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Cascos") == 3){
			casco3.GetComponent<Renderer>().enabled = true;
			VidaTotal2 = (int)(VidaTotal * 1.05f);
			Ataque4 = 10;
			Magia4 = 0;
		} else casco3.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Cascos") == 4){
			casco4.GetComponent<Renderer>().enabled = true;
			VidaTotal2 = (int)(VidaTotal * 1.05f);
			Magia4 = 10;
			Ataque4 = 0;
		} else casco4.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Cascos") == 5){
			casco5.GetComponent<Renderer>().enabled = true;
			VidaTotal2 = (int)(VidaTotal * 1.2f);
		} else casco5.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Cascos") == 6){
			casco6.GetComponent<Renderer>().enabled = true;
			VidaTotal2 = (int)(VidaTotal * 1.25f);
		} else casco6.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Cascos") == 7){
			casco7.GetComponent<Renderer>().enabled = true;
			VidaTotal2 = (int)(VidaTotal * 1.2f);
			Ataque4 = 25;
			Magia4 = 0;
		} else casco7.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Cascos") == 8){
			casco8.GetComponent<Renderer>().enabled = true;
			VidaTotal2 = (int)(VidaTotal * 1.2f);
			
			Magia4 = 25;
			Ataque4 = 0;
		} else casco8.GetComponent<Renderer>().enabled = false;
		
		if(PlayerPrefs.GetInt ("Cascos") == 9){
			casco9.GetComponent<Renderer>().enabled = true;
			VidaTotal2 = (int)(VidaTotal * 1.35f);
		} else casco9.GetComponent<Renderer>().enabled = false;
		
	
		
		
		
		// Looked up by name every frame, so objects named "Sucio" and "Veneno" must exist in every
		// scene where this runs.
		GameObject sucio = GameObject.Find("Sucio");
		GameObject veneno = GameObject.Find("Veneno");
		
		if(PlayerPrefs.HasKey("Sucio")){
		
			sucio.GetComponent<Renderer>().enabled = true;
		
		}
		
		if(!PlayerPrefs.HasKey("Sucio")){
		
			sucio.GetComponent<Renderer>().enabled = false;
		
		}
		
		if(PlayerPrefs.HasKey("Enfermo")){
		
			veneno.GetComponent<Renderer>().enabled = true;
		
		}
		
		if(!PlayerPrefs.HasKey("Enfermo")){
		
			veneno.GetComponent<Renderer>().enabled = false;
		
		}
		
		// Re-found by tag every frame, so the coroutines target whichever enemy is current.
		Enem = GameObject.FindGameObjectWithTag ("Enemigo");
		
		// Holding "p" grants the same XP as Exp every frame.
		if(Input.GetKey ("p")){
			exp = (int)(PlayerPrefs.GetInt("lvlE")*(Random.Range(1.15f,1.35f)));
			curXp += exp;
			total += exp;
		
		}
		
		
		
		
		
		
		// Cast before dividing so the ratio keeps its fraction. Both branches below set x to
		// aspect times tras; for example, 1920/1080 ≈ 1.78 with tras 2 gives x ≈ 3.56.
		pantalla = (float)Screen.width / Screen.height;
		
		if(!Casa){
		
		if(pantalla > 1.7f && !Casa){
		 var pos = transform.position;
         pos.x = pantalla * tras;
         transform.position = pos;
		}else{
		 var pos = transform.position;
         pos.x = pantalla * tras;
         transform.position = pos;
		
		}
		}
		// At most one level is gained per frame. A large XP surplus keeps leveling on following
		// frames until curXp falls below maxXp.
		if(curXp >= maxXp && Activo) levelUpSystem();
		
		
		
		
		if(Vida2 <= 0){
		
		counter3 += Time.deltaTime;
		
		PlayerPrefs.SetInt("GameOver", 0);
		
		Ojos.SendMessage ("Muerto");
		
		// Comparing with the previous frame's value makes this run only on the frame counter3
		// first passes 2 seconds, so "Final" starts once. The scene loads after 4 seconds.
		if(counter3 > 2 && counter3 - Time.deltaTime <= 2){
		
			
		GameObject final = GameObject.Find ("Final");
		
		final.GetComponent<Animation>().Play();
		counter = 2.2f;
		
		
		
		}
		
		if(counter3 > 4)Application.LoadLevel ("GameOver");
		
		
		}
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		// Written every frame once Activo is true, so the next Start can restore these values
		// through the "Nuevo" branch.
		if(Activo){
		
		
		PlayerPrefs.SetInt ("Level", level);
		PlayerPrefs.SetInt ("Vida", Vida);
		PlayerPrefs.SetInt ("VidaTotal", VidaTotal);
		PlayerPrefs.SetInt ("Vida2", Vida2);
		PlayerPrefs.SetInt ("VidaTotal2", VidaTotal2);
		
		PlayerPrefs.SetInt ("Ataque", Ataque);
		PlayerPrefs.SetInt ("Ataque2", Ataque2);
		PlayerPrefs.SetInt ("Magia", Magia);
		PlayerPrefs.SetInt ("Magia2", Magia2);
		PlayerPrefs.SetFloat ("Defensa", Defensa);
		PlayerPrefs.SetFloat ("Defensa2", Defensa2);
		
		PlayerPrefs.SetInt ("curXP", curXp);
		PlayerPrefs.SetInt ("maxXP", maxXp);
		PlayerPrefs.SetInt("Coins", Coins);
		PlayerPrefs.SetInt("Diamantes", Diamantes);
		
		}
		
		
		// Float division, so a VidaTotal2 of 0 yields an infinite or NaN value instead of an
		// exception.
		resultado = (float)Vida2 / VidaTotal2;
		
		
	
	}
	
	
	
	
	/// <summary>
	/// Carries over surplus XP. For example, curXp 7 with maxXp 5 becomes curXp 2 and maxXp
	/// (int)6.25 = 6. Base stats then grow by random percentages, truncated: for example, Ataque 20
	/// becomes 22. It also hides the shield and deletes "Defensivo", ending any defensive stance
	/// left by Def.
	/// </summary>
	public virtual void levelUpSystem () {
		
		
		
		
		curXp = curXp - maxXp;
	
		maxXp = (int)(maxXp * 1.25f);
		
		VidaTotal = (int)(VidaTotal * Random.Range(1.1f,1.2f));
		Vida = (int)(Vida * (1.1f));
		
		// Caps both health values at 99999 so repeated growth stays bounded.
		if(VidaTotal >= 99999) VidaTotal = 99999;
		if(Vida >= 99999) Vida = 99999;
		
		Ataque = (int)(Ataque * (Random.Range(1.1f, 1.15f)));
		Magia = (int)(Magia * (Random.Range(1.1f, 1.15f)));
		
		// Lowers base Defensa a little each level, the same direction in which shields move
		// Defensa2.
		Defensa -= 0.001f;
		
		Estrella.GetComponent<Animation>().Play();
		
		Ojos.SendMessage ("Contento");
		
		GetComponent<Animation>().Play ("Curacion");
		
		GameObject.Find ("SONIDOS").GetComponent<Sonidos>().cofre();
		
		Esc.GetComponent<Renderer>().enabled = false;
		PlayerPrefs.DeleteKey ("Defensivo");
		
		level ++;
		
	}
}
