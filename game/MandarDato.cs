/*
 * Sends the player's saved stats to a web endpoint once, when the object starts. Start builds two
 * query strings from PlayerPrefs and stores them under the keys "Formulario" and "Formulario2". It
 * then starts one of two coroutines, depending on whether "ID" equals "IDKEY". Both coroutines do
 * nothing unless "NG" is set and "GameOver" is absent.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MandarDato : MonoBehaviour {

	public string UpdatePuntos = "http://localhost/updatepuntos.php";
	public string AgregarPuntos = "http://localhost/agregarpuntos.php";
	public string formulario = string.Empty;
	public string formulario2 = string.Empty;
	public WWW datos;
	public WWW poner;
	public float counter;
	public int numero;
	
	public virtual void  Start () {
		string nombre = PlayerPrefs.GetString("Nombre");
		nombre = "'" + WWW.EscapeURL(nombre) + "'";
		string level = PlayerPrefs.GetInt("Level").ToString();
		level = "'" + level + "'";
		string id = PlayerPrefs.GetInt("ID").ToString();
		id = "'" + id + "'";
		string vidaTotal = PlayerPrefs.GetInt("VidaTotal2").ToString();
		vidaTotal = "'" + vidaTotal + "'";
		string ataque = PlayerPrefs.GetInt("Ataque").ToString();
		ataque = "'" + ataque + "'";
		string magia = PlayerPrefs.GetInt("Magia").ToString();
		magia = "'" + magia + "'";

		// Here every value is wrapped in single quotes, while formulario2 below sends the same
		// values without quotes.
		formulario = UpdatePuntos + "?" + "nombre=" + nombre + "&nivel=" + level + "&id=" + id + "&vida=" + vidaTotal + "&ataque=" + ataque + "&magia=" + magia;

		formulario2 = AgregarPuntos + "?" + "nombre=" + WWW.EscapeURL(PlayerPrefs.GetString("Nombre")) + "&nivel=" + PlayerPrefs.GetInt("Level") + "&id=" + PlayerPrefs.GetInt("ID") + "&vida=" + PlayerPrefs.GetInt("VidaTotal2") + "&ataque=" + PlayerPrefs.GetInt("Ataque") +  "&magia=" + PlayerPrefs.GetInt("Magia");
        PlayerPrefs.SetString("Formulario",formulario);
        PlayerPrefs.SetString("Formulario2",formulario2);
		
		// The two conditions are opposite, so each Start runs exactly one coroutine.
		if(PlayerPrefs.GetInt("ID") == PlayerPrefs.GetInt("IDKEY"))StartCoroutine(Actualizar());
		if(PlayerPrefs.GetInt("ID") != PlayerPrefs.GetInt("IDKEY"))StartCoroutine(Poner());
	}
	
	public virtual IEnumerator  Actualizar (){
		
		
		
		if( !PlayerPrefs.HasKey("GameOver") && PlayerPrefs.HasKey("NG") ){
			// The URL is read back from PlayerPrefs rather than from the field, so it matches what
			// Start stored.
			datos = new WWW(PlayerPrefs.GetString("Formulario"));
			yield return datos;
			print("datos : " + datos.text);
			if(!string.IsNullOrEmpty(datos.error)){print("Error: " + datos.error);}
            else{print("Tu Registro fue Exitoso!");}
			}
	}
	
		
	public virtual IEnumerator  Poner (){
		if( !PlayerPrefs.HasKey("GameOver") && PlayerPrefs.HasKey("NG") ){
			poner = new WWW(PlayerPrefs.GetString("Formulario2"));
			yield return poner;
			print("poner : " + poner.text);
			if(!string.IsNullOrEmpty(poner.error)){print("Error: " + poner.error);}
            else{
			// Only a successful request copies ID into IDKEY, so the next Start takes the
			// Actualizar path. A failed request leaves IDKEY unchanged, and Poner runs again next
			// time.
			numero = PlayerPrefs.GetInt("ID");
			PlayerPrefs.SetInt("IDKEY",numero);
			print("Tu Registro fue Exitoso!");
			}
			}
	}
	
	public virtual void  Main () {
		
	}
	
}
