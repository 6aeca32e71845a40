/*
 * Runs one turn-based dungeon enemy: it picks and spawns a model, derives its health and attack,
 * resolves its own attacks and the player's strikes and spells against it, and handles its death
 * and rewards. Coordination goes mostly through PlayerPrefs keys (TipoEnemigo, Muerto, Nuevo,
 * EnemigoCarga, the Magia keys, Turno, Indicador, Combate) and static fields such as VidaE, so
 * stats and turn state persist between scenes. Start loads or regenerates stats. Update then
 * scales them one level per frame while NivelPlayer is positive, keeps PlayerPrefs in sync and
 * watches for death. Golpe2, Magia, Magia2 and Golpeado are not started within this class; both
 * spell routines end by starting Golpe while the enemy lives, and Muerte runs once when VidaE
 * reaches zero or below.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemigoDungeon : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every instance; current enemy health, lowered by hits and
	/// spells and raised by healing up to VidaETotal.
	/// </summary>
	public static int VidaE;	//Vida Enem
	/// <summary>
	/// Healing cap, set together with VidaE whenever stats are generated or loaded.
	/// </summary>
	public static int VidaETotal;
	/// <summary>
	/// Static current attack; every hit in Golpe starts from this value.
	/// </summary>
	public static int AtaqueE;	//Ataque Enem
	
	/// <summary>
	/// Loaded from the Contador key in Muerte, raised by one and stored back as an int.
	/// </summary>
	public float contador;
	public GameObject Efectos;
	
	/// <summary>
	/// Element 1 to 4, derived in Start from the model index; it decides which spell heals this
	/// enemy and how hard the others hit it.
	/// </summary>
	public int elemento;
	
	/// <summary>
	/// Damage multiplier: 2.25 while a charge is pending, reset to 1 after each attack.
	/// </summary>
	public float charge = 1;	//multiplicador Ataque
	/// <summary>
	/// Golpe's roll: 3 or below charges instead of attacking; forced to 4 when a charge is already
	/// pending.
	/// </summary>
	public int recarga;
	/// <summary>
	/// Hit roll: 1..100 plus a tenth of the Level key, truncated; 15 or less misses in Golpe and
	/// Golpeado, 5 or less in Magia2.
	/// </summary>
	public int prob;
	
	/// <summary>
	/// Attack base compounded by Update's level scaling; Start's Muerto branch resets it to 225,
	/// and Awake copies it into VidaE.
	/// </summary>
	public int V;
	/// <summary>
	/// Health base compounded by Update's level scaling; reset to 15 in Start's Muerto branch.
	/// </summary>
	public int A;
	public int D;
	public int Vt;
	
	/// <summary>
	/// Last damage or heal amount; every attack, spell and hit routine overwrites it.
	/// </summary>
	public int Damage;
	
	/// <summary>
	/// Static speed value: 2 while a charge builds, 1 otherwise.
	/// </summary>
	public static float velocidad;
	public float mover;
	/// <summary>
	/// Count of the player's landed hits, read from and written to the Cargas key by Golpeado.
	/// </summary>
	public int cargas;
	/// <summary>
	/// Guard so Update starts Muerte once: it goes from 0 to 1 on the first frame with VidaE at or
	/// below zero.
	/// </summary>
	public int counter2;
	/// <summary>
	/// Set once no level steps remain; while true, Update writes VidaE, VidaETotal and AtaqueE to
	/// PlayerPrefs every frame.
	/// </summary>
	public bool Activo;
	/// <summary>
	/// Island level number; its string form is the name of the object Muerte sends Restar to.
	/// </summary>
	public int numero;
	public GameObject Islas;
	public GameObject objeto;
	public GameObject objeto2;
	public string nombre = "";
	public GameObject Monedas;
	public int Coin;
	public Rigidbody Rig;
	public Rigidbody CofreBronce;
	public Rigidbody CofrePlata;
	public Rigidbody CofreOro;
	public Rigidbody CofrePlatino;
	/// <summary>
	/// Chest roll in Muerte: 1..70 plus lvlE; below 65, 65-84, 85-94 and 95-200 pick bronze,
	/// silver, gold and platinum.
	/// </summary>
	public int n;

	//Modelos
	public GameObject[] box;		
	public GameObject index;
	/// <summary>
	/// Instance of the chosen model, parented to this object; Update copies its texture onto this
	/// renderer.
	/// </summary>
	public GameObject clone;		
	
	//Nivel
	public int level;
	public float level2;
	
	//Golpear
	private float counter;
	public GameObject Esc;
	
		
	//Pantalla
	public float pantalla;
		
	//Guis
	public GameObject Fallo;
	public GameObject Rage;
	public GameObject Acierto;
	public GameObject Curacion;
	
	
	//Nivel
	public int NivelPlayer;
	/// <summary>
	/// Read back from the stat keys right after Start's Muerto branch stores the bases.
	/// </summary>
	public int PlayerVida;
	public int PlayerAtaque;

	//Curar
	public GameObject Curar;
	public int prueba;
	
	public GameObject Ojos;
	
	//Vida y Ataque sin Daños
	public int VV;
	/// <summary>
	/// With VV, holds a level step's final stats: VV is VidaE times 4-5 (15-20.1 for a boss), AA is
	/// AtaqueE divided by 6.4-7.1 (5-5.8 for a boss).
	/// </summary>
	public int AA;

	public string nombre2 = "";
	
	/// <summary>
	/// Particle object whose emission marks a charge; Start finds a default one and Golpe replaces
	/// it with the one named by ClaseEnemigo.
	/// </summary>
	public GameObject Energia;
	
	
	
	/// <summary>
	/// Gives VidaE a first value before Start; Start's non-Muerto branch overwrites it from
	/// PlayerPrefs, while the Muerto branch leaves it for Update's scaling.
	/// </summary>
	void Awake () {
	
		//Vida Enem
		VidaE = V;
		
	}


	/// <summary>
	/// Runs synchronously up to its yield, so scene references, the model and the stats exist
	/// before the first Update; BarraE is removed at once and set to 0 one second later.
	/// </summary>
	IEnumerator Start () {
		
		//Energia
		Energia = GameObject.Find("Default");

		//Efectos		
		Efectos = GameObject.Find("EFECTOS");
		
		//Curar	
		Curar = GameObject.Find("CURACION");
		
		Ojos = GameObject.Find("Ojos");
		
		
		
		PlayerPrefs.DeleteKey("BarraE");
		
		//Pasar a Player
		Monedas = GameObject.Find("Monedas");
		
		velocidad = 1;

		counter = 0;
		
		// Integer Random.Range excludes the upper bound, so the roll is 1 to box.Length - 1; index
		// 0 is reachable only through a stored TipoEnemigo.
		int indexenemigo = Random.Range(1,box.Length);
	

		 //Guardamos el modelo de Enemigo
		 if(PlayerPrefs.HasKey("TipoEnemigo")){
		  // A stored type wins so the same model returns after a scene reload; Muerte deletes the
		  // key so the next enemy rolls again.
		  indexenemigo = PlayerPrefs.GetInt("TipoEnemigo");
		 }

		if(!PlayerPrefs.HasKey("TipoEnemigo")){
		
			PlayerPrefs.SetInt("TipoEnemigo",indexenemigo);
		}

		//Si hay Boss -> boss
		if(PlayerPrefs.HasKey("Boss")){
		print("Boss activo");
		// A boss always uses model 1, which the ranges below place in element 1; the stored
		// TipoEnemigo is left unchanged.
		indexenemigo = 1;
		}
		
		index = box[indexenemigo];
		
		// Spawned at x = 100 and then parented; only its texture is used, copied by Update.
		clone = (GameObject)Instantiate (index,new Vector3(100,0,0), transform.rotation);
		
			
		// Index ranges map to elements: 1-13 to 1, 14-25 to 2, 26-39 to 3, 40-51 to 4; any other
		// index keeps elemento's previous value.
		if(indexenemigo <= 13){elemento = 1;} 
		if(indexenemigo > 13 && indexenemigo <= 25){elemento = 2;}
		if(indexenemigo > 25 && indexenemigo <= 39){elemento = 3;}
		if(indexenemigo > 39 && indexenemigo <= 51){elemento = 4;}
		
		clone.transform.parent = gameObject.transform;
		
		Esc = GameObject.Find("ESCUDO");
		
		//Curacion
		Curacion = GameObject.Find("CURACION");
		
		//Fallo
		Fallo = GameObject.Find("FALLO");
		
		//Rage
		Rage = GameObject.Find("RAGE");
		
		//Acierto
		Acierto = GameObject.Find("ACIERTO");

		// Kept false so Update does not write stats back until level scaling has finished.
		Activo = false;
		
		print("Se activa False");
		
		//Pasar a Player
		Islas = GameObject.Find("Mover");
		
		//Nivel Terminado = 0
		
	if(!PlayerPrefs.HasKey("NivelTerminado")){
	
	// NivelTerminado tracks the highest lvlE reached, starting at 0 the first time.
	PlayerPrefs.SetInt("NivelTerminado", 0);
	
		}
		
		//Vida Enem	
		if(!PlayerPrefs.HasKey("Muerto")){	
		
		print("no es Muerto");
		
			// Resuming a fight: stats come straight from PlayerPrefs, and GetInt gives 0 for a key
			// never stored.
			AtaqueE = PlayerPrefs.GetInt("AtaqueE");
		
			VidaE = PlayerPrefs.GetInt("VidaE");
			
			VidaETotal = PlayerPrefs.GetInt("VidaETotal");
		}
		
		
		//Muerto aumentar Nivel
		if(PlayerPrefs.HasKey("Muerto")){
		
		print("es Muerto");
		
			//Nivel Enemigo
			
			if(PlayerPrefs.GetInt("NivelTerminado") < PlayerPrefs.GetInt("lvlE")){
			print("coge el nivel");
			NivelPlayer = PlayerPrefs.GetInt("lvlE");
			
			PlayerPrefs.SetInt("NivelTerminado",PlayerPrefs.GetInt("lvlE"));
			PlayerPrefs.SetInt("NivelPlayer",NivelPlayer);
			}
			
			// New or not, NivelPlayer becomes lvlE, the number of scaling steps Update applies,
			// one per frame.
			NivelPlayer = PlayerPrefs.GetInt("lvlE");
		
			print("NP : " + NivelPlayer);
			
			A = 15;	//Base VIDA
			V = 225;	//Base ATAQUE
		
			PlayerPrefs.SetInt("AtaqueE", A);
			PlayerPrefs.SetInt("VidaE", V);
			
			PlayerAtaque = PlayerPrefs.GetInt("AtaqueE");
			PlayerVida = PlayerPrefs.GetInt("VidaE");
			
			
		}
		

		// Cleared here and set true again in Muerte.
		SombraEnemigo.Activo = false;
				
		yield return new WaitForSeconds(1);
		
		// Set only after the one-second wait; Muerte deletes this key.
		PlayerPrefs.SetInt("BarraE",0);

	}	
	
//Nivel Enemigo			
	void Update () {
	
		//Desactivar movimiento Islas
		TouchDragIslas.Activo = false;
		
	
	//Material clone
	
	if(!PlayerPrefs.HasKey("EnemigoMuerte")){
	// Copies the model's texture every frame until Muerte sets EnemigoMuerte, which it deletes
	// again before destroying the object.
	GetComponent<Renderer>().material.mainTexture = clone.GetComponent<Renderer>().material.mainTexture;
	}
	
		//Asignar Vida , Ataque y Nivel 
		if(NivelPlayer > 0){
		
		// One level step per frame: A and V compound by 1.1-1.25 and 1.1-1.18, then VV and AA
		// derive the live stats. Example: A = 15 at 1.2 gives 18, V = 225 at 1.15 gives 258;
		// non-boss rolls of 4.5 and 6.75 give VidaE 81 and AtaqueE 38 (from 38.2). The next frame
		// starts from 18 and 258, so stats grow geometrically with the level.
		print("NP : " + NivelPlayer);
		
				
		//Golpe
		VidaE = (int)(A * Random.Range(1.1f,1.25f));		//VIDA Multiplicativa
		A = VidaE;
		
		AtaqueE = (int)(V * Random.Range(1.1f, 1.18f ));	//ATAQUE Multiplicativo
		V = AtaqueE;
		
		//Magia
		
		if(PlayerPrefs.HasKey("Boss")){
		VV = (int)(VidaE * Random.Range(15f,20.1f));		//VIDA Constructiva
		AA = (int)(AtaqueE / Random.Range(5f, 5.8f ));	//ATAQUE Constructivo
		}
		
		if(!PlayerPrefs.HasKey("Boss")){
		VV = (int)(VidaE * Random.Range(4f,5f));		//VIDA Constructiva
		AA = (int)(AtaqueE / Random.Range(6.4f, 7.1f ));	//ATAQUE Constructivo
		}
		
		
		VidaE = VV;
		AtaqueE = AA;
		
		// Reset every step so healing caps at the freshly scaled health.
		VidaETotal = VV;
		
		print("V:" +VidaE);
		
		print("A:" +AtaqueE);
		
		// Scaling stops when this reaches 0; until then Activo stays false and nothing is written
		// back.
		NivelPlayer --;		//Baja 1 el nivel
		}
		
		
		
		//Guarda Nuevo
		else if(PlayerPrefs.HasKey("Nuevo")){
		
		
		// With the Nuevo key, the values in memory are kept and saved, and Muerto is cleared so
		// the next Start loads instead of regenerating.
		PlayerPrefs.SetInt("AtaqueE", AtaqueE);
		
		PlayerPrefs.SetInt("VidaE", VidaE);
		
		PlayerPrefs.SetInt("VidaETotal", VidaETotal);
		
		PlayerPrefs.DeleteKey("Muerto");
		
		
		Activo = true;
		}
		
	
	//Carga el Ataque y la Vida	
	else{
	
		
		// Without the Nuevo key, the stat fields are taken from PlayerPrefs on each such frame.
		AtaqueE = PlayerPrefs.GetInt("AtaqueE");
			
		VidaE = PlayerPrefs.GetInt("VidaE");
		
		VidaETotal = PlayerPrefs.GetInt("VidaETotal");
		
		PlayerPrefs.DeleteKey("Muerto");
		
		Activo = true;
	
	}
	
		//Sobreescribe y ya no carga stats si lo de arriba está activado
		if(Activo == true){
		
		// Runs every frame once settled, so the stat keys follow the fields.
		PlayerPrefs.SetInt("AtaqueE", AtaqueE);
			
		PlayerPrefs.SetInt("VidaE", VidaE);
		
		PlayerPrefs.SetInt("VidaETotal", VidaETotal);
		
		}
	
		
		//Muerte
		if(VidaE <= 0 && counter2 == 0){counter2++;
		// counter2 makes this start once even though VidaE stays at or below zero on later frames.
		StartCoroutine(Muerte());
		}
		
		
		
			// Alpha above 0.25 means alive; Muerte sets it to exactly 0.25, which stops this
			// placement so its move to x = 1000 holds.
			if(GetComponent<Renderer>().material.color.a > 0.25f){
		
				// Aspect ratio with float division. Example: 1920x1080 gives 1.78, above 1.7, so x
				// = 6.4; 1024x768 gives 1.33 and x = 5.24.
				pantalla = (float)Screen.width / Screen.height;
			
				//Base Position Z
				Vector3 pos = transform.position;
				pos.z = 2;
				transform.position = pos;
				
				//Colocar en Pantalla X
				
				if(pantalla > 1.7f){	
				
				Vector3 px = transform.position;
				px.x = pantalla * 3.6f;
				transform.position = px;
				
				}else{
				
				Vector3 px = transform.position;
				px.x = pantalla * 3.93f;
				transform.position = px;
				
				}
				
			}
		
		
		
	}
	
	////////////////ATAQUE///////////////////////
	
	IEnumerator Golpe2(){
	
	// Delays the enemy's turn by 1.5 seconds before running Golpe.
	yield return new WaitForSeconds(1.5f);
	
	StartCoroutine(Golpe());
	}
	
	
	
	/// <summary>
	/// Resolves one enemy turn: either charge (no damage) or attack, then reset Turno, Indicador,
	/// Combate2 and Combate. A pending EnemigoCarga key forces an attack at 2.25x; otherwise a roll
	/// of 1-14 for a boss or 1-19 otherwise charges on 3 or below, a 3 in 14 or 3 in 19 chance.
	/// </summary>
	IEnumerator Golpe () {
	 
		
	 print("Enemigo Golpe");
		
	yield return new WaitForSeconds(0.1f);
	
	PlayerPrefs.SetInt("Indicador",2);
	
	
		if(PlayerPrefs.HasKey("EnemigoCarga")){
		//Ataque mas fuerte Carga
		//Fuerza
		
		charge = 2.25f;	
		
		// Forces the attack branch below while keeping the 2.25 multiplier.
		recarga = 4;

		}
		
		if(!PlayerPrefs.HasKey("EnemigoCarga")){
		
		if(PlayerPrefs.HasKey("Boss")){
		recarga = Random.Range(1,15);
		}else{
		recarga = Random.Range(1,20);
		}
		
		}
		
		
		//Evitar cargar mucho!!

		if(recarga <= 3){
		//Recarga
		
		PlayerPrefs.SetInt("EnemigoCarga",0);
		
		// Charge and speed stay raised until the next attack resets them; the EnemigoCarga key set
		// above makes the next Golpe attack.
		charge = 2.25f;
		
		//velocidad
		velocidad = 2;
		
		GetComponent<Animation> ().Play("EnemigoCargar");
		
		//rage
		Rage.GetComponent<Animation> ().Play("Rage");
		 
		yield return new WaitForSeconds(1.5f);
		
		   //Energia
		   Energia = GameObject.Find(PlayerPrefs.GetString("ClaseEnemigo"));
		   // Energia now points to the ClaseEnemigo object, so the next attack turns off this
		   // particle system.
		   Energia.GetComponent<ParticleSystem>().enableEmission = true;
		 
		yield return new WaitForSeconds(1);
		
		//Cerrar Menu
		PlayerPrefs.SetInt("Turno",0);
		// Charging ends the turn here; the attack block below is skipped because recarga is 3 or
		// less.
		PlayerPrefs.SetInt("Indicador",0);					
		PlayerPrefs.SetInt("Combate2",0);
		PlayerPrefs.DeleteKey("Combate");
		
		
	}

	if(recarga > 3){
		
	//Atacar
	GetComponent<Animation> ().Play("EnemigoAtaque");
	
	yield return new WaitForSeconds(0.8f);
			
	//Jugador	
	GameObject P = GameObject.Find("Player");
	
	//Probabilidad
	prob = (int)(Random.Range(1 ,101) + PlayerPrefs.GetInt("Level") * 0.1f);
	
	if(prob <= 15){	
		
		Fallo.GetComponent<Animation> ().Play("PlayerFallo");
		
		yield return new WaitForSeconds(0.2f);
		
	}
	
	if(prob > 15){
		
		// On a hit, damage is AtaqueE times 0.9-1.1, times charge, times Player.Defensa2, halved
		// with Defensivo, truncated at each step. Example: AtaqueE 38 at 1.0 gives 38, charged 85,
		// with Defensa2 0.5 gives 42, and Defensivo makes 21.
		P.GetComponent<Animation> ().Play("PlayerDefensa");
		
		//Esperar 0.2 segundos		
		yield return new WaitForSeconds(0.2f);		
	
		//Damage
		Damage = (int)(AtaqueE * Random.Range (0.9f, 1.1f));
		
		//Carga
		Damage = (int)(Damage * charge);
				
		//Defensa
		Damage = (int)(Damage * Player.Defensa2);
		
		//Defensivo
		if(PlayerPrefs.HasKey("Defensivo")){Damage /= 2;}
		
		
		//Menu y Damage
		if(Damage < 0){
			
		// A negative result deals nothing and shows 0; both branches clear Defensivo and hide the
		// shield renderer.
		Player.Vida2 -= 0;
		
		Esc.GetComponent<Renderer>().enabled = false;
		
		PlayerPrefs.DeleteKey("Defensivo");
		
		Acierto.GetComponent<GUIText>().text = 0.ToString();
		
		Acierto.GetComponent<Animation>().Play("PlayerAcierto");
		
		}else{
		
		//Scripts
		Ojos.SendMessage("Defensa");
		
		// Player.Vida2 is a static member lowered directly, after Ojos gets the Defensa message.
		Player.Vida2 -= Damage;
		
		PlayerPrefs.DeleteKey("Defensivo");
		
		Esc.GetComponent<Renderer>().enabled = false;		
		
		Acierto.GetComponent<GUIText>().text = Damage.ToString();
		
		Acierto.GetComponent<Animation>().Play("PlayerAcierto");
		
		}
		
	}
		
	   //Energia
	   Energia.GetComponent<ParticleSystem>().enableEmission = false;
	
		//velocidad
		velocidad = 1;
		
		//charge
		charge = 1;
		
	// Charge state is already reset; deleting EnemigoCarga afterwards makes the next Golpe roll
	// again.
	yield return new WaitForSeconds(0.8f);
	
	//Cambios	
	PlayerPrefs.DeleteKey("EnemigoCarga");
			
	PlayerPrefs.SetInt("Turno",0);
	PlayerPrefs.SetInt("Indicador",0);					
	PlayerPrefs.SetInt("Combate2",0);
	
	PlayerPrefs.DeleteKey("Combate");
	
	}
	
	}//IENUMERATOR

	///////////////Magias/////////////////
	IEnumerator Magia2 () {
	
		//Magias Optimizadas y Duradas
		if(PlayerPrefs.HasKey("MagiaFuego")){Efectos.SendMessage("Fuego");}
		if(PlayerPrefs.HasKey("MagiaHielo")){Efectos.SendMessage("Hielo");}
		if(PlayerPrefs.HasKey("MagiaRayo")){Efectos.SendMessage("Rayo");}
		if(PlayerPrefs.HasKey("MagiaTierra")){Efectos.SendMessage("Tierra");}
		
		
		// Magia2 bases its numbers on Player.Ataque2 and misses on 5 or less, 5% at Level 0.
		prob = (int)(Random.Range(1,101) + PlayerPrefs.GetInt("Level") * 0.1f);
		
		
		// Both blocks share this condition, so a miss plays the spell sound, waits 1.5 seconds,
		// then plays the miss sound and animation.
		if(prob <= 5){		
		
	GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
	
	yield return new WaitForSeconds(1.5f);
	
	}
	
	if(prob <= 5){
	//Fallo
	
	GameObject.Find("SONIDOS").GetComponent<Sonidos>().fallo();
	
	yield return new WaitForSeconds(1);
	
	Fallo.GetComponent<Animation> ().Play ("EnemigoFallo");
	
	
	PlayerPrefs.DeleteKey("MagiaFuego");
	 
	PlayerPrefs.DeleteKey("MagiaHielo");
	
	PlayerPrefs.DeleteKey("MagiaTierra");
	
	PlayerPrefs.DeleteKey("MagiaRayo");
	
	PlayerPrefs.SetInt("EspadaNormal",0);
		
		//Muerte
		if(VidaE <= 0){}
		else{//Finalizar
		// Alive after the spell: Indicador resets and Golpe answers 1.5 seconds later; at zero
		// health Update's death check takes over.
		PlayerPrefs.SetInt("Indicador",0);
		yield return new WaitForSeconds(1.5f);
			
		StartCoroutine(Golpe());
			
		}
	}

	// Each Magia key present applies in order Fuego, Hielo, Rayo, Tierra, each with its own
	// sounds, defense animation and 2.7 seconds of waits, so several keys stack.
	if(prob > 5){	
	
	//Elemento Fuego	
	if(PlayerPrefs.HasKey("MagiaFuego")){

	GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
	
	yield return new WaitForSeconds(1.5f);
	
	GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
	
	yield return new WaitForSeconds(1);	
	
				//Enemigo Defensa
				GetComponent<Animation> ().Play("EnemigoDefensa");
		
				//Esperar 0.2 segundos		
				yield return new WaitForSeconds(0.2f);					
					
				// Fuego heals element 1 and deals 0.4-0.6, 0.8-1.2 and 2-2.5 times Player.Ataque2
				// to elements 2, 3 and 4.
				if(elemento == 1){
				//Damage
						
				Damage = (int)(Player.Ataque2 * Random.Range(0.8f,1.2f));
					
				// Heal is capped: VidaE 70, total 81 and a roll of 20 give 81, not 90.
				if(VidaE + Damage < VidaETotal){VidaE += Damage;} else {VidaE = VidaETotal;}
					
				Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
					
				Curar.GetComponent<Animation>().Play("EnemigoAcierto");
				
				}
				
				if(elemento == 2){
				
				Damage = (int)(Player.Ataque2 * Random.Range(0.4f, 0.6f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				// Tints the damage text; ColorAcierto(1, 1, 1) restores white after all spells.
				ColorAcierto(0.7f, 0, 0);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
				
				}
				
				if(elemento == 3){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(0.8f,1.2f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0.7f, 0, 0);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");		
					
				}
				
				if(elemento == 4){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(2f,2.5f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0.7f, 0, 0);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
				
				}

					
		}
		
	
	//Elemento Hielo	
	if(PlayerPrefs.HasKey("MagiaHielo")){
	
	GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();

	yield return new WaitForSeconds(1.5f);
	
	GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
	
	yield return new WaitForSeconds(1);
	
				
				//Enemigo Defensa
				GetComponent<Animation> ().Play("EnemigoDefensa");
		
				//Esperar 0.2 segundos		
				yield return new WaitForSeconds(0.2f);					
					
				
				// Hielo heals element 2 and hits 3 weakly, 4 normally and 1 strongly.
				if(elemento == 2){
				//Curar
				
				Damage = (int)(Player.Ataque2 * Random.Range(0.8f,1.2f));
					
				if(VidaE + Damage < VidaETotal) {VidaE += Damage;} else {VidaE = VidaETotal;}
					
				Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
					
				Curar.GetComponent<Animation>().Play("EnemigoAcierto");
				}
				

				
				if(elemento == 3){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(0.4f,0.6f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0, 0, 0.7f);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");	
					
				}
				
				if(elemento == 4){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(0.8f,1.2f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0, 0, 0.7f);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
				
				}
				
				if(elemento == 1){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(2f,2.5f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0, 0, 0.7f);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
				
				}	

		}
		
	
	//Elemento Rayo	
	if(PlayerPrefs.HasKey("MagiaRayo")){

	GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
	
	yield return new WaitForSeconds(1.5f);
	
	GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
	
	yield return new WaitForSeconds(1);
	
				
				//Enemigo Defensa
				GetComponent<Animation> ().Play("EnemigoDefensa");
		
				//Esperar 0.2 segundos		
				yield return new WaitForSeconds(0.2f);					
					
				
				// Rayo heals element 3 and hits 4 weakly, 1 normally and 2 strongly.
				if(elemento == 3){
				//Curar
				
				Damage = (int)(Player.Ataque2 * Random.Range(0.8f,1.2f));
					
				if(VidaE + Damage < VidaETotal) {VidaE += Damage;} else {VidaE = VidaETotal;}
					
				Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
					
				Curar.GetComponent<Animation>().Play("EnemigoAcierto");
				}
				

				
				if(elemento == 4){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(0.4f,0.6f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0.7f, 0.7f, 0);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");	
					
				}
				
				if(elemento == 1){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(0.8f,1.2f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0.7f, 0.7f, 0);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
				
				}
				
				if(elemento == 2){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(2f,2.5f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0.7f, 0.7f, 0);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
				
				}

		}
		
	
	//Elemento Tierra	
	if(PlayerPrefs.HasKey("MagiaTierra")){

	GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
	
	yield return new WaitForSeconds(1.5f);
	
	GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
	
	yield return new WaitForSeconds(1);
	
				
				//Enemigo Defensa
				GetComponent<Animation> ().Play("EnemigoDefensa");
		
				//Esperar 0.2 segundos		
				yield return new WaitForSeconds(0.2f);					
					
				
				// Tierra heals element 4 and hits 1 weakly, 2 normally and 3 strongly.
				if(elemento == 4){
				//Curar
				
				Damage = (int)(Player.Ataque2 * Random.Range(0.8f,1.2f));
					
				if(VidaE + Damage < VidaETotal) {VidaE += Damage;} else {VidaE = VidaETotal;}
					
				Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
					
				Curar.GetComponent<Animation>().Play("EnemigoAcierto");
				}
				

				
				if(elemento == 1){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(0.4f,0.6f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0, 0.7f, 0);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");	
					
				}
				
				if(elemento == 2){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(0.8f,1.2f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0, 0.7f, 0);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
				
				}
				
				if(elemento == 3){
				
						
				Damage = (int)(Player.Ataque2 * Random.Range(2f,2.5f));
					
				VidaE -= Damage;
				
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				
				ColorAcierto(0, 0.7f, 0);
				
				Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
				
				}

				}
		
		
		// Keys are cleared only after every spell has resolved, so all active ones apply in one
		// call.
		yield return new WaitForSeconds(1.8f);

		PlayerPrefs.DeleteKey("MagiaFuego");
	 
		PlayerPrefs.DeleteKey("MagiaHielo");
		
		PlayerPrefs.DeleteKey("MagiaTierra");
		
		PlayerPrefs.DeleteKey("MagiaRayo");
		
		ColorAcierto(1, 1, 1);

		//Desactivar
	 
		PlayerPrefs.SetInt("EspadaNormal",0);
		
		//Muerte
		if(VidaE <= 0){}
		else{//Finalizar
		PlayerPrefs.SetInt("Indicador",0);
		
		yield return new WaitForSeconds(1.5f);
			
		StartCoroutine(Golpe());
		
		}
		
	}
	
	}//IENUMERATOR
	
	
	/// <summary>
	/// Same spell wheel as Magia2 but based on Player.Magia2, with no miss roll, strong hits of
	/// 1.8-2.8, and one sound pair however many spell keys are set; CurarMagia and DanoMagia do the
	/// per-element work.
	/// </summary>
	IEnumerator Magia () {
	
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
		
		yield return new WaitForSeconds(1.5f);
		
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
		
		yield return new WaitForSeconds(1);
		
		
		//Fuego
		if(PlayerPrefs.HasKey("MagiaFuego")){
		
			GetComponent<Animation> ().Play("EnemigoDefensa");
			
			yield return new WaitForSeconds(0.2f);
			
			// Each spell heals its own element and hits the other three weakly, normally and
			// strongly in a fixed cycle; fire hits 2, 3 and 4.
			if(elemento == 1){CurarMagia();}
			if(elemento == 2){DanoMagia(0.4f, 0.6f, 0.7f, 0, 0);}
			if(elemento == 3){DanoMagia(0.8f, 1.2f, 0.7f, 0, 0);}
			if(elemento == 4){DanoMagia(1.8f, 2.8f, 0.7f, 0, 0);}
		}
		
		//Hielo
		if(PlayerPrefs.HasKey("MagiaHielo")){
		
			GetComponent<Animation> ().Play("EnemigoDefensa");
			
			yield return new WaitForSeconds(0.2f);
			
			if(elemento == 2){CurarMagia();}
			if(elemento == 3){DanoMagia(0.4f, 0.6f, 0, 0, 0.7f);}
			if(elemento == 4){DanoMagia(0.8f, 1.2f, 0, 0, 0.7f);}
			if(elemento == 1){DanoMagia(1.8f, 2.8f, 0, 0, 0.7f);}
		}
		
		//Rayo
		if(PlayerPrefs.HasKey("MagiaRayo")){
		
			GetComponent<Animation> ().Play("EnemigoDefensa");
			
			yield return new WaitForSeconds(0.2f);
			
			if(elemento == 3){CurarMagia();}
			if(elemento == 4){DanoMagia(0.4f, 0.6f, 0.7f, 0.7f, 0);}
			if(elemento == 1){DanoMagia(0.8f, 1.2f, 0.7f, 0.7f, 0);}
			if(elemento == 2){DanoMagia(1.8f, 2.8f, 0.7f, 0.7f, 0);}
		}
		
		//Tierra
		if(PlayerPrefs.HasKey("MagiaTierra")){
		
			GetComponent<Animation> ().Play("EnemigoDefensa");
			
			yield return new WaitForSeconds(0.2f);
			
			if(elemento == 4){CurarMagia();}
			if(elemento == 1){DanoMagia(0.4f, 0.6f, 0, 0.7f, 0);}
			if(elemento == 2){DanoMagia(0.8f, 1.2f, 0, 0.7f, 0);}
			if(elemento == 3){DanoMagia(1.8f, 2.8f, 0, 0.7f, 0);}
		}
		
		
		yield return new WaitForSeconds(1.8f);
		
		ColorAcierto(1, 1, 1);
		
		PlayerPrefs.DeleteKey("MagiaFuego");
		PlayerPrefs.DeleteKey("MagiaHielo");
		PlayerPrefs.DeleteKey("MagiaTierra");
		PlayerPrefs.DeleteKey("MagiaRayo");
		
		PlayerPrefs.SetInt("EspadaNormal",0);
		
		//Finalizar si sigue vivo
		if(VidaE > 0){
		
		PlayerPrefs.SetInt("Indicador",0);
		
		yield return new WaitForSeconds(1.5f);
		
		StartCoroutine(Golpe());
		
		}
	
	}
	
	//Curacion por Magia
	void CurarMagia () {
	
		// Heal is Player.Magia2 times 0.8-1.2, clipped to VidaETotal; the text shows the full roll
		// even when clipped.
		Damage = (int)(Player.Magia2 * Random.Range(0.8f,1.2f));
		
		if(VidaE + Damage < VidaETotal) {VidaE += Damage;} else {VidaE = VidaETotal;}
		
		Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
		
		Curar.GetComponent<Animation>().Play("EnemigoAcierto");
	
	}
	
	//Daño por Magia
	void DanoMagia (float min, float max, float r, float g, float b) {
	
		// Example: Magia2 40 with a roll of 2.0 removes 80; VidaE has no floor, so it may go
		// negative before Update's death check.
		Damage = (int)(Player.Magia2 * Random.Range(min,max));
		
		VidaE -= Damage;
		
		Acierto.GetComponent<GUIText>().text = Damage.ToString();
		
		ColorAcierto(r, g, b);
		
		Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
	
	}
	
	//Color del texto Acierto
	void ColorAcierto (float r, float g, float b) {
	
		// Color is a struct, so the copy is edited and assigned back; its alpha stays unchanged.
		Color color = Acierto.GetComponent<GUIText>().color;
		color.r = r;
		color.g = g;
		color.b = b;
		Acierto.GetComponent<GUIText>().color = color;
	
	}
	
	////////////Golpeado//////
	
	IEnumerator Golpeado () {
	
		//Probabilidad
		prob = (int)(Random.Range(1 ,101)+ PlayerPrefs.GetInt("Level") * 0.1f);

		
		//Pasivas
		if(prob <= 15){
		
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().fallo();
		
		Fallo.GetComponent<Animation> ().Play("EnemigoFallo");
		
		}else{
		
		//Cargas
		cargas = PlayerPrefs.GetInt("Cargas");
		// Each landed hit adds one to the Cargas key, so the count persists between scenes.
		cargas += 1;
		
		PlayerPrefs.SetInt("Cargas",cargas);
		
		print("Cargas = " + PlayerPrefs.GetInt("Cargas"));
		
		GetComponent<Animation> ().Play("EnemigoDefensa");
		
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().golpe();
		
		yield return new WaitForSeconds(0.1f);
		
		// Damage is Player.Ataque2 times 0.8-1.2, applied 0.1 seconds after the defense animation;
		// Golpeado never starts the enemy's reply.
		Damage = (int)(Player.Ataque2 * Random.Range (0.8f, 1.2f));
		
		VidaE -= Damage;
		
		Acierto.GetComponent<GUIText>().text = Damage.ToString();
		
		Acierto.GetComponent<Animation>().Play("EnemigoAcierto");
			

		}
	
	}

		

	
	//Muerte
	IEnumerator Muerte () {
	
	// Started once by Update; it clears the fight keys, fades and hides the enemy, awards coins,
	// advances the island or drops a chest, and destroys this object.
	GameObject.Find("SONIDOS").GetComponent<Sonidos>().enemigo();
	
	//Desactivar Lucha y Asignar Barra a Enemigo
	PlayerPrefs.DeleteKey("GuiLucha");
	
	//Energia
	Energia.GetComponent<ParticleSystem>().enableEmission = false;
	
	// Deleting TipoEnemigo lets the next enemy roll a new model; setting Muerto makes the next
	// Start regenerate stats from lvlE.
	PlayerPrefs.DeleteKey("TipoEnemigo");
	
	PlayerPrefs.SetInt("Muerto",0);	//Borrar Muerto q es DeleteKey
	
	PlayerPrefs.SetInt("Indicador",2);
	
	PlayerPrefs.DeleteKey("Combate");
	PlayerPrefs.DeleteKey("Combate2");
	
	yield return new WaitForSeconds(0.3f);
	
	// Stops Update's texture copy while the death animation plays.
	PlayerPrefs.SetInt("EnemigoMuerte",0);
	
	//Animacion muerte
	GetComponent<Animation> ().Play("EnemigoMuerte");
		
	Color color = GetComponent<Renderer>().material.color;
	// Alpha 0.25 also switches off Update's screen placement, which needs more than 0.25.
	color.a = 0.25f;
	GetComponent<Renderer>().material.color = color;


	yield return new WaitForSeconds(1.3f);
	
	
	//Coins
	if(PlayerPrefs.HasKey("Boss")){
	
	// Coins are 30-50.1 per lvlE for a boss or 7-12.1 otherwise, plus 2, truncated. Example: lvlE
	// 3 with a roll of 10 gives 32.
	Coin = (int)(Random.Range(30f, 50.1f ) * PlayerPrefs.GetInt("lvlE") + 2);}else{
	Coin = (int)(Random.Range(7f, 12.1f ) * PlayerPrefs.GetInt("lvlE") + 2);
	}
	
	
	//Morir
	GetComponent<Renderer>().enabled = false;
	
				
	PlayerPrefs.DeleteKey("BarraE");
	
	
	//Sombra y Base	
	SombraEnemigo.Activo = true;	//Sobreescribe
	
	Vector3 pos = transform.position;
    // Parked far off screen; the renderer is already disabled.
    pos.x = 1000;
    transform.position = pos;

	
	Monedas.GetComponent<Animation>().Play();
	
	GameObject.Find("SONIDOS").GetComponent<Sonidos>().moneda();
		
	yield return new WaitForSeconds(1f);
	
	
	// The reward is added to the stored Coins total before it goes to Player.Coins, so the value
	// handed over is cumulative.
	Coin += PlayerPrefs.GetInt("Coins");
	
	Player.Coins = Coin;

	
	
	//Islas
	
	if(IslasScriptDungeon.E > 1){

	//ani			
	numero = IslasScriptDungeon.nombrenivel;
	// When E exceeds 1, the island object named by nombrenivel gets Restar, the player gets Exp,
	// and the island gets Empezar; no chest drops on this path.
	nombre = numero.ToString();
	
	objeto = GameObject.Find(nombre);
		
	objeto.SendMessage("Restar");			
	
	//Player exp
	objeto2 = GameObject.Find("Player");
		
	objeto2.SendMessage("Exp");
		
	objeto.SendMessage("Empezar");		 
	
	}else{
		
	//ani			
	numero = IslasScriptDungeon.nombrenivel;
	nombre = numero.ToString();
	
	objeto = GameObject.Find(nombre);
		
	objeto.SendMessage("Restar");
	
	//Player exp
	objeto2 = GameObject.Find("Player");
		
	objeto2.SendMessage("Exp");
	
	
	//Posibilidades
	n = Random.Range(1,71);
	// lvlE shifts the chest roll up. Example: lvlE 0 gives 1-70, so only bronze or silver; lvlE 30
	// gives 31-100 and can reach platinum; a value above 200 matches no range.
	n += PlayerPrefs.GetInt("lvlE");
			
	yield return new WaitForSeconds(0.1f);
	
		if(n >= 95 && n <= 200){
			
		// Every chest spawns at the same fixed position with this object's rotation; Rig keeps the
		// one spawned.
		Rig = (Rigidbody)Instantiate (CofrePlatino,new Vector3(0.74f,0.61f,2), transform.rotation);

		}
		if(n >= 85 && n < 95){
			
		Rig = (Rigidbody)Instantiate (CofreOro,new Vector3(0.74f,0.61f,2), transform.rotation);

		}
		if(n >= 65 && n < 85){
			
		Rig = (Rigidbody)Instantiate (CofrePlata,new Vector3(0.74f,0.61f,2), transform.rotation);

		}
		if(n < 65){
			
		Rig = (Rigidbody)Instantiate (CofreBronce,new Vector3(0.74f,0.61f,2), transform.rotation);

		}
	
	}
	
	
	
	
	//Contador			
	contador = PlayerPrefs.GetInt("Contador");
	
	// Contador counts defeated enemies across scenes; the float field is cast back to int for
	// storage.
	contador += 1;
	
	PlayerPrefs.SetInt("Contador", (int)contador);
	
	
	
	// Clears the charge and death flags so the next enemy starts without them.
	PlayerPrefs.DeleteKey("EnemigoCarga");
	PlayerPrefs.DeleteKey("EnemigoMuerte");
	

	//Boss
	
	if(IslasScriptDungeon.E > 0){			
		// When E is above 0, Muerto is set again and EntrarDungeon.Activar is raised before the
		// object is destroyed.
		PlayerPrefs.SetInt("Muerto",0);
		
		EntrarDungeon.Activar = true;
	
		Destroy(gameObject);		
	
		}		
	
	//Morir

			
	Destroy(gameObject);
	
	}//Muerte
	
}
