/*
 * A map button that locks the Dungeon and Arena modes until the saved Level reaches 5. While
 * neither Regen nor Explicacion exists, it does the following each frame. It shows Lock for a
 * locked mode and hides it otherwise. When a touch begins over its GUITexture, it may flag an ad,
 * plays the button sound and acts on the mode flags. Arena and Dungeon load only at Level 5 or
 * above, and they also set their own keys. Historia turns a PrimeraVez key into Explicacion2
 * before loading.
 */
using System;
using UnityEngine;

[Serializable]
public class BotonMapa : MonoBehaviour
{
	public string nivelHistoria;

	public string nivelDungeon;

	public string nivelArena;

	public float numero;

	public bool Mapa;

	public bool Historia;

	public bool Dungeon;

	public bool Arena;

	public GameObject Menu;

	public GameObject Lock;

	public bool Anuncio;

	public BotonMapa()
	{
		nivelHistoria = string.Empty;
		nivelDungeon = string.Empty;
		nivelArena = string.Empty;
	}

	public virtual void Update()
	{
		if (!PlayerPrefs.HasKey("Regen"))
		{
			if (!PlayerPrefs.HasKey("Explicacion"))
			{
				if (Dungeon)
				{
					// Level comes from GetInt, so a missing key reads as 0 and counts as locked.
					// The two checks are complementary, so exactly one of them runs.
					if (PlayerPrefs.GetInt("Level") < 5)
					{
						Lock.SetActive(true);
					}
					if (PlayerPrefs.GetInt("Level") >= 5)
					{
						Lock.SetActive(false);
					}
				}
				if (Arena)
				{
					if (PlayerPrefs.GetInt("Level") < 5)
					{
						Lock.SetActive(true);
					}
					if (PlayerPrefs.GetInt("Level") >= 5)
					{
						Lock.SetActive(false);
					}
				}
				if (Input.touchCount > 0)
				{
					int i = 0;
					while (i < Input.touchCount)
					{
						Touch touch = Input.GetTouch(i);
						if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
						{
							if (this.Anuncio)
							{
								// The int overload of Range excludes the upper bound, so values
								// run from 1 to 100. The test passes for 20 to 100, which is 81 of
								// the 100 values.
								int probabilidad = UnityEngine.Random.Range(1, 101);
								if (probabilidad >= 20)
								{
									// The global:: prefix is required because the bool field
									// Anuncio shadows the type of the same name.
									global::Anuncio.contar = true;
								}
							}
							GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
							if (Mapa)
							{
								PlayerPrefs.SetInt("Tienda", 0);
								Menu.SetActive(true);
							}
							if (Arena && PlayerPrefs.GetInt("Level") >= 5)
							{
								PlayerPrefs.SetInt("Arena", 0);
								PlayerPrefs.SetInt("Entrar", 0);
								PlayerPrefs.DeleteKey("Pantalla");
								TouchDragIslas.Activo = true;
								Application.LoadLevel(nivelArena);
							}
							if (Historia)
							{
									                          // Runs only on the first Historia entry after
									                          // PrimeraVez is set. Deleting the key makes the
									                          // Explicacion2 handoff happen once.
									                          if (PlayerPrefs.HasKey ("PrimeraVez")) {
      PlayerPrefs.SetInt ("Explicacion2", 0);
      PlayerPrefs.DeleteKey ("PrimeraVez");
    }
								PlayerPrefs.SetInt("Entrar", 0);
								PlayerPrefs.DeleteKey("Pantalla");
								TouchDragIslas.Activo = true;
								Application.LoadLevel(nivelHistoria);
							}
							// The Level test is repeated here, so touching a locked Dungeon or
							// Arena button only plays the sound.
							if (Dungeon && PlayerPrefs.GetInt("Level") >= 5)
							{
								TouchDragIslas.Activo = true;
								PlayerPrefs.SetInt("Entrar", 0);
								PlayerPrefs.SetInt("Dungeon", 0);
								PlayerPrefs.DeleteKey("Pantalla");
								Application.LoadLevel(nivelDungeon);
							}
						}
						i++;
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
