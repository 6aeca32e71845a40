/*
 * Sends the player's arena data to a game server and moves to the Torneo scene when the server
 * replies with success. Start scales the saved colour and defence into the values sent, and can
 * clear the Online key. Crear either creates a new game or updates the one already linked to this
 * ID, depending on whether Online equals ID. Unirse joins the game named by the static
 * NombreJuego. Both run as coroutines, store the request and the reply in PlayerPrefs, and then
 * read the reply back.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MandarDatoArena : MonoBehaviour {

	/// <summary>
	/// Base addresses for the create, update and join requests; each request appends its query
	/// string to one of them.
	/// </summary>
	public string CrearJuego = "http://game-server.example/CrearJuego.php";
	public string UpdateJuego = "http://game-server.example/UpdateJuego.php";
	public string UnirseJuego = "http://game-server.example/UnirseJuego.php";
	/// <summary>
	/// Static, so other scripts can set the game name and password before Unirse or Crear runs.
	/// </summary>
	public static string NombreJuego = string.Empty;
	public static string Password = string.Empty;
	private string respuesta = string.Empty; 
	private int Iden;
	private string tCrear = string.Empty;
	private WWW datos;
	private string Nombre = string.Empty;
	private string Vida = string.Empty;
	private string NJuego = string.Empty;
	public bool borrar = true;
	public float Defensa;
	public int Defensa2;
	/// <summary>
	/// Colour channels times 100. The uno values are sent as the creator's and the dos values as
	/// the joiner's, and Start fills both from the same saved colour.
	/// </summary>
	private float unor,unog,unob,dosr,dosg,dosb;

    public void Start(){
		unor = PlayerPrefs.GetFloat ("ColorR") * 100;
		unog = PlayerPrefs.GetFloat ("ColorG") * 100;
		unob = PlayerPrefs.GetFloat ("ColorB") * 100;
		dosr = PlayerPrefs.GetFloat ("ColorR") * 100;
		dosg = PlayerPrefs.GetFloat ("ColorG") * 100;
		dosb = PlayerPrefs.GetFloat ("ColorB") * 100;
		Defensa = PlayerPrefs.GetFloat ("Defensa2");
		// The cast truncates toward zero: a saved Defensa2 of 0.257 is sent as 25.
		Defensa2 = (int)(Defensa * 100);
		// With borrar set, Online is deleted, so GetInt returns 0 for it in Crear.
		if (borrar) PlayerPrefs.DeleteKey ("Online");
	}

    public IEnumerator Crear(){

		// Online holds the ID of the last game created or updated. A different ID takes the create
		// request; an equal one takes the update request.
		if (PlayerPrefs.GetInt ("ID") != PlayerPrefs.GetInt ("Online")) {
			print("Creando Juego...sin subir");
			print ("RGB: " +PlayerPrefs.GetFloat("ColorR")+" "+PlayerPrefs.GetFloat("ColorG")+" "+PlayerPrefs.GetFloat("ColorB"));
			print ("SET: " +PlayerPrefs.GetInt("Armas")+PlayerPrefs.GetInt("Escudos")+PlayerPrefs.GetInt("Cascos"));

			// Colours go out scaled, so a channel of 0.5 is sent as 50.
			tCrear = CrearJuego + "?nombreuno=" + WWW.EscapeURL(PlayerPrefs.GetString("Nombre")) + "&password=" + WWW.EscapeURL(Password) + "&id=" + PlayerPrefs.GetInt("ID") + "&unor=" + unor + "&unog=" + unog + "&unob=" + unob + "&eleuno=" + PlayerPrefs.GetInt("ElementoPlayer") + "&armuno=" + PlayerPrefs.GetInt("Armas") + "&escuno=" + PlayerPrefs.GetInt("Escudos") + "&casuno=" + PlayerPrefs.GetInt("Cascos") + "&vidauno=" + PlayerPrefs.GetInt ("VidaTotal2") + "&defensauno=" + Defensa2; 
			PlayerPrefs.SetString("FormularioCrear", tCrear);
			
			// The URL is read back from FormularioCrear, and that key is then overwritten with the
			// reply.
			datos = new WWW(PlayerPrefs.GetString("FormularioCrear"));
			yield return datos;
			PlayerPrefs.SetString("FormularioCrear", datos.text);
			respuesta = PlayerPrefs.GetString("FormularioCrear");


			// Only the first four characters are compared, so a reply of Correcto becomes Corr. A
			// reply of exactly four characters is kept whole.
			if(respuesta.Length >= 5) respuesta = respuesta.Substring (0, 4);
			print ("na: "+respuesta);

			// A transport error is reported first. Otherwise any reply other than Corr only prints
			// a message.
			if(!string.IsNullOrEmpty(datos.error)){
				print("Error: " + datos.error);
			}else {
				if(respuesta == "Corr"){
					print("Juego Creado!!");
					Iden = PlayerPrefs.GetInt("ID");
					// Recording the ID in Online sends the next Crear to the update branch. Status
					// 1 marks this player as the creator.
					PlayerPrefs.SetInt("Online", Iden);
					PlayerPrefs.SetString("Password", Password);
					PlayerPrefs.SetString("NombreID", PlayerPrefs.GetInt("ID").ToString());
					PlayerPrefs.SetInt("Status", 1);
					Application.LoadLevel("Torneo");
				}
				if(respuesta != "Corr") print("No Conexion!!");
			}
		}

		else if (PlayerPrefs.GetInt ("ID") == PlayerPrefs.GetInt ("Online")) {
			Nombre = PlayerPrefs.GetString("Nombre");
			// In this branch the name and life are wrapped in single quotes before escaping,
			// unlike in the create request.
			Nombre = "'" + Nombre + "'";
			Vida = PlayerPrefs.GetInt ("VidaTotal2").ToString ();
			Vida = "'" + Vida + "'";

			print("Creando Juego...ya subido");
			print ("RGB: " +PlayerPrefs.GetFloat("ColorR")+" "+PlayerPrefs.GetFloat("ColorG")+" "+PlayerPrefs.GetFloat("ColorB"));
			print ("SET: " +PlayerPrefs.GetInt("Armas")+PlayerPrefs.GetInt("Escudos")+PlayerPrefs.GetInt("Cascos"));
			
			tCrear = UpdateJuego + "?nombreuno=" + WWW.EscapeURL(Nombre) + "&password=" + WWW.EscapeURL(Password) + "&id=" + PlayerPrefs.GetInt("ID") + "&unor=" + unor + "&unog=" + unog + "&unob=" + unob + "&eleuno=" + PlayerPrefs.GetInt("ElementoPlayer") + "&armuno=" + PlayerPrefs.GetInt("Armas") + "&escuno=" + PlayerPrefs.GetInt("Escudos") + "&casuno=" + PlayerPrefs.GetInt("Cascos") + "&vidauno=" + WWW.EscapeURL(Vida) + "&defensauno=" + Defensa2; 
			PlayerPrefs.SetString("FormularioCrear", tCrear);
			
			datos = new WWW(PlayerPrefs.GetString("FormularioCrear"));
			yield return datos;
			PlayerPrefs.SetString("FormularioCrear", datos.text);
			respuesta = PlayerPrefs.GetString("FormularioCrear");
			print(respuesta);
			
			if(respuesta.Length >= 5) respuesta = respuesta.Substring (0, 4);
			print ("na: "+respuesta);
			
			if(!string.IsNullOrEmpty(datos.error)){
				print("Error: " + datos.error);
			}else {
				if(respuesta == "Corr"){
					print("Juego Creado!!");
					Iden = PlayerPrefs.GetInt("ID");
					PlayerPrefs.SetInt("Online", Iden);
					PlayerPrefs.SetString("Password", Password);
					PlayerPrefs.SetString("NombreID", PlayerPrefs.GetInt("ID").ToString());
					PlayerPrefs.SetInt("Status", 1);
					Application.LoadLevel("Torneo");
				}
				if(respuesta != "Corr") print("No Conexion!!");
			}
		}
	}

    public IEnumerator Unirse(){

		print("Uniendose a Juego...");
		print ("RGB: " +PlayerPrefs.GetFloat("ColorR")+" "+PlayerPrefs.GetFloat("ColorG")+" "+PlayerPrefs.GetFloat("ColorB"));
		print ("SET: " +PlayerPrefs.GetInt("Armas")+PlayerPrefs.GetInt("Escudos")+PlayerPrefs.GetInt("Cascos"));

		Nombre = PlayerPrefs.GetString("Nombre");
		Nombre = "'" + Nombre + "'";
		Vida = PlayerPrefs.GetInt ("VidaTotal2").ToString ();
		Vida = "'" + Vida + "'";
		// The game name, player name and life are all sent in single quotes.
		NJuego = "'" + NombreJuego + "'";

		// turno is 1 or 2, since Random.Range with int bounds excludes 3. The URL is stored under
		// FormularioUnirse and the reply under FormularioUnion.
		tCrear = UnirseJuego + "?nombredos=" + WWW.EscapeURL(Nombre) + "&password=" + WWW.EscapeURL(Password) + "&id=" + WWW.EscapeURL(NJuego) + "&dosr=" + dosr + "&dosg=" + dosg + "&dosb=" + dosb + "&eledos=" + PlayerPrefs.GetInt("ElementoPlayer") + "&armdos=" + PlayerPrefs.GetInt("Armas") + "&escdos=" + PlayerPrefs.GetInt("Escudos") + "&casdos=" + PlayerPrefs.GetInt("Cascos") + "&vidados=" + WWW.EscapeURL(Vida) +"&turno=" + Random.Range(1,3) + "&defensados=" + Defensa2;
		PlayerPrefs.SetString("FormularioUnirse", tCrear);
		
		datos = new WWW(PlayerPrefs.GetString("FormularioUnirse"));
		yield return datos;
		PlayerPrefs.SetString("FormularioUnion", datos.text);
		print (PlayerPrefs.GetString ("FormularioUnion"));

		respuesta = PlayerPrefs.GetString("FormularioUnion");
		// The reply is cut to eight characters, so a reply starting with Correcto and one starting
		// with Incorrec can be told apart.
		if(respuesta.Length >= 8) respuesta = respuesta.Substring(0, 8);
	    print (respuesta.Length);
		print (respuesta);

		if(!string.IsNullOrEmpty(datos.error)){
			print("Error: " + datos.error);
		}else {
			if(respuesta == "Correcto"){
				print("Tu Union fue un exito!!");
				PlayerPrefs.SetString("Password", Password);
				PlayerPrefs.SetString("NombreID", NombreJuego);
				// Status 2 marks this player as the one who joined. NombreID holds the joined
				// game's name rather than an ID.
				PlayerPrefs.SetInt("Status", 2);
				Application.LoadLevel("Torneo");
			}
			if(respuesta == "Incorrec") print("The ID o Password in wrong...");
		}
	}
}
