/*
 * A GUITexture touch button that loads the scene named in nivel. When a touch begins over it, it
 * plays the button sound, sets Entrar, and deletes Pantalla and CartelBombilla before loading.
 */
using System;
using UnityEngine;

[Serializable]
public class BotonGuiRanking : MonoBehaviour
{
	public string nivel;

	public BotonGuiRanking()
	{
		nivel = string.Empty;
	}

	public virtual void Update()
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
					PlayerPrefs.SetInt("Entrar", 0);
					PlayerPrefs.DeleteKey("Pantalla");
					PlayerPrefs.DeleteKey("CartelBombilla");
					Application.LoadLevel(nivel);
				}
				i++;
			}
		}
	}

	public virtual void Main()
	{
	}
}
