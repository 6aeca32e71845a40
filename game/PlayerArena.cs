/*
 * Runs one arena match scene. Start clears leftover mode keys in PlayerPrefs and starts the Ver
 * coroutine. Until Terminado is set, Update hides the skill panel outside the local player's turn,
 * turns one-shot counters into coroutine starts, refreshes the arena text and the two turn clocks,
 * and stores a seconds-based timestamp in PlayerPrefs every frame. Final and Final2 end the match:
 * they set Terminado, hide shields, clocks and skills, and then either load the GameOver scene or
 * spawn one reward chest whose tier comes from a random roll plus the player's level. Much of the
 * match state is in static fields, so every instance shares it and it survives scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public partial class PlayerArena : MonoBehaviour
{
    /// <summary>
    /// Start fills elem from the ElementoPlayer preference, so any inspector value is replaced when
    /// the scene starts.
    /// </summary>
    public int elem;
    [System.NonSerialized]
    public static int Elemento;
    /// <summary>
    /// These counters are one-shot triggers: Update starts a coroutine only when one equals exactly
    /// 1. It sets the counter back to 0 first, so each trigger starts the coroutine once rather
    /// than on every frame.
    /// </summary>
    float counterVer = 0;
    float counterDef = 0;
    float counterAtq = 0;
    float counterMag = 0;
    float counterFinal = 0;

    /// <summary>
    /// The static fields ending in uno and dos form two parallel sets, one per side. Because they
    /// are static, all instances share them and they keep their values across scene loads unless
    /// something resets them.
    /// </summary>
    [System.NonSerialized]
    public static float defensauno;
    [System.NonSerialized]
    public static string nombreuno = "";
    [System.NonSerialized]
    public static int vidatotaluno;
    [System.NonSerialized]
    public static int vidauno;
    [System.NonSerialized]
    public static int vidaunomostrar;
    [System.NonSerialized]
    public static int playerposuno;
    [System.NonSerialized]
    public static int escudouno;
    [System.NonSerialized]
    public static int elementouno;
    [System.NonSerialized]
    public static int imbuno;
    [System.NonSerialized]
    public static string escudonombre = "";
    [System.NonSerialized]
    public static string armanombre = "";
    [System.NonSerialized]
    public static string casconombre = "";


    public GameObject armaunouso;
    public GameObject escudounouso;
    public GameObject cascounouso;


    [System.NonSerialized]
    public static float defensados;
    [System.NonSerialized]
    public static string nombredos = "";
    [System.NonSerialized]
    public static int vidatotaldos;
    [System.NonSerialized]
    public static int vidados;
    [System.NonSerialized]
    public static int vidadosmostrar;
    [System.NonSerialized]
    public static int playerposdos;
    [System.NonSerialized]
    public static int escudodos;
    [System.NonSerialized]
    public static int elementodos;
    [System.NonSerialized]
    public static int imbdos;
    [System.NonSerialized]
    public static string escudonombre2 = "";
    [System.NonSerialized]
    public static string armanombre2 = "";
    [System.NonSerialized]
    public static string casconombre2 = "";

    public GameObject armadosuso;
    public GameObject escudodosuso;
    public GameObject cascodosuso;




    [System.NonSerialized]
    public static int fin;

    /// <summary>
    /// Update compares turno with the Status preference to decide whether to hide the local skill
    /// panel. It starts at 1.
    /// </summary>
    int turno = 1;

    [System.NonSerialized]
    public static int turn = 3;

    int ataque;

    [System.NonSerialized]
    public static int Carga;

    /// <summary>
    /// Unity serializes public strings, so values set in the inspector or scene replace these
    /// initializers.
    /// </summary>
    public string Total = "http://arena-server.example/Total.php";

    public string UpdateEscudo = "http://arena-server.example/UpdateEscudo.php";
    public string UpdateAtaque = "http://arena-server.example/UpdateAtaque.php";
    public string UpdateMagia = "http://arena-server.example/UpdateMagia.php";

    WWW DatosVer;
    WWW resultadoEscudo;
    WWW resultadoAtaque;
    WWW resultadoMagia;

    /// <summary>
    /// Update copies cadena into the arena text every 20 seconds.
    /// </summary>
    string cadena = "";
    string parse = "";
    string parsever = "";
    string parsedefensa = "";
    string parsedefensa2 = "";
    string parsedefensa3 = "";
    string parsedefensa4 = "";
    string parsedefensa5 = "";

    int parseataque0;
    string parseataque = "";
    string parseataque2 = "";
    string parseataque3 = "";
    string parseataque4 = "";
    string parseataque5 = "";
    string parseataque6 = "";
    string parseataque7 = "";
    string parseataque8 = "";
    string parseataque9 = "";
    string parseataque10 = "";

    int parsemagia0;
    string parsemagia = "";
    string parsemagia2 = "";
    string parsemagia3 = "";
    string parsemagia4 = "";
    string parsemagia5 = "";
    string parsemagia6 = "";
    string parsemagia7 = "";
    string parsemagia8 = "";
    string parsemagia9 = "";
    string parsemagia10 = "";
    string parsemagia11 = "";
    string damagemagia = "";

    int parsefinal0;
    string parsefinal = "";
    string parsefinal2 = "";
    string parsefinal3 = "";
    float damage;
    int damage2;

    int prob;

    int esc1;
    int esc2;

    [System.NonSerialized]
    public static float unoR;
    [System.NonSerialized]
    public static float unoG;
    [System.NonSerialized]
    public static float unoB;

    [System.NonSerialized]
    public static float dosR;
    [System.NonSerialized]
    public static float dosG;
    [System.NonSerialized]
    public static float dosB;


    [System.NonSerialized]
    public static int arma1;
    [System.NonSerialized]
    public static int escudo1;
    [System.NonSerialized]
    public static int casco1;
    [System.NonSerialized]
    public static int arma2;
    [System.NonSerialized]
    public static int escudo2;
    [System.NonSerialized]
    public static int casco2;



    int posuno;
    int posdos;

    bool Imbuir;

    public GameObject Ojos;
    public GameObject Skills;

    public GameObject OjosEnemigo;
    public GameObject Enemigo;
    public GameObject SombraEnemigo;
    public GameObject BarraEnemigo;

    public GameObject Curar;
    public GameObject Acierto;
    public GameObject Fallo;

    public GameObject EscudoPlayer;
    public GameObject EscudoEnemigo;

    public GameObject EfectosPlayer;
    public GameObject EfectosEnemigo;

    public GameObject MagiaFuego;
    public GameObject MagiaHielo;
    public GameObject MagiaRayo;
    public GameObject MagiaTierra;

    bool ActivarTurno = true;

    public GameObject TextoArena;

    /// <summary>
    /// Starting at 110, above the 20-second threshold, makes the first Update frame copy cadena to
    /// the arena text at once instead of after 20 seconds.
    /// </summary>
    public float counter2 = 110;

    public GameObject imbuido;
    public GameObject imbuido2;

    bool Jugando = true;

    public GameObject CartelFinal;

    /// <summary>
    /// While Cronometro is true the player clock is shown and updated; Cronometro2 does the same
    /// for the enemy clock.
    /// </summary>
    bool Cronometro;
    bool Cronometro2;

    int tiempo;
    int tiempo2;


    public GameObject Reloj;
    public GameObject Reloj2;

    /// <summary>
    /// anio to segundosMinutos hold the date parts and their scaled values, which Update sums into tempo.
    /// </summary>
    int tempo;
    int anio;
    int mes;
    int dia;
    int hora;
    int minuto;
    int segundo;
    int segundosAnios;
    int segundosMeses;
    int segundosDias;
    int segundosHoras;
    int segundosMinutos;
    int tempo13;
    int tempo14;
    Rigidbody Rig;

    /// <summary>
    /// The four chest prefabs match reward tiers 1 to 4, which Final and Final2 choose.
    /// </summary>
    public Rigidbody Cofre4;
    public Rigidbody Cofre3;
    public Rigidbody Cofre2;
    public Rigidbody Cofre1;

    int resultadotiempo;
    int resultadotiempo2;
    /// <summary>
    /// It is held at 60 while the player clock runs and reduced by frame time while the clock is
    /// off, so it drops below zero if the clock stays off for more than 60 seconds.
    /// </summary>
    public float resultadotiempo3 = 0;

    bool ErrorDatos = false;

    float counterseguridad = 0;

    /// <summary>
    /// Once this is true, Update does nothing at all, which stops the timers, the coroutine
    /// triggers and the timestamp write after a match ends.
    /// </summary>
    bool Terminado = false;

    int comparacion;

    public GameObject CartelEsperando;

    /// <summary>
    /// n is the reward roll and nc is the chest tier derived from it. Start sets both to 0.
    /// </summary>
    int n;
    int nc;

    public GameObject moneda;

    /// <summary>
    /// Shared by Final and Final2, so at most one chest is spawned until Start runs again.
    /// </summary>
    bool ActCofre;

    

    void Update()
    {


			if(!Terminado)
			{
        // Status 1 with turno 2, or Status 2 with turno 1, hides the skill panel. Nothing in
        // Update shows it again.
        if ((PlayerPrefs.GetInt("Status") == 1) && (turno == 2))
        {
            Skills.SetActive(false);
        }
        if ((PlayerPrefs.GetInt("Status") == 2) && (turno == 1))
        {
            Skills.SetActive(false);
        }



			// counterseguridad adds up frame time. Once it passes three seconds, Update starts Ver
			// on that frame and on every later frame while the total stays above three.
			counterseguridad +=  Time.deltaTime;
		
			if(counterseguridad > 3)
				{
				StartCoroutine(Ver());
				}


		counter2 += Time.deltaTime    ;


            // Every 20 seconds the arena text is refreshed from cadena and the counter restarts
            // from 0.
            if (counter2 > 20)
            {
                TextoArena.GetComponent<GUIText>().text = "";
                TextoArena.GetComponent<GUIText>().text = cadena;
               
                
                counter2 = 0  ;
            }


        if(counterVer == 1)
		{
			
			counterVer = 0  ;
			StartCoroutine(Ver());

		}
		
		if(counterDef == 1)
		{
			
			counterDef = 0  ;
			StartCoroutine(Def());
			
			
		}
		
		if(counterAtq == 1)
		{
			
			counterAtq = 0  ;
			StartCoroutine(Atq());
			
		}

		if(counterMag == 1)
		{
			
			counterMag = 0  ;
			StartCoroutine(Mag());
			
		}
		
        // The clock text is written before resultadotiempo is recomputed, so it shows the value
        // from the previous frame. The value is the stored player time minus the current
        // timestamp: for example, 1000 minus 970 shows 30.
        if (Cronometro == true)
        {
			resultadotiempo3 = 60;
			Reloj.SetActive(true);
            Reloj.GetComponent<GUIText>().text = resultadotiempo.ToString();
            resultadotiempo = PlayerPrefs.GetInt("TiempoPlayerArena") - PlayerPrefs.GetInt("TiempoArena");
        }
        if (Cronometro == false)
        {
			resultadotiempo3 -= Time.deltaTime;
            Reloj.SetActive(false);
        }


		// The enemy clock works the same way, using TiempoEnemigoArena minus the current
		// timestamp.
		if (Cronometro2 == true)
        {
            Reloj2.SetActive(true);
            Reloj2.GetComponent<GUIText>().text = resultadotiempo2.ToString();
            resultadotiempo2 = PlayerPrefs.GetInt("TiempoEnemigoArena") - PlayerPrefs.GetInt("TiempoArena");
        }
        if (Cronometro2 == false)
        {
            Reloj2.SetActive(false);
        }



        //Tiempo
        anio = int.Parse(System.DateTime.Now.ToString("yy"));
        // Each date part is parsed as an integer from its own format string of DateTime.Now.
        mes = int.Parse(System.DateTime.Now.ToString("MM"));
        dia = int.Parse(System.DateTime.Now.ToString("dd"));
        hora = int.Parse(System.DateTime.Now.ToString("HH"));
        minuto = int.Parse(System.DateTime.Now.ToString("mm"));
        segundo = int.Parse(System.DateTime.Now.ToString("ss"));



        // Each part is scaled to seconds and the results are summed. For example, day 2, hour 01,
        // minute 30 and second 10 give 172800 + 3600 + 1800 + 10 = 178210, plus the year and month
        // terms, which count the real days before them (leap days too).
        segundosAnios = (anio * 365 + (anio + 3) / 4) * 86400;
        segundosMeses = (System.DateTime.Now.DayOfYear - dia) * 86400;
        segundosDias = dia * 86400;
        segundosHoras = hora * 3600;
        segundosMinutos = minuto * 60;


        tempo = segundosAnios + segundosMeses + segundosDias + segundosHoras + segundosMinutos + segundo;




        // The timestamp goes into PlayerPrefs, and both clocks above read it back on the next
        // frame.
        PlayerPrefs.SetInt("TiempoArena", tempo);


			}
			}




        //END GAME
    public IEnumerator Final()
    {


        // Random.Range with int bounds excludes the upper bound, so the roll is 1 to 70, and then
        // the Level preference is added. For example, level 20 and a roll of 50 give n = 70, which
        // is tier 2. Tier 3 needs level 15 or more, and tier 4 needs level 25 or more.
        n = Random.Range(1, 71);
        n += PlayerPrefs.GetInt("Level");


        // n from 95 to 200 gives tier 4, 85 to 94 gives tier 3, 65 to 84 gives tier 2, and below
        // 65 gives tier 1. Above 200 no branch matches, so nc keeps its earlier value; after Start
        // that is 0, and no chest spawns.
        if ((n >= 95) && (n <= 200))
            nc = 4;

        if ((n >= 85) && (n < 95))
            nc = 3;


        if ((n >= 65) && (n < 85))
            nc = 2;

        if (n < 65)
            nc = 1;



        // The GameOver preference selects the defeat path. This path plays the death and
        // enemy-cheer animations with two 2-second pauses and then loads the GameOver scene, so
        // the roll above goes unused here.
        if (PlayerPrefs.HasKey("GameOver"))
        {
			
			Terminado = true;
			EscudoPlayer.SetActive(false);
            EscudoEnemigo.SetActive(false);
            Reloj.SetActive(false);
            Reloj2.SetActive(false);
            Skills.SetActive(false);
            Ojos.SendMessage("Muerto");
            GetComponent<Animation>().Play("PlayerMuerteArena");
            OjosEnemigo.SendMessage("Contento");
            Enemigo.GetComponent<Animation>().Play("CuracionEnemigo");
            yield return new WaitForSeconds(2);
            OjosEnemigo.SendMessage("Contento");
            Enemigo.GetComponent<Animation>().Play("CuracionEnemigo");
            CartelFinal.GetComponent<Animation>().Play();
            Skills.SetActive(false);
            yield return new WaitForSeconds(2);
            Skills.SetActive(false);
            Application.LoadLevel("GameOver");
        }

        // Without the GameOver key the player wins. After a 3-second pause, a chest of tier nc is
        // spawned at a fixed position using this object's rotation.
        if (!PlayerPrefs.HasKey("GameOver"))
        {
			
			Terminado = true;
			EscudoPlayer.SetActive(false);
            EscudoEnemigo.SetActive(false);
            Reloj.SetActive(false);
            Reloj2.SetActive(false);
            Skills.SetActive(false);
            OjosEnemigo.SendMessage("Muerto");
            Enemigo.GetComponent<Animation>().Play("EnemigoMuerteArena");
            Ojos.SendMessage("Contento");
            GetComponent<Animation>().Play("Curacion");
            yield return new WaitForSeconds(3);
            Ojos.SendMessage("Contento");
            GetComponent<Animation>().Play("Curacion");
            SombraEnemigo.SetActive(false);
            Skills.SetActive(false);

          

            if (ActCofre == false)
            {
                if (nc == 4)
                    Rig = Instantiate(Cofre4, new Vector3(0.74f, 0.61f, 2), transform.rotation) as Rigidbody;

                if (nc == 3)
                    Rig = Instantiate(Cofre3, new Vector3(0.74f, 0.61f, 2), transform.rotation) as Rigidbody;

                if (nc == 2)
                    Rig = Instantiate(Cofre2, new Vector3(0.74f, 0.61f, 2), transform.rotation) as Rigidbody;

                if (nc == 1)
                    Rig = Instantiate(Cofre1, new Vector3(0.74f, 0.61f, 2), transform.rotation) as Rigidbody;

                // Setting this after the spawn stops a later call to Final or Final2 from adding a
                // second chest.
                ActCofre = true;
            }






            PlayerPrefs.DeleteKey("GameOver");
			SombraEnemigo.SetActive(false);
        }


    }
		
		 //END GAME 2
	    public IEnumerator Final2()
	    {
			// The tier is rolled exactly as in Final, but Final2 always takes the victory path and
			// never checks the GameOver preference.
			n = Random.Range(1, 71);
			n += PlayerPrefs.GetInt("Level");
			
			
	        if ((n >= 95) && (n <= 200))
	            nc = 4;
	
	        if ((n >= 85) && (n < 95))
	            nc = 3;
	
	
	        if ((n >= 65) && (n < 85))
	            nc = 2;
	
	        if (n < 65)
	            nc = 1;
			
			
			
			
			Terminado = true;
			EscudoPlayer.SetActive(false);
            EscudoEnemigo.SetActive(false);
            Reloj.SetActive(false);
            Reloj2.SetActive(false);
            Skills.SetActive(false);
            OjosEnemigo.SendMessage("Muerto");
            Enemigo.GetComponent<Animation>().Play("EnemigoMuerteArena");
            Ojos.SendMessage("Contento");
            GetComponent<Animation>().Play("Curacion");
            yield return new WaitForSeconds(3);
            Ojos.SendMessage("Contento");
            GetComponent<Animation>().Play("Curacion");
            SombraEnemigo.SetActive(false);
            Skills.SetActive(false);
            

        print("Cofre : " + nc);

        if (ActCofre == false)
        {
            if (nc == 4)
                Rig = Instantiate(Cofre4, new Vector3(0.74f, 0.61f, 2), transform.rotation) as Rigidbody;

            if (nc == 3)
                Rig = Instantiate(Cofre3, new Vector3(0.74f, 0.61f, 2), transform.rotation) as Rigidbody;

            if (nc == 2)
                Rig = Instantiate(Cofre2, new Vector3(0.74f, 0.61f, 2), transform.rotation) as Rigidbody;

            if (nc == 1)
                Rig = Instantiate(Cofre1, new Vector3(0.74f, 0.61f, 2), transform.rotation) as Rigidbody;


            ActCofre = true;
        }





            PlayerPrefs.DeleteKey("GameOver");
            SombraEnemigo.SetActive(false);
    }



    public void Start()
    {


		// The ending flags and the reward roll are reset here, so a reloaded scene can end the
		// match and pay out again.
		CartelEsperando.SetActive(false);
        ActCofre = false;
        n = 0;
        nc = 0;

        Terminado = false;

        // Arena is written as 0, and the Dungeon and Combate keys are removed, so values left from
        // other modes do not carry into this match.
        PlayerPrefs.SetInt("Arena", 0);

        PlayerPrefs.DeleteKey("Dungeon");

        PlayerPrefs.DeleteKey("Combate");
        PlayerPrefs.DeleteKey("Combate2");

        elem = PlayerPrefs.GetInt("ElementoPlayer");
        Elemento = elem;

        // The object is looked up by name, which replaces any reference assigned in the inspector.
        TextoArena = GameObject.Find("TEXTOARENA");


        Imbuir = false;


        // Carga is static, so it is cleared here to stop a value from an earlier match carrying
        // over.
        Carga = 0;

        StartCoroutine(Ver());

    }


}
