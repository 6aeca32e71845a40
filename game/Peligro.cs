/*
 * Acts as an ok or cancel button on the Cartel prompt. Each touch that begins inside this
 * GUITexture plays the button sound. With ok set, it spawns Jefe if the Boss key exists and
 * Enemigo otherwise, at a fixed position, and deletes Entrar. With cancel set, it sets
 * TouchDragIslas.Activo. Either one then hides Cartel.
 */
using UnityEngine;

[System.Serializable]
public class Peligro : MonoBehaviour
{
    public bool ok;
    public bool cancel;

    public Rigidbody Enemigo;
    public Rigidbody Jefe;
    public Rigidbody Clone;

    public GameObject Cartel;

    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                // Only the Began phase counts, so a held finger triggers once. Every touch in the
                // frame is checked.
                if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
                {
                    GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
                    if (ok == true)
                    {
                        if(PlayerPrefs.HasKey("Boss") == true)
                        {
                            Clone = Instantiate(Jefe, new Vector3(0.72f, 6, 2), transform.rotation);
                            PlayerPrefs.DeleteKey("Entrar");
                        }
                        else
                        {
                            Clone = Instantiate(Enemigo, new Vector3(0.72f, 6, 2), transform.rotation);
                            PlayerPrefs.DeleteKey("Entrar");
                        }
                        Cartel.SetActive(false);
                    }
                    if (cancel == true)
                    {
                        TouchDragIslas.Activo = true;
                        Cartel.SetActive(false);
                    }
                }
            }
        }
    }
}
