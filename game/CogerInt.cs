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
		bool verdadero = true;
		if (Nivel == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Level");
		}
	}

	public virtual void Update()
	{
		bool verdadero = true;
		if (VidaArena == verdadero)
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
		if (VidaArenaEnemigo == verdadero)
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
		if (ID == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("ID");
		}
		if (score == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerFlappy.Total;
		}
		if (score2 == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerDescenso.Total;
		}
		if (score3 == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + Globo.Total;
		}
		if (score4 == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerSalto.Total;
		}
		if (Enemigos == verdadero)
		{
			GetComponent<GUIText>().text = "Enemies: " + PlayerPrefs.GetInt("Contador");
		}
		if (Islas == verdadero)
		{
			GetComponent<GUIText>().text = "Island #" + PlayerPrefs.GetInt("lvlE");
		}
		if (Nivel == verdadero)
		{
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
		if (Nombre == verdadero)
		{
			GetComponent<GUIText>().text = PlayerPrefs.GetString("Nombre");
		}
		if (Vida2 == verdadero)
		{
			if (PlayerPrefs.GetInt("Vida2") > 0)
			{
				GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("VidaTotal2");
			}
			else
			{
				GetComponent<GUIText>().text = string.Empty;
			}
		}
		if (Vida == verdadero)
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
		if (Ataque == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Ataque2");
		}
		if (Defensa == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + Mathf.Round(((1) - (PlayerPrefs.GetFloat("Defensa2"))) * 100) + "%";
		}
		if (Magia == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Magia2");
		}
		if (Coins == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Coins");
		}
		if (Diamantes == verdadero)
		{
			GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt("Diamantes");
		}
	}
}
