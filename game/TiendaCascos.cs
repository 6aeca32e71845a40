/*
 * Drives one helmet shop element per component. Inspector flags choose which roles it plays each
 * frame: stat-difference labels, the selection highlight, the equipped and locked markers, the
 * price or Equip/Unequip label, and touch handling. Item components and the buy button share the
 * chosen item through the static Precio and Pref, so an item must be tapped before the buy button
 * can act on it. An item counts as owned when a PlayerPrefs key named by Poner exists. "Cascos"
 * holds the equipped helmet number and "MiniCascos" the selected one.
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
public class TiendaCascos : MonoBehaviour
{
        public GameObject Moneda;

        public bool DifAtaque;

        public bool DifMagia;

        public bool DifDefensa;

        public bool DifVida;

        public bool Tocar;

        public bool Comprar;

        /// <summary>
        /// Price of the last tapped item. The item component writes it and the buy button component
        /// reads it; because it is static, every instance sees the same value.
        /// </summary>
        [NonSerialized]
        public static int Precio;

        public bool MiniArmas;

        public bool CartelEquipado;

        public bool CartelBloqueado;

        public GameObject Cartel;

        [NonSerialized]
        public static string Pref = string.Empty;

        public int numero;

        public int NivelNecesario;

        public string Poner;

        public GameObject Contador;

        public int Diferencia;

        /// <summary>
        /// Stat labels read this as the item's bonus and item components read it as the price. The
        /// buy button overwrites it with Precio before comparing coins.
        /// </summary>
        public float Valor;

        public GameObject Total;

        public float porciento;

        public GameObject Texto;

        [NonSerialized]
        public static int vid;

        public TiendaCascos()
        {
            Poner = string.Empty;
        }

        public virtual void Update()
        {
            // Each section below is gated by its own inspector bool, and several can be on in one
            // component.
            bool flag = true;
            if (DifAtaque == flag)
            {
                // Example: Ataque 10, Valor 4 and Ataque2 3 give 11; the result is truncated to an
                // int.
                Diferencia = (int)(Player.Ataque + Valor - Player.Ataque2);
                GetComponent<GUIText>().text = Diferencia.ToString();
            }
            if (DifMagia == flag)
            {
                Diferencia = (int)(Player.Magia + Valor - Player.Magia2);
                GetComponent<GUIText>().text = Diferencia.ToString();
            }
            if (DifDefensa == flag)
            {
                // The difference is scaled before it is rounded to a whole percent. Defensa 3,
                // Valor 1 and Defensa2 1 give 1 and show "-100%", and 0.75 shows "-75%".
                Diferencia = (int)(Player.Defensa - Valor - Player.Defensa2);
                porciento = Mathf.Round(-(Player.Defensa - Valor - Player.Defensa2) * 100);
                GetComponent<GUIText>().text = RuntimeServices.op_Addition(porciento.ToString(), "%");
            }
            if (DifVida == flag)
            {
                // Based on the equipped helmet number times 5: with "Cascos" at 2 and Valor 15, 10
                // minus 15 is -5 and the label shows "5%".
                Diferencia = (int)(PlayerPrefs.GetInt("Cascos") * 5 - Valor);
                porciento = -Diferencia;
                GetComponent<GUIText>().text = RuntimeServices.op_Addition(porciento.ToString(), "%");
            }
            if (MiniArmas == flag)
            {
                if (PlayerPrefs.GetInt("MiniCascos") == numero)
                {
                    GetComponent<GUITexture>().enabled = true;
                }
                if (PlayerPrefs.GetInt("MiniCascos") != numero)
                {
                    GetComponent<GUITexture>().enabled = false;
                }
            }
            if (CartelEquipado == flag)
            {
                if (PlayerPrefs.GetInt("Cascos") == numero)
                {
                    Cartel.SetActive(true);
                }
                if (PlayerPrefs.GetInt("Cascos") != numero)
                {
                    Cartel.SetActive(false);
                }
            }
            if (CartelBloqueado == flag)
            {
                Texto.GetComponent<GUIText>().text = NivelNecesario.ToString();
                // The lock panel stays shown while the saved level is below NivelNecesario; at
                // exactly that level the item is unlocked.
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
                // Owned items hide the coin and offer Unequip when this is the equipped helmet,
                // otherwise Equip; unowned items show their price.
                if (PlayerPrefs.HasKey(Poner))
                {
                    Moneda.SetActive(false);
                    if (PlayerPrefs.GetInt("Cascos") == numero)
                    {
                        Texto.GetComponent<GUIText>().text = "Unequip";
                    }
                    if (PlayerPrefs.GetInt("Cascos") != numero)
                    {
                        Texto.GetComponent<GUIText>().text = "Equip";
                    }
                }
                if (!PlayerPrefs.HasKey(Poner))
                {
                    Texto.GetComponent<GUIText>().text = Valor.ToString();
                }
            }
            // Components without a GUITexture, such as plain labels, skip touch handling.
            if (Input.touchCount > 0 && GetComponent<GUITexture>() != null)
            {
                for (int num = 0; num < Input.touchCount; num++)
                {
                    Touch touch = Input.GetTouch(num);
                    // Only touches that begin inside this texture count, and locked items ignore
                    // them. This level check also gates the buy branch below.
                    if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position) && PlayerPrefs.GetInt("Level") >= NivelNecesario)
                    {
                        if (Tocar == flag)
                        {
                            print("Tocado");
                            // A tap selects the item, opens Contador with its price and publishes
                            // its price and key for the buy button.
                            PlayerPrefs.SetInt("MiniCascos", numero);
                            Contador.SetActive(true);
                            TiendaCascos.Precio = (int)Valor;
                            Total.GetComponent<GUIText>().text = Valor.ToString();
                            TiendaCascos.Pref = Poner;
                            print(TiendaCascos.Pref);
                            // Owned items toggle at once without buying: if the item is already
                            // equipped, both keys are cleared to 0; otherwise it becomes equipped.
                            if (PlayerPrefs.HasKey(TiendaCascos.Pref))
                            {
                                if (PlayerPrefs.GetInt("Cascos") == PlayerPrefs.GetInt("MiniCascos"))
                                {
                                    PlayerPrefs.SetInt("Cascos", 0);
                                    PlayerPrefs.SetInt("MiniCascos", 0);
                                    Contador.SetActive(false);
                                }
                                // This check is not chained with else. After the first check
                                // clears both keys they compare equal, so this one does not
                                // re-equip the item.
                                if (PlayerPrefs.GetInt("Cascos") != PlayerPrefs.GetInt("MiniCascos"))
                                {
                                    PlayerPrefs.SetInt("Cascos", PlayerPrefs.GetInt("MiniCascos"));
                                    Contador.SetActive(false);
                                }
                            }
                        }
                        if (PlayerPrefs.GetInt("Level") >= NivelNecesario && Comprar == flag)
                        {
                            print("Comprar");
                            // Copies the shared price so the coin check uses the selected item's
                            // price, not this button's own value.
                            Valor = TiendaCascos.Precio;
                            if (PlayerPrefs.HasKey(TiendaCascos.Pref))
                            {
                                if (PlayerPrefs.GetInt("Cascos") == PlayerPrefs.GetInt("MiniCascos"))
                                {
                                    GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();
                                    PlayerPrefs.SetInt("Cascos", 0);
                                    PlayerPrefs.SetInt("MiniCascos", 0);
                                    Contador.SetActive(false);
                                }
                                if (PlayerPrefs.GetInt("Cascos") != PlayerPrefs.GetInt("MiniCascos"))
                                {
                                    GameObject.Find("SONIDOS").GetComponent<Sonidos>().objeto();
                                    PlayerPrefs.SetInt("Cascos", PlayerPrefs.GetInt("MiniCascos"));
                                    Contador.SetActive(false);
                                }
                            }
                            // Buying needs at least Precio coins as read from PlayerPrefs. With 30
                            // coins and a price of 50, only the message branch runs.
                            if (!PlayerPrefs.HasKey(TiendaCascos.Pref))
                            {
                                if (!(PlayerPrefs.GetInt("Coins") >= Valor))
                                {
                                    Texto.GetComponent<Animation>().Play();
                                    Texto.GetComponent<GUIText>().text = "No tienes suficiente dinero";
                                }
                                if (PlayerPrefs.GetInt("Coins") >= TiendaCascos.Precio)
                                {
                                    // The charge goes to Player.Coins. The selection is then
                                    // equipped and the item key is created with 0; the key's
                                    // presence alone marks the item owned.
                                    Player.Coins -= TiendaCascos.Precio;
                                    PlayerPrefs.SetInt("Cascos", PlayerPrefs.GetInt("MiniCascos"));
                                    PlayerPrefs.SetInt(TiendaCascos.Pref, 0);
                                    Contador.SetActive(false);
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
