/*
 * Drives one shield shop element per component, with the same flag-chosen roles as the helmet
 * shop. Its float difference, health from VidaTotal, and the button, purchase and coin sounds
 * differ. A tapped item publishes its price and ownership key in the statics Precio and Pref, and
 * the buy button component then charges for the item or equips it. The "Escudos" key holds the
 * equipped shield number and "MiniEscudos" the selected one. An item counts as owned when a
 * PlayerPrefs key named by Poner exists.
 */
using Boo.Lang.Runtime;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Networking.Types;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class TiendaEscudos : MonoBehaviour
{
        public GameObject Moneda;

        public bool DifAtaque;

        public bool DifMagia;

        public bool DifDefensa;

        public bool DifVida;

        public bool Tocar;

        public bool Comprar;

        /// <summary>
        /// Price of the last tapped shield, shared by every instance: item components write it and
        /// the buy button reads it.
        /// </summary>
        [NonSerialized]
        public static int Precio;

        public bool MiniArmas;

        public bool CartelEquipado;

        public bool CartelBloqueado;

        public GameObject Cartel;

        /// <summary>
        /// Ownership key of the last tapped shield, set together with Precio so the buy button acts
        /// on the same item.
        /// </summary>
        [NonSerialized]
        public static string Pref = string.Empty;

        public int numero;

        public int NivelNecesario;

        public string Poner;

        public GameObject Contador;

        /// <summary>
        /// Kept as a float here so fractions last until the value is displayed.
        /// </summary>
        public float Diferencia;

        public float Valor;

        public GameObject Total;

        public float porciento;

        /// <summary>
        /// Integer copy of porciento, so the defence label shows no decimals.
        /// </summary>
        public int porciento2;

        public GameObject Texto;

        public TiendaEscudos()
        {
            Poner = string.Empty;
        }

        public virtual void Update()
        {
            bool flag = true;
            if (DifAtaque == flag)
            {
                // Example: Ataque 10, Valor 4 and Ataque2 3 give 11.
                Diferencia = Player.Ataque + Valor - Player.Ataque2;
                GetComponent<GUIText>().text = Diferencia.ToString();
            }
            if (DifMagia == flag)
            {
                Diferencia = Player.Magia + Valor - Player.Magia2;
                GetComponent<GUIText>().text = Diferencia.ToString();
            }
            if (DifDefensa == flag)
            {
                // Defensa 0.5, Valor 0.25 and Defensa2 0 give 0.25, so porciento is -25 and the
                // label reads "-25%"; it is rounded to the nearest whole percent.
                Diferencia = Player.Defensa - Valor - Player.Defensa2;
                porciento = -Diferencia * 100;
                porciento2 = (int)Mathf.Round(porciento);
                GetComponent<GUIText>().text = RuntimeServices.op_Addition(porciento2.ToString(), "%");
            }
            if (DifVida == flag)
            {
                // Example: VidaTotal 100, Valor 20 and VidaTotal2 100 give 20.
                Diferencia = Player.VidaTotal + Valor - Player.VidaTotal2;
                GetComponent<GUIText>().text = Diferencia.ToString();
            }
            if (MiniArmas == flag)
            {
                // Only the selected shield's highlight is shown; the paired checks make exactly
                // one assignment run.
                if (PlayerPrefs.GetInt("MiniEscudos") == numero)
                {
                    GetComponent<GUITexture>().enabled = true;
                }
                if (PlayerPrefs.GetInt("MiniEscudos") != numero)
                {
                    GetComponent<GUITexture>().enabled = false;
                }
            }
            if (CartelEquipado == flag)
            {
                if (PlayerPrefs.GetInt("Escudos") == numero)
                {
                    Cartel.SetActive(true);
                }
                if (PlayerPrefs.GetInt("Escudos") != numero)
                {
                    Cartel.SetActive(false);
                }
            }
            if (CartelBloqueado == flag)
            {
                Texto.GetComponent<GUIText>().text = NivelNecesario.ToString();
                // The lock panel shows while the saved level is below NivelNecesario, and the text
                // always shows the level needed.
                if (PlayerPrefs.GetInt("Level") >= NivelNecesario)
                {
                    Cartel.SetActive(false);
                }
                if (PlayerPrefs.GetInt("Level") < NivelNecesario)
                {
                    Cartel.SetActive(true);
                }
            }
            if (Tocar == flag)
            {
                // Owned shields hide the coin and offer Unequip or Equip by comparing with
                // "Escudos"; unowned shields show their price.
                if (PlayerPrefs.HasKey(Poner))
                {
                    Moneda.SetActive(false);
                    if (PlayerPrefs.GetInt("Escudos") == numero)
                    {
                        Texto.GetComponent<GUIText>().text = "Unequip";
                    }
                    if (PlayerPrefs.GetInt("Escudos") != numero)
                    {
                        Texto.GetComponent<GUIText>().text = "Equip";
                    }
                }
                if (!PlayerPrefs.HasKey(Poner))
                {
                    Texto.GetComponent<GUIText>().text = Valor.ToString();
                }
            }
            // Components without a GUITexture skip touch handling altogether.
            if (Input.touchCount > 0 && GetComponent<GUITexture>() != null)
            {
                for (int num = 0; num < Input.touchCount; num++)
                {
                    Touch touch = Input.GetTouch(num);
                    if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
                    {
                        // The button sound plays for every touch that begins on the texture,
                        // locked items included, because it comes before the level check.
                        GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
                        if (PlayerPrefs.GetInt("Level") >= NivelNecesario)
                        {
                            if (Tocar == flag)
                            {
                                print("Tocado");
                                // A tap selects the shield, opens Contador with its price and
                                // publishes price and key for the buy button.
                                PlayerPrefs.SetInt("MiniEscudos", numero);
                                Contador.SetActive(true);
                                TiendaEscudos.Precio = (int)Valor;
                                Total.GetComponent<GUIText>().text = Valor.ToString();
                                TiendaEscudos.Pref = Poner;
                                // Owned shields toggle at once: an equipped one clears both keys
                                // to 0, and any other one becomes equipped.
                                if (PlayerPrefs.HasKey(TiendaEscudos.Pref))
                                {
                                    if (PlayerPrefs.GetInt("Escudos") == PlayerPrefs.GetInt("MiniEscudos"))
                                    {
                                        PlayerPrefs.SetInt("Escudos", 0);
                                        PlayerPrefs.SetInt("MiniEscudos", 0);
                                        Contador.SetActive(false);
                                    }
                                    // This check is not chained with else. Once the first check
                                    // has cleared both keys they are equal, so this one is
                                    // skipped.
                                    if (PlayerPrefs.GetInt("Escudos") != PlayerPrefs.GetInt("MiniEscudos"))
                                    {
                                        PlayerPrefs.SetInt("Escudos", PlayerPrefs.GetInt("MiniEscudos"));
                                        Contador.SetActive(false);
                                    }
                                }
                            }
                            if (PlayerPrefs.GetInt("Level") >= NivelNecesario && Comprar == flag)
                            {
                                print("Comprar");
                                // Takes the shared price so the coin check below uses the selected
                                // shield's price.
                                Valor = TiendaEscudos.Precio;
                                if (PlayerPrefs.HasKey(TiendaEscudos.Pref))
                                {
                                    if (PlayerPrefs.GetInt("Escudos") == PlayerPrefs.GetInt("MiniEscudos"))
                                    {
                                        GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();
                                        PlayerPrefs.SetInt("Escudos", 0);
                                        PlayerPrefs.SetInt("MiniEscudos", 0);
                                        Contador.SetActive(false);
                                    }
                                    if (PlayerPrefs.GetInt("Escudos") != PlayerPrefs.GetInt("MiniEscudos"))
                                    {
                                        GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();
                                        PlayerPrefs.SetInt("Escudos", PlayerPrefs.GetInt("MiniEscudos"));
                                        Contador.SetActive(false);
                                    }
                                }
                                // With fewer PlayerPrefs coins than the price, only the shaking
                                // "No tienes suficiente dinero" message runs. With 30 coins and a
                                // price of 50, nothing is bought.
                                if (!PlayerPrefs.HasKey(TiendaEscudos.Pref))
                                {
                                    if (!(PlayerPrefs.GetInt("Coins") >= Valor))
                                    {
                                        Texto.GetComponent<Animation>().Play();
                                        Texto.GetComponent<GUIText>().text = "No tienes suficiente dinero";
                                    }
                                    if (PlayerPrefs.GetInt("Coins") >= TiendaEscudos.Precio)
                                    {
                                        // Charges Player.Coins and equips the selection. Creating
                                        // the key with 0 marks the shield owned, and the coin
                                        // sound plays.
                                        Player.Coins -= TiendaEscudos.Precio;
                                        PlayerPrefs.SetInt("Escudos", PlayerPrefs.GetInt("MiniEscudos"));
                                        PlayerPrefs.SetInt(TiendaEscudos.Pref, 0);
                                        Contador.SetActive(false);
                                        GameObject.Find("SONIDOS").GetComponent<Sonidos>().moneda();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public virtual void Main()
        {
        }
}
