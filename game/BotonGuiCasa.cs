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
		if (PlayerPrefs.HasKey("Tienda"))
			return;
		
		Touch touch;
		if (PlayerPrefs.HasKey("CM") && !PlayerPrefs.HasKey("Regen") && !PlayerPrefs.HasKey("CartelBombilla"))
		{
			int opaco = 1;
			Color color = ((Component)this).GetComponent<GUITexture>().color;
			float alfa;
			color.a = alfa = (float)opaco;
			Color colorNuevo;
			((Component)this).GetComponent<GUITexture>().color = colorNuevo = color;
			if (Input.touchCount > 0)
			{
				int i = 0;
				while (i < Input.touchCount)
				{
					touch = Input.GetTouch(i);
					if (touch.phase == TouchPhase.Began && ((GUIElement)((Component)this).GetComponent<GUITexture>()).HitTest(touch.position))
					{
						GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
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
			float alfaCartel = numero;
			Color colorCartel = ((Component)this).GetComponent<GUITexture>().color;
			float alfaCartelNuevo;
			colorCartel.a = alfaCartelNuevo = alfaCartel;
			Color colorCartelNuevo;
			((Component)this).GetComponent<GUITexture>().color = colorCartelNuevo = colorCartel;
		}
		else
		{
			float alfaOculto = numero;
			Color colorOculto = ((Component)this).GetComponent<GUITexture>().color;
			float alfaOcultoNuevo;
			colorOculto.a = alfaOcultoNuevo = alfaOculto;
			Color colorOcultoNuevo;
			((Component)this).GetComponent<GUITexture>().color = colorOcultoNuevo = colorOculto;
		}
	}

	public virtual void Main()
	{
	}
}
