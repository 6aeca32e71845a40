/*
 * Runs a falling-object round. Start resets state, shows NuevoJuego after 1 second and sets Activo
 * 6 seconds later. Update spawns a random box prefab every Bajar seconds, shortening that interval
 * each time, until Vidas falls below 0. That shows the end screen and starts Sumar, which turns
 * Contador into Suma. Update then pays Suma out into the Coins key one at a time.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Pesca : MonoBehaviour
{
    public GameObject Round;

    public GameObject Vida;
    public GameObject Total;
    public GameObject Total2;

    public GameObject[] box;
    public GameObject index;

    public Rigidbody Globo;

    private GameObject Clone;

    public float Bajando;
    public float Bajar;

    public int Cantidad;

    public float Counter;
    public float Counter2;
    public float Marca;

    public float Tiempo;

    public GameObject[] G;

    /// <summary>
    /// Static, so the value persists beyond this instance. Start resets both to their starting
    /// values.
    /// </summary>
    [NonSerialized]
    public static int Vidas = 3;

    [NonSerialized]
    public static int Contador = 0;

    public GameObject Fin;
    public GameObject Star;

    public GameObject Exit;
    public GameObject NuevoJuego;

    public bool Activo;

    public float wave;

    public int Ronda;
    public int Suma;
    public int Resta;

    public bool Sumado;

    public GameObject ContadorExplotados;

    // Use this for initialization
    public IEnumerator Start()
    {
        Exit.SetActive(false);
        Total2.SetActive(false);
        Sumado = false;
        Marca = 0;
        Ronda = 0;
        wave = 0;
        GloboExplotar.Activo = true;
        Contador = 0;
        Activo = false;
        Cantidad = 0;
        Counter = 1;
        Fin.SetActive(false);
        Star.SetActive(false);
        Vidas = 3;

        yield return new WaitForSeconds(1);
        NuevoJuego.SetActive(true);
        yield return new WaitForSeconds(3);
        Ronda = 1;
        Cantidad = 1;

        yield return new WaitForSeconds(3);
        Activo = true;
    }

    /// <summary>
    /// An object named Toy costs a life and is destroyed. Any other collider destroys this object
    /// itself.
    /// </summary>
    public virtual void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.name == "Toy")
        {
            Vidas--;
            Destroy(obj.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {

        Tiempo += Time.deltaTime;
        // Bajar shrinks only while it exceeds Bajando. With Bajar 2 and Bajando 0.5, the intervals
        // are 1.5, 1, 0.5, then 0.5 from then on.
        if (Tiempo > Bajar && Vidas >= 0)
        {
            if (Bajar > Bajando) Bajar -= Bajando;
            Tiempo = 0;
            int index2 = UnityEngine.Random.Range(0, box.Length);
            index = box[index2];
            // The integer Range excludes its maximum, so x runs from -60 to 60. The Toy name is
            // what OnTriggerEnter matches.
            Clone = Instantiate(index, new Vector3(UnityEngine.Random.Range(-60, 61), 70, 0), transform.rotation);
            Clone.name = "Toy";
        }
        if (Vidas < 0)
        {
            Vida.GetComponent<GUIText>().text = "0";
            Fin.SetActive(true);
            Total2.SetActive(true);
            Total.GetComponent<GUIText>().text = Suma.ToString();

            ContadorExplotados.GetComponent<GUIText>().text = Contador.ToString();

            // Activo lets Sumar start only once, since it is cleared on the same frame.
            if (Activo == true)
                StartCoroutine(Sumar());
            Activo = false;
            GloboExplotar.Activo = false;
        }
        else
        {
            Vida.GetComponent<GUIText>().text = Vidas.ToString();
        }

        if (Sumado == true)
        {
            print("Sumado activado");
            Counter2 += Time.deltaTime;
            // Moves one unit from Suma into Coins every 0.05 seconds: Suma 4 takes about 0.2
            // seconds. Then Exit and Star show.
            if (Counter2 > 0.05f)
            {
                if (Suma > 0)
                {
                    Suma--;
                    Resta = PlayerPrefs.GetInt("Coins");
                    Resta++;
                    PlayerPrefs.SetInt("Coins", Resta);
                    Counter2 = 0;
                }
                else
                {
                    Exit.SetActive(true);
                    Star.SetActive(true);
                    Suma = 0;
                }
            }
        }
    }

    public IEnumerator Sumar()
    {
        print("funcion Sumar");
        yield return new WaitForSeconds(0.1f);
        // Integer division, so 47 for Contador gives 4.
        Suma = Contador / 10;
        print("Suma =" + Suma);
        yield return new WaitForSeconds(3);
        Sumado = true;
    }
}
