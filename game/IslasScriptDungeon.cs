/*
 * Drives one numbered island in a scrolling level picker and keeps its progress in PlayerPrefs.
 * Start reads the island number from the object's name, places the object along x and loads the
 * saved enemy count. Update runs a cooldown that refills a cleared island, shows lock and cleared
 * state on the main and mini markers, and tints the art by the local hour. When the island reaches
 * the centre, Empezar shows its panel and fills the static fields; Restar lowers the enemy count,
 * which Update saves while the island is active.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IslasScriptDungeon : MonoBehaviour
{
    /// <summary>
    /// Enemies left on this island; 0 means cleared. It defaults to 5 and is saved under the nivel3
    /// key.
    /// </summary>
    public int monstruos;

    public GUIText Texto;

    public GameObject Entrar;

    public GameObject Peligro;

    public GameObject Cueva;

    public GameObject Terminado;

    public GameObject Prohibido;

    public GameObject Isla;

    public GameObject Islas;

    public bool Activo;

    public float nivel;

    public int nivel2;

    /// <summary>
    /// PlayerPrefs key for the enemy count: the island number followed by "D", e.g. "3D".
    /// </summary>
    public string nivel3 = string.Empty;

    private string s = string.Empty;

    private float r;

    private float g;

    private float b;

    /// <summary>
    /// Player level needed to enter, five times the island number.
    /// </summary>
    public int necesario;

    public int numero;

    public GameObject Mover;

    public float pos;

    public int hora;

    /// <summary>
    /// Static, so it holds the number of whichever island last ran Empezar.
    /// </summary>
    public static int nombrenivel;

    private float n;

    public float multi;

    public float origen;

    public GameObject MiniEntrar;

    public GameObject MiniProhibido;

    public GameObject MiniTerminado;

    public GameObject MiniPeligro;

    /// <summary>
    /// Allows the refill check in Update to run; a refill turns it off and a new cooldown turns it
    /// back on.
    /// </summary>
    public bool Tiempo;

    public int diferencia;

    private int Segundos;

    private int Minutos;

    private string seg = string.Empty;

    private string min = string.Empty;

    private string resultado = string.Empty;

    public GameObject Text;

    /// <summary>
    /// Static enemy count shared by all instances and overwritten by whichever island is active.
    /// </summary>
    public static int E;

    public virtual void Start()
    {
        Tiempo = true;
        PlayerPrefs.SetInt("Dungeon", 0);
        Activo = false;
        s = gameObject.name;
        // Strips the first six characters and the last one, e.g. "Object3)" becomes "3"; int.Parse
        // throws if what remains is not a whole number.
        s = s.Remove(0, 6);
        s = s.Substring(0, s.Length - 1);
        gameObject.name = s;
        nivel = int.Parse(s);
        // For island 3: necesario = 15, nivel2 = 2, and x = origen + multi * 3.
        necesario = (int)(nivel * 5);
        n = multi * nivel;
        nivel2 = (int)(nivel - 1);
        Vector3 posicion = transform.position;
        posicion.x = origen + n;
        transform.position = posicion;
        nivel3 = RuntimeServices.op_Addition((object)nivel, "D");
        monstruos = 5;
        if (PlayerPrefs.HasKey(nivel3))
        {
            monstruos = PlayerPrefs.GetInt(nivel3);
            MonoBehaviour.print((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Hay ", nivel3), " entonces monstruos es : "), (object)monstruos));
        }
    }

    public virtual void Empezar()
    {
        Isla.SetActive(true);
        PlayerPrefs.SetInt("lvlE", necesario);
        MonoBehaviour.print((object)RuntimeServices.op_Addition("lvlE : ", (object)PlayerPrefs.GetInt("lvlE")));
        nombrenivel = (int)nivel;
        E = monstruos;
        // The Boss key is set to 0 for one enemy, deleted for more, and left alone when none
        // remain.
        if (E == 1)
        {
            PlayerPrefs.SetInt("Boss", 0);
        }
        if (E > 1)
        {
            PlayerPrefs.DeleteKey("Boss");
        }
        if (monstruos > 0)
        {
            Texto.enabled = true;
            Terminado.SetActive(false);
            if (PlayerPrefs.GetInt("Level") >= necesario)
            {
                Entrar.SetActive(true);
            }
        }
        if (monstruos <= 0)
        {
            Texto.text = RuntimeServices.op_Addition("Island #", (object)nivel);
            Terminado.SetActive(true);
            Entrar.SetActive(false);
        }
        Activo = true;
    }

    public virtual void Update()
    {
        // PlayerPrefs key holding the time at which a cleared island refills, e.g. "3Tiempo".
        string claveTiempo = RuntimeServices.op_Addition((object)nivel, "Tiempo");
        if (PlayerPrefs.HasKey(claveTiempo))
        {
            // Seconds left, taken from the stored refill time minus TiempoIsla. For example, 125
            // gives Minutos 2 and Segundos 5, shown as "02:05".
            diferencia = PlayerPrefs.GetInt(claveTiempo) - PlayerPrefs.GetInt("TiempoIsla");
            Minutos = diferencia / 60;
            Segundos = diferencia % 60;
            if (Minutos < 10)
            {
                min = RuntimeServices.op_Addition("0", (object)Minutos);
            }
            else
            {
                min = RuntimeServices.op_Addition(string.Empty, (object)Minutos);
            }
            if (Segundos < 10)
            {
                seg = RuntimeServices.op_Addition("0", (object)Segundos);
            }
            else
            {
                seg = RuntimeServices.op_Addition(string.Empty, (object)Segundos);
            }
            resultado = RuntimeServices.op_Addition(RuntimeServices.op_Addition(min, ":"), seg);
            if (diferencia < 0)
            {
                Text.GetComponent<GUIText>().text = string.Empty;
            }
            // A value of exactly 0 leaves the previous text on screen.
            if (diferencia > 0)
            {
                if (Activo)
                {
                    Text.GetComponent<GUIText>().text = resultado;
                }
                if (!Activo)
                {
                    Text.GetComponent<GUIText>().text = string.Empty;
                }
            }
        }
        // Starts the cooldown once, when the island is cleared and the TiempoEmpezar flag is
        // present. The wait is 30 times the island number, so island 3 waits 90 units. Deleting
        // the flag keeps other islands from starting their own cooldown from it.
        if (monstruos <= 0 && PlayerPrefs.HasKey("TiempoEmpezar") && !PlayerPrefs.HasKey(claveTiempo))
        {
            PlayerPrefs.SetInt(claveTiempo, (int)(PlayerPrefs.GetInt("TiempoIsla") + 30 * nivel));
            PlayerPrefs.DeleteKey("TiempoEmpezar");
            Tiempo = true;
        }
        // diferencia keeps its last value when the key is missing, so it is zeroed here to stop
        // the refill from repeating on the next frame.
        if (Tiempo && diferencia < 0)
        {
            MonoBehaviour.print("Reseteado");
            monstruos = 5;
            PlayerPrefs.SetInt(nivel3, 5);
            PlayerPrefs.DeleteKey(claveTiempo);
            Tiempo = false;
            diferencia = 0;
        }
        // Rounding to one decimal makes the range test below and the != 0.5f test agree. Only an x
        // that rounds to 0.5 counts as centred.
        pos = (float)Math.Round(transform.position.x, 1);
        if (PlayerPrefs.GetInt("Level") < necesario)
        {
            MiniEntrar.SetActive(false);
            Entrar.SetActive(false);
            MiniProhibido.SetActive(true);
            Prohibido.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") >= necesario)
        {
            MiniProhibido.SetActive(false);
            Prohibido.SetActive(false);
            if (monstruos <= 0)
            {
                MiniTerminado.SetActive(true);
                MiniEntrar.SetActive(false);
            }
            if (monstruos > 0)
            {
                MiniTerminado.SetActive(false);
                MiniEntrar.SetActive(true);
            }
        }
        // Empezar runs once, on the first frame the island is centred, because it sets Activo.
        if (!(pos < 0.49f) && !(pos > 0.51f) && !Activo)
        {
            MonoBehaviour.print("funcion Empezar");
            Empezar();
        }
        if (pos != 0.5f)
        {
            Entrar.SetActive(false);
            Terminado.SetActive(false);
            Prohibido.SetActive(false);
            Isla.SetActive(false);
            Activo = false;
        }
        // Saves the enemy count every frame while centred, so the changes from Restar persist.
        if (Activo)
        {
            E = monstruos;
            PlayerPrefs.SetInt(nivel3, E);
            if (monstruos <= 0)
            {
                PlayerPrefs.SetInt("NivelTerminado", (int)nivel);
                Entrar.SetActive(false);
                Texto.text = RuntimeServices.op_Addition("Island #", (object)nivel);
            }
            if (monstruos > 0)
            {
                Texto.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Island #", (object)nivel), "\n"), "Enemies x "), (object)monstruos);
            }
        }
        hora = DateTime.Now.Hour;
        GameObject propio = gameObject;
        if (PlayerPrefs.GetInt("Level") < necesario)
        {
            Colorear(Isla, 0f, 0f, 0f);
            Colorear(Cueva, 0f, 0f, 0f);
            Colorear(propio, 0f, 0f, 0f);
        }
        else
        {
            // Unlocked islands are tinted by hour: 7–8 warm, 9–19 neutral, 20 reddish, and 21–6
            // dark. Cueva stays neutral from 20 onwards.
            if (hora > 6 && hora <= 8)
            {
                Colorear(Isla, 0.35f, 0.25f, 0.12f);
                Colorear(Cueva, 0.35f, 0.25f, 0.12f);
                Colorear(propio, 0.35f, 0.25f, 0.12f);
            }
            if (hora > 8 && hora <= 19)
            {
                Colorear(Isla, 0.5f, 0.5f, 0.5f);
                Colorear(Cueva, 0.5f, 0.5f, 0.5f);
                Colorear(propio, 0.5f, 0.5f, 0.5f);
            }
            if (hora > 19 && hora < 21)
            {
                Colorear(Isla, 0.35f, 0.25f, 0.25f);
                Colorear(Cueva, 0.5f, 0.5f, 0.5f);
                Colorear(propio, 0.35f, 0.25f, 0.25f);
            }
            if (hora >= 21)
            {
                Colorear(Isla, 0.25f, 0.25f, 0.25f);
                Colorear(Cueva, 0.5f, 0.5f, 0.5f);
                Colorear(propio, 0.25f, 0.25f, 0.25f);
            }
            if (hora <= 6)
            {
                Colorear(Isla, 0.25f, 0.25f, 0.25f);
                Colorear(Cueva, 0.5f, 0.5f, 0.5f);
                Colorear(propio, 0.25f, 0.25f, 0.25f);
            }
        }
    }

    /// <summary>
    /// Replaces only the RGB of the object's GUITexture and keeps its alpha. The object must have a
    /// GUITexture, or GetComponent returns null and the color access fails.
    /// </summary>
    private static void Colorear(GameObject objeto, float rojo, float verde, float azul)
    {
        GUITexture textura = objeto.GetComponent<GUITexture>();
        Color color = textura.color;
        color.r = rojo;
        color.g = verde;
        color.b = azul;
        textura.color = color;
    }

    /// <summary>
    /// Lowers the count by one and keeps it at 0 or above; a negative starting value is also raised
    /// to 0.
    /// </summary>
    public virtual void Restar()
    {
        if (monstruos > 0)
        {
            monstruos--;
        }
        if (monstruos <= 0)
        {
            monstruos = 0;
        }
    }
}
