/*
 * Drives a pet's needs from wall-clock time: each frame it turns the current date into a second
 * count, compares it with start stamps saved in PlayerPrefs, and reacts when a countdown passes
 * zero. Start assigns the player ID, seeds any missing stamps and restores a saved dropping.
 * Update spawns droppings, flags the pet dirty or sick, and runs a sleep phase that refills health
 * over a level-scaled time. State shared between frames and sessions lives in PlayerPrefs keys and
 * in the static result strings, which hold mm:ss countdown text for display.
 */
using UnityEngine;

[System.Serializable]
public class Tiempo : MonoBehaviour {
	public bool resetear = false;
	
	public int year;
    public int mes;
    public int dia;
	public int hora;
	public int minuto;
	public int segundo;
	public int tiempo;
  public GameObject Tienda;

  public int diferencia = 1;
	public static string result = "";


  
    public GameObject InicioCarteles;

    public bool CASA;
    public GameObject Noche;
    public GameObject Fondo;
    public GameObject PLAYER;

	public static string result2 = "";
	public static string result3 = "";
	

  public int year2;
  public int mes2;
  public int dia2;
	public int hora2;
	public int minuto2;
	public int segundo2;
	int year3;
    int mes3;
    int dia3; 
	int hora3;	
	int minuto3;	
	int segundo3;
	int milisegundo;
	public int ID;

public GameObject Botones;


/// <summary>
/// Countdown lengths in seconds for droppings, dirt and sickness; each is added to its saved stamp
/// (tiempo2, tiempo3, tiempo4).
/// </summary>
public int Mierda = 300;
 public int Suciedad = 600;
 public int Veneno = 1200;

 /// <summary>
 /// Seconds of sleep per level for a fully drained pet; the missing share of health scales it down.
 /// </summary>
 public int TiempoRegen = 60;

 public Rigidbody Clone;
 public Rigidbody Clone2;
 public Rigidbody Clone3;

  public Rigidbody Enemigo;

public int necesario1;
public int necesario2;
public int necesario3;
public int necesario4;
public int necesario5;
public int necesario6;

public WWW datos;
public string formulario = "";

public float Minutos;
public float Segundos;

public float Minutos2;
public float Segundos2;

public float Minutos3;
public float Segundos3;

public string min = "";
public string seg = "";

public string min2 = "";
public string seg2 = "";

public string min3 = "";
public string seg3 = "";

public System.Type tempo = typeof(int);

public GameObject Oscuridad;
public GameObject Flash;
public GameObject IslaJugador;

  public GameObject P;
  public GameObject Huevo;
  public GameObject Barras;

public float VidaMaxima;
public float vidaActual;

public float Sumar;

public float Plus;

public float Plus2;

public float Numero;

public float Regeneracion;
public float Vida;
 
	void  Start (){
  // Only a game that has already started reports stats; the request goes to the URL built here in
  // formulario.
  if(PlayerPrefs.HasKey("NG") == true)
  {
    formulario = "http://game-server.example/agregarpuntos.php" + "?" + "nombre=" + PlayerPrefs.GetString("Nombre") +
    "&nivel=" + PlayerPrefs.GetInt("Level") +
    "&id=" + PlayerPrefs.GetInt("ID") +
    "&vida=" + PlayerPrefs.GetInt("VidaTotal2") +
    "&ataque=" + PlayerPrefs.GetInt("Ataque") +
    "&magia=" + PlayerPrefs.GetInt("Magia");
   
      datos = new WWW(formulario);
  }
 
    if(CASA == true)
    {
    if(PlayerPrefs.HasKey("Mierda1") == true)
    {
        // A dropping saved in an earlier session is rebuilt at a random spot, unless one named
        // Mierda1 is already in the scene.
        if(GameObject.Find("Mierda1") == null)
        {
          Clone = Instantiate(Enemigo, new Vector3(Random.Range(-3.62f,2.21f), -2.3f, Random.Range(-2f,-2.2f)), transform.rotation);
          Clone.name = "Mierda1";
        }
    }  

    }
    

    // The HH format gives the 24-hour hour, so hora runs from 0 to 23.
    year = int.Parse(System.DateTime.Now.ToString("yy"));
      mes = int.Parse(System.DateTime.Now.ToString("MM"));
		 dia = int.Parse(System.DateTime.Now.ToString("dd"));
		 hora = int.Parse(System.DateTime.Now.ToString("HH"));		
		 minuto = int.Parse(System.DateTime.Now.ToString("mm"));
		 segundo = int.Parse(System.DateTime.Now.ToString("ss"));  
     milisegundo = int.Parse(System.DateTime.Now.ToString("fff"));  

    // Each date field is turned into seconds and summed: the year and month terms count the real
    // days before them (leap days too), then day 86400, hour 3600, minute 60, so minute 4 and
    // second 5 add 240 + 5; the countdowns use only differences between two such sums.
    year2 = (year * 365 + (year + 3) / 4) * 86400;
    mes2 = (System.DateTime.Now.DayOfYear - dia) * 86400;
		dia2 = dia * 86400;	
		hora2 = hora * 3600;
		minuto2 = minuto * 60;

    hora3 = hora * 3600000;	
		minuto3 = minuto * 60000;
    segundo3 = segundo * 1000;


    // Milliseconds from the hour fields down: 3:04:05.006 gives 10800000 + 240000 + 5000 + 6 =
    // 11045006.
    ID = hora3 +
     minuto3 +
     segundo3 +
     milisegundo;


    tiempo = year2 + mes2 + dia2 + hora2 + minuto2 + segundo;
    

    // The ID is stored once, and later starts keep the first one.
    if(PlayerPrefs.HasKey("ID") == false)
    {
    PlayerPrefs.SetInt("ID", ID);
    print("ID Nuevo : "+ PlayerPrefs.GetInt("ID"));
      }
    else
    {
      print("ID Viejo : "+ PlayerPrefs.GetInt("ID"));
    }

    // Each stamp is seeded only when missing, so countdowns carry over between sessions; resetear
    // restarts only the first one.
    if(PlayerPrefs.HasKey("tiempo4") == false)
    {
    
    PlayerPrefs.SetInt("tiempo4", tiempo);
    }
    if(PlayerPrefs.HasKey("tiempo3") == false)
    {
    
    PlayerPrefs.SetInt("tiempo3", tiempo);
    }
    if(PlayerPrefs.HasKey("tiempo2") == false)
    {
    
    PlayerPrefs.SetInt("tiempo2", tiempo);
    }
    if(PlayerPrefs.HasKey("tiempo") == false)
    {
    
    PlayerPrefs.SetInt("tiempo", tiempo);
    }  
    
    if(resetear == true)
    {
      PlayerPrefs.SetInt("tiempo", tiempo);
    } 
	}


