/*
 * Builds one turn's action as a query string for the UpdateMagia endpoint, sends it, and reacts to
 * the server's reply. PlayerPrefs decide the branch. A Guerrero key makes the turn an imbue with
 * position code 7. A Mago key rolls spell damage from Magia2 and the pairing of elements. Status 1
 * or 2 decides whether the local fighter is side uno or side dos in the request. Life, shield,
 * defence and element fields are the ones Ver fills from the server. A reply starting with Corr
 * stops the local timer and hides the skills; anything else sets counterMag to 1 after a pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public partial class PlayerArena : MonoBehaviour
{
	IEnumerator Magia()
	{
		// Nothing is sent once Terminado is set, and counterMag is left untouched.
		if(!Terminado)
		{
			if(PlayerPrefs.HasKey("Guerrero"))
			{
				// A Guerrero turn changes no life values and sends ataque as 0. Its acting side's
				// position becomes 7, which Ver replays as the Curacion animation with imbuido
				// shown. Every value is wrapped in single quotes, so 7 goes out as '7'.
				Imbuir = true;
				// With Status 1 the local fighter is side uno, so playerposuno and imbuno carry
				// the move. turno is set to 2 to hand play to side dos.
				if(PlayerPrefs.GetInt("Status") == 1)
				{
					parsemagia3 = "'" + 0 + "'";
					parsemagia4 = "'" + vidaunomostrar + "'";
					parsemagia5 = "'" + vidadosmostrar + "'";
					parsemagia6 = "'" + 2 + "'";
					parsemagia7 = "'" + escudouno + "'";
					parsemagia8 = "'" + escudodos + "'";
					parsemagia9 = "'" + Elemento + "'";
					parsemagia10 = "'" + imbdos + "'";
					parsemagia11 = "'" + 7 + "'";
					parsemagia = UpdateMagia + "?" + "playerposuno=" + parsemagia11
					+ "&playerposdos="+parsemagia3+"&vidauno="+parsemagia4
					+ "&vidados="+parsemagia5+"&ataque="+parsemagia3+"&imbuno="+parsemagia9
					+ "&imbdos="+parsemagia10+"&turno="+parsemagia6+"&escudouno="+parsemagia7
					+ "&escudodos="+parsemagia8+"&id="+ PlayerPrefs.GetString("NombreID")+
					"&password="+ WWW.EscapeURL(PlayerPrefs.GetString("Password"));
				}
				// Status 2 mirrors this: side dos gets position 7 and imbdos takes the element,
				// while turno 1 passes play to side uno.
				if(PlayerPrefs.GetInt("Status") == 2)
				{
					parsemagia3 = "'" + 0 + "'";
					parsemagia4 = "'" + vidaunomostrar + "'";
					parsemagia5 = "'" + vidadosmostrar + "'";
					parsemagia6 = "'" + 1 + "'";
					parsemagia7 = "'" + escudouno + "'";
					parsemagia8 = "'" + escudodos + "'";
					parsemagia9 = "'" + Elemento + "'";
					parsemagia10 = "'" + imbuno + "'";
					parsemagia11 = "'" + 7 + "'";
					parsemagia = UpdateMagia + "?" + "playerposuno=" + parsemagia3
					+ "&playerposdos="+parsemagia11+"&vidauno="+parsemagia4
					+ "&vidados="+parsemagia5+"&ataque="+parsemagia3+"&imbuno="+parsemagia10
					+ "&imbdos="+parsemagia9+"&turno="+parsemagia6+"&escudouno="+parsemagia7
					+ "&escudodos="+parsemagia8+"&id="+ PlayerPrefs.GetString("NombreID")+
					"&password="+ WWW.EscapeURL(PlayerPrefs.GetString("Password"));
				}
			}
			if(PlayerPrefs.HasKey("Mago"))
			{
				print ("Magia Inicio");
				TextoArena.GetComponent<GUIText>().text = "Magia Inicio" + "\n" + TextoArena.GetComponent<GUIText>().text;
				if(PlayerPrefs.GetInt("Status") == 1)
				{
					// Damage is Magia2 times a random factor chosen from the target's element
					// (elementodos here) and the caster's Elemento, 1 to 4. A target element of 0
					// takes 3 to 5. Otherwise the element one step after the target's, wrapping 4
					// to 1, rolls 4 to 5, two steps 2.5 to 3 and three steps 1.5 to 2. The same
					// element rolls -2 to -1.5, which heals. Example: Magia2 10, target 1,
					// Elemento 2 gives 40 to 50. Other combinations leave damage at its earlier
					// value.
					if(elementodos == 0)
						damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 3f , 5f );
					if(elementodos == 1)
					{
						if(Elemento == 1)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( -2 , -1.5f );
						if(Elemento == 2)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 4f , 5f );
						if(Elemento == 3)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 2.5f , 3 );
						if(Elemento == 4)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 1.5f , 2 );
					}
					if(elementodos == 2)
					{
						if(Elemento == 1)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 1.5f , 2 );
						if(Elemento == 2)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( -2 , -1.5f );
						if(Elemento == 3)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 4f , 5f );
						if(Elemento == 4)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 2.5f , 3 );
					}
					if(elementodos == 3)
					{
						if(Elemento == 1)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 2.5f , 3 );
						if(Elemento == 2)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 1.5f , 2 );
						if(Elemento == 3)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( -2 , -1.5f );
						if(Elemento == 4)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 4f , 5f );
					}
					if(elementodos == 4)
					{
						if(Elemento == 1)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 4f , 5f );
						if(Elemento == 2)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 2.5f , 3 );
						if(Elemento == 3)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 1.5f , 2 );
						if(Elemento == 4)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( -2 , -1.5f );
					}

					// The roll is scaled by the target's defensados divided by 100, then halved
					// while the target still has a shield.
					damage = damage * (defensados/100);

					if(escudodos > 0)
						damage = damage / 2;
					
					// Elemento 1 to 4 becomes position code 3 to 6, which Ver maps to the
					// MagiaFuego, MagiaHielo, MagiaRayo and MagiaTierra animations.
					parsemagia0 = Elemento+2;
					parsemagia2 = "'" + parsemagia0 + "'";
					
					// The truncated damage becomes the target's new life. Negative damage heals up
					// to the maximum. With life 80, max 100 and damage2 -15, comparacion is -5, so
					// life becomes 95. With life 90, comparacion is 5, so life is capped at 100.
					damage2 = (int)damage;
					if(damage2 < 0)
					{
						comparacion = vidadosmostrar - damage2 - vidatotaldos;
						
						if(comparacion > 0)
							damage2 = vidatotaldos;
						if(comparacion <= 0)
							damage2 = vidadosmostrar - damage2;
					}
					else
						damage2 = vidadosmostrar - damage2;

					// The request sets the target's shield to 0 and the caster's imbue slot to 0.
					// It sends the float damage as ataque, which Ver shows as the hit number, and
					// sets turno to 2.
					parsemagia3 = "'" + 0 + "'";
					damagemagia = "'" + damage + "'";
					parsemagia4 = "'" + vidaunomostrar + "'";
					parsemagia5 = "'" + damage2 + "'";

					parsemagia6 = "'" + 2 + "'";
					parsemagia7 = "'" + escudouno + "'";
					parsemagia8 = "'" + 0 + "'";
					parsemagia9 = "'" + Elemento + "'";
					parsemagia10 = "'" + imbdos + "'";
					parsemagia = UpdateMagia + "?" + "playerposuno=" + parsemagia2
					+ "&playerposdos="+parsemagia3+"&vidauno="+parsemagia4
					+ "&vidados="+parsemagia5+"&ataque="+damagemagia+"&imbuno="+parsemagia3
					+ "&imbdos="+parsemagia10+"&turno="+parsemagia6+"&escudouno="+parsemagia7
					+ "&escudodos="+parsemagia8+"&id="+ PlayerPrefs.GetString("NombreID")+
					"&password="+ WWW.EscapeURL(PlayerPrefs.GetString("Password"));
				}
				// Status 2 applies the same roll against side uno, using elementouno, defensauno
				// and escudouno, and puts the caster's code in playerposdos with turno 1.
				if(PlayerPrefs.GetInt("Status") == 2)
				{	
					if(elementouno == 0)
						damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 3f , 5f );
					if(elementouno == 1)
					{
						if(Elemento == 1)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( -2 , -1.5f );
						if(Elemento == 2)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 4f , 5f );
						if(Elemento == 3)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 2.5f , 3 );
						if(Elemento == 4)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 1.5f , 2 );
					}
					if(elementouno == 2)
					{
						if(Elemento == 1)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 1.5f , 2 );
						if(Elemento == 2)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( -2 , -1.5f );
						if(Elemento == 3)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 4f , 5f );
						if(Elemento == 4)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 2.5f , 3 );
					}
					if(elementouno == 3)
					{
						if(Elemento == 1)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 2.5f , 3 );
						if(Elemento == 2)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 1.5f , 2 );
						if(Elemento == 3)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( -2 , -1.5f );
						if(Elemento == 4)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 4f , 5f );
					}
					if(elementouno == 4)
					{
						if(Elemento == 1)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 4f , 5f );
						if(Elemento == 2)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 2.5f , 3 );
						if(Elemento == 3)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( 1.5f , 2 );
						if(Elemento == 4)
							damage = PlayerPrefs.GetInt("Magia2") * Random.Range( -2 , -1.5f );
					}

					damage = damage * (defensauno/100);
					if(escudouno > 0)
						damage = damage / 2;
					
					parsemagia0 = Elemento+2;
					parsemagia2 = "'" + parsemagia0 + "'";

					damage2 = (int)damage;
					if(damage2 < 0)
					{
						comparacion = vidaunomostrar - damage2 - vidatotaluno;

						if(comparacion > 0)
							damage2 = vidatotaluno;
						if(comparacion <= 0)
							damage2 = vidaunomostrar - damage2;
					}
					else
						damage2 = vidaunomostrar - damage2;
					
					parsemagia3 = "'" + 0 + "'";
					damagemagia = "'" + damage + "'";
					parsemagia4 = "'" + vidadosmostrar + "'";
					parsemagia5 = "'" + damage2 + "'";
					parsemagia6 = "'" + 1 + "'";
					parsemagia7 = "'" + 0 + "'";
					parsemagia8 = "'" + escudodos + "'";
					parsemagia9 = "'" + Elemento + "'";
					parsemagia10 = "'" + imbuno + "'";
					parsemagia = UpdateMagia + "?" + "playerposuno=" + parsemagia3
					+ "&playerposdos="+parsemagia2+"&vidauno="+parsemagia5
					+ "&vidados="+parsemagia4+"&ataque="+damagemagia+"&imbuno="+parsemagia10
					+ "&imbdos="+parsemagia3+"&turno="+parsemagia6+"&escudouno="+parsemagia7
					+ "&escudodos="+parsemagia8+"&id="+ PlayerPrefs.GetString("NombreID")+
					"&password="+ WWW.EscapeURL(PlayerPrefs.GetString("Password"));
				}
			}	

			resultadoMagia = new WWW(parsemagia);
			yield return resultadoMagia;
			
			// The full reply is logged and prepended to the arena text before being cut to its
			// first four characters for the Corr check. A reply of four or fewer characters is
			// compared whole.
			PlayerPrefs.SetString("FormularioMagia",resultadoMagia.text);
			
			parsemagia = PlayerPrefs.GetString("FormularioMagia");
			print(parsemagia);
			TextoArena.GetComponent<GUIText>().text = parsemagia + "\n" + TextoArena.GetComponent<GUIText>().text;
			if(parsemagia.Length >= 5)
				parsemagia = parsemagia.Substring(0,4);
			// A network error takes the else branch whatever the reply text is.
			if (string.IsNullOrEmpty (resultadoMagia.error))
			{
				if(parsemagia == "Corr")
				{
					// On success, Carga is cleared and counterMag keeps its value.
					Cronometro = false;
					Carga = 0;
					print ("Ataque correcto");
					TextoArena.GetComponent<GUIText>().text = "Ataque correcto" + "\n" + TextoArena.GetComponent<GUIText>().text;
					Skills.SetActive(false);
				}
				
                // Any other reply also hides the skills, then sets counterMag to 1 after two
                // seconds, the same as a network error.
                if(parsemagia != "Corr")
                {
					Skills.SetActive(false);
					print ("Ataque no correcto");
					TextoArena.GetComponent<GUIText>().text = "Ataque no correcto" + "\n" + TextoArena.GetComponent<GUIText>().text;
					yield return new WaitForSeconds(2);
					counterMag = 1;
				}
			}
			else
			{
				print ("Ataque error");
				TextoArena.GetComponent<GUIText>().text = "Ataque error" + "\n" + TextoArena.GetComponent<GUIText>().text;
				Skills.SetActive(false);
				yield return new WaitForSeconds(2);
				counterMag = 1;
			}
		}
	}
}
