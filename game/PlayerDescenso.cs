/*
 * Runs one round of a sideways-steering mode and its coin payout. Instances with Mover set act as
 * left and right buttons: while the static Activo is true, touches that begin or stay on their
 * GUITexture set the player's horizontal velocity to -x or +x. With no touches, that velocity is
 * set to jumpForce2, which is 0. Instances without Mover count Punto triggers, and once the player
 * leaves y -4.1 to 4.1, Die saves the record and the payout.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayerDescenso : MonoBehaviour
{
	/// <summary>
	/// Sideways speed for the button instances: Izq sets velocity.x to -x and Der sets it to +x.
	/// With the default of 4, Izq gives -4.
	/// </summary>
	public int x = 4;
	private int jumpForce2;
	public bool Prueba;
	public bool Contar;
	public GameObject Sangre;
	public GameObject Gui;
	public bool Mover;
	public GameObject Pla;
	[NonSerialized]
	public static int Coin;
	[NonSerialized]
	public static int Coin2;
	[NonSerialized]
	public static int Total;
	[NonSerialized]
	public static bool Activo;
	[NonSerialized]
	public static bool Muerto;
	public bool Izq;
	public bool Der;
	public GameObject Record;

	public GameObject Cartel;
	
	public GameObject Botones;
	private int sumar;
	private int score;

	void Start()
	{
		Cartel.SetActive(false);
		Muerto = false;
		Contar = false;
		if(Mover)
		{
			Activo = false;
			Gui.SetActive(false);
		}
	}
	void Update()
	{
		// The band check runs every frame while the player is out of range, so Die is started
		// again and again. Only its Muerto guard keeps the record and payout to a single run.
		if(!(Pla.transform.position.y>=-4.1f))
		{
			StartCoroutine(Die());
			Activo=false;
		}
		
		if(!(Pla.transform.position.y<=4.1f))
		{
			StartCoroutine(Die());
			Activo=false;
		}
		
		// After Die sets Contar, each frame adds a step to the stored Coins and subtracts it from
		// Total. The step depends on the gap Restar: under 50 adds 1, 50 to 99 adds 2, 100 to 499
		// adds 5, 500 to 999 adds 10, and 1000 or more adds 50. For example, Coins 100 and Coin2
		// 160 add 2 per frame until the gap is under 50. No step exceeds the smallest gap in its
		// tier, so counting up never passes Coin2, after which Botones is shown.
		if(Contar)
		{
			if(PlayerPrefs.GetInt("Coins") >= PlayerDescenso.Coin2) Botones.SetActive(true);
		if(PlayerPrefs.GetInt("Coins") < PlayerDescenso.Coin2)
		{
			int Restar = PlayerDescenso.Coin2 - PlayerPrefs.GetInt("Coins");

			if(Restar < 50)
			{
				PlayerDescenso.Total = PlayerDescenso.Total - 1;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 1;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=50 && Restar < 100)
			{
				PlayerDescenso.Total = PlayerDescenso.Total - 2;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 2;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=100 && Restar < 500)
			{
				PlayerDescenso.Total = PlayerDescenso.Total - 5;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 5;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=500 && Restar < 1000)
			{
				PlayerDescenso.Total = PlayerDescenso.Total - 10;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 10;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=1000)
			{
				PlayerDescenso.Total = PlayerDescenso.Total - 50;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 50;
				PlayerPrefs.SetInt("Coins",sumar);
			}
		}
		}
			
		if (Mover && Activo)
		{
			Gui.SetActive(true);
			if (Input.touchCount <= 0)
			{
				Vector2 velocidad = this.Pla.GetComponent<Rigidbody2D>().velocity;
				velocidad.x = this.jumpForce2;
				this.Pla.GetComponent<Rigidbody2D>().velocity = velocidad;
			}
			if(Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = UnityEngine.Input.GetTouch(i);
					if (touch.phase == TouchPhase.Began && this.GetComponent<GUITexture>().HitTest(touch.position))
					{
						if(Izq)
						{
							Vector2 velocidad = this.Pla.GetComponent<Rigidbody2D>().velocity;
							velocidad.x = -x;
							this.Pla.GetComponent<Rigidbody2D>().velocity = velocidad;
						}
						if(Der)
						{
							Vector2 velocidad = this.Pla.GetComponent<Rigidbody2D>().velocity;
							velocidad.x = x;
							this.Pla.GetComponent<Rigidbody2D>().velocity = velocidad;
						}
					}
					// A held touch reapplies the same velocity each frame, so the player keeps
					// moving while the button is pressed.
					if (touch.phase == TouchPhase.Stationary && this.GetComponent<GUITexture>().HitTest(touch.position))
					{
						if(Izq)
						{
							Vector2 velocidad = this.Pla.GetComponent<Rigidbody2D>().velocity;
							velocidad.x = -x;
							this.Pla.GetComponent<Rigidbody2D>().velocity = velocidad;
						}
						if(Der)
						{
							Vector2 velocidad = this.Pla.GetComponent<Rigidbody2D>().velocity;
							velocidad.x = x;
							this.Pla.GetComponent<Rigidbody2D>().velocity = velocidad;
						}
					}
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(!Mover)
		{
			if(other.gameObject.tag == "Punto")
			{
				Generador.score++;
			}
		}
	}

	public virtual IEnumerator Die()
	{
		PlayerFlappy.Activo = false;
		if(!Mover)
		{
			if(!Muerto)
			{
				score = Generador.score;
				if(!PlayerPrefs.HasKey("RecordDescenso")) PlayerPrefs.SetInt("RecordDescenso",score);
				if(PlayerPrefs.HasKey("RecordDescenso"))
				{
					Record.GetComponent<GUIText>().text = RuntimeServices.op_Addition(string.Empty,PlayerPrefs.GetInt("RecordDescenso"));
					if(PlayerPrefs.GetInt("RecordDescenso")<score)
					{
						PlayerPrefs.SetInt("RecordDescenso",score);
						Record.GetComponent<GUIText>().text  = RuntimeServices.op_Addition(string.Empty,PlayerPrefs.GetInt("RecordDescenso"));
					}
				}
				
				GetComponent<Animation>().Play();
				PlayerDescenso.Muerto = true;
				PlayerDescenso.Coin = Generador.score;
				// Integer division happens before the Level multiplier. For example, 7 points at
				// Level 3 give 7 / 2 = 3, then 3 * 3 = 9 coins.
				PlayerDescenso.Total = PlayerDescenso.Coin / 2 * PlayerPrefs.GetInt("Level");
				PlayerDescenso.Coin2 = PlayerDescenso.Total + PlayerPrefs.GetInt("Coins");
				Generador.score = 0;
				Cartel.SetActive(true);
				
				yield return new UnityEngine.WaitForSeconds(2);
				Contar = true;
			}
		}
		
	}
}