 /// <summary>
 /// Computes the same sleep length as the Regeneracion branch of Update, but only stores it as
 /// CalculoRegen and formats it into result3, touching no scene objects.
 /// </summary>
 void Calcular(){
            Regeneracion = vidaActual / VidaMaxima;
            Regeneracion = 1 - Regeneracion ;

            Regeneracion = Regeneracion * TiempoRegen * PlayerPrefs.GetInt("Level");

            PlayerPrefs.SetInt("CalculoRegen", (int)Regeneracion);

            // Integer division gives whole minutes and the remainder gives seconds, so 125 seconds
            // becomes 02:05.
            Minutos3 = PlayerPrefs.GetInt("CalculoRegen") / 60;		
		    Segundos3 = (float)PlayerPrefs.GetInt("CalculoRegen") % 60;

			if(Minutos3 >= 10){min3 = "" + Minutos3;}else{min3 = "0"+Minutos3;}
			if(Segundos3 >= 10){seg3 = "" + Segundos3;}else{seg3 = "0"+Segundos3;}
			result3 = min3 + ":" + seg3;
 }

void Update () 
{

// Health is read fresh each frame, so the sleep formulas see the latest saved values.
VidaMaxima = PlayerPrefs.GetInt("VidaTotal2");
vidaActual = PlayerPrefs.GetInt("Vida2");

    if(CASA == true)
    {
		// The Regen key marks an active sleep, so the night background shows and the buttons stay
		// hidden until it ends.
		if(PlayerPrefs.HasKey("Regen") == true)
                {
                  result2 = min2 + ":" + seg2;
                  Noche.SetActive(true);
                  Fondo.SetActive(false);
                  Botones.SetActive(false);
                }
                else
                {
                  result2 = "";
                  Noche.SetActive(false);
                  Fondo.SetActive(true); 
                }

                if(PlayerPrefs.HasKey("NG") == true)
                {
                  Barras.SetActive(true);
                  P.SetActive(true);
                  Huevo.SetActive(false);
                  
                }
                else
                {
                 Barras.SetActive(false);
                 P.SetActive(false);
                 Huevo.SetActive(true);
                }
    }
    year = int.Parse(System.DateTime.Now.ToString("yy"));
      mes = int.Parse(System.DateTime.Now.ToString("MM"));
		 dia = int.Parse(System.DateTime.Now.ToString("dd"));
		 hora = int.Parse(System.DateTime.Now.ToString("HH"));		
		 minuto = int.Parse(System.DateTime.Now.ToString("mm"));
		 segundo = int.Parse(System.DateTime.Now.ToString("ss")); 
        
        

    year2 = (year * 365 + (year + 3) / 4) * 86400;
    mes2 = (System.DateTime.Now.DayOfYear - dia) * 86400;
		dia2 = dia * 86400;	
		hora2 = hora * 3600;
		minuto2 = minuto * 60;

    tiempo = year2 + mes2 + dia2 + hora2 + minuto2 + segundo;
    PlayerPrefs.SetInt("TiempoIsla", tiempo);

    // Each necesario value is the seconds left: saved stamp plus interval minus now. With tiempo2
    // = T and Mierda at 300, at T + 310 necesario2 is -10 and a dropping spawns.
    necesario1 = (PlayerPrefs.GetInt("tiempo") + diferencia) - tiempo;
    necesario2 = (PlayerPrefs.GetInt("tiempo2") + Mierda) - tiempo;
    necesario3 = (PlayerPrefs.GetInt("tiempo3") + Suciedad) - tiempo;
    necesario4 = (PlayerPrefs.GetInt("tiempo4") + Veneno) - tiempo;

    if(CASA == true)
    {
    // Regeneracion works as a one-shot request. It is deleted at the end of this block, so the
    // setup runs for one frame, and the Regen key carries the sleep after that.
    if(PlayerPrefs.HasKey("Regeneracion") == true)
    {

    GameObject Ojos;

    GameObject PLAYER;

    

    Ojos = GameObject.Find("Ojos");
		    PLAYER = GameObject.Find("PLAYER");

        PlayerPrefs.DeleteKey("tiempo5");

    	// Sleep length grows with missing health: 50 of 100 health, TiempoRegen 60 and level 2
    	// give (1 - 0.5) * 60 * 2 = 60 seconds.
    	Regeneracion = vidaActual / VidaMaxima;
    print("R1 =" + Regeneracion);
    Regeneracion = 1 - Regeneracion ;
    print("R2 =" + Regeneracion);
    Regeneracion = Regeneracion * TiempoRegen * PlayerPrefs.GetInt("Level");

	PlayerPrefs.SetInt("Reg", (int)Regeneracion); 
    print("R4 =" + PlayerPrefs.GetInt("Reg"));//Regeneracion Base

    // Health per second, chosen so the gap closes exactly when the countdown ends; in the example
    // this is 50 / 60 ≈ 0.83. With no gap there is no sleep time, and none is added.
    Plus = Regeneracion > 0 ? (VidaMaxima - vidaActual) / Regeneracion : 0;

	PlayerPrefs.SetFloat("Plus", Plus);
	print("Plus : " + Plus);

	// tiempo5 and the vidaActual snapshot are the fixed base for every later regen frame.
	PlayerPrefs.SetInt("tiempo5", tiempo);

	PlayerPrefs.SetInt("vidaActual", (int)vidaActual);

	// The overlay and island are tinted dark before Tempo is sent to the overlay.
	Oscuridad.SetActive(true);

	Vector3 posicion = PLAYER.transform.position;
	posicion.x = 0;
	PLAYER.transform.position = posicion;

	Color colorOscuridad = Oscuridad.GetComponent<GUITexture>().color;
	colorOscuridad.r = 0f;
	colorOscuridad.g = 0f;
	colorOscuridad.b = 0f;
	Oscuridad.GetComponent<GUITexture>().color = colorOscuridad;

	Color colorIsla = IslaJugador.GetComponent<GUITexture>().color;
	colorIsla.r = 0.25f;
	colorIsla.g = 0.25f;
	colorIsla.b = 0.25f;
	IslaJugador.GetComponent<GUITexture>().color = colorIsla;

    Oscuridad.SendMessage("Tempo");

	PlayerPrefs.SetInt("Dormido", 0);	
	PlayerPrefs.SetInt("Regen", 0); 
	PlayerPrefs.SetInt("counter", 0);
  PlayerPrefs.DeleteKey("Regeneracion");
    }
  }


		 // necesario5 still holds the previous frame's value here, because it is recomputed below.
		 Minutos = necesario1 / 60;		
		 Segundos = (float)necesario1 % 60;

     Minutos2 = necesario5 / 60;		
		 Segundos2 = (float)necesario5 % 60;

			if(Minutos >= 10){min = "" + Minutos;}else{min = "0"+Minutos;}
			if(Segundos >= 10){seg = "" + Segundos;}else{seg = "0"+Segundos;}

			if(Minutos2 >= 10){min2 = "" + Minutos2;}else{min2 = "0"+Minutos2;}
			if(Segundos2 >= 10){seg2 = "" + Segundos2;}else{seg2 = "0"+Segundos2;}

            result = min + ":" + seg;

        if(PlayerPrefs.HasKey("Regen") == true)
        {
			
			// Numero is the seconds slept so far. In the example, 30 seconds in gives 30 * 0.83 ≈
			// 25, so health reads 75.
			necesario5 = (PlayerPrefs.GetInt("tiempo5") + PlayerPrefs.GetInt("Reg")) - tiempo;

			
    
			Numero = PlayerPrefs.GetInt("Reg") - necesario5;

			Vida = PlayerPrefs.GetFloat("Plus") * Numero; 

			Plus2 = PlayerPrefs.GetInt("vidaActual") + Vida;

			// The computed health is capped at Player.VidaTotal2 before it is written to
			// Player.Vida2.
			if(Plus2 > Player.VidaTotal2)
			{
				Player.Vida2 = Player.VidaTotal2;

			}else
			{
        Player.Vida2 = (int)Plus2;
			}
            
            // When the countdown passes zero, the sleep keys are removed, Player.Vida is set to
            // Player.VidaTotal, the scene is brightened and the buttons return; deleting Regen
            // stops this branch.
            if(necesario5 < 0)
            {
                PlayerPrefs.DeleteKey("Dormido");
                PlayerPrefs.DeleteKey("tiempo5");
                Player.Vida = Player.VidaTotal;

                Oscuridad.SetActive(true);

                Color colorOscuridad = Oscuridad.GetComponent<GUITexture>().color;
                colorOscuridad.r = 1f;
                colorOscuridad.g = 1f;
                colorOscuridad.b = 1f;
                Oscuridad.GetComponent<GUITexture>().color = colorOscuridad;

                Oscuridad.SendMessage("Tempo");

				 Color colorIsla = IslaJugador.GetComponent<GUITexture>().color;
				 colorIsla.r = 0.5f;
				 colorIsla.g = 0.5f;
				 colorIsla.b = 0.5f;
				 IslaJugador.GetComponent<GUITexture>().color = colorIsla;

                print("Oscuridad Mandado");
                PlayerPrefs.DeleteKey("Regen");
                Botones.SetActive(true);
            }
        }

        // The intro signs keep showing until something sets the InicioCarteles key.
        if(PlayerPrefs.HasKey("NG") == true)
        {
        if(PlayerPrefs.HasKey("InicioCarteles") == false)
        {
        InicioCarteles.SetActive(true);
        }
        }

        // On first start, once the one-second countdown on tiempo passes with NG absent, NG and
        // Explicacion are set and the flash and intro signs show; NG then keeps this from running
        // again.
        if(necesario1 < 0)
        {
          if(PlayerPrefs.HasKey("NG") == false)
    {
            
            PlayerPrefs.SetInt("Explicacion", 0);

            PlayerPrefs.SetInt("NG", 0);
            

            Flash.SetActive(true);

            InicioCarteles.SetActive(true);
    }
      
        }

        // While Enfermo is set, the stamp follows the clock each frame, so the sickness countdown
        // stays frozen until the flag is removed.
        if(necesario4 < 0)
        {
          if(PlayerPrefs.HasKey("Enfermo") == false)
    {

            PlayerPrefs.SetInt("Enfermo", 0);

            PlayerPrefs.SetInt("tiempo4", tiempo);
    }else
    {
      PlayerPrefs.SetInt("tiempo4", tiempo);
    }
      
        }else
        {
           if(PlayerPrefs.HasKey("Enfermo") == true)
          {
            PlayerPrefs.SetInt("tiempo4", tiempo);
          } 
        }
        

       

        // Dirt works the same way, with Sucio and tiempo3.
        if(necesario3 < 0)
        {
          if(PlayerPrefs.HasKey("Sucio") == false)
    {

            PlayerPrefs.SetInt("Sucio", 0);

            PlayerPrefs.SetInt("tiempo3", tiempo);
    }
      
        }else
        {
          if(PlayerPrefs.HasKey("Sucio") == true)
          {
            PlayerPrefs.SetInt("tiempo3", tiempo);
          } 
        }
        if(CASA == true)
        {
        // Droppings spawn only at home, and only one named Mierda1 exists at a time, because its
        // key blocks new spawns and holds tiempo2 at the current time.
        if(necesario2 < 0)
        {
          PlayerPrefs.SetInt("tiempo2", tiempo);
            if(PlayerPrefs.HasKey("Mierda1") == false)
    {
        
          Clone = Instantiate(Enemigo, new Vector3(Random.Range(-3.62f,2.21f), -2.3f, Random.Range(-2f,-2.2f)), transform.rotation);
            Clone.name = "Mierda1";

            PlayerPrefs.SetInt("Mierda1", 0);
    }
      
        }else
        {
          
            if(PlayerPrefs.HasKey("Mierda1") == true)
          {
            PlayerPrefs.SetInt("tiempo2", tiempo);
          } 
          
        }
        }

         if(Minutos2 <= 0 && Segundos2 <= 0)
            {
               min2 = "00";
                seg2 = "00";
            }

        if(Minutos <= 0 && Segundos <= 0)
            {
                min = "00";
                seg = "00";
                result = min + ":" + seg;
            }
            
            
        }
        
}
