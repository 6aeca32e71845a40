/*
 * Main-menu buttons on GUITextures. Each instance does whatever its inspector flags select:
 * Ranking, panel swap, name submission (Aceptar) or continuing a game (Jugar). The static Activo
 * flag blocks every BotonMenu while a name check is in progress. An accepted name goes to
 * Chequear, which asks a server whether it is free, or to Chequear2 when Prueba is set, which
 * skips the server. Both end in the same new-game reset. That reset wipes PlayerPrefs, keeps only
 * language, Online, ID and colour, writes starting values and loads the Huevo scene.
 */
using System;
using System.Collections; // IEnumerator
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class BotonMenu : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by all BotonMenu instances. Start sets it true, Aceptar clears it,
	/// and Chequear sets it back on each failure path.
	/// </summary>
	public static bool Activo = true;

	public bool Jugar;

	public bool Ranking;

	public bool Aceptar;

	public bool Prueba;

	public bool ActivarDesactivar;

	public GameObject Activar;

	public GameObject Desactivar;

	/// <summary>
	/// Base address for the name check; Chequear appends "?nombre=" and the escaped, quoted name.
	/// </summary>
	public string Url = "http://game-server.example/comprobar.php";

	public Text Texto;

	public GameObject Aviso;

	public GameObject boton;

	public GameObject Sonido;

	public AudioClip sound;

	/// <summary>
	/// The saved ID, held across the DeleteAll in a reset and written back only if greater than 1.
	/// </summary>
	private int Guardar;

	/// <summary>
	/// The saved Online value, held across a reset with the same greater-than-1 rule as Guardar.
	/// </summary>
	private int Guardar2;

	/// <summary>
	/// Name of the language key to recreate after a reset. Espanol wins when both keys exist,
	/// because it is checked second.
	/// </summary>
	private string Guardar3 = string.Empty;

	private WWW Comprobar;

	private string formulario = string.Empty;

	private string Nombre = string.Empty;

	/// <summary>
	/// Result code from the server: 0 means the name is free, 1 means it is taken, and 2 is the
	/// default when the reply cannot be read as a short number.
	/// </summary>
	private int numero;

	private string respuesta = string.Empty;

	/// <summary>
	/// The r, g and b fields carry ColorR/G/B across DeleteAll. A missing key reads as 0.
	/// </summary>
	private float r;

	private float g;

	private float b;

	public virtual void Start()
	{
		Activo = true;
	}

	public virtual void Update()
	{
		if (Activo)
		{
			if (Input.touchCount > 0)
			{
				int i = 0;
				while (i < Input.touchCount)
				{
					Touch touch = Input.GetTouch(i);
					if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
					{
						GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
						if (Ranking)
						{
							Application.LoadLevel("Ranking");
						}
						if (ActivarDesactivar)
						{
							Activar.SetActive(true);
							Desactivar.SetActive(false);
						}
						if (Aceptar)
						{
							Nombre = Texto.text;
							// Length rules: more than 9 characters is too long, 2 or fewer is too
							// short, and 3 to 9 is accepted. For example, "Ana" (3) passes and
							// "Al" (2) is rejected. Each message picks English if the Ingles key
							// exists and Spanish otherwise.
							if (Nombre.Length > 9)
							{
								if (PlayerPrefs.HasKey("Ingles"))
								{
									Aviso.GetComponent<GUIText>().text = "The name is too long...";
								}
								if (!PlayerPrefs.HasKey("Ingles"))
								{
									Aviso.GetComponent<GUIText>().text = "El nombre es muy largo...";
								}
								Aviso.GetComponent<Animation>().Play();
							}
							if (Nombre.Length <= 2)
							{
								if (PlayerPrefs.HasKey("Ingles"))
								{
									Aviso.GetComponent<GUIText>().text = "The name is too short";
								}
								if (!PlayerPrefs.HasKey("Ingles"))
								{
									Aviso.GetComponent<GUIText>().text = "El nombre es muy corto...";
								}
								Aviso.GetComponent<Animation>().Play();
							}
							if (Nombre.Length > 2 && Nombre.Length <= 9)
							{
								if (PlayerPrefs.HasKey("Ingles"))
								{
									Aviso.GetComponent<GUIText>().text = "Loading...";
								}
								if (!PlayerPrefs.HasKey("Ingles"))
								{
									Aviso.GetComponent<GUIText>().text = "Cargando...";
								}
								Aviso.GetComponent<GUIText>().enabled = true;
								// Blocks every BotonMenu until Chequear reports a failure. On
								// success the scene changes instead.
								Activo = false;
								// Prueba skips the server and resets at once; otherwise the
								// coroutine checks the name first.
								if (Prueba)
								{
									Chequear2();
								}
								if (!Prueba)
								{
									StartCoroutine(Chequear());
								}
							}
						}
						if (Jugar)
						{
							// With GameOver set, or when NG is missing, the Activar/Desactivar
							// panels are swapped instead of a scene being loaded.
							if (PlayerPrefs.HasKey("GameOver"))
							{
								Activar.SetActive(true);
								Desactivar.SetActive(false);
							}
							if (!PlayerPrefs.HasKey("GameOver"))
							{
								if (PlayerPrefs.HasKey("NG"))
								{
									// Continuing a game clears the per-run item and magic keys and
									// resets Mini before reloading.
									PlayerPrefs.DeleteKey("CartelBombilla");
									PlayerPrefs.DeleteKey("Recogedor");
									PlayerPrefs.DeleteKey("Bombilla");
									PlayerPrefs.DeleteKey("Pildora");
									PlayerPrefs.DeleteKey("Esponja");
									PlayerPrefs.DeleteKey("MagiaFuego");
									PlayerPrefs.DeleteKey("MagiaHielo");
									PlayerPrefs.DeleteKey("MagiaRayo");
									PlayerPrefs.DeleteKey("MagiaTierra");
									PlayerPrefs.SetInt("Mini", 0);
									// Combate leads to Batalla and Combate2 to Dungeon. Casa loads
									// only when neither key exists.
									if (PlayerPrefs.HasKey("Combate2") || PlayerPrefs.HasKey("Combate"))
									{
										if (PlayerPrefs.HasKey("Combate"))
										{
											Application.LoadLevel("Batalla");
										}
										if (PlayerPrefs.HasKey("Combate2"))
										{
											Application.LoadLevel("Dungeon");
										}
									}
									else
									{
										Application.LoadLevel("Casa");
									}
								}
								if (!PlayerPrefs.HasKey("NG"))
								{
									Activar.SetActive(true);
									Desactivar.SetActive(false);
								}
							}
						}
					}
					i++;
				}
			}
		}
	}

	/// <summary>
	/// New-game reset without a server check. Everything that must survive is read into fields
	/// first, then PlayerPrefs is cleared and rebuilt.
	/// </summary>
	public virtual void Chequear2()
	{
		if (PlayerPrefs.HasKey("Ingles"))
		{
			Guardar3 = "Ingles";
		}
		if (PlayerPrefs.HasKey("Espanol"))
		{
			Guardar3 = "Espanol";
		}
		if (PlayerPrefs.HasKey("Online"))
		{
			Guardar2 = PlayerPrefs.GetInt("Online");
		}
		if (PlayerPrefs.HasKey("ID"))
		{
			Guardar = PlayerPrefs.GetInt("ID");
		}
		r = PlayerPrefs.GetFloat("ColorR");
		g = PlayerPrefs.GetFloat("ColorG");
		b = PlayerPrefs.GetFloat("ColorB");
		// Every key not saved into a field above is lost here. A value that must outlive a new
		// game has to be read before this call and written back after it.
		PlayerPrefs.DeleteAll();
		Nombre = Texto.text;
		PlayerPrefs.SetString("Nombre", Nombre);
		print(Nombre);
		PlayerPrefs.SetInt(Guardar3, 0);
		PlayerPrefs.SetInt("PrimeraVez", 0);
		PlayerPrefs.SetInt("Explicacion", 0);
		// Starting values for the new game. Only the keys' presence and these numbers are set
		// here; other scripts give them meaning.
		PlayerPrefs.SetInt("PN", 3);
		PlayerPrefs.SetInt("PG", 0);
		PlayerPrefs.SetInt("PS", 0);
		PlayerPrefs.SetInt("PE", 0);
		PlayerPrefs.SetInt("PSE", 0);
		PlayerPrefs.SetInt("PEE", 0);
		PlayerPrefs.SetInt("Muerto", 1);
		PlayerPrefs.SetInt("NuevoJuego", 1);
		PlayerPrefs.SetInt("Mini", 0);
		PlayerPrefs.SetFloat("ColorR", r);
		PlayerPrefs.SetFloat("ColorG", g);
		PlayerPrefs.SetFloat("ColorB", b);
		if (Guardar2 > 1)
		{
			PlayerPrefs.SetInt("Online", Guardar2);
		}
		if (Guardar > 1)
		{
			PlayerPrefs.SetInt("ID", Guardar);
		}
		// Huevo is the scene that follows every successful new-game reset.
		Application.LoadLevel("Huevo");
	}

	/// <summary>
	/// Checks whether the name is free, then acts on the reply. Nombre is wrapped in single quotes,
	/// so Ana becomes 'Ana', which is URL-escaped into the nombre query parameter. The reply is
	/// stored in ComprobarNombre and, after one second, read back. A reply of 1 or 2 characters is
	/// parsed into numero, and any other reply leaves numero at 2. So "0" triggers the reset, "1"
	/// shows the name-taken message, and an empty reply shows the connection message.
	/// </summary>
	public virtual IEnumerator Chequear()
	{
		print(Nombre);
		Nombre = RuntimeServices.op_Addition(RuntimeServices.op_Addition("'", Nombre), "'");
		print(Nombre);
		formulario = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Url, "?"), "nombre="), WWW.EscapeURL(Nombre));
		Comprobar = new WWW(formulario);
		// Yielding the WWW suspends the coroutine until the request finishes, successfully or not.
		yield return Comprobar;
		PlayerPrefs.SetString("ComprobarNombre", Comprobar.text);
		yield return new WaitForSeconds(1);
		numero = 2;
		respuesta = PlayerPrefs.GetString("ComprobarNombre");
		// Both an empty reply and one longer than two characters keep numero at 2.
		if (respuesta.Length != 0)
		{
			if (respuesta.Length <= 2)
			{
				numero = UnityBuiltins.parseInt(PlayerPrefs.GetString("ComprobarNombre"));
			}
		}
		// Same reset as Chequear2. Nombre is re-read from Texto here, so the stored name has no
		// quotes.
		if (numero == 0)
		{
			if (PlayerPrefs.HasKey("Ingles"))
			{
				Guardar3 = "Ingles";
			}
			if (PlayerPrefs.HasKey("Espanol"))
			{
				Guardar3 = "Espanol";
			}
			if (PlayerPrefs.HasKey("Online"))
			{
				Guardar2 = PlayerPrefs.GetInt("Online");
			}
			if (PlayerPrefs.HasKey("ID"))
			{
				Guardar = PlayerPrefs.GetInt("ID");
			}
			r = PlayerPrefs.GetFloat("ColorR");
			g = PlayerPrefs.GetFloat("ColorG");
			b = PlayerPrefs.GetFloat("ColorB");
			PlayerPrefs.DeleteAll();
			Nombre = Texto.text;
			PlayerPrefs.SetString("Nombre", Nombre);
			print(Nombre);
			PlayerPrefs.SetInt(Guardar3, 0);
			PlayerPrefs.SetInt("PrimeraVez", 0);
			PlayerPrefs.SetInt("Explicacion", 0);
			PlayerPrefs.SetInt("PN", 3);
			PlayerPrefs.SetInt("PG", 0);
			PlayerPrefs.SetInt("PS", 0);
			PlayerPrefs.SetInt("PE", 0);
			PlayerPrefs.SetInt("PSE", 0);
			PlayerPrefs.SetInt("PEE", 0);
			PlayerPrefs.SetInt("Muerto", 1);
			PlayerPrefs.SetInt("NuevoJuego", 1);
			PlayerPrefs.SetInt("Mini", 0);
			PlayerPrefs.SetFloat("ColorR", r);
			PlayerPrefs.SetFloat("ColorG", g);
			PlayerPrefs.SetFloat("ColorB", b);
			if (Guardar2 > 1)
			{
				PlayerPrefs.SetInt("Online", Guardar2);
			}
			if (Guardar > 1)
			{
				PlayerPrefs.SetInt("ID", Guardar);
			}
			Application.LoadLevel("Huevo");
		}
		if (numero == 1)
		{
			if (PlayerPrefs.HasKey("Ingles"))
			{
				Aviso.GetComponent<GUIText>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("The name is in use,", "\n"), "choose other...");
			}
			if (!PlayerPrefs.HasKey("Ingles"))
			{
				Aviso.GetComponent<GUIText>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Este nombre ya esta siendo", "\n"), "usado, elige otro...");
			}
			Aviso.GetComponent<Animation>().Play();
			// The name-taken message and the connection message below both re-enable every
			// BotonMenu so the player can try again.
			Activo = true;
		}
		if (numero == 2)
		{
			if (PlayerPrefs.HasKey("Ingles"))
			{
				Aviso.GetComponent<GUIText>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("The Connection to Internet", "\n"), "is not avaible");
			}
			if (!PlayerPrefs.HasKey("Ingles"))
			{
				Aviso.GetComponent<GUIText>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("La conexión a Internet no", "\n"), "esta disponible...");
			}
			Aviso.GetComponent<Animation>().Play();
			Activo = true;
		}
		// Checked independently of numero, so a request error replaces any message set above with
		// the connection notice and sets Activo again.
		if (!string.IsNullOrEmpty(Comprobar.error))
		{
			if (PlayerPrefs.HasKey("Ingles"))
			{
				Aviso.GetComponent<GUIText>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("The Connection to Internet", "\n"), "is not avaible");
			}
			if (!PlayerPrefs.HasKey("Ingles"))
			{
				Aviso.GetComponent<GUIText>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("La conexión a Internet no", "\n"), "esta disponible...");
			}
			Aviso.GetComponent<Animation>().Play();
			Activo = true;
		}
	}

	public virtual void Main()
	{
	}
}
