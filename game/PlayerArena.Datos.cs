/*
 * Polls the match server and copies the duel state it returns into the arena. The request carries
 * the stored id and password. The reply is split on spaces into at least thirty fields: names,
 * life, action codes, shields, turn, attack value, colours and equipment for two sides. A request
 * error or a negative clock value ends the match through Final or Final2. Otherwise it shows both
 * sides' equipment and runs the coin toss once. It plays any new action by comparing playerposuno
 * and playerposdos with the last shown posuno and posdos, and restarts the turn timers. Status 1
 * and Status 2 run mirrored branches that swap which side of the reply is drawn as this client.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public partial class PlayerArena : MonoBehaviour {

	/// <summary>
	/// Runs as a coroutine, so the request wait and every animation delay below span frames. Fields
	/// read later in the same pass may have been changed by other code during those waits.
	/// </summary>
	IEnumerator Datos () {
		
		// Keeps the turn value from the previous poll before the reply overwrites turno at index
		// 12.
		turn = turno;
		// A finished match stops here, before counterseguridad is reset or counterVer is set.
		if (Terminado == true) { yield break; }
		counterseguridad = 0;
		if (Jugando == true) {
			// Builds a GET query from the base address in Total. For example, a password "p&q" is
			// sent as "p%26q", so it cannot split the query.
			parsever = Total + "?" + "id=" + PlayerPrefs.GetString("NombreID") + "&password=" + WWW.EscapeURL(PlayerPrefs.GetString("Password"));
			DatosVer = new WWW (parsever);
			// Suspends until the download completes; text and error are read only after this.
			yield return DatosVer;
			
			// The raw reply is saved under TotalString and read straight back, so parse holds the
			// same text as DatosVer.text.
			PlayerPrefs.SetString("TotalString", DatosVer.text);
			parse = PlayerPrefs.GetString("TotalString");
			// Splits on single spaces. Two spaces in a row would produce an empty token, shifting
			// every later index, so the reply must separate fields with exactly one space.
			string[] textSplit =  parse.Split (" "[0]);
			// Fields update only when there are at least 30 tokens and no error; otherwise every
			// value keeps what the last good poll set. A non-numeric token makes int.Parse or
			// float.Parse throw, which ends this pass before counterVer is set.
			if (textSplit.Length > 29 && string.IsNullOrEmpty(DatosVer.error)){
			// cadena collects a readable summary of the parsed values; the "_" is replaced on the
			// next step.
			cadena = "_";
			// Indices 0 to 5 describe side one: name, defence, total life, current life, action
			// code and shield. Indices 6 to 11 describe side two in the same order.
			parse = string.Empty + textSplit[0];
			nombreuno = parse;
			cadena = "nombreuno = " +  nombreuno;
			
			parse = string.Empty + textSplit[1];
			defensauno = int.Parse (parse);
			cadena = cadena + "   defensauno = " + defensauno;
			
			parse = string.Empty + textSplit[2];
			vidatotaluno = int.Parse (parse);
			cadena = cadena + "   vidatotaluno = " + vidatotaluno;
			
			parse = string.Empty + textSplit[3];
			// Current life goes into vidaunomostrar, not vidauno. vidauno only takes the new value
			// when no new action is pending or an action has just been played.
			vidaunomostrar = int.Parse (parse);
			cadena = cadena + "   vidauno = " + vidaunomostrar;
			
			parse = string.Empty + textSplit[4];
			// Action code of side one. It is compared with posuno below to find a move not yet
			// shown.
			playerposuno = int.Parse (parse);
			cadena = cadena + "   playerposuno = " + playerposuno;
			
			parse = string.Empty + textSplit[5];
			escudouno = int.Parse (parse);
			cadena = cadena + "   escudouno = " + escudouno;

			parse = string.Empty + textSplit[6];
			nombredos = parse;
			cadena = cadena + "   nombredos = " + nombredos;
			
			parse = string.Empty + textSplit[7];
			defensados = int.Parse (parse);
			cadena = cadena + "   defensados = " + defensados;
			
			parse = string.Empty + textSplit[8];
			vidatotaldos = int.Parse (parse);
			cadena = cadena + "   vidatotaldos = " + vidatotaldos;
			
			parse = string.Empty + textSplit[9];
			vidadosmostrar = int.Parse (parse);
			cadena = cadena + "   vidados = " + vidadosmostrar;
			
			parse = string.Empty + textSplit[10];
			playerposdos = int.Parse (parse);
			cadena = cadena + "   playerposdos = " + playerposdos;
			
			parse = string.Empty + textSplit[11];
			escudodos = int.Parse (parse);
			cadena = cadena + "   escudodos = " + escudodos;
			
			parse = string.Empty + textSplit[12];
			// Index 12 is the turn; index 13 is the value of the last action. Its sign later picks
			// hit, heal or miss.
			turno = int.Parse (parse);
			cadena = cadena + "   turno = " + turno;
			
			parse = string.Empty + textSplit[13];
			ataque = int.Parse (parse);
			cadena = cadena + "   ataque = "  + ataque;
			
			parse = string.Empty + textSplit[14];
			// Indices 14 to 19 are two RGB triples. They are parsed with the invariant culture, so
			// "0.5" reads as 0.5 even on a device whose decimal separator is a comma.
			unoR = float.Parse (parse, CultureInfo.InvariantCulture);
			parse = string.Empty + textSplit[15];
			unoG = float.Parse (parse, CultureInfo.InvariantCulture);
			parse = string.Empty + textSplit[16];
			unoB = float.Parse (parse, CultureInfo.InvariantCulture);
			cadena = cadena + "   RGB1 = " + unoR + unoG + unoB;		
			
			parse = string.Empty + textSplit[17];
			dosR = float.Parse (parse, CultureInfo.InvariantCulture);
			parse = string.Empty + textSplit[18];
			dosG = float.Parse (parse, CultureInfo.InvariantCulture);
			parse = string.Empty + textSplit[19];
			dosB = float.Parse (parse, CultureInfo.InvariantCulture);
			cadena = cadena + "   RGB2 = " + dosR + dosG + dosB;	
			
			parse = string.Empty + textSplit[20];
			// Indices 20 to 25 are weapon, shield and helmet numbers for each side. They choose
			// scene objects by name further down.
			arma1 = int.Parse (parse);
			parse = string.Empty + textSplit[21];
			escudo1 = int.Parse (parse);
			parse = string.Empty + textSplit[22];
			casco1 = int.Parse (parse);
			cadena = cadena + "   SET1 = " + arma1 + escudo1 + casco1;
			
			parse = string.Empty + textSplit[23];
			arma2 = int.Parse (parse);
			parse = string.Empty + textSplit[24];
			escudo2 = int.Parse (parse);
			parse = string.Empty + textSplit[25];
			casco2 = int.Parse (parse);
			cadena = cadena + "   SET2 = " + arma2 + escudo2 + casco2;
			
			parse = string.Empty + textSplit[26];
			// Indices 26 to 29 are stored into elementouno, elementodos, imbuno and imbdos;
			// nothing else in this method reads them.
			elementouno = int.Parse (parse);
			cadena = cadena + "   Euno = " + elementouno;
			
			parse = string.Empty + textSplit[27];
			elementodos = int.Parse (parse);
			cadena = cadena + "   Edos = " + elementodos;
			
			parse = string.Empty + textSplit[28];
			imbuno = int.Parse (parse);
			cadena = cadena + "   Imbuno = " + imbuno;
			
			parse = string.Empty + textSplit[29];
			imbdos = int.Parse (parse);
			cadena = cadena + "   Imbdos = " + imbdos;
			
			}
			
			if (string.IsNullOrEmpty(DatosVer.error))
				
			{
				// no error
			}
			
			else
			{
				// This flag outlives the pass. The next successful poll skips the normal end
				// checks and runs the block that repeats the loss checks, pauses and clears it.
				ErrorDatos = true;
				
				// Even without fresh data, a negative resultadotiempo or resultadotiempo2 ends the
				// match as a loss through Final.
				if (resultadotiempo < 0) {
					
					Reloj.SetActive(false);
					Reloj2.SetActive(false);
					Jugando = false;
					Ojos.SendMessage("Muerto");
					StartCoroutine( Final() );
				}
				
				if (resultadotiempo2 < 0){
				                                
					Reloj.SetActive(false);
					Reloj2.SetActive(false);
					Jugando = false;
					Ojos.SendMessage("Muerto");
					StartCoroutine( Final() );
					
				}
				
				
				// ERROR!!!
				print ("FAILD TO CONNECT...");
				// New messages are prepended, so the latest line appears at the top of TextoArena.
				TextoArena.GetComponent<GUIText>().text = "FAILD TO CONNECT..." + "\n" + TextoArena.GetComponent<GUIText>().text;
				// Waits three seconds, then sets counterVer and ends this pass early, skipping all
				// the drawing below.
				yield return new WaitForSeconds (3);
				
				counterVer = 1;
				yield break;
			}
			
			if (ErrorDatos == false)
				
			{ 
				// A negative resultadotiempo is a loss for this client.
				if (resultadotiempo < 0) {
					
					print ("perder" );
					Reloj.SetActive(false);
					Reloj2.SetActive(false);
					Jugando = false;
					Ojos.SendMessage("Muerto");
					StartCoroutine( Final() );
				}
				
				if (resultadotiempo2 < 0){
				// A negative resultadotiempo2 is a loss if resultadotiempo3 is positive, and a win
				// otherwise. For example, resultadotiempo2 = -1 with resultadotiempo3 = 5 calls
				// Final. With resultadotiempo3 = 0, the enemy eyes get Muerto and Final2 runs.
				if (resultadotiempo3 > 0) {
                    
                    print ("perder");
                    Reloj.SetActive(false);
					Reloj2.SetActive(false);
					Jugando = false;
					Ojos.SendMessage("Muerto");
					StartCoroutine( Final() );
                }
                else
                {
                    print ("ganar");
                	Reloj.SetActive(false);
					Reloj2.SetActive(false);
					Jugando = false;
					OjosEnemigo.SendMessage("Muerto");
					StartCoroutine( Final2() );
                }
				}
			}
                
			// Runs only on the first good poll after a failure. It repeats the loss checks, pauses
			// one second, then clears the flag so later passes use the normal checks.
			if (ErrorDatos == true) {
				
				if (resultadotiempo < 0) {
					print ("perder" );
					Reloj.SetActive(false);
					Reloj2.SetActive(false);
					Jugando = false;
					Ojos.SendMessage("Muerto");
					StartCoroutine( Final() );
				}
				
				if (resultadotiempo2 < 0){
				                                
					Reloj.SetActive(false);
					Reloj2.SetActive(false);
					Jugando = false;
					Ojos.SendMessage("Muerto");
					StartCoroutine( Final() );
					
				}
				
				yield return new WaitForSeconds (1);
				ErrorDatos = false;
				
			}
			
			// Status 1: this client is side one of the reply (casco1, escudo1, arma1), and the
			// enemy model shows side two.
			if (PlayerPrefs.GetInt("Status") == 1) {
				
				casconombre =  "Casco" + casco1;
				// Objects are found by name; for example, casco1 = 3 enables "Casco3".
				// GameObject.Find returns null when no active object has that name, and the next
				// line would then throw.
				cascounouso = GameObject.Find(casconombre);
				cascounouso.GetComponent<Renderer>().enabled = true;
				
				escudonombre = "Escudo" + escudo1;
				escudounouso = GameObject.Find(escudonombre);
				escudounouso.GetComponent<Renderer>().enabled = true;
				
				armanombre = "Arma" + arma1;
				armaunouso = GameObject.Find(armanombre);
				armaunouso.GetComponent<Renderer>().enabled = true;
				
				// While turno is 0, the waiting sign stays visible.
				if (turno == 0) { CartelEsperando.SetActive(true); }
				
				// Side two's life above 10 is taken as the opponent being present. The sign hides
				// and, after one second, the enemy model, shadow and bar appear and GameOver is
				// set to 0. This wait repeats on every poll where the condition holds.
				if (vidadosmostrar > 10) {
					
					CartelEsperando.SetActive(false);
					
					yield return new WaitForSeconds (1);
					
					Enemigo.SetActive(true);
					SombraEnemigo.SetActive(true);
					BarraEnemigo.SetActive(true);
				PlayerPrefs.SetInt("GameOver", 0);
					
					// Both the 0 case and the positive case build the same kind of name, for
					// example "2Casco0" or "2Casco4". A negative number enables nothing.
					if (casco2 == 0) {
						casconombre2 = "2Casco" + "0";
						cascodosuso =  GameObject.Find(casconombre2);
						cascodosuso.GetComponent<Renderer>().enabled = true;
					}
					if (casco2 > 0) {
						casconombre2 = "2Casco" + casco2;
						cascodosuso =  GameObject.Find(casconombre2);
						cascodosuso.GetComponent<Renderer>().enabled = true;
					}
					
					if (escudo2 == 0) {
						
						escudonombre2 = "2Escudo" + "0";
						escudodosuso = GameObject.Find(escudonombre2);
						escudodosuso.GetComponent<Renderer>().enabled = true;
					}
					if (escudo2 > 0) {
						
						escudonombre2 = "2Escudo" + escudo2;
						escudodosuso = GameObject.Find(escudonombre2);
						escudodosuso.GetComponent<Renderer>().enabled = true;
					}
					
					if (arma2 == 0) {
						armanombre2 = "2Arma" + "0";
						armadosuso = GameObject.Find(armanombre2);
						armadosuso.GetComponent<Renderer>().enabled = true;
					}
					if (arma2 > 0) {
						armanombre2 = "2Arma" + arma2;
						armadosuso = GameObject.Find(armanombre2);
						armadosuso.GetComponent<Renderer>().enabled = true;
					}
				
				// ActivarTurno lets the coin toss run once, because it is cleared before the
				// animations start. With turno 1, Skills opens and this client's deadline is set.
				// With turno 2, only the enemy deadline is set.
				if (ActivarTurno == true) {
					if (turno == 1) {
						ActivarTurno = false;
						
						yield return new WaitForSeconds(2);
						moneda.GetComponent<Animation>().Play("MonedaCara");
						yield return new WaitForSeconds(3.5f);
						
						Skills.SetActive(true);
						// Deadlines are TiempoArena plus a fixed amount. For example, TiempoArena
						// 1000 stores 1060 as TiempoPlayerArena here, and 1090 as
						// TiempoEnemigoArena for the enemy.
						tiempo = PlayerPrefs.GetInt("TiempoArena") + 60;
						PlayerPrefs.SetInt("TiempoPlayerArena", tiempo);
						Cronometro = true;
				Cronometro2 = false;
					}
					
					if (turno == 2) {
						ActivarTurno = false;
						
						yield return new WaitForSeconds(2);
						moneda.GetComponent<Animation>().Play("MonedaCruz");
						yield return new WaitForSeconds(3.5f);
						
						tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
						PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
						Cronometro2 = true;
					}
				}
				}
				
				// posuno holds the last side-one action already shown. An equal code means nothing
				// new, so only the enemy's displayed life is synced.
				if (playerposuno == posuno) { vidados = vidadosmostrar; }
				
				
				if (playerposuno != posuno) {
					
					// Code 0 is recorded without any animation.
					if (playerposuno == 0) { posuno = playerposuno; }
					
					if (playerposuno >= 1) {
						
						// Code 7 plays the heal animation, shows imbuido and starts the enemy
						// deadline; Cronometro is left unchanged.
						if (playerposuno == 7) {
							posuno = playerposuno;
							Ojos.SendMessage("Ataque");
							GetComponent<Animation>().Play ("Curacion");
							yield return new WaitForSeconds(1);
							imbuido.SetActive(true);
							tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
							PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
							Cronometro2 = true;
						}
						
						// Other codes from 1 up play the attack and hide imbuido. Codes 3 to 6 add
						// a magic animation and codes 8 to 10 send an effect message to the enemy,
						// each lasting two seconds. Codes 1, 2 and above 10 add nothing.
						if (playerposuno != 7) {
							
							posuno = playerposuno;
							
							Ojos.SendMessage("Ataque");
							GetComponent<Animation>().Play ("PlayerAtaque");
							yield return new WaitForSeconds(1);
							imbuido.SetActive(false);
							
							if (playerposuno == 3) {
								
								MagiaFuego.GetComponent<Animation>().Play ("Magia");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 4) {
								
								MagiaHielo.GetComponent<Animation>().Play ("Magia");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 5) {
								
								MagiaRayo.GetComponent<Animation>().Play ("Magia");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 6) {
								
								MagiaTierra.GetComponent<Animation>().Play ("Magia");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 8) {
								
								EfectosEnemigo.SendMessage("Hielo");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 9) {
								
								EfectosEnemigo.SendMessage("Rayo");
								yield return new WaitForSeconds(2); 
							}
							if (playerposuno == 10) {
								
								EfectosEnemigo.SendMessage("Tierra");
								yield return new WaitForSeconds(2);
							}
							
							// The sign of ataque picks the feedback: positive shows the hit number
							// on Acierto, negative shows it on Curar, and zero plays the miss.
							// Every case starts the enemy deadline and copies the new life.
							if (ataque > 0) {
								
								tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
								PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
								Cronometro2 = true;
								
								OjosEnemigo.SendMessage("Defensa");
								Enemigo.GetComponent<Animation>().Play ("EnemigoDefensaArena");
								Acierto.GetComponent<GUIText>().text = ataque.ToString();
								Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
								vidados = vidadosmostrar;
								// A shield that fell to 0 is hidden and esc2 is updated, so the
								// shield check below does not react to it.
								if (escudodos == 0) { EscudoEnemigo.SetActive (false); esc2 = escudodos; }
							}
							
							if (ataque < 0) {
								
								tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
								PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
								Cronometro2 = true;
								
								OjosEnemigo.SendMessage("Defensa");
								Enemigo.GetComponent<Animation>().Play ("EnemigoDefensaArena");
								Curar.GetComponent<GUIText>().text = ataque.ToString();
								Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
								vidados = vidadosmostrar;
								if (escudodos == 0) { EscudoEnemigo.SetActive (false); esc2 = escudodos; }
							}
							
							
								if (ataque == 0) {
								
								OjosEnemigo.SendMessage("Defensa");
								Enemigo.GetComponent<Animation>().Play ("EnemigoDefensaArena");
								
								
								tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
								PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
								Cronometro2 = true;
								Fallo.GetComponent<Animation>().Play ("EnemigoFallo");
								vidados = vidadosmostrar;
								if (escudodos == 0) { EscudoEnemigo.SetActive (false); esc2 = escudodos;  }
						
								}
						}
					}
				}
				
				// Side two's new action is played against this client. When it finishes, the turn
				// comes back: Skills opens, this client gets a 60-unit deadline and Cronometro2
				// stops.
				if (playerposdos == posdos) { vidauno = vidaunomostrar; }
				
				if (playerposdos != posdos) {
					
					if (playerposdos == 0) { posdos = playerposdos;  }
					
					if (playerposdos >= 1) {
						
						if (playerposdos == 7 ) {
							
							posdos = playerposdos;
							OjosEnemigo.SendMessage("Ataque");
							Enemigo.GetComponent<Animation>().Play ("CuracionEnemigo");
							
							yield return new WaitForSeconds(1);
							imbuido2.SetActive(true);
							yield return new WaitForSeconds(.5f);
							
							Skills.SetActive(true);
							tiempo = PlayerPrefs.GetInt("TiempoArena") + 60;
							PlayerPrefs.SetInt("TiempoPlayerArena", tiempo);
							Cronometro = true;
				Cronometro2 = false;
                        }
						
						if (playerposdos != 7) {
							posdos = playerposdos;
							
							OjosEnemigo.SendMessage("Ataque");
							Enemigo.GetComponent<Animation>().Play ("PlayerAtaqueEnemigo");
							
							yield return new WaitForSeconds(1);
							imbuido2.SetActive(false);
							
							if (playerposdos == 3) {
								MagiaFuego.GetComponent<Animation>().Play ("MagiaEnemigo");
								yield return new WaitForSeconds(2);
							}
							if (playerposdos == 4) {
								MagiaHielo.GetComponent<Animation>().Play ("MagiaEnemigo");
								yield return new WaitForSeconds(2);
							}
							if (playerposdos == 5) {
								MagiaRayo.GetComponent<Animation>().Play ("MagiaEnemigo");
								yield return new WaitForSeconds(2);
							}
							if (playerposdos == 6) {
								MagiaTierra.GetComponent<Animation>().Play ("MagiaEnemigo");
								yield return new WaitForSeconds(2);
							}
							if (playerposdos == 8) {
								EfectosPlayer.SendMessage("Hielo");
								yield return new WaitForSeconds(2);
							}
							if (playerposdos == 9) {
								EfectosPlayer.SendMessage("Rayo");
								yield return new WaitForSeconds(2);
							}
							if (playerposdos == 10) {
								EfectosPlayer.SendMessage("Tierra");
								yield return new WaitForSeconds(2);
							}
							
							// Positive ataque shows the hit. Zero or negative plays only the miss,
							// so a negative value is not shown as a heal on this side.
							if (ataque > 0) {
								Ojos.SendMessage("Defensa");
								GetComponent<Animation>().Play ("PlayerDefensa");
								Acierto.GetComponent<GUIText>().text = ataque.ToString();
								Acierto.GetComponent<Animation>().Play ("PlayerAcierto");
								vidauno = vidaunomostrar;
								if (escudouno == 0) { EscudoPlayer.SetActive (false); esc1 = escudouno; }
							}
							if (ataque <= 0) {
								Ojos.SendMessage("Defensa");
								GetComponent<Animation>().Play ("PlayerDefensa");
								Fallo.GetComponent<Animation>().Play ("PlayerFallo");
								vidauno = vidaunomostrar;
								if (escudouno == 0) { EscudoPlayer.SetActive (false); esc1 = escudouno;  }
							}
							
							Skills.SetActive(true);
							tiempo = PlayerPrefs.GetInt("TiempoArena") + 60;
							PlayerPrefs.SetInt("TiempoPlayerArena", tiempo);
							Cronometro = true;
				Cronometro2 = false;
						}
					}
				}
				
				// esc1 and esc2 hold the shield state already shown. A change to a non-zero value
				// plays the happy and heal animations and shows the shield; a drop to 0 is handled
				// only in the action branches above.
				if (escudouno != esc1) {
					
					if (escudouno != 0) {
						
						Ojos.SendMessage("Contento");
						GetComponent<Animation>().Play ("Curacion");
						yield return new WaitForSeconds(1);
						EscudoPlayer.SetActive(true);
						esc1 = escudouno;
					tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
					PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
					Cronometro2 = true;
                    }
				}
				
				if (escudodos != esc2) {
					
					if (escudodos != 0) {
						
						OjosEnemigo.SendMessage("Contento");
						Enemigo.GetComponent<Animation>().Play ("CuracionEnemigo");
						yield return new WaitForSeconds(1);
						EscudoEnemigo.SetActive(true);
						esc2 = escudodos;
                    }
					// This wait and the return of Skills run whenever escudodos differs from esc2,
					// even when the new value is 0.
					yield return new WaitForSeconds(1);
					Skills.SetActive(true);
					tiempo = PlayerPrefs.GetInt("TiempoArena") + 60;
					PlayerPrefs.SetInt("TiempoPlayerArena", tiempo);
					Cronometro = true;
				Cronometro2 = false;
				}
                
                // Life-based ends are checked only once side two's total is above 10 and a turn
                // exists. Losing plays Muerto locally; winning deletes GameOver and plays Muerto
                // on the enemy. Both outcomes call Final.
                if (vidatotaldos > 10 && turno != 0) {
                    
                    if (vidauno <= 0 && vidados > 0) {
                        
                        print ("jugando");
                        Jugando = false;
                        Ojos.SendMessage("Muerto");
                        StartCoroutine( Final() );
                    }
                    
                    if (vidauno > 0 && vidados <= 0) {
                        
                        print ("jugando");
                        Jugando = false;
						PlayerPrefs.DeleteKey("GameOver");
                        OjosEnemigo.SendMessage("Muerto");
                        StartCoroutine( Final() );
                    }
                }
            }
            
			// Status 2: the same flow with the sides swapped. This client wears side two's
			// equipment, the enemy shows side one's, and the coin outcomes of turno 1 and 2 are
			// reversed.
			if (PlayerPrefs.GetInt("Status") == 2) {
				CartelEsperando.SetActive(false);
				
				casconombre =  "Casco" + casco2;
				cascounouso = GameObject.Find(casconombre);
				cascounouso.GetComponent<Renderer>().enabled = true;
				
				escudonombre = "Escudo" + escudo2;
				escudounouso = GameObject.Find(escudonombre);
				escudounouso.GetComponent<Renderer>().enabled = true;
				
				armanombre = "Arma" + arma2;
				armaunouso = GameObject.Find(armanombre);
				armaunouso.GetComponent<Renderer>().enabled = true;
				
				// Here side one's life above 10 signals the opponent. The waiting sign was already
				// hidden above, without any turno check.
				if (vidaunomostrar > 10) {
					
					yield return new WaitForSeconds (1);
					
					Enemigo.SetActive(true);
					SombraEnemigo.SetActive(true);
					BarraEnemigo.SetActive(true);
				PlayerPrefs.SetInt("GameOver", 0);
					
					if (casco1 == 0) {
						casconombre2 = "2Casco" + "0";
						cascodosuso =  GameObject.Find(casconombre2);
						cascodosuso.GetComponent<Renderer>().enabled = true;
					}
					if (casco1 > 0) {
						casconombre2 = "2Casco" + casco1;
						cascodosuso =  GameObject.Find(casconombre2);
						cascodosuso.GetComponent<Renderer>().enabled = true;
					}
					
					if (escudo1 == 0) {
						
						escudonombre2 = "2Escudo" + "0";
						escudodosuso = GameObject.Find(escudonombre2);
						escudodosuso.GetComponent<Renderer>().enabled = true;
					}
					if (escudo1 > 0) {
						
						escudonombre2 = "2Escudo" + escudo1;
						escudodosuso = GameObject.Find(escudonombre2);
						escudodosuso.GetComponent<Renderer>().enabled = true;
					}
					
					if (arma1 == 0) {
						armanombre2 = "2Arma" + "0";
						armadosuso = GameObject.Find(armanombre2);
						armadosuso.GetComponent<Renderer>().enabled = true;
					}
					if (arma1 > 0) {
						armanombre2 = "2Arma" + arma1;
						armadosuso = GameObject.Find(armanombre2);
						armadosuso.GetComponent<Renderer>().enabled = true;
					}
				
				if (ActivarTurno == true) {
					if (turno == 2) {
						ActivarTurno = false;
						
						yield return new WaitForSeconds(2);
						moneda.GetComponent<Animation>().Play("MonedaCara");
						yield return new WaitForSeconds(3.5f);
						
						Skills.SetActive(true);
						tiempo = PlayerPrefs.GetInt("TiempoArena") + 60;
						PlayerPrefs.SetInt("TiempoPlayerArena", tiempo);
						Cronometro = true;
				Cronometro2 = false;
					}
					
					if (turno == 1) {
						ActivarTurno = false;
						
						yield return new WaitForSeconds(2);
						moneda.GetComponent<Animation>().Play("MonedaCruz");
						yield return new WaitForSeconds(3.5f);
						
						tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
						PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
						Cronometro2 = true;
					}
					
				}
				}
				
				// Side one's actions now belong to the enemy. They animate Enemigo and end by
				// handing Skills back to this client.
				if (playerposuno == posuno) { vidados = vidadosmostrar; }
				
				
				if (playerposuno != posuno) {
					
					if (playerposuno == 0) { posuno = playerposuno;
					}
					
					if (playerposuno >= 1) {
						
						if (playerposuno == 7) {
							posuno = playerposuno;
							OjosEnemigo.SendMessage("Ataque");
							Enemigo.GetComponent<Animation>().Play ("CuracionEnemigo");
							yield return new WaitForSeconds(1);
							imbuido2.SetActive(true);
							yield return new WaitForSeconds(.5f);
							
							Skills.SetActive(true);
							tiempo = PlayerPrefs.GetInt("TiempoArena") + 60;
							PlayerPrefs.SetInt("TiempoPlayerArena", tiempo);
							Cronometro = true;
				Cronometro2 = false;
                        }
						
						if (playerposuno != 7) {
							
							posuno = playerposuno;
							
							OjosEnemigo.SendMessage("Ataque");
							Enemigo.GetComponent<Animation>().Play ("PlayerAtaqueEnemigo");
							yield return new WaitForSeconds(1);
							imbuido2.SetActive(false);
							if (playerposuno == 3) {
								
								MagiaFuego.GetComponent<Animation>().Play ("MagiaEnemigo");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 4) {
								
								MagiaHielo.GetComponent<Animation>().Play ("MagiaEnemigo");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 5) {
								
								MagiaRayo.GetComponent<Animation>().Play ("MagiaEnemigo");
								yield return new WaitForSeconds(2);
							}
							
							if (playerposuno == 6) {
								MagiaTierra.GetComponent<Animation>().Play ("MagiaEnemigo");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 8) {
								EfectosPlayer.SendMessage("Hielo");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 9) {
								EfectosPlayer.SendMessage("Rayo");
								yield return new WaitForSeconds(2);
							}
							if (playerposuno == 10) {
								EfectosPlayer.SendMessage("Tierra");
								yield return new WaitForSeconds(2);
							}
							
							
							if (ataque > 0) {
								Ojos.SendMessage("Defensa");
								GetComponent<Animation>().Play ("PlayerDefensa");
								Acierto.GetComponent<GUIText>().text = ataque.ToString();
								Acierto.GetComponent<Animation>().Play ("PlayerAcierto");
								vidados = vidadosmostrar;
								if (escudodos == 0) { EscudoPlayer.SetActive (false); esc2 = escudodos;  }
							}
							
							
								// Non-positive ataque plays only the miss animation, without the
								// defence animations used on the positive path.
								if (ataque <= 0) {
							
								Fallo.GetComponent<Animation>().Play ("PlayerFallo");
								vidados = vidadosmostrar;
								if (escudodos == 0) { EscudoPlayer.SetActive (false); esc2 = escudodos;  }
						
								}
							
							
							Skills.SetActive(true);
							tiempo = PlayerPrefs.GetInt("TiempoArena") + 60;
							PlayerPrefs.SetInt("TiempoPlayerArena", tiempo);
							Cronometro = true;
				Cronometro2 = false;
						}
					}
				}
				
				// Side two's actions are now this client's own. They play on the player model and
				// start the enemy deadline.
				if (playerposdos == posdos) { vidauno = vidaunomostrar; }
				
				
				if (playerposdos != posdos) {
					
					if (playerposdos == 0) { posdos = playerposdos;
					}
					
					if (playerposdos >= 1) {
						
						if (playerposdos == 7 ) {
							posdos = playerposdos;
							Ojos.SendMessage("Ataque");
							GetComponent<Animation>().Play ("Curacion");
							yield return new WaitForSeconds(1);
							imbuido.SetActive(true);
							tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
							PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
							Cronometro2 = true;
						}

						if (playerposdos != 7) {

							posdos = playerposdos;

							Ojos.SendMessage("Ataque");
							GetComponent<Animation>().Play ("PlayerAtaque");
							yield return new WaitForSeconds(1);
							imbuido.SetActive(false);
							
							if (playerposdos == 3) {

								MagiaFuego.GetComponent<Animation>().Play ("Magia");
								yield return new WaitForSeconds(2);
							}                          

							if (playerposdos == 4) {
								
								MagiaHielo.GetComponent<Animation>().Play ("Magia");
								yield return new WaitForSeconds(2);
							}
							
							if (playerposdos == 5) {
								
								MagiaRayo.GetComponent<Animation>().Play ("Magia");
								yield return new WaitForSeconds(2);
							}
							
							if (playerposdos == 6) {
								
								MagiaTierra.GetComponent<Animation>().Play ("Magia");
								yield return new WaitForSeconds(2);
							}
							
							if (playerposdos == 8) {
								
								EfectosEnemigo.SendMessage("Hielo");
								yield return new WaitForSeconds(2);
							}
							if (playerposdos == 9) {
								
								EfectosEnemigo.SendMessage("Rayo");
								yield return new WaitForSeconds(2);
							}
							if (playerposdos == 10) {
								
								EfectosEnemigo.SendMessage("Tierra");
								yield return new WaitForSeconds(2);
							}
							
							if (ataque > 0) {
								
								tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
								PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
								Cronometro2 = true;
								
								OjosEnemigo.SendMessage("Defensa");
								Enemigo.GetComponent<Animation>().Play ("EnemigoDefensaArena");
								Acierto.GetComponent<GUIText>().text = ataque.ToString();
								Acierto.GetComponent<Animation>().Play ("EnemigoAcierto");
								vidauno = vidaunomostrar;
								if (escudouno == 0) { EscudoEnemigo.SetActive (false); esc1 = escudouno; }
							}
							
							if (ataque < 0) {

								tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
								PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
								Cronometro2 = true;
								OjosEnemigo.SendMessage("Defensa");
								Enemigo.GetComponent<Animation>().Play ("EnemigoDefensaArena");
								Curar.GetComponent<GUIText>().text = ataque.ToString();
								Curar.GetComponent<Animation>().Play ("EnemigoAcierto");
								vidauno = vidaunomostrar;
								if (escudouno == 0) { EscudoEnemigo.SetActive (false); esc1 = escudouno; }
							}

							if (ataque == 0) {

								tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
								PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
								Cronometro2 = true;

								Fallo.GetComponent<Animation>().Play ("EnemigoFallo");
								vidauno = vidaunomostrar;
								if (escudouno == 0) { EscudoEnemigo.SetActive (false); esc1 = escudouno; }
							}
						}
					}
				}
				
				// The shield checks swap too: escudodos drives the local shield and escudouno
				// drives the enemy's.
				if (escudodos != esc2) {
					
					if (escudodos != 0) {
						
						Ojos.SendMessage("Contento");
						GetComponent<Animation>().Play ("Curacion");
						yield return new WaitForSeconds(1);
						EscudoPlayer.SetActive(true);
						esc2 = escudodos;

						tiempo2 = PlayerPrefs.GetInt("TiempoArena") + 90;
						PlayerPrefs.SetInt("TiempoEnemigoArena", tiempo2);
						Cronometro2 = true;
                    }
				}
				
				if (escudouno != esc1) {
					
					if (escudouno != 0) {
						
						OjosEnemigo.SendMessage("Contento");
						Enemigo.GetComponent<Animation>().Play ("CuracionEnemigo");
						yield return new WaitForSeconds(1);
						EscudoEnemigo.SetActive(true);
						esc1 = escudouno;
                    }
					yield return new WaitForSeconds(1);
					Skills.SetActive(true);
					tiempo = PlayerPrefs.GetInt("TiempoArena") + 60;
					PlayerPrefs.SetInt("TiempoPlayerArena", tiempo);
					Cronometro = true;
				Cronometro2 = false;
				}
                
                // The same life check with the roles swapped: side two at or below 0, with side
                // one alive, is this client's loss.
                if (vidatotaldos > 10 && turno != 0) {
                    
                    if (vidados <= 0 && vidauno > 0) {
                        
                        print ("jugando");
                        Jugando = false;
                        Ojos.SendMessage("Muerto");
                        StartCoroutine( Final() );
                    }
                    
                    if (vidados > 0 && vidauno <= 0) {
                        
                        print ("jugando");
                        Jugando = false;
						PlayerPrefs.DeleteKey("GameOver");
                        OjosEnemigo.SendMessage("Muerto");
                        StartCoroutine( Final() );
                    }
                }
            }
			
			// Marks the poll as completed for the code that reads counterVer.
			counterVer = 1;
		}
	}
}
