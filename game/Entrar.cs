/*
 * Starts a fight from a touch button and resets per-fight state on scene start. Start clears the
 * magic and item keys and sets EspadaNormal and Entrar to 0. When a Combate key is stored, Start
 * spawns at once. The Entrar key doubles as the button's visibility flag: Update shows the
 * GUITexture only while the key exists, and every spawn path deletes it, so the button hides after
 * one spawn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Entrar : MonoBehaviour
{
    public Rigidbody Enemigo;
    public Rigidbody Jefe;
    public float x;
    public Rigidbody Clone;
    public bool Activo = true;
    public GameObject Cartel;

    public void Start()
    {
        PlayerPrefs.DeleteKey("Magias");
        PlayerPrefs.DeleteKey("Objetos");
        PlayerPrefs.DeleteKey("MagiaFuego");
        PlayerPrefs.DeleteKey("MagiaHielo");
        PlayerPrefs.DeleteKey("MagiaTierra");
        PlayerPrefs.DeleteKey("MagiaRayo");
        PlayerPrefs.SetInt("EspadaNormal", 0);
        PlayerPrefs.SetInt("Entrar", 0);
        // The else pairs with the inner if, so a missing Combate key spawns nothing and leaves
        // Entrar set, keeping the button visible.
        if (PlayerPrefs.HasKey("Combate"))
        	if (PlayerPrefs.HasKey("Boss"))
			{
				Clone = (Rigidbody)Instantiate (Jefe, new Vector3(0.72f, 6, 2), transform.rotation);
				PlayerPrefs.DeleteKey ("Entrar");
			}
			else
			{
				Clone = (Rigidbody)Instantiate (Enemigo, new Vector3(transform.position.x, 6, 2), transform.rotation);
				PlayerPrefs.DeleteKey ("Entrar");
			}
    }

    public void Update()
    {
		if(!PlayerPrefs.HasKey("Entrar")) GetComponent<GUITexture>().enabled = false;
		else
		{
		GetComponent<GUITexture>().enabled = true;
        if(Niveles.E > 0)
		{
			// The keyboard path skips both the health check and the Boss key, so it always spawns
			// Enemigo.
			if(Input.GetKeyUp("f"))
        	{
				Clone = (Rigidbody)Instantiate (Enemigo, new Vector3(transform.position.x, 6, 2), transform.rotation);
				PlayerPrefs.DeleteKey ("Entrar");
				print ("Mensaje Recibido Instanciar");
			}
		}

        for (var i = 0; i < Input.touchCount; i++) 
		{
			Touch t = Input.GetTouch(i);
			if(t.phase == TouchPhase.Began)
			{
				if(GetComponent<GUITexture>().HitTest(t.position))
				{
					GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
					print ("tocado Empezar");
					if(Niveles.E > 0)
					{
						// Below half health shows Cartel instead of starting the fight. Vida2 40
						// of 100 gives 80 < 100, so Cartel appears; Vida2 50 gives 100, which is
						// not less, so it spawns.
						if (Player.Vida2*2 < Player.VidaTotal2)
                    	{
							Cartel.SetActive(true);
						}
                    	else
                    	{
        	                if (PlayerPrefs.HasKey("Boss"))
							{
								Clone = (Rigidbody)Instantiate (Jefe, new Vector3(0.72f, 6, 2), transform.rotation);
								PlayerPrefs.DeleteKey ("Entrar");
							}
							else
							{
								Clone = (Rigidbody)Instantiate (Enemigo, new Vector3(transform.position.x, 6, 2), transform.rotation);
								PlayerPrefs.DeleteKey ("Entrar");
							}
                    	}
					}
				}	
			}
		}
		}
    } 
}
