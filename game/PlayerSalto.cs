/*
 * Runs one round of a charge-and-release jump mode. While the static Activo is true, each touch
 * that begins or moves adds deltaTime * x to the static Salto. When a touch ends, the charge is
 * capped at 400, applied as a force of (Salto, 1.5 * Salto), and reset. Touching a trigger tagged
 * Collider sets GeneradorIslas.Tocado and sends it Tocar. Falling below y = -6 stops the player
 * and starts Die once, which records the best score, computes the payout and, after 2 seconds,
 * starts the stepped coin count-up.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayerSalto : MonoBehaviour
{
	/// <summary>
	/// Jump is replaced by a zero vector on falling and by each released charge, so the inspector
	/// value lasts only until then.
	/// </summary>
	public Vector2 Jump = new Vector2(0, 300);
	[NonSerialized]
	public static float Salto;
	public bool Prueba;
	public bool Contar;
	public GameObject Sangre;
	public GameObject Gui;
	public bool Mover;
	public GameObject Pla;
	[NonSerialized]
	public static float Coin;
	[NonSerialized]
	public static int Coin2;
	[NonSerialized]
	public static int Total;
	[NonSerialized]
	public static bool Activo;
	[NonSerialized]
	public static bool Muerto;
	public GameObject Cartel;
	public GameObject Barra;
	public GameObject Record;
	
	public GameObject Botones;
	public float x;
	private int sumar;
	private int score;
	private float posicion;

	void Start()
	{
		Salto = 0;
		Muerto = false;
		Activo = false;
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Collider")
		{
			GeneradorIslas.Tocado = true;
			other.SendMessage("Tocar");
		}
	}
	void Update()
	{
		if(!(transform.position.y >= -6))
		{
			// The zero vector is applied as both force and velocity, so the player stops. The
			// Muerto check keeps Die from starting on every frame spent below -6.
			this.Jump = new Vector2(0,0);
			this.Pla.GetComponent<Rigidbody2D>().AddForce(this.Jump);
			this.Pla.GetComponent<Rigidbody2D>().velocity = this.Jump;
			
			if(!Muerto)
			{
				PlayerSalto.Activo = false;
				PlayerSalto.Muerto = true;
				StartCoroutine(Die());
			}
			
		}
		
		if(PlayerSalto.Activo)
		{
			Gui.SetActive(true);
			if(Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = UnityEngine.Input.GetTouch(i);
					// Only frames where a touch begins or moves add charge; a stationary finger
					// adds nothing. For example, x = 200 over 60 moving frames of 1/60 s adds 200.
					if (touch.phase == TouchPhase.Moved) Salto += UnityEngine.Time.deltaTime * x;
					if (touch.phase == TouchPhase.Began) Salto += UnityEngine.Time.deltaTime * x;
					if (touch.phase == TouchPhase.Ended)
					{
						if(Salto>400) Salto = 400;
						Jump = new Vector2(Salto,Salto*1.5f);
						Salto = 0;
						Pla.GetComponent<Rigidbody2D>().AddForce(Jump);
					}
				}
			}
		}
		
		if(Contar)
		{
		if(PlayerPrefs.GetInt("Coins") >= PlayerSalto.Coin2) Botones.SetActive(true);
		if(PlayerPrefs.GetInt("Coins") < PlayerSalto.Coin2)
		{
			int Restar = PlayerSalto.Coin2 - PlayerPrefs.GetInt("Coins");

			if(Restar < 50)
			{
				PlayerSalto.Total = PlayerSalto.Total - 1;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 1;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=50 && Restar < 100)
			{
				PlayerSalto.Total = PlayerSalto.Total - 2;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 2;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=100 && Restar < 500)
			{
				PlayerSalto.Total = PlayerSalto.Total - 5;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 5;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=500 && Restar < 1000)
			{
				PlayerSalto.Total = PlayerSalto.Total - 10;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 10;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=1000)
			{
				PlayerSalto.Total = PlayerSalto.Total - 50;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 50;
				PlayerPrefs.SetInt("Coins",sumar);
			}
		}
		}
		
		
		
		

	}

	public virtual IEnumerator Die()
	{
		score = GeneradorIslas.score;
		if(!PlayerPrefs.HasKey("RecordSalto")) PlayerPrefs.SetInt("RecordSalto",score);
				if(PlayerPrefs.HasKey("RecordSalto"))
				{
					Record.GetComponent<GUIText>().text = RuntimeServices.op_Addition(string.Empty,PlayerPrefs.GetInt("RecordSalto"));
					if(PlayerPrefs.GetInt("RecordSalto")<score)
					{
						PlayerPrefs.SetInt("RecordSalto",score);
						Record.GetComponent<GUIText>().text  = RuntimeServices.op_Addition(string.Empty,PlayerPrefs.GetInt("RecordSalto"));
					}
				}
						PlayerSalto.Coin = GeneradorIslas.score;
						// No halving in this mode: 7 points at Level 3 pay 7 * 3 = 21 coins.
						PlayerSalto.Total = (int)(PlayerSalto.Coin * PlayerPrefs.GetInt("Level"));
						PlayerSalto.Coin2 = PlayerSalto.Total + PlayerPrefs.GetInt("Coins");
						GeneradorIslas.score = 0;
						Cartel.SetActive(true);
						Barra.SetActive(false);
		yield return new UnityEngine.WaitForSeconds(2);
		Contar = true;
	}
}
