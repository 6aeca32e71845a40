/*
 * Loads five ranking columns from web pages, stores each response text in PlayerPrefs and copies
 * the texts into five GUIText tables. Ver sends all five requests at once and then waits on each
 * in turn. Update reruns it every two seconds once the first successful load clears Activo.
 */
using UnityEngine;
using System.Collections;

public class RecibirDatoArena : MonoBehaviour {
	
	public string VerNivel = "http://ranking-server.example/vernivel.php";
	public string VerNombre = "http://ranking-server.example/vernombre.php";
	public string VerVida= "http://ranking-server.example/vervida.php";
	public string VerAtaque = "http://ranking-server.example/verataque.php";
	public string VerMagia = "http://ranking-server.example/vermagia.php";
	public string Nombre = "";
	public GameObject TablaNivel;
	public GameObject TablaNombre;
	public GameObject TablaVida;
	public GameObject TablaAtaque;
	public GameObject TablaMagia;
	public WWW vernivel;
	public WWW vernombre;
	public WWW vervida;
	public WWW verataque;
	public WWW vermagia;
	
	public bool Activo = true;
	/// <summary>
	/// Because this starts above 2, the first Update also starts a Ver alongside the one started in
	/// Start.
	/// </summary>
	public float counter = 25;

	public GameObject Cargando;

	// Use this for initialization
	void Start () {
		Cargando.GetComponent<GUIText>().text  = "LOADING RANKING...";
		Activo = true;
		StartCoroutine(Ver());
	}
	
	// Update is called once per frame
	void Update () {
		// Time only builds up after a successful load, and while Activo is true the counter holds.
		if (Activo == false)
			counter += Time.deltaTime;
		
		if (counter >2) {
			counter = 0;
			StartCoroutine(Ver());
		}
	}

	
	IEnumerator Ver() {
		vernivel = new WWW (VerNivel);
		vernombre = new WWW (VerNombre);
		vervida = new WWW (VerVida);
		verataque = new WWW (VerAtaque);
		vermagia = new WWW (VerMagia);
		
		yield return vernivel;
		PlayerPrefs.SetString ("vernivel", vernivel.text);
		
		yield return vernombre;
		PlayerPrefs.SetString ("vernombre", vernombre.text);
		
		yield return verataque;
		PlayerPrefs.SetString ("verataque", verataque.text);
		
		yield return vervida;
		PlayerPrefs.SetString ("vervida", vervida.text);
		
		yield return vermagia;
		PlayerPrefs.SetString("vermagia", vermagia.text);
		
		// Only vermagia's error is checked. On failure the message stays for five seconds, then
		// Start sets Activo again and launches a fresh Ver.
		if (!string.IsNullOrEmpty(vermagia.error)) {
			Cargando.GetComponent<GUIText>().text  = "FAILD TO CONNECT...";
			yield return new WaitForSeconds(5);
			Start();
		}
		else {
			
			// The first successful load keeps the loading text on screen ten more seconds before
			// clearing it. Later loads skip this wait because Activo is already false.
			if (Activo) {
				yield return new WaitForSeconds(10);
				Cargando.GetComponent<GUIText>().text  = "";
			}
			
			print ("Cargado ver");
			TablaNivel.GetComponent<GUIText>().text = PlayerPrefs.GetString("vernivel");
			TablaNombre.GetComponent<GUIText>().text = PlayerPrefs.GetString("vernombre");
			TablaVida.GetComponent<GUIText>().text = PlayerPrefs.GetString("vervida");
			TablaAtaque.GetComponent<GUIText>().text = PlayerPrefs.GetString("verataque");
			TablaMagia.GetComponent<GUIText>().text = PlayerPrefs.GetString("vermagia");
			Activo = false;}
	}
}
