/*
 * A mode-select button on a GUITexture. It is inactive while either the Explicacion or the Regen
 * key exists. When a touch begins over it, it plays the button sound and acts on each mode flag
 * that is set. Mapa sets Tienda and shows Menu. Islas, Arena, Historia and Dungeon each set
 * Entrar, clear Pantalla, set TouchDragIslas.Activo and load their own scene name. The flags are
 * checked one after another with separate ifs rather than else-if, so the inspector should enable
 * just one per instance.
 */
using System;
using UnityEngine;

[Serializable]
public class BotonJuego : MonoBehaviour
{
	public string nivelHistoria;

	public string nivelDungeon;

	public string nivelArena;

	public string nivelIslas;

	public float numero;

	public bool Mapa;

	public bool Historia;

	public bool Dungeon;

	public bool Arena;

	public bool Islas;

	public GameObject Menu;

	public GameObject Lock;

	public BotonJuego()
	{
		nivelHistoria = string.Empty;
		nivelDungeon = string.Empty;
		nivelArena = string.Empty;
		nivelIslas = string.Empty;
	}

	public virtual void Update()
	{
		// Both keys must be absent. Their mere presence, whatever their values, disables the
		// button.
		if (!PlayerPrefs.HasKey("Explicacion"))
		{
			if (!PlayerPrefs.HasKey("Regen"))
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
							if (Mapa)
							{
								// Setting Tienda makes buttons that test for it, such as
								// BotonGuiCasa, stop responding while Menu is open.
								PlayerPrefs.SetInt("Tienda", 0);
								Menu.SetActive(true);
							}
							if (Islas)
							{
								PlayerPrefs.SetInt("Entrar", 0);
								PlayerPrefs.DeleteKey("Pantalla");
								TouchDragIslas.Activo = true;
								Application.LoadLevel(nivelIslas);
							}
							if (Arena)
							{
								PlayerPrefs.SetInt("Entrar", 0);
								PlayerPrefs.DeleteKey("Pantalla");
								TouchDragIslas.Activo = true;
								Application.LoadLevel(nivelArena);
							}
							if (Historia)
							{
								PlayerPrefs.SetInt("Entrar", 0);
								PlayerPrefs.DeleteKey("Pantalla");
								TouchDragIslas.Activo = true;
								Application.LoadLevel(nivelHistoria);
							}
							if (Dungeon)
							{
								TouchDragIslas.Activo = true;
								PlayerPrefs.SetInt("Entrar", 0);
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
