/*
 * Runs one turn-based enemy: it picks and remembers an enemy type, builds the enemy's stats from
 * stored level data, plays its attack and charge turns, takes the player's melee and elemental
 * magic hits, and on death pays coins, may drop a chest and destroys itself. Other scripts
 * coordinate with it through PlayerPrefs keys such as Muerto, Nuevo, EnemigoCarga, the Magia keys,
 * Turno, Indicador and Combate/Combate2, and through the public statics VidaE, VidaETotal, AtaqueE
 * and velocidad. Start decides between resuming a saved fight and building a new enemy. Update
 * then applies one scaling round per frame until NivelPlayer reaches zero, saves the stats every
 * frame after that, and starts Muerte once VidaE drops to zero or below. The magic routines end by
 * starting Golpe when the enemy survives, and Golpe hands the turn back by resetting Turno,
 * Indicador and the combat key.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemigo : MonoBehaviour
{
	public float contador;
	public GameObject Efectos;
	public int elemento;
	/// <summary>
	/// Damage multiplier for the enemy's next attack: 1 normally, 2.25 while a charged attack is
	/// pending, and put back to 1 after each attack.
	/// </summary>
	public float charge = 1;
	/// <summary>
	/// Roll that decides the enemy's turn in Golpe: 3 or less means charge, anything higher means
	/// attack. It is forced to 4 when EnemigoCarga is set.
	/// </summary>
	public int recarga;

	/// <summary>
	/// Static, so there is one enemy health value for the whole game and other scripts can read it.
	/// Awake seeds it from V, and Start or Update replace it.
	/// </summary>
	static public int VidaE;
	static public int VidaETotal;
	static public int AtaqueE;
	public int prob;
	/// <summary>
	/// V and A are the compounding bases of the level scaling in Update. On the new-enemy path
	/// Start seeds A with 15 and V with 225.
	/// </summary>
	public int V;
	public int A;
	public int D;
	public int Vt;
	public int Damage;
	public float mover;
	public int cargas;
	/// <summary>
	/// One-shot guard: Update starts Muerte only while this is 0 and raises it in the same step.
	/// </summary>
	public int counter2;
	public bool Activo;
	//MUERTE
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
	//PROB
	public int n;
	//VELOCIDAD
	static public float velocidad;

	/// <summary>
	/// Enemy prefabs indexed by enemy type. The index also sets the element in Start.
	/// </summary>
	public GameObject[] box;
	public GameObject index;
	public GameObject clone;

	//NIVEL
	public int level;
	public float level2;
	float counter = 0;
	public GameObject Esc;
	public float pantalla;
	public GameObject Fallo;
	public GameObject Rage;
	public GameObject Acierto;
	public	GameObject Curacion;
	public int NivelPlayer;

	public int PlayerVida;
	public int PlayerAtaque;

	public GameObject Curar;
	public int prueba;

	public GameObject Ojos;

	public int VV;
	public int AA;
	public string nombre2 = "";

	GameObject Energia;

	public void Awake ()
	{
		// Runs before Start, so VidaE holds V from the inspector until Start loads or rebuilds it.
		VidaE = V;
	}

	public IEnumerator Start()
	{
		Energia = GameObject.Find ("Default");
		Efectos = GameObject.Find("EFECTOS");

		Curar = GameObject.Find ("CURACION");
		Ojos = GameObject.Find ("Ojos");
		// The BarraE key is absent during setup and comes back with 0 one second later, at the end
		// of Start.
		PlayerPrefs.DeleteKey ("BarraE");

		Monedas = GameObject.Find ("Monedas");
		// Resets the shared speed, which Golpe raises to 2 while charging.
		velocidad = 1;
		counter = 0;

		// The int overload of Random.Range excludes its maximum, so this yields 1 to box.Length-1
		// and never picks index 0. The stored TipoEnemigo wins, so a reload keeps the same enemy
		// until Muerte deletes the key.
		int indexenemigo = Random.Range (1, box.Length);
		if (PlayerPrefs.HasKey ("TipoEnemigo")) {
			indexenemigo = PlayerPrefs.GetInt("TipoEnemigo");
		}
		if (!PlayerPrefs.HasKey ("TipoEnemigo")) {
			PlayerPrefs.SetInt("TipoEnemigo",indexenemigo);

		}
		index = box [indexenemigo];
		// The spawned prefab sits at x=100 as a child of this object. Update copies its texture
		// onto this enemy's own renderer.
		clone = (GameObject)Instantiate (index, new Vector3 (100, 0, 0), transform.rotation);
		// Maps type index to element: 1–13 is 1, 14–25 is 2, 26–39 is 3 and 40–51 is 4. Any higher
		// index leaves elemento at its serialized value. The magic routines use this number to
		// choose between healing, weak, normal and strong damage.
		if (indexenemigo <= 13) {
			elemento = 1;
		} 
		if (indexenemigo >13 && indexenemigo <=25) {
			elemento = 2;
		}
		if (indexenemigo >25 && indexenemigo <=39) {
			elemento = 3;
		} 
		if (indexenemigo > 39 && indexenemigo <=51) {
			elemento = 4;
		}
		clone.transform.parent = gameObject.transform;
		Esc = GameObject.Find ("ESCUDO");
		Curacion = GameObject.Find ("CURACION");
		Fallo = 	GameObject.Find ("FALLO");
		Rage = 	GameObject.Find ("RAGE");
		Acierto = 	GameObject.Find ("ACIERTO");
		Activo = false;
		print ("Se activa False");

		Islas = 	GameObject.Find ("Mover");

		// NivelTerminado is created at 0 so the comparison with lvlE below has a value.
		if (!PlayerPrefs.HasKey ("NivelTerminado")) {
			PlayerPrefs.SetInt ("NivelTerminado", 0);
		}
		// Without Muerto the fight is resumed: the stats saved by Update on earlier frames are
		// loaded back into the statics.
		if (!PlayerPrefs.HasKey ("Muerto")) {
			print("no es Muerto");

			AtaqueE = PlayerPrefs.GetInt ("AtaqueE");
			VidaE = PlayerPrefs.GetInt ("VidaE");
			VidaETotal = PlayerPrefs.GetInt ("VidaETotal");
		}

		// Muerto is written by Muerte, so its presence means a new enemy must be built from the
		// level stored in lvlE.
		if (PlayerPrefs.HasKey ("Muerto")) {
			print("es Muerto");
			//Calcular los niveles propios del enemigo
			if (PlayerPrefs.GetInt ("NivelTerminado") < PlayerPrefs.GetInt ("lvlE")) {
				// When lvlE is higher than any level finished so far, the player's Level is saved
				// as NivelPlayer and NivelTerminado is raised to lvlE.
				print("coge el nivel");
				NivelPlayer = PlayerPrefs.GetInt ("Level");
				PlayerPrefs.SetInt ("NivelTerminado",PlayerPrefs.GetInt ("lvlE"));
				PlayerPrefs.SetInt ("NivelPlayer", NivelPlayer);
			}
			// NivelPlayer is then reused as the number of scaling rounds Update will run: lvlE
			// rounds, or lvlE+2 above 4. For example, lvlE 6 gives 8 rounds.
			NivelPlayer = PlayerPrefs.GetInt ("lvlE");
			if (PlayerPrefs.GetInt ("lvlE") > 4) {
				NivelPlayer = PlayerPrefs.GetInt ("lvlE") + 2;
			}
			// Starting bases for the compounding in Update. They are also written to AtaqueE and
			// VidaE in prefs.
			A = 15;
			V = 225;
			PlayerPrefs.SetInt ("AtaqueE", A);
			PlayerPrefs.SetInt ("VidaE", V);
			PlayerAtaque = PlayerPrefs.GetInt ("AtaqueE");
			PlayerVida = PlayerPrefs.GetInt ("VidaE");
		}

		//SOMBRAS
		SombraEnemigo.Activo = false;

		yield return new WaitForSeconds (1);
		PlayerPrefs.SetInt ("BarraE", 0);
	}

	void Update ()
	{
		// Island dragging is switched off on every frame while this enemy exists. Muerte is what
		// turns it back on.
		TouchDragIslas.Activo = false;
		// Muerte sets EnemigoMuerte, which stops this texture copy once the death sequence begins.
		if (!PlayerPrefs.HasKey ("EnemigoMuerte")) {
			GetComponent<Renderer>().material.mainTexture = clone.GetComponent<Renderer>().material.mainTexture;
		}

	 
		// One scaling round per frame. A and V grow by 10–25% and 10–18% each round and keep
		// compounding. Example: A 15 × 1.2 gives 18 and V 225 × 1.15 gives 258; a non-boss with
		// 4.5 and 6.75 then gets VV int(18×4.5)=81 and AA int(258/6.75)=38. Only the last round's
		// VV and AA remain as health and attack.
		if (NivelPlayer>0) {
			VidaE = (int)(A * Random.Range (1.1f, 1.25f));
			A= VidaE;
			AtaqueE = (int)(V * Random.Range (1.1f, 1.18f));
			V= AtaqueE;
			// Bosses get 15–20.1× health and a smaller attack divisor (5–5.8), while normal
			// enemies get 4–5× health and a 6.4–7.1 divisor.
			if (PlayerPrefs.HasKey("Boss")) {
				VV = (int)(VidaE *  Random.Range (15f, 20.1f));
				AA = (int)(AtaqueE / Random.Range (5f, 5.8f));
			}
			else {
				VV = (int)(VidaE *  Random.Range (4.0f, 5.0f));
				AA = (int)(AtaqueE / Random.Range (6.4f, 7.1f));
			}
			VidaE = VV;
			AtaqueE = AA;
			VidaETotal =VV;
			print ("V:" +VidaE);
			print ("A:" +AtaqueE);

			// When this reaches 0, scaling stops and one of the branches below takes over on the
			// next frame.
			NivelPlayer -=1;
		}else if (PlayerPrefs.HasKey ("Nuevo")) {
			PlayerPrefs.SetInt ("AtaqueE", AtaqueE);
			PlayerPrefs.SetInt ("VidaE", VidaE);
			PlayerPrefs.SetInt ("VidaETotal", VidaETotal);
			PlayerPrefs.DeleteKey ("Muerto");
			Activo = true;
		}
		else{
			// Without Nuevo, the statics are reloaded from prefs. On the new-enemy path, those
			// prefs hold what Start wrote there.
			AtaqueE = PlayerPrefs.GetInt ("AtaqueE");
			VidaE = PlayerPrefs.GetInt ("VidaE");
			VidaETotal = PlayerPrefs.GetInt ("VidaETotal");
			PlayerPrefs.DeleteKey ("Muerto");
			Activo = true;
		}
		// Once active, the current stats are saved on every frame, so damage from the coroutines
		// is kept across a reload.
		if (Activo == true) {
			PlayerPrefs.SetInt ("AtaqueE", AtaqueE);
			PlayerPrefs.SetInt ("VidaE", VidaE);
			PlayerPrefs.SetInt ("VidaETotal", VidaETotal);
		}
		// Death check runs each frame, so damage from any coroutine ends up here. counter2 keeps
		// Muerte from starting twice.
		if (VidaE <=0 && counter2 ==0) {
			counter2 ++;
			StartCoroutine(Muerte());
		}
		// Muerte fades alpha to exactly 0.25, which stops this pinning. It then moves the object
		// to x=1000.
		if (GetComponent<Renderer>().material.color.a >0.25f) {
			// Places the enemy by aspect ratio. A 16:9 screen (about 1.78) uses 3.6, giving x≈6.4.
			// A 4:3 screen (1.33) uses 3.93, giving x≈5.24. z is held at 2.
			pantalla = (float)Screen.width / Screen.height;
			Vector3 pos = transform.position;
			pos.z = 2;
			transform.position = pos;
			if (pantalla <=1.7f) {
				Vector3 px = transform.position;
				px.x = pantalla*3.93f;
				transform.position = px;
			}
			else  {
				Vector3 px = transform.position;
				px.x = pantalla*3.6f;
				transform.position = px;
			}
		}
	}

	public IEnumerator Golpe2() {
		// Waits 1.5 s, then runs a normal enemy turn.
		yield return new WaitForSeconds (1.5f);
		StartCoroutine(Golpe());
	}

	/// <summary>
	/// The enemy's turn. It either charges, which sets EnemigoCarga so the next call deals 2.25×
	/// damage, or attacks. Both paths end by writing Turno 0, Indicador 0 and Combate or Combate2
	/// (chosen by Dungeon) to hand the turn back.
	/// </summary>
	public IEnumerator Golpe ()
	{
		print ("Enemigo Golpe");
		
		yield return new WaitForSeconds (.1f);
		PlayerPrefs.SetInt("Indicador",2);

		// A charge started on the previous turn forces recarga to 4, so this turn is always the
		// boosted attack.
		if (PlayerPrefs.HasKey ("EnemigoCarga")) {
			charge =2.25f;
			recarga = 4;
		}
		if (!PlayerPrefs.HasKey ("EnemigoCarga")) 
		{
			if (PlayerPrefs.HasKey("Boss")) {
				// Random.Range excludes its maximum, so bosses roll 1–14 and charge with chance
				// 3/14. Normal enemies roll 1–19 and charge with chance 3/19.
				recarga = Random.Range (1, 15);
			}
			else {
				recarga = Random.Range (1, 20);
			}
		}

		if (recarga <=3) {
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().defensa();
			// Marks the pending charged attack for the next Golpe call, and sets charge and speed
			// for the wait in between.
			PlayerPrefs.SetInt ("EnemigoCarga", 0);
				charge = 2.25f;
				velocidad = 2;
				GetComponent<Animation>().Play ("EnemigoCargar");
				Rage.GetComponent<Animation>().Play ("Rage");
				yield return new WaitForSeconds (1.5f);


					// The particle object is looked up by the name stored in ClaseEnemigo. It
					// replaces Energia, so the attack branch later switches emission off on this
					// object.
					Energia = GameObject.Find (PlayerPrefs.GetString ("ClaseEnemigo"));
					Energia.GetComponent<ParticleSystem> ().enableEmission = true;
				yield return new WaitForSeconds (1f);
			

			PlayerPrefs.SetInt("Turno",0);
			PlayerPrefs.SetInt("Indicador",0);
			if (PlayerPrefs.HasKey("Dungeon")) {
				PlayerPrefs.SetInt("Combate2", 0);
			}
			if (!PlayerPrefs.HasKey("Dungeon")) {
				PlayerPrefs.SetInt("Combate", 0);
			}
		}
		if (recarga >3) {
			//ATAQUE
			GetComponent<Animation>().Play ("EnemigoAtaque");
			yield return new WaitForSeconds (.8f);
			GameObject P = GameObject.Find ("Player");
			// Roll 1–100 plus a tenth of the player's Level, truncated. A value of 15 or less
			// misses. At Level 20 the bonus is 2, so only rolls 1–13 miss.
			prob = (int)(Random.Range(1,101) + PlayerPrefs.GetInt("Level") * 0.1f) ;
			//Si falla al golpear
			if (prob <= 15 ) {
				Fallo.GetComponent<Animation>().Play("PlayerFallo");
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().fallo();
				yield return new WaitForSeconds (.2f);
			}

			if (prob > 15) {
				//ACIERTO
				P.GetComponent<Animation>().Play ("PlayerDefensa");
				yield return new WaitForSeconds (.2f);
				// The damage chain is ±10% of AtaqueE, then times charge, then times
				// Player.Defensa2, then halved when Defensivo is set. Example: AtaqueE 38 at
				// factor 1.0 is 38, times 2.25 is 85, stays 85 with Defensa2 at 1, and becomes 42
				// with Defensivo. Each step truncates.
				Damage = (int)(AtaqueE * Random.Range (.9f, 1.1f))  ;

				Damage = (int)(Damage * charge);
				Damage = (int)(Damage * Player.Defensa2);
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().golpe();
				if (PlayerPrefs.HasKey ("Defensivo")) {
					Damage = Damage /2;
				}
				if (Damage < 0 ) {
					Player.Vida2 -= 0;
					
					Esc.GetComponent<Renderer>().enabled = false;
					PlayerPrefs.DeleteKey("Defensivo");
					Acierto.GetComponent<GUIText> ().text = "0";
					Acierto.GetComponent<Animation>().Play("PlayerAcierto");
				}
				else {
					Ojos.SendMessage("Defensa");
					Player.Vida2 -= Damage;
					PlayerPrefs.DeleteKey("Defensivo");
					Esc.GetComponent<Renderer>().enabled = false;
					//Mostrar el daño
					Acierto.GetComponent<GUIText> ().text = Damage.ToString();
					Acierto.GetComponent<Animation>().Play("PlayerAcierto");
				}
			}
			// Runs after a miss or a hit: particles stop and the charge state is reset before the
			// turn is handed back.
			Energia.GetComponent<ParticleSystem> ().enableEmission = false;
			velocidad = 1;
			charge = 1;
			yield return new WaitForSeconds (.8f);
			// The charge is used up, so the next Golpe rolls recarga again.
			PlayerPrefs.DeleteKey ("EnemigoCarga");
			PlayerPrefs.SetInt("Turno",0);
			PlayerPrefs.SetInt("Indicador",0);
			if (PlayerPrefs.HasKey("Dungeon")) {
				PlayerPrefs.SetInt("Combate2", 0);
			}
			if (!PlayerPrefs.HasKey("Dungeon")) {
				PlayerPrefs.SetInt("Combate", 0);
			}
		}
	} 

	/// <summary>
	/// Elemental magic whose power comes from Player.Ataque2. It has a miss roll of 5 or less,
	/// using the same formula as Golpe. For each Magia key it waits through the sound cues and
	/// applies the element table. It then clears all Magia keys, and if the enemy is still alive it
	/// starts Golpe as the counterattack.
	/// </summary>
	public IEnumerator Magia2()
	{
		if (PlayerPrefs.HasKey ("MagiaFuego")) {
			Efectos.SendMessage("Fuego");
		}
		if (PlayerPrefs.HasKey ("MagiaHielo")) {
			Efectos.SendMessage("Hielo");
		}
		if (PlayerPrefs.HasKey ("MagiaRayo")) {
			Efectos.SendMessage("Rayo");
		}
		if (PlayerPrefs.HasKey ("MagiaTierra")) {
			Efectos.SendMessage("Tierra");
		}
		// At Level 20 the bonus is 2, so rolls 1–3 miss (3%).
		prob = (int)(Random.Range(1,101) + PlayerPrefs.GetInt("Level") * 0.1f) ;
		if (prob <= 5) {
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
			yield return new WaitForSeconds (1.5f);
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().fallo();
			yield return new WaitForSeconds (1f);
			Fallo.GetComponent<Animation>().Play("EnemigoFallo");
			PlayerPrefs.DeleteKey ("MagiaFuego");
			PlayerPrefs.DeleteKey ("MagiaHielo");
			PlayerPrefs.DeleteKey ("MagiaTierra");
			PlayerPrefs.DeleteKey ("MagiaRayo");
			PlayerPrefs.SetInt("EspadaNormal",0);

			// A miss still leads to the enemy's counterattack if it is alive.
			if (VidaE > 0) {
				PlayerPrefs.SetInt("Indicador",0);
				yield return new WaitForSeconds (1.5f);
				StartCoroutine(Golpe());
			}
		}
		else {

			//Magia Fuego
			if (PlayerPrefs.HasKey ("MagiaFuego")) {
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
				yield return new WaitForSeconds (1.5f);

				GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
				yield return new WaitForSeconds (1f);
				GetComponent<Animation>().Play ("EnemigoDefensa");

				yield return new WaitForSeconds (.2f);
				// Each spell number k (Fuego 1, Hielo 2, Rayo 3, Tierra 4) heals an enemy of
				// element k. The element after k takes 0.4–0.6×, the next takes 0.8–1.2×, and the
				// one three steps on (wrapping from 4 to 1) takes 2–2.5×. So Fuego heals 1, is
				// weak on 2, normal on 3 and strong on 4.
				if (elemento ==1) {
					Damage = (int)(Player.Ataque2 * Random.Range (.8f, 1.2f)) ;
					// Healing is capped at VidaETotal. Example: VidaE 70, total 81 and Damage 15
					// gives 85, which is not below 81, so VidaE becomes 81. The text still shows
					// "+15".
					if (VidaE + Damage < VidaETotal ) {
						VidaE += Damage;

					}
					else {
						VidaE = VidaETotal;
					}
					Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
					Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==2) {
					Damage = (int)(Player.Ataque2 * Random.Range (.4f, .6f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (.7f, 0, 0, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==3) {
					Damage = (int)(Player.Ataque2 * Random.Range (.8f, 1.2f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					//Color FUEGO
					Acierto.GetComponent<GUIText>().color = new Color (.7f, 0, 0, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==4) {
					Damage = (int)(Player.Ataque2 * Random.Range (2f, 2.5f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (.7f, 0, 0, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
			}

			//Magia Hielo
			if (PlayerPrefs.HasKey ("MagiaHielo")) {
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
				yield return new WaitForSeconds (1.5f);
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
				yield return new WaitForSeconds (1f);
				yield return new WaitForSeconds (.2f);
				if (elemento ==2) {
					Damage = (int)(Player.Ataque2 * Random.Range (.8f, 1.2f)) ;
					if (VidaE + Damage < VidaETotal ) {
						VidaE += Damage;

					}
					else {
						VidaE = VidaETotal;
					}
					Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
					Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==3) {
					Damage = (int)(Player.Ataque2 * Random.Range (.4f, .6f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (0, 0, .7f, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==4) {
					Damage = (int)(Player.Ataque2 * Random.Range (.8f, 1.2f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (0, 0, .7f, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==1) {
					Damage = (int)(Player.Ataque2 * Random.Range (2f, 2.5f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (0, 0, .7f, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");

				}
			}

			//Magia Rayo
			if (PlayerPrefs.HasKey ("MagiaRayo")) {
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
				yield return new WaitForSeconds (1.5f);
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
				yield return new WaitForSeconds (1f);
				yield return new WaitForSeconds (.2f);
				if (elemento ==3) {
					Damage = (int)(Player.Ataque2 * Random.Range (.8f, 1.2f)) ;
					if (VidaE + Damage < VidaETotal ) {
						VidaE += Damage;

					}
					else {
						VidaE = VidaETotal;
					}
					Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
					Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==4) {
					Damage = (int)(Player.Ataque2 * Random.Range (.4f, .6f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (.7f, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==1) {
					Damage = (int)(Player.Ataque2 * Random.Range (.8f, 1.2f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (.7f, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==2) {
					Damage = (int)(Player.Ataque2 * Random.Range (2f, 2.5f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (.7f, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");

				}
			}

			//MAGIA TIERRA
			if (PlayerPrefs.HasKey ("MagiaTierra")) {
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
				yield return new WaitForSeconds (1.5f);
				GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
				yield return new WaitForSeconds (1f);
				yield return new WaitForSeconds (.2f);
				if (elemento ==4) {
					Damage = (int)(Player.Ataque2 * Random.Range (.8f, 1.2f)) ;
					if (VidaE + Damage < VidaETotal ) {
						VidaE += Damage;

					}
					else {
						VidaE = VidaETotal;
					}
					Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
					Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==1) {
					Damage = (int)(Player.Ataque2 * Random.Range (.4f, .6f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (0, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==2) {
					Damage = (int)(Player.Ataque2 * Random.Range (.8f, 1.2f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (0, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
				}
				if (elemento ==3) {
					Damage = (int)(Player.Ataque2 * Random.Range (2f, 2.5f)) ;
					VidaE -= Damage;
					Acierto.GetComponent<GUIText>().text = Damage.ToString();
					Acierto.GetComponent<GUIText>().color = new Color (0, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
					Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");

				}
			}
			yield return new WaitForSeconds (1.8f);
			// Puts the hit text back to white while keeping its alpha, after the tints used for
			// each element.
			Acierto.GetComponent<GUIText>().color = new Color (1, 1, 1, Acierto.GetComponent<GUIText>().color.a);

			PlayerPrefs.DeleteKey ("MagiaFuego");
			PlayerPrefs.DeleteKey ("MagiaHielo");
			PlayerPrefs.DeleteKey ("MagiaTierra");
			PlayerPrefs.DeleteKey ("MagiaRayo");
			PlayerPrefs.SetInt("EspadaNormal",0);
			// Indicador is reset before the 1.5 s wait and the enemy's turn. If the enemy is dead,
			// Update starts Muerte instead.
			if (VidaE > 0) {
				PlayerPrefs.SetInt("Indicador",0);
				yield return new WaitForSeconds (1.5f);
				StartCoroutine(Golpe());
			}
		}
	}

	/// <summary>
	/// Like Magia2, but with no miss roll and power taken from Player.Magia2. The 1.8–2.8× strong
	/// range replaces 2–2.5×, and the same spell-to-element table decides healing or damage.
	/// </summary>
	public IEnumerator Magia()
	{
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().magia();
		yield return new WaitForSeconds (1.5f);
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().explosion();
		yield return new WaitForSeconds (1f);
		
		//Magia Fuego
		if (PlayerPrefs.HasKey ("MagiaFuego")) {
			GetComponent<Animation>().Play ("EnemigoDefensa");
			yield return new WaitForSeconds (.2f);
			//ACIERTO
			if (elemento ==1) {
				// Same cap as in Magia2: the heal never takes VidaE past VidaETotal.
				Damage = (int)(Player.Magia2 * Random.Range (.8f, 1.2f)) ;
				if (VidaE + Damage < VidaETotal ) {
					VidaE += Damage;

				}
				else {
					VidaE = VidaETotal;
				}
				Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
				Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==2) {
				Damage = (int)(Player.Magia2 * Random.Range (.4f, .6f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (.7f, 0, 0, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==3) {
				Damage = (int)(Player.Magia2 * Random.Range (.8f, 1.2f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				//Color FUEGO
				Acierto.GetComponent<GUIText>().color = new Color (.7f, 0, 0, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==4) {
				// Fuego is strong against element 4, Hielo against 1, Rayo against 2 and Tierra
				// against 3.
				Damage = (int)(Player.Magia2 * Random.Range (1.8f, 2.8f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (.7f, 0, 0, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
		}

		//Magia Hielo
		if (PlayerPrefs.HasKey ("MagiaHielo")) {
			GetComponent<Animation>().Play ("EnemigoDefensa");
			yield return new WaitForSeconds (.2f);
			if (elemento ==2) {
				Damage = (int)(Player.Magia2 * Random.Range (.8f, 1.2f)) ;
				if (VidaE + Damage < VidaETotal ) {
					VidaE += Damage;

				}
				else {
					VidaE = VidaETotal;
				}
				Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
				Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==3) {
				Damage = (int)(Player.Magia2 * Random.Range (.4f, .6f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (0, 0, .7f, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==4) {
				Damage = (int)(Player.Magia2 * Random.Range (.8f, 1.2f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (0, 0, .7f, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==1) {
				Damage = (int)(Player.Magia2 * Random.Range (1.8f, 2.8f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (0, 0, .7f, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
		}
		//Magia Rayo
		if (PlayerPrefs.HasKey ("MagiaRayo")) {
			GetComponent<Animation>().Play ("EnemigoDefensa");
			yield return new WaitForSeconds (.2f);
			if (elemento ==3) {
				Damage = (int)(Player.Magia2 * Random.Range (.8f, 1.2f)) ;
				if (VidaE + Damage < VidaETotal ) {
					VidaE += Damage;

				}
				else {
					VidaE = VidaETotal;
				}
				Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
				Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==4) {
				Damage = (int)(Player.Magia2 * Random.Range (.4f, .6f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (.7f, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==1) {
				Damage = (int)(Player.Magia2 * Random.Range (.8f, 1.2f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (.7f, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==2) {
				Damage = (int)(Player.Magia2 * Random.Range (1.8f, 2.8f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (.7f, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
		}
		//MAGIA TIERRA
		if (PlayerPrefs.HasKey ("MagiaTierra")) {
			GetComponent<Animation>().Play ("EnemigoDefensa");
			yield return new WaitForSeconds (.2f);
			if (elemento ==4) {
				Damage = (int)(Player.Magia2 * Random.Range (.8f, 1.2f)) ;
				if (VidaE + Damage < VidaETotal ) {
					VidaE += Damage;

				}
				else {
					VidaE = VidaETotal;
				}
				Curar.GetComponent<GUIText>().text = "+" + Damage.ToString();
				Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==1) {
				Damage = (int)(Player.Magia2 * Random.Range (.4f, .6f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (0, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==2) {
				Damage = (int)(Player.Magia2 * Random.Range (.8f, 1.2f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (0, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
			if (elemento ==3) {
				Damage = (int)(Player.Magia2 * Random.Range (1.8f, 2.8f)) ;
				VidaE -= Damage;
				Acierto.GetComponent<GUIText>().text = Damage.ToString();
				Acierto.GetComponent<GUIText>().color = new Color (0, .7f, 0, Acierto.GetComponent<GUIText>().color.a);
				Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
			}
		}
		yield return new WaitForSeconds (1.8f);
		Acierto.GetComponent<GUIText>().color = new Color (1, 1, 1, Acierto.GetComponent<GUIText>().color.a);

		PlayerPrefs.DeleteKey ("MagiaFuego");
		PlayerPrefs.DeleteKey ("MagiaHielo");
		PlayerPrefs.DeleteKey ("MagiaTierra");
		PlayerPrefs.DeleteKey ("MagiaRayo");
		PlayerPrefs.SetInt("EspadaNormal",0);
		// As in Magia2, a surviving enemy answers with Golpe after 1.5 s.
		if (VidaE > 0) {
			PlayerPrefs.SetInt("Indicador",0);
			yield return new WaitForSeconds (1.5f);
			StartCoroutine(Golpe());
		}
	}


	/// <summary>
	/// Player's melee hit on the enemy. The miss rule (15 or less) matches Golpe's. On a hit it
	/// counts a charge, deals 0.8–1.2× Player.Ataque2, and shows the number. It starts no Golpe
	/// itself.
	/// </summary>
	public IEnumerator Golpeado ()
	{
		prob = (int)(Random.Range(1,101) + PlayerPrefs.GetInt("Level") * 0.1f) ;
		if (prob <= 15 ) {
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().fallo();
			Fallo.GetComponent<Animation>().Play ("EnemigoFallo");
		}

		if (prob > 15 ) {
			//Sumarle la carga
			cargas = PlayerPrefs.GetInt ("Cargas");
			cargas +=1 ;
			PlayerPrefs.SetInt ("Cargas", cargas);
			print ("Cargas = " +PlayerPrefs.GetInt ("Cargas"));
			//ACIERTO
			GetComponent<Animation>().Play ("EnemigoDefensa");
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().golpe();
			yield return new WaitForSeconds (.1f);
			Damage = (int)(Player.Ataque2 * Random.Range (.8f, 1.2f)) ;
			VidaE -= Damage;
			Acierto.GetComponent<GUIText>().text = Damage.ToString();
			Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
		}
	}
	
 
	/// <summary>
	/// Death sequence. It clears the combat keys, fades and hides the enemy, pays coins, reports to
	/// the island and player objects, may drop a chest, sets Muerto so the next Start builds a new
	/// enemy, and destroys this object.
	/// </summary>
	public IEnumerator Muerte ()
	{
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().enemigo();
		PlayerPrefs.DeleteKey 	("GuiLucha");

		//Si esta cargando
		Energia.GetComponent<ParticleSystem> ().enableEmission = false;
		
		PlayerPrefs.SetInt("Indicador",2);

		// Removing TipoEnemigo makes the next Start roll a new enemy type.
		PlayerPrefs.DeleteKey ("TipoEnemigo");


		PlayerPrefs.DeleteKey("Combate");
		PlayerPrefs.DeleteKey("Combate2");
		yield return new WaitForSeconds (.3f);

		PlayerPrefs.SetInt ("EnemigoMuerte", 0);

		GetComponent<Animation>().Play("EnemigoMuerte");
		// Alpha 0.25 is the exact value that turns off the screen pinning in Update, so the later
		// move to x=1000 sticks.
		Color colorMuerte = GetComponent<Renderer>().material.color;
		colorMuerte.a = .25f;
		GetComponent<Renderer>().material.color = colorMuerte;
		yield return new WaitForSeconds (1.3f);
		//MONEDAS


		if (PlayerPrefs.HasKey ("Boss")) {
			// Coins scale with lvlE. Bosses get 30–50.1 per level and normal enemies 7–12.1 per
			// level, plus 2, truncated. Example: lvlE 3 with a roll of 10 gives 32.
			Coin = (int)(Random.Range (30f , 50.1f) * PlayerPrefs.GetInt("lvlE") + 2);
		}
		else {

			Coin = (int)(Random.Range (7f , 12.1f)* PlayerPrefs.GetInt("lvlE") + 2);
		}



		GetComponent<Renderer> ().enabled = false;
		
		PlayerPrefs.DeleteKey ("BarraE");
		
		//SOMBRAS
		SombraEnemigo.Activo = true;
		Vector3 pos = transform.position;
		pos.x = 1000;
		transform.position = pos;
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().moneda();
		Monedas.GetComponent<Animation>().Play();
		yield return new WaitForSeconds (1);

		//COINS
		Coin += PlayerPrefs.GetInt("Coins");
		Player.Coins = Coin;
		// The level object is found by the number in IslasScript.nombrenivel turned into a name.
		// Both branches send Restar to it and Exp to Player. Only this branch sets Entrar and
		// sends Empezar, and only the other one can drop a chest.
		if (IslasScript.E > 1) {
			numero = IslasScript.nombrenivel;
			nombre = numero.ToString();
			objeto = GameObject.Find(nombre);
			objeto.SendMessage("Restar");
			objeto2 = GameObject.Find("Player");
			objeto2.SendMessage("Exp");
			PlayerPrefs.SetInt("Entrar", 0);
			objeto.SendMessage("Empezar");

		}
		else {
			numero = IslasScript.nombrenivel;
			nombre = numero.ToString();
			objeto = GameObject.Find(nombre);
			objeto.SendMessage("Restar");
			objeto2 = GameObject.Find("Player");
			objeto2.SendMessage("Exp");
			// Chest roll is 1–70 (exclusive max) plus Level, plus 5 for bosses. 95–200 gives
			// platinum, 85–94 gold, 65–84 silver and under 65 bronze; above 200 nothing drops.
			// Example: Level 20 with a roll of 70 gives 90, which is gold; a boss gets 95, which
			// is platinum.
			n = Random.Range(1, 71) ;
			n += PlayerPrefs.GetInt("Level");
			if (PlayerPrefs.HasKey ("Boss")) {
				PlayerPrefs.SetInt("CofreBoss", 0);
				n += 5;
			}
			yield return new WaitForSeconds (.1f);
			if (n>= 95 && n<= 200) {
				Rig = (Rigidbody)Instantiate(CofrePlatino, new Vector3(0.74f, 0.61f, 2), transform.rotation);
			}
			if (n>= 85 && n<95) {
				Rig = (Rigidbody)Instantiate(CofreOro, new Vector3(0.74f, 0.61f, 2), transform.rotation);
			}
			
			if (n>= 65 && n<85) {
				Rig = (Rigidbody)Instantiate(CofrePlata, new Vector3(0.74f, 0.61f, 2), transform.rotation);
			}
			
			if (n< 65) {
				Rig = (Rigidbody)Instantiate(CofreBronce, new Vector3(0.74f, 0.61f, 2), transform.rotation);
			}
		}
		// Muerto makes the next Start take the new-enemy path, and Contador counts kills.
		PlayerPrefs.SetInt ("Muerto", 0);
		contador = PlayerPrefs.GetInt("Contador");
		contador += 1;
		PlayerPrefs.SetInt("Contador", (int)contador);
		
		PlayerPrefs.DeleteKey ("EnemigoCarga");
		// EnemigoMuerte is cleared after use so the next enemy's Update copies its texture again.
		PlayerPrefs.DeleteKey ("EnemigoMuerte");
		// Gives island dragging back, which Update blocked on every frame while this enemy lived.
		if (IslasScript.E > 0) {
			TouchDragIslas.Activo = true;
		}


		// Destroying the object ends Update and any coroutines still running on it.
		Destroy(gameObject);
	}
}
