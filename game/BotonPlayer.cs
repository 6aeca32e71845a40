/*
 * Handles clicks and holds on this object to care for the character whose face is Ojos. Each frame
 * Update finds the Sucio, Player and VIDAMAXIMO objects by name. It then reads PlayerPrefs keys
 * that act as flags for the item in use: a pill cures Enfermo, a bulb opens the sleep prompt,
 * potions heal, and a held sponge fades Sucio. counter times the hold, and Esponja marks a
 * finished scrub until Fire1 is released. Rewards spawn a Moneda clone and start Dinero.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class BotonPlayer: MonoBehaviour{

	/// <summary>
	/// Seconds Fire1 has been held while the mouse ray hits this collider. Every release sets it
	/// back to 0, so a release before 0.5 s counts as a short tap.
	/// </summary>
	public float counter;
	public Rigidbody Clone;
	public Rigidbody Moneda;
	public GameObject Ojos;
	/// <summary>
	/// Set once a sponge scrub lasts past 2 s; the next release pays out and clears it.
	/// </summary>
	public bool Esponja;
	public int Restar;
	public GameObject CartelBombilla;
	public GameObject TextoBombilla;
	public GameObject CartelRunas;
	public GameObject TextoRunas;
	public GameObject T;
	public int Vida;
	public int Ataque;
	public int Defensa;
	public int Magia;

	public void Start () {
		Esponja = false;
		Ojos = GameObject.Find ("Ojos");
	}

	/// <summary>
	/// Waits 1.5 s, then adds 10 coins per level to Player.Coins: at Level 3 that is 30. Each
	/// reward starts its own copy.
	/// </summary>
	public System.Collections.IEnumerator Dinero () {
		
		yield return new WaitForSeconds(1.5f);
		Player.Coins = Player.Coins + (10*(PlayerPrefs.GetInt ("Level")));
	}

	public void Update () {


		GameObject Cucaracha = GameObject.Find("Sucio");
		GameObject Jugador = GameObject.Find("Player");
		GameObject Aviso = GameObject.Find("VIDAMAXIMO");
		// While the Tienda key exists, no input is read; the three Find calls above still run
		// every frame.
		if(PlayerPrefs.HasKey ("Tienda")) return;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;


		// This release handling runs wherever the pointer is, and before the raycast block below,
		// which on the same frame already sees counter at 0.
		if (Input.GetButtonUp ("Fire1")){


				// A hold that reached the collider but ended before 0.5 s is a short tap. Unless
				// Regen is set, it sends Enfadado ahead of any item message on the same frame.
				if((counter > 0) && (counter < 0.5f)){
				if(!PlayerPrefs.HasKey ("Regen"))Ojos.SendMessage ("Enfadado");
				}
				if(Esponja == true){
				GetComponent<ParticleSystem>().enableEmission = false;
				Ojos.SendMessage ("Alegre");
				// Pays only if Sucio was still set: a coin one unit below Ojos at z -2, then the
				// delayed Dinero reward.
				if(PlayerPrefs.HasKey ("Sucio")){
					Clone = Instantiate(Moneda, new Vector3(Ojos.transform.position.x, Ojos.transform.position.y-1, -2), transform.rotation);
					StartCoroutine (Dinero());
					PlayerPrefs.DeleteKey ("Sucio");
					}
				PlayerPrefs.DeleteKey ("Sucio");
				Esponja = false;
				}else{
				GetComponent<ParticleSystem>().enableEmission = false;
				// A scrub released before 2 s puts the faded Sucio back to full alpha.
				if(PlayerPrefs.HasKey ("Sucio")){
					
				Color c = Cucaracha.GetComponent<Renderer>().material.color;
				c.a = 1;
				Cucaracha.GetComponent<Renderer>().material.color = c;
				}
				}
				counter = 0;
		}
		// Mouse ray, up to 100 units, tested against this object's collider only.
		if (GetComponent<Collider>().Raycast (ray, out hit, 100)) {


			if (Input.GetButtonUp ("Fire1")){

				//COSAS DE CURAR

				if(PlayerPrefs.HasKey ("Pildora")){
					if(PlayerPrefs.HasKey ("Enfermo")){
					Ojos.SendMessage ("Alegre");
					Clone = Instantiate(Moneda, new Vector3(Ojos.transform.position.x, Ojos.transform.position.y-1, -2), transform.rotation);
					StartCoroutine (Dinero());
					PlayerPrefs.DeleteKey ("Enfermo");
					}else Ojos.SendMessage ("Enfadado");
				}


				// The bulb compares the static Player.Vida2 and VidaTotal2. It has T compute the
				// sleep time through Calcular and shows it in English when Ingles is set, in
				// Spanish otherwise.
				if(PlayerPrefs.HasKey ("Bombilla")){
					   if(Player.Vida2 < Player.VidaTotal2){ 
						CartelBombilla.SetActive (true);
						T.SendMessage ("Calcular");
						if(PlayerPrefs.HasKey ("Ingles")) TextoBombilla.GetComponent<GUIText>().text = "Sleep will take:" + "\n" + Tiempo.result3 + "\n" +
								 "Do you want continue?";
						if(!PlayerPrefs.HasKey ("Ingles")) TextoBombilla.GetComponent<GUIText>().text =  "Dormir le llevará:" + "\n" + Tiempo.result3 + "\n" +
								 "¿Quieres continuar?";
						PlayerPrefs.SetInt("CartelBombilla",0);
						}else Ojos.SendMessage ("Enfadado");
					}
						// Each potion key (PN, PG, PS, PE, PSE, PEE) follows this rule against the
						// stored Vida2 and VidaTotal2. Below the maximum it takes one from that
						// potion's count and sends Curacion with Player.cantidad at 200, 500,
						// 1000, 2000, 5000 or 10000; at full life it plays the VIDAMAXIMO
						// animation.
						if(PlayerPrefs.HasKey ("CogidaPN")){
					if(PlayerPrefs.GetInt ("Vida2") < (PlayerPrefs.GetInt ("VidaTotal2"))){ 
							Restar = PlayerPrefs.GetInt ("PN");
							Restar--;
							PlayerPrefs.SetInt ("PN", Restar);
							Player.cantidad = 200;
							Jugador.SendMessage ("Curacion");
					}else{ 
						Aviso.GetComponent<Animation>().Play();
					}
				}

				if(PlayerPrefs.HasKey ("CogidaPG")){
						if(PlayerPrefs.GetInt ("Vida2") < PlayerPrefs.GetInt ("VidaTotal2")){ 
							Restar = PlayerPrefs.GetInt ("PG");
							Restar--;
							PlayerPrefs.SetInt ("PG", Restar);
							Player.cantidad = 500;
							Jugador.SendMessage ("Curacion");
						}else {
							Aviso.GetComponent<Animation>().Play();
						}
				}

				if(PlayerPrefs.HasKey ("CogidaPS")){
						if(PlayerPrefs.GetInt ("Vida2") < PlayerPrefs.GetInt ("VidaTotal2")){ 
							Restar = PlayerPrefs.GetInt ("PS");
							Restar--;
							PlayerPrefs.SetInt ("PS", Restar);
							Player.cantidad = 1000;
							Jugador.SendMessage ("Curacion");
						}else{ 
							Aviso.GetComponent<Animation>().Play();
						}
				}

				if(PlayerPrefs.HasKey ("CogidaPE")){
						if(PlayerPrefs.GetInt ("Vida2") < PlayerPrefs.GetInt ("VidaTotal2")){ 
							Restar = PlayerPrefs.GetInt ("PE");
							Restar--;
							PlayerPrefs.SetInt ("PE", Restar);
							Player.cantidad = 2000;
							Jugador.SendMessage ("Curacion");
						}else{
							Aviso.GetComponent<Animation>().Play();
						}
				}

				if(PlayerPrefs.HasKey ("CogidaPSE")){
						if(PlayerPrefs.GetInt ("Vida2") < PlayerPrefs.GetInt ("VidaTotal2")){ 
							Restar = PlayerPrefs.GetInt ("PSE");
							Restar--;
							PlayerPrefs.SetInt ("PSE", Restar);
							Player.cantidad = 5000;
							Jugador.SendMessage ("Curacion");
						}else{ 
							Aviso.GetComponent<Animation>().Play();
						}
				}

				if(PlayerPrefs.HasKey ("CogidaPEE")){
						if(PlayerPrefs.GetInt ("Vida2") < PlayerPrefs.GetInt ("VidaTotal2")){ 
							Restar = PlayerPrefs.GetInt ("PEE");
							Restar--;
							PlayerPrefs.SetInt ("PEE", Restar);
							Player.cantidad = 10000;
							Jugador.SendMessage ("Curacion");
						}else{ 
							Aviso.GetComponent<Animation>().Play();
						}
				}
			}

				// counter grows only on frames the ray hits, so moving off the object pauses it
				// until the release resets it.
				if(Input.GetButton ("Fire1")){
					counter += Time.deltaTime;

					// After 0.5 s, a held sponge lowers Sucio's alpha by 0.01 per frame, so the
					// fade follows frame rate: at 60 frames per second, 1.5 s more removes about
					// 0.9. Peine or Cepillo alone does nothing here, and with none of the three
					// the hold only sends Tocado.
					if(counter > 0.5f){
					if(PlayerPrefs.HasKey ("Esponja") || PlayerPrefs.HasKey ("Peine") || PlayerPrefs.HasKey ("Cepillo")){
							if(PlayerPrefs.HasKey ("Esponja")){
						
							float alpha = Cucaracha.GetComponent<Renderer>().material.color.a - 0.01f;
							Color newColor = Cucaracha.GetComponent<Renderer>().material.color;
							newColor.a = alpha;
							Cucaracha.GetComponent<Renderer>().material.color = newColor;

						GetComponent<ParticleSystem>().enableEmission = true;
						Ojos.SendMessage ("Tocado");
						// Past 2 s the scrub counts as done, but the payout waits for the release.
						if(counter > 2)Esponja = true;
							}
						}else Ojos.SendMessage ("Tocado");
					}
			
			}
		}


	}
}
