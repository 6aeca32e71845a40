/*
 * A clickable button for picking a player name, driven by the static Activo flag, which shows the
 * button and accepts clicks while true. A Cancel button swaps two objects. An Ok button checks the
 * typed name's length and, for 3 to 9 characters, clears Activo and starts Chequear to ask the
 * server about the name. Reply 0 resets PlayerPrefs, keeping the name, language, colour, Online
 * and ID, and loads the "Huevo" scene. Reply 1 or a network error shows a warning and sets Activo
 * again.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class BotonOk: MonoBehaviour{

	public bool Ok;
	public string Nombre = string.Empty;
	public Text Texto;
	public GameObject Aviso;
	public bool Cancel;
	public int Guardar;
	public int Guardar2;
	public string Guardar3 = string.Empty;
	public string Url = "http://game.example/comprobar.php";
	public WWW Comprobar;
	public string formulario = string.Empty;
	public GameObject Activar;
	public GameObject Desactivar;
	public float r;
	public float g;
	public float b;
	/// <summary>
	/// Static, so clearing it hides and locks every BotonOk at once while a request is pending.
	/// </summary>
	static public bool Activo = true;
	public int numero;
	public AudioClip sound;
	public AudioClip sound2;
	public GameObject Sonido;


	public void Start () {
		Sonido = GameObject.Find("SONIDOS");
		Activo = true;
	}

	/// <summary>
	/// Wraps the name in single quotes and sends it escaped as the nombre query value. The reply
	/// text goes into the "ComprobarNombre" pref and is read back after one second. Text that is
	/// not a number becomes -1, which matches neither branch.
	/// </summary>
	public System.Collections.IEnumerator Chequear () {
			print(Nombre);
			Nombre = "'" + Nombre + "'";
			print(Nombre);
			formulario = Url + "?" +"nombre="+ WWW.EscapeURL(Nombre);
			Comprobar = new WWW(formulario);
			yield return Comprobar;
			PlayerPrefs.SetString("ComprobarNombre", Comprobar.text);
		
		
		yield return new WaitForSeconds(1);
		if(!int.TryParse(PlayerPrefs.GetString("ComprobarNombre"), out numero)) numero = -1;
		print("numero: " + numero);
		if(numero == 0){
						// If both language keys exist, Espanol wins because it is checked last.
						if(PlayerPrefs.HasKey("Ingles"))Guardar3 = "Ingles";
						if(PlayerPrefs.HasKey("Espanol"))Guardar3 = "Espanol";
						if(PlayerPrefs.HasKey("Online"))Guardar2 = PlayerPrefs.GetInt("Online");
						if(PlayerPrefs.HasKey("ID"))Guardar = PlayerPrefs.GetInt("ID");
						r = PlayerPrefs.GetFloat("ColorR");
						g = PlayerPrefs.GetFloat("ColorG");
						b = PlayerPrefs.GetFloat("ColorB");
				// DeleteAll wipes every key, so the values copied above are written back below.
				PlayerPrefs.DeleteAll();
				// Re-read from Texto because Nombre now holds the quoted form.
				Nombre = Texto.text;
				PlayerPrefs.SetString("Nombre", Nombre);
			print(Nombre);
			PlayerPrefs.SetInt(Guardar3,0);
			PlayerPrefs.SetInt("PrimeraVez",0);
			PlayerPrefs.SetInt("Explicacion",0);
			PlayerPrefs.SetInt("PN",3);
			PlayerPrefs.SetInt("PG",0);
			PlayerPrefs.SetInt("PS",0);
			PlayerPrefs.SetInt("PE",0);
			PlayerPrefs.SetInt("PSE",0);
			PlayerPrefs.SetInt("PEE",0);
			PlayerPrefs.SetInt("Muerto",1);
			PlayerPrefs.SetInt("NuevoJuego",1);
			PlayerPrefs.SetInt("Mini",0);
			PlayerPrefs.SetFloat("ColorR",r);
			PlayerPrefs.SetFloat("ColorG",g);
			PlayerPrefs.SetFloat("ColorB",b);
			// Online and ID are kept only when above 1, so 0 or 1 is dropped.
			if(Guardar2>1)PlayerPrefs.SetInt("Online",Guardar2);
			if(Guardar>1)PlayerPrefs.SetInt("ID",Guardar);
			Application.LoadLevel("Huevo");
			}else if(numero == 1){
				Aviso.GetComponent<GUIText>().text = "The name is in use, choose other...";
				Aviso.SendMessage("Tempo");
				Activo = true;
			}
		// Checked after the reply branches, so a failed request shows the connection warning last.
		if(!string.IsNullOrEmpty(Comprobar.error)){
			Aviso.GetComponent<GUIText>().text = "The Connection to Internet is lost"; 
			Aviso.SendMessage("Tempo");
			Activo = true;
		}

	}

	public void Update () {

		if(Activo == true){

		// Clicks count only when they hit this object's own collider within 100 units.
		GetComponent<Renderer>().enabled = true;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if (GetComponent<Collider>().Raycast (ray, out hit, 100) && Input.GetButtonDown ("Fire1")) {

					GameObject.Find ("SONIDOS").GetComponent<Sonidos>().boton();

					if(Cancel == true){
							Sonido.GetComponent<AudioSource>().PlayOneShot(sound2);
								Activar.SetActive(true);
								Desactivar.SetActive(false);
							}

					if(Ok == true){
						Sonido.GetComponent<AudioSource>().PlayOneShot(sound);
						Nombre = Texto.text;
						// For example, "Ana" (3) passes, "Al" (2) is too short and a 10-character
						// name is too long.
						if(Nombre.Length > 9){
							Aviso.GetComponent<GUIText>().text = "The name is too long"; 
							Aviso.SendMessage("Tempo");
						}
						if(Nombre.Length <= 2){
							Aviso.GetComponent<GUIText>().text = "The name is too short";
							Aviso.SendMessage("Tempo");
						}
						if(Nombre.Length > 2 && Nombre.Length <= 9){
							Aviso.GetComponent<GUIText>().text = "Loading...";
							Aviso.SendMessage("Tempo");
							Activo = false;
							StartCoroutine(Chequear());
						}
					}
		
				}
		Debug.DrawLine (ray.origin, hit.point);
		}else GetComponent<Renderer>().enabled = false;

	}
}
