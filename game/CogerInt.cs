/*
 * Fills this object's GUIText each frame with one value, chosen by which public flag is set. The
 * values include arena health, saved player stats, coins and minigame scores. Most come from
 * PlayerPrefs and the rest from static fields of PlayerArena and the minigame classes. If several
 * flags are set, the one assigned last in Update wins.
 */
using System;
using UnityEngine;

[Serializable]
public class CogerInt : MonoBehaviour
{
	public bool VidaArenaEnemigo;
	public bool VidaArena;
	public bool Vida;
	public bool Ataque;
	public bool Defensa;
	public bool Coins;
	public bool Diamantes;
	public bool Nivel;
	public bool Nombre;
	public bool Magia;
	public bool Vida2;
	public bool Enemigos;
	public bool Islas;
	public bool ID;
	public bool score;
	public bool score2;
	public bool score3;
	public bool score4;
	private int numero;
	private int level;
	private float counter;
	public virtual void Start()
	{
		if (Nivel)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Level");
		}
	}

	public virtual void Update()
	{
		// Status picks which PlayerArena fighter is this player's: 1 means uno and 2 means dos.
		// The enemy block below mirrors it. Health at zero or below blanks the text.
		if (VidaArena)
		{
			if (PlayerPrefs.GetInt("Status") == 1)
			{
				if (PlayerArena.vidauno > 0)
				{
					GetComponent<GUIText>().text = PlayerArena.vidauno + " / " + PlayerArena.vidatotaluno;
				}
				else
				{
					GetComponent<GUIText>().text = string.Empty;
				}
			}
			if (PlayerPrefs.GetInt("Status") == 2)
			{
				if (PlayerArena.vidados > 0)
				{
					GetComponent<GUIText>().text = PlayerArena.vidados + " / " + PlayerArena.vidatotaldos;
				}
				else
				{
					GetComponent<GUIText>().text = string.Empty;
				}
			}
		}
		if (VidaArenaEnemigo)
		{
			if (PlayerPrefs.GetInt("Status") == 1)
			{
				if (PlayerArena.vidados > 0)
				{
					GetComponent<GUIText>().text = PlayerArena.vidados + " / " + PlayerArena.vidatotaldos;
				}
				else
				{
					GetComponent<GUIText>().text = string.Empty;
				}
			}
			if (PlayerPrefs.GetInt("Status") == 2)
			{
				if (PlayerArena.vidauno > 0)
				{
					GetComponent<GUIText>().text = PlayerArena.vidauno + " / " + PlayerArena.vidatotaluno;
				}
				else
				{
					GetComponent<GUIText>().text = string.Empty;
				}
			}
		}
		if (ID)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("ID");
		}
		// The score flags read static totals of the minigame classes directly, not PlayerPrefs.
		if (score)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerFlappy.Total;
		}
		if (score2)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerDescenso.Total;
		}
		if (score3)
		{
			GetComponent<GUIText>().text = string.Empty + Globo.Total;
		}
		if (score4)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerSalto.Total;
		}
		if (Enemigos)
		{
			GetComponent<GUIText>().text = "Enemies: " + PlayerPrefs.GetInt("Contador");
		}
		if (Islas)
		{
			GetComponent<GUIText>().text = "Island #" + PlayerPrefs.GetInt("lvlE");
		}
		if (Nivel)
		{
			// Start shows the level at once. A later change shows only after Level has differed
			// from NivelLevel for over two seconds. Saving NivelLevel then stops the count until
			// the next change.
			if (PlayerPrefs.GetInt("Level") != PlayerPrefs.GetInt("NivelLevel"))
			{
				counter += Time.deltaTime;
				if (!(counter <= 2))
				{
					GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Level");
					PlayerPrefs.SetInt("NivelLevel", PlayerPrefs.GetInt("Level"));
					counter = 0;
				}
			}
		}
		if (Nombre)
		{
			GetComponent<GUIText>().text = PlayerPrefs.GetString("Nombre");
		}
		if (Vida2)
		{
			// Shows the total health, but only while current health is above zero.
			if (PlayerPrefs.GetInt("Vida2") > 0)
			{
				GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("VidaTotal2");
			}
			else
			{
				GetComponent<GUIText>().text = string.Empty;
			}
		}
		if (Vida)
		{
			if (PlayerPrefs.GetInt("Vida2") > 0)
			{
				GetComponent<GUIText>().text = PlayerPrefs.GetInt("Vida2") + " / " + PlayerPrefs.GetInt("VidaTotal2");
			}
			else
			{
				GetComponent<GUIText>().text = string.Empty;
			}
		}
		if (Ataque)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Ataque2");
		}
		if (Defensa)
		{
			// Shows one minus Defensa2 as a rounded percentage, so 0.75 gives 25%.
			GetComponent<GUIText>().text = string.Empty + Mathf.Round(((1) - (PlayerPrefs.GetFloat("Defensa2"))) * 100) + "%";
		}
		if (Magia)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Magia2");
		}
		if (Coins)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Coins");
		}
		if (Diamantes)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Diamantes");
		}
	}
}
