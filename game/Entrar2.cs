/*
 * Performs the same start-of-scene reset and Entrar-key button handling as the level version, for
 * the island map. A touch that begins on the button while IslasScript.E > 0 first stores Mover's x
 * in PosicionIsla. It then shows Cartel when health is under half, or spawns Jefe when a Boss key
 * is stored, else Enemigo. Every outcome of that touch sets TouchDragIslas.Activo to false.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Entrar2 : MonoBehaviour
{
    public Rigidbody Enemigo;
    public Rigidbody Jefe;
    public float x;
    public Rigidbody Clone;
    public bool Activo = true;
    public GameObject Cartel;
    public GameObject Mover;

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
        // Without braces the else pairs with the Boss check, so a missing Combate key spawns
        // nothing.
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
       	for (var i = 0; i < Input.touchCount; i++) 
		{
			Touch t = Input.GetTouch(i);
			if(t.phase == TouchPhase.Began)
			{
				if(GetComponent<GUITexture>().HitTest(t.position))
				{
					GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
					print ("tocado Empezar");
					if(IslasScript.E > 0)
					{
						// This is saved before the health check, so the position is stored even
						// when Cartel blocks the fight.
						PlayerPrefs.SetFloat("PosicionIsla", Mover.transform.position.x);
						print("pos isla : " + PlayerPrefs.GetFloat("PosicionIsla"));
						// The fight needs at least half health: Vida2 30 of 60 gives 60, which is
						// not below 60, so it spawns.
						if (Player.Vida2*2 < Player.VidaTotal2)
                    	{
							TouchDragIslas.Activo = false;
							Cartel.SetActive(true);
						}
                    	else
                    	{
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
			}
		}
		}
    } 
}
