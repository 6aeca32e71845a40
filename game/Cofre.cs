/*
 * Opens a reward chest when its GUI texture is touched or the a key is released. It then spawns
 * one to three random prize prefabs, each with a coin sound, and fades a shadow. PlayerPrefs keys
 * choose how play resumes. The Arena key loads the Arena scene. The Dungeon key hides the dungeon
 * object and restarts the island named by IslasScriptDungeon.nombrenivel. Otherwise the island
 * named by IslasScript.nombrenivel restarts. The last two exits destroy the chest.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Cofre : MonoBehaviour
{
	public int numero;
	public GameObject Islas;
	public GameObject objeto;
	public GameObject objeto2;
	public string nombre = string.Empty;
	public int n;
	public bool Activo;
	public GameObject index;
	public GameObject clone;
	public GameObject[] premio;
	public int Cant;
	public Texture CofreAbierto;
	public GameObject sombra;
	public int Objetivo;
	public string Nombre = string.Empty;
	public GameObject Isla;
	private int i;
	private GameObject Oscuridad;
	private GameObject Cueva;
	public virtual IEnumerator Interior()
	{
		// A boss chest always gives three prizes. Integer Random.Range excludes its upper bound,
		// so other chests give 1, 2 or 3.
		if (PlayerPrefs.HasKey("CofreBoss"))
		{
			Cant = 3;
		}
		else
		{
			Cant = UnityEngine.Random.Range(1, 4);
		}
		// The key is cleared here, so the next chest is random again unless the key is set anew.
		PlayerPrefs.DeleteKey("CofreBoss");
		Activo = true;
		GetComponent<GUITexture>().texture = CofreAbierto;
		// The upper bound works out to premio.Length, so any index from 0 to Length-1 can be
		// drawn. premio needs at least one entry.
		i = UnityEngine.Random.Range(0, premio.Length - 1 + 1);
		index = premio[i];
		print(Cant);
		yield return new WaitForSeconds(0.5f);
		clone = UnityEngine.Object.Instantiate(index, new Vector3(0.73f, 0.646f, 3), transform.rotation) as GameObject;
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().moneda();
		clone.GetComponent<Animation>().Play();
		// Each extra prize waits 1.6 s so that its animation follows the previous one.
		if (Cant > 1)
		{
			i = UnityEngine.Random.Range(0, premio.Length - 1 + 1);
			index = premio[i];
			yield return new WaitForSeconds(1.6f);
			clone = UnityEngine.Object.Instantiate(index, new Vector3(0.73f, 0.646f, 3), transform.rotation) as GameObject;
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().moneda();
			clone.GetComponent<Animation>().Play();
		}
		if (Cant > 2)
		{
			i = UnityEngine.Random.Range(0, premio.Length - 1 + 1);
			index = premio[i];
			yield return new WaitForSeconds(1.6f);
			clone = UnityEngine.Object.Instantiate(index, new Vector3(0.73f, 0.646f, 3), transform.rotation) as GameObject;
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().moneda();
			clone.GetComponent<Animation>().Play();
		}
		yield return new WaitForSeconds(2);
		GetComponent<Animation>().Play();
		Color colorSombra = sombra.GetComponent<GUITexture>().color;
		colorSombra.a = 0.1f;
		sombra.GetComponent<GUITexture>().color = colorSombra;
		yield return new WaitForSeconds(1);
		colorSombra = sombra.GetComponent<GUITexture>().color;
		colorSombra.a = 0;
		sombra.GetComponent<GUITexture>().color = colorSombra;
		yield return new WaitForSeconds(1);
		if (PlayerPrefs.HasKey("Arena"))
		{
			print("Arena activado");
			PlayerPrefs.SetInt("Muerto", 0);
			yield return new WaitForSeconds(1);
			Oscuridad = GameObject.Find("Oscuridad");
			Oscuridad.GetComponent<Animation>().Play();
			yield return new WaitForSeconds(1);
			PlayerPrefs.DeleteKey("GameOver");
			PlayerPrefs.SetInt("TiempoEmpezar", 0);
			TouchDragIslas.Activo = true;
			PlayerPrefs.SetInt("Entrar", 0);
			print("cargando nivel");
			Application.LoadLevel("Arena");
		}
		// While the Arena key is set, the Dungeon and island branches are skipped, so only one
		// exit runs.
		if (!PlayerPrefs.HasKey("Arena"))
		{
			if (PlayerPrefs.HasKey("Dungeon"))
			{
				PlayerPrefs.SetInt("Muerto", 0);
				yield return new WaitForSeconds(1);
				Oscuridad = GameObject.Find("Oscuridad");
				Oscuridad.GetComponent<Animation>().Play();
				yield return new WaitForSeconds(1);
				Cueva = GameObject.Find("Dungeon");
				Cueva.SetActive(false);
				PlayerPrefs.SetInt("TiempoEmpezar", 0);
				// The level number doubles as the island object's name, so level 5 finds the
				// object named 5.
				Objetivo = IslasScriptDungeon.nombrenivel;
				Nombre = Objetivo.ToString();
				Isla = GameObject.Find(Nombre);
				Isla.SendMessage("Empezar");
				TouchDragIslas.Activo = true;
				PlayerPrefs.SetInt("Entrar", 0);
				UnityEngine.Object.Destroy(gameObject);
			}
			if (!PlayerPrefs.HasKey("Dungeon"))
			{
				PlayerPrefs.SetInt("Entrar", 0);
				Objetivo = IslasScript.nombrenivel;
				Nombre = Objetivo.ToString();
				Isla = GameObject.Find(Nombre);
				Isla.SendMessage("Empezar");
				TouchDragIslas.Activo = true;
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void Update()
	{
		// Activo is checked before starting, so repeated input cannot run Interior twice.
		if (Input.GetKeyUp("a") && !Activo)
		{
			Activo = true;
			print("Activo true");
			StartCoroutine(Interior());
		}
		if (Input.touchCount > 0)
		{
			int j = 0;
			while (j < Input.touchCount)
			{
				Touch touch = Input.GetTouch(j);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
				{
					// The chest sound plays on every touch on the chest, even once it is already
					// open.
					GameObject.Find("SONIDOS").GetComponent<Sonidos>().cofre();
					if (!Activo)
					{
						PlayerPrefs.DeleteKey("Boss");
						Activo = true;
						StartCoroutine(Interior());
					}
				}
				j++;
			}
		}
	}
}
