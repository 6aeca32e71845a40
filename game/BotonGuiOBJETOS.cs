/*
 * A shop button that plays a down-then-up animation on Animacion and swaps the Desactivar panel
 * for the Activar panel. When a touch begins over its GUITexture, Update hides Contador and zeroes
 * counter, then starts one of three coroutines chosen by the Diferente flags. Each coroutine
 * resets TouchDrag.counter, plays a "Down" clip, waits 0.4 s, plays the matching "Up" clip and
 * activates Activar. If Cerrar is set it then deletes Tienda, and it finally deactivates
 * Desactivar. With Back set, Update also hides the texture until counter passes 0.5 s.
 */
using System;
using System.Collections; // IEnumerator
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BotonGuiOBJETOS : MonoBehaviour
{
	public GameObject Animacion;
	public GameObject Activar;
	public GameObject Desactivar;
	public bool Activo = true;
	public bool Cerrar = true;
	public bool Back;
	/// <summary>
	/// Seconds since the last touch or the end of a coroutine; it drives the Back fade-in.
	/// </summary>
	public float counter;
	public GameObject Contador;
	public bool Diferente;
	public bool Diferente2;

	public virtual void Start()
	{
		counter = 0f;
	}

	/// <summary>
	/// Plain shop clips; used when neither Diferente nor Diferente2 is set.
	/// </summary>
	public virtual IEnumerator Anim()
	{
		TouchDrag.counter = 0;
		print("Anim ejecutado");
		print("if pasado");
		Animacion.GetComponent<Animation>().Play("TiendaDown");
		// Gives the down clip 0.4 s to play before the up clip starts and the panels swap.
		yield return new WaitForSeconds(0.4f);
		Animacion.GetComponent<Animation>().Play("TiendaUp");
		Activar.SetActive(true);
		if (Cerrar)
		{
			// Removing Tienda lifts the early return that other buttons, such as BotonGuiCasa,
			// make while the key exists.
			PlayerPrefs.DeleteKey("Tienda");
		}
		Activo = true;
		print("antes de desactivar");
		counter = 0f;
		Desactivar.SetActive(false);
	}

	/// <summary>
	/// Same sequence as Anim, using the "Cosas" clips; started when Diferente is set.
	/// </summary>
	public virtual IEnumerator Anim2()
	{
		TouchDrag.counter = 0;
		print("Anim ejecutado");
		print("if pasado");
		Animacion.GetComponent<Animation>().Play("TiendaDownCosas");
		yield return new WaitForSeconds(0.4f);
		Animacion.GetComponent<Animation>().Play("TiendaUpCosas");
		Activar.SetActive(true);
		if (Cerrar)
		{
			PlayerPrefs.DeleteKey("Tienda");
		}
		Activo = true;
		print("antes de desactivar");
		counter = 0f;
		Desactivar.SetActive(false);
	}

	/// <summary>
	/// Same sequence as Anim, using the "Pociones" clips; started when Diferente2 is set.
	/// </summary>
	public virtual IEnumerator Anim3()
	{
		TouchDrag.counter = 0;
		print("Anim ejecutado");
		print("if pasado");
		Animacion.GetComponent<Animation>().Play("TiendaDownPociones");
		yield return new WaitForSeconds(0.4f);
		Animacion.GetComponent<Animation>().Play("TiendaUpPociones");
		Activar.SetActive(true);
		if (Cerrar)
		{
			PlayerPrefs.DeleteKey("Tienda");
		}
		Activo = true;
		print("antes de desactivar");
		counter = 0f;
		Desactivar.SetActive(false);
	}

	public virtual void Update()
	{
		// Alpha is 0 while counter is below 0.5 and 1 once it is above. For example, after a touch
		// resets counter, the button reappears about half a second later. At exactly 0.5 neither
		// branch runs.
		if (Back)
		{
			counter += Time.deltaTime;
			if (!(counter <= 0.5f))
			{
				Color colorVisible = GetComponent<GUITexture>().color;
				colorVisible.a = 1;
				GetComponent<GUITexture>().color = colorVisible;
			}
			if (!(counter >= 0.5f))
			{
				Color colorInvisible = GetComponent<GUITexture>().color;
				colorInvisible.a = 0;
				GetComponent<GUITexture>().color = colorInvisible;
			}
		}
		Touch touch;
		if (Input.touchCount > 0)
		{
			int i = 0;
			while (i < Input.touchCount)
			{
				touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
				{
					GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
					Contador.SetActive(false);
					counter = 0f;
					Activo = false;
					// The flags are tested independently, so with both Diferente and Diferente2
					// set, Anim3 and Anim2 both start. Anim runs only when both flags are false.
					if (Diferente2)
					{
						StartCoroutine(Anim3());
					}
					if (Diferente)
					{
						StartCoroutine(Anim2());
					}
					if (!Diferente && !Diferente2)
					{
						StartCoroutine(Anim());
					}
				}
				i++;
			}
		}
	}

	public virtual void Main()
	{
	}
}
