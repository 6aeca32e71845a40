using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public partial class PlayerArena : MonoBehaviour
{
	[Serializable]
	internal sealed class FormularioDefensaGenerator : GenericGenerator<object>
	{
		internal PlayerArena self;

		public FormularioDefensaGenerator(PlayerArena self_)
		{
			self = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new Enumerator(this.self);
		}

		[Serializable]
		internal sealed class Enumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal PlayerArena self;

			public Enumerator(PlayerArena self_)
			{
				self = self_;
			}

			public override bool MoveNext()
			{
				// _state selects where to resume. 0 sends the request, 2 handles the reply, 3 and
				// 4 come after the two-second waits, and 1 is finished.
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					break;
				case 3:
				case 4:
					// Both failure paths end here after their wait; the success path finishes
					// without setting counterDef.
					self.counterDef = 1;
					YieldDefault(1);
					return false;
				default:
					if (self.Terminado)
					{
						YieldDefault(1);
						return false;
					}
					if (PlayerPrefs.GetInt("Status") == 1)
					{
						// The value sent maps the current shield: 0 sends '1', 1 sends '2' and 2
						// sends '1'. Any other value reuses parsedefensa from earlier.
						if (PlayerArena.escudouno == 0)
						{
							self.parsedefensa = new StringBuilder("'").Append(1).Append("'").ToString();
						}
						if (PlayerArena.escudouno == 1)
						{
							self.parsedefensa = new StringBuilder("'").Append(2).Append("'").ToString();
						}
						if (PlayerArena.escudouno == 2)
						{
							self.parsedefensa = new StringBuilder("'").Append(1).Append("'").ToString();
						}
						// Status 1 sends turno '2' and playerpos '0', and passes the other side's
						// shield through unchanged.
						self.parsedefensa2 = new StringBuilder("'").Append(2).Append("'").ToString();
						self.parsedefensa3 = new StringBuilder("'").Append(0).Append("'").ToString();
						self.parsedefensa4 = new StringBuilder("'").Append(PlayerArena.escudodos).Append("'").ToString();
						// For example, escudouno 1 and escudodos 0 give
						// "?escudouno='2'&escudodos='0'&playerpos='0'&turno='2'&id=…&password=…"
						// after UpdateEscudo.
						self.parsedefensa5 = new StringBuilder().Append(self.UpdateEscudo).Append("?").Append("escudouno=").Append(self.parsedefensa).Append("&escudodos=")
							.Append(self.parsedefensa4)
							.Append("&playerpos=")
							.Append(self.parsedefensa3)
							.Append("&turno=")
							.Append(self.parsedefensa2)
							.Append("&id=")
							.Append(PlayerPrefs.GetString("NombreID"))
							.Append("&password=")
							.Append(WWW.EscapeURL(PlayerPrefs.GetString("Password")))
							.ToString();
					}
					// Status 2 mirrors this with escudodos as its own shield and turno '1'. Any
					// other Status leaves parsedefensa5 as an earlier call set it.
					if (PlayerPrefs.GetInt("Status") == 2)
					{
						if (PlayerArena.escudodos == 0)
						{
							self.parsedefensa = new StringBuilder("'").Append(1).Append("'").ToString();
						}
						if (PlayerArena.escudodos == 1)
						{
							self.parsedefensa = new StringBuilder("'").Append(2).Append("'").ToString();
						}
						if (PlayerArena.escudodos == 2)
						{
							self.parsedefensa = new StringBuilder("'").Append(1).Append("'").ToString();
						}
						self.parsedefensa2 = new StringBuilder("'").Append(1).Append("'").ToString();
						self.parsedefensa3 = new StringBuilder("'").Append(0).Append("'").ToString();
						self.parsedefensa4 = new StringBuilder("'").Append(PlayerArena.escudouno).Append("'").ToString();
						self.parsedefensa5 = new StringBuilder().Append(self.UpdateEscudo).Append("?").Append("escudouno=").Append(self.parsedefensa4).Append("&escudodos=")
							.Append(self.parsedefensa)
							.Append("&playerpos=")
							.Append(self.parsedefensa3)
							.Append("&turno=")
							.Append(self.parsedefensa2)
							.Append("&id=")
							.Append(PlayerPrefs.GetString("NombreID"))
							.Append("&password=")
							.Append(WWW.EscapeURL(PlayerPrefs.GetString("Password")))
							.ToString();
					}
					self.resultadoEscudo = new WWW(self.parsedefensa5);
					// Yields the request and resumes at state 2 on the next MoveNext.
					return Yield(2, self.resultadoEscudo);
				}

				// The full reply is saved to PlayerPrefs, read back and prepended to TextoArena
				// before it is trimmed.
				PlayerPrefs.SetString("FormularioEscudo", self.resultadoEscudo.text);
				self.parsedefensa = PlayerPrefs.GetString("FormularioEscudo");
				UnityEngine.MonoBehaviour.print(self.parsedefensa);
				self.TextoArena.GetComponent<GUIText>().text = new StringBuilder().Append(self.parsedefensa).Append("\n").Append(self.TextoArena.GetComponent<GUIText>().text)
					.ToString();
				// Only the first four characters are compared, so "Correcto" becomes "Corr". A
				// reply of exactly four characters stays whole, and a shorter one can never match.
				if (self.parsedefensa.Length >= 5)
				{
					self.parsedefensa = self.parsedefensa.Substring(0, 4);
				}
				// The error is checked before the text, so a failed request is never counted as
				// correct.
				if (!string.IsNullOrEmpty(self.resultadoEscudo.error))
				{
					self.Skills.SetActive(false);
					UnityEngine.MonoBehaviour.print("Defensa error");
					self.TextoArena.GetComponent<GUIText>().text = new StringBuilder().Append("Defensa error").Append("\n").Append(self.TextoArena.GetComponent<GUIText>().text)
						.ToString();
					return Yield(3, new WaitForSeconds(2f));
				}
				if (self.parsedefensa == "Corr")
				{
					self.Cronometro = false;
					UnityEngine.MonoBehaviour.print("Defensa correcto");
					self.TextoArena.GetComponent<GUIText>().text = new StringBuilder().Append("Defensa correcto").Append("\n").Append(self.TextoArena.GetComponent<GUIText>().text)
						.ToString();
					PlayerArena.Carga++;
					self.Skills.SetActive(false);
				}
				if (self.parsedefensa != "Corr")
				{
					self.Skills.SetActive(false);
					UnityEngine.MonoBehaviour.print("Defensa no correcto");
					self.TextoArena.GetComponent<GUIText>().text = new StringBuilder().Append("Defensa no correcto").Append("\n").Append(self.TextoArena.GetComponent<GUIText>().text)
						.ToString();
					return Yield(4, new WaitForSeconds(2f));
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed partial class TimCorutineDefGenerator : GenericGenerator<object>
	{
		internal PlayerArena self;

		public TimCorutineDefGenerator(PlayerArena self_)
		{
			self = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new Enumerator(this.self);
		}

		[Serializable]
		internal sealed partial class Enumerator : GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal PlayerArena self;

			public Enumerator(PlayerArena self_)
			{
				self = self_;
			}

			// Runs FormularioDefensaGenerator, the fullest form of the defence coroutine, nested.
			public override bool MoveNext()
			{
				// The first call yields the nested enumerator and moves to state 2; the call after
				// it finishes ends this generator.
				if (_state == 0)
					return Yield(2, new FormularioDefensaGenerator(self).GetEnumerator());
				YieldDefault(1);
				return false;
			}
		}
	}
}
