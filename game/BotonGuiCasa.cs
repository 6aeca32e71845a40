/*
 * A GUITexture touch button that loads the scene named in nivel, gated by PlayerPrefs flags. Each
 * frame it checks the flags. Only when CM is set and neither Regen nor CartelBombilla is set does
 * it show at full alpha and respond to touches. In every other case it takes the alpha in numero
 * and ignores input.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BotonGuiCasa : MonoBehaviour
{
	public string nivel;

	public float numero;

	public BotonGuiCasa()
	{
		nivel = string.Empty;
	}

	public virtual void Update()
	{
		// While the Tienda key exists, the button keeps whatever alpha it last had and reacts to
		// nothing.
		if (PlayerPrefs.HasKey("Tienda"))
			return;
		
		Touch touch;
		if (PlayerPrefs.HasKey("CM") && !PlayerPrefs.HasKey("Regen") && !PlayerPrefs.HasKey("CartelBombilla"))
		{
			Color color = GetComponent<GUITexture>().color;
			color.a = 1;
			GetComponent<GUITexture>().color = color;
			if (Input.touchCount > 0)
			{
				int i = 0;
				while (i < Input.touchCount)
				{
					touch = Input.GetTouch(i);
					// Only the first frame of a touch counts, so holding a finger down does not
					// fire again; HitTest checks the touch against this texture's screen
					// rectangle.
					if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
					{
						GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
						// PlayerPrefs persists across scene loads, so Entrar and Pantalla are
						// written before LoadLevel and the next scene can read them.
						PlayerPrefs.SetInt("Entrar", 0);
						PlayerPrefs.DeleteKey("Pantalla");
						Application.LoadLevel(nivel);
					}
					i++;
				}
			}
		}
		else if (PlayerPrefs.HasKey("CM") && !PlayerPrefs.HasKey("Regen") && PlayerPrefs.HasKey("CartelBombilla"))
		{
			Color colorCartel = GetComponent<GUITexture>().color;
			colorCartel.a = numero;
			GetComponent<GUITexture>().color = colorCartel;
		}
		else
		{
			Color colorOculto = GetComponent<GUITexture>().color;
			colorOculto.a = numero;
			GetComponent<GUITexture>().color = colorOculto;
		}
	}

	public virtual void Main()
	{
	}
}
