/*
 * Starts dungeon fights by three routes, each of which can spawn Jefe or Enemigo. The first is
 * Start, when a Combate2 key is stored. The second is a half-second delayed spawn triggered by the
 * static Activar flag. The third is a touch on the button, which runs the Entrar coroutine. The
 * Entrar PlayerPrefs key controls whether the GUITexture button is shown and is deleted when a
 * fight begins. The Start and touch routes share a two-second sequence: wait, play the Oscuridad
 * animation, wait, activate Cueva, then spawn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[Serializable]
public class EntrarDungeon : MonoBehaviour
{
    public Rigidbody Enemigo;
    public Rigidbody Jefe;
    public float x;
    [NonSerialized]
    public static bool Activar;
    public float Tiempo;
    public Rigidbody Clone;
    public bool Activo = true;
    public GameObject Cartel;
    public GameObject Mover;
    public GameObject uno;
    public GameObject dos;
    public GameObject Oscuridad;
    public GameObject Cueva;

    /// <summary>
    /// Start runs as a coroutine so it can wait between the darkness animation and the spawn.
    /// </summary>
    public IEnumerator Start()
    {
        PlayerPrefs.DeleteKey("Magias");
        PlayerPrefs.DeleteKey("Objetos");
        PlayerPrefs.DeleteKey("MagiaFuego");
        PlayerPrefs.DeleteKey("MagiaHielo");
        PlayerPrefs.DeleteKey("MagiaTierra");
        PlayerPrefs.DeleteKey("MagiaRayo");
        PlayerPrefs.SetInt("EspadaNormal", 0);
        PlayerPrefs.SetInt("Entrar", 0);

        if (PlayerPrefs.HasKey("Combate2"))
        {
			// The key is deleted before the waits, so the button stays hidden for the whole
			// two-second sequence.
			PlayerPrefs.DeleteKey ("Entrar");
			yield return new WaitForSeconds(1);
			Oscuridad.GetComponent<Animation>().Play();
			yield return new WaitForSeconds(1);
			Cueva.SetActive(true);
			if(GameObject.FindGameObjectWithTag("Enemigo") != null) print("Ya existe uno");
			else
			{
        		if (PlayerPrefs.HasKey("Boss"))
					Clone = (Rigidbody)Instantiate (Jefe, new Vector3(0.72f, 6, 2), transform.rotation);
				else
				{
					Clone = (Rigidbody)Instantiate (Enemigo, new Vector3(transform.position.x, 6, 2), transform.rotation);
					PlayerPrefs.DeleteKey ("Entrar");
				}
			}
        }
    }
    public void Update()
    {
    	if(Activar)
    	{
    	PlayerPrefs.DeleteKey ("Entrar");
    	Tiempo += Time.deltaTime;
		// When Tiempo passes 0.5, E equal to 1 spawns Jefe and E above 1 spawns Enemigo. At 0 or
		// less nothing spawns, but Activar and Tiempo are still reset.
		if(Tiempo > 0.5f)
		{ 
			if(IslasScriptDungeon.E == 1)
			{
				TouchDragIslas.Activo = false;
                Clone = (Rigidbody)Instantiate (Jefe, new Vector3(0.72f, 6, 2), transform.rotation);
				PlayerPrefs.DeleteKey ("Entrar");
			}
			else if(IslasScriptDungeon.E > 1)
			{
				TouchDragIslas.Activo = false;
				Clone = (Rigidbody)Instantiate (Enemigo, new Vector3(transform.position.x, 6, 2), transform.rotation);
				PlayerPrefs.DeleteKey ("Entrar");
			}
			Activar = false;
			Tiempo = 0;
		}
		}
		if(!PlayerPrefs.HasKey("Entrar")) GetComponent<GUITexture>().enabled = false;
		else
		{
		GetComponent<GUITexture>().enabled = true;
       	for (var i = 0; i < Input.touchCount; i++) 
		{
			Touch t = Input.GetTouch(i);
			if(t.phase == TouchPhase.Began)
			{
				if(GetComponent<GUITexture>().HitTest(t.position) && IslasScriptDungeon.E > 0)
				{
					GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
					// Deleting the key here hides the button from the next frame on, so later
					// touches cannot start a second Entrar coroutine.
					PlayerPrefs.DeleteKey ("Entrar");
					StartCoroutine(Entrar());
				}	
			}
		}
		}
    }
    /// <summary>
    /// Unlike the touch handling in the other entry scripts, this route checks no health before the
    /// fight.
    /// </summary>
    public IEnumerator Entrar()
    {
    	PlayerPrefs.SetFloat("PosicionIslaDungeon", Mover.transform.position.x);
		print("pos isla : " + PlayerPrefs.GetFloat("PosicionIslaDungeon"));
		if(IslasScriptDungeon.E > 0)
		{						
			yield return new WaitForSeconds(1);
			Oscuridad.GetComponent<Animation>().Play();
			yield return new WaitForSeconds(1);
			Cueva.SetActive(true);
    		if (PlayerPrefs.HasKey("Boss"))
			{
				TouchDragIslas.Activo = false;
				Clone = (Rigidbody)Instantiate (Jefe, new Vector3(0.72f, 6, 2), transform.rotation);
				PlayerPrefs.DeleteKey ("Entrar");
			}
			else
			{
				TouchDragIslas.Activo = false;
				Clone = (Rigidbody)Instantiate (Enemigo, new Vector3(transform.position.x, 6, 2), transform.rotation);
				PlayerPrefs.DeleteKey ("Entrar");
			}
		}
    }    
}
