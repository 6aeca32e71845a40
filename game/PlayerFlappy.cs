/*
 * Runs one round of a tap-to-flap mode and its coin payout. Instances with Mover set act as the
 * tap button: while the static Activo is true, a touch beginning on their GUITexture, or a
 * released Space key, zeroes the player's velocity and applies jumpForce. Instances without Mover
 * count Punto triggers and play Sangre on collisions while active. They start Die when the player
 * goes left of x = -7.8 or leaves the main camera's screen vertically. Die saves the record under
 * its own key, computes the payout and, after 2 seconds, starts the coin count-up.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayerFlappy : MonoBehaviour
{
	public Vector2 jumpForce = new Vector2(0, 300);
	public bool Prueba;
	public bool Contar;
	public GameObject Sangre;
	public GameObject Gui;
	public bool Mover;
	public GameObject Pla;
	/// <summary>
	/// Coin is a float here, so the halving is not truncated. For example, 7 points at Level 3 give
	/// 7 / 2 * 3 = 10.5, which is cast to 10.
	/// </summary>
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
	public GameObject Botones;
	public GameObject Record;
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
		// Stepped count-up toward Coin2: each frame adds 1, 2, 5, 10 or 50 coins depending on the
		// gap tier, and Botones is shown once Coins reaches Coin2.
		if(Contar)
		{
		if(PlayerPrefs.GetInt("Coins") >= PlayerFlappy.Coin2) Botones.SetActive(true);
		if(PlayerPrefs.GetInt("Coins") < PlayerFlappy.Coin2)
		{
			int Restar = PlayerFlappy.Coin2 - PlayerPrefs.GetInt("Coins");

			if(Restar < 50)
			{
				PlayerFlappy.Total = PlayerFlappy.Total - 1;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 1;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=50 && Restar < 100)
			{
				PlayerFlappy.Total = PlayerFlappy.Total - 2;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 2;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=100 && Restar < 500)
			{
				PlayerFlappy.Total = PlayerFlappy.Total - 5;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 5;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=500 && Restar < 1000)
			{
				PlayerFlappy.Total = PlayerFlappy.Total - 10;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 10;
				PlayerPrefs.SetInt("Coins",sumar);
			}
			if(Restar>=1000)
			{
				PlayerFlappy.Total = PlayerFlappy.Total - 50;
				sumar = PlayerPrefs.GetInt("Coins");
				sumar = sumar + 50;
				PlayerPrefs.SetInt("Coins",sumar);
			}
		}
		}
			
		if (Mover && Activo)
		{
			Gui.SetActive(true);
			if(Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = UnityEngine.Input.GetTouch(i);
					if (touch.phase == TouchPhase.Began && this.GetComponent<GUITexture>().HitTest(touch.position))
					{
						// Zeroing velocity before AddForce makes each flap start from rest,
						// whatever the current fall speed.
						this.Pla.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				    	this.Pla.GetComponent<Rigidbody2D>().AddForce(this.jumpForce);

					}
				}
			}

			if(Input.GetKeyUp(KeyCode.Space))
			{
				this.Pla.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				    this.Pla.GetComponent<Rigidbody2D>().AddForce(this.jumpForce);
			}

			
		}
		if(!Mover)
		{
			// WorldToScreenPoint gives pixel coordinates, so a y outside 0 to Screen.height means
			// the player is above or below the view.
			Vector2 Posicion = Camera.main.WorldToScreenPoint(transform.position);
			
			if(!(transform.position.x>=-7.8f))
			{
				StartCoroutine(Die());
			}
			
			if(Posicion.y > Screen.height || !(Posicion.y >= 0))
			{
				StartCoroutine(Die());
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

	public virtual void OnCollisionEnter2D(Collision2D collision)
	{
		print("Sangre activar");
		if(!Mover)
		{
			print("Sangre anim");
			if(Activo) Sangre.GetComponent<Animation>().Play();
		}
	}

	public virtual IEnumerator Die()
	{
		// Activo is cleared on every call, but the Muerto guard limits the record and payout to
		// one run per round.
		Activo = false;
		if(!Mover)
		{
			if(!Muerto)
			{
				score = Generador.score;
				if(!PlayerPrefs.HasKey("RecordFlappy")) PlayerPrefs.SetInt("RecordFlappy",score);
				if(PlayerPrefs.HasKey("RecordFlappy"))
				{
					Record.GetComponent<GUIText>().text = RuntimeServices.op_Addition(string.Empty,PlayerPrefs.GetInt("RecordFlappy"));
					if(PlayerPrefs.GetInt("RecordFlappy")<score)
					{
						PlayerPrefs.SetInt("RecordFlappy",score);
						Record.GetComponent<GUIText>().text  = RuntimeServices.op_Addition(string.Empty,PlayerPrefs.GetInt("RecordFlappy"));
					}
				}
				
				Muerto = true;
				PlayerFlappy.Coin = Generador.score;
				PlayerFlappy.Total = (int)(PlayerFlappy.Coin / 2 * PlayerPrefs.GetInt("Level"));
				PlayerFlappy.Coin2 = PlayerFlappy.Total + PlayerPrefs.GetInt("Coins");
				Generador.score = 0;
				Cartel.SetActive(true);

				yield return new UnityEngine.WaitForSeconds(2);
				Contar = true;
			}
		}
		
	}
}
