/*
 * Scrolls the island map sideways, but only for drags that begin on this object's GUITexture, and
 * restores the saved map position after combat. Start waits briefly. If a "Combate2" or "Combate"
 * key exists, it turns off the static Activo, which stops all scrolling here, and applies the
 * saved x from the matching float. While Activo is true, x is held at posicion for the first 0.7
 * seconds, then clamped to menor and mayor and moved by drags.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Networking.Types;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class TouchDragIslas : MonoBehaviour
{
        public float speed;

        public float x;

        public float y;

        public Vector2 total;

        /// <summary>
        /// Static, so one instance returning from combat disables scrolling for every
        /// TouchDragIslas. Nothing here sets it back to true.
        /// </summary>
        [NonSerialized]
        public static bool Activo = true;

        [NonSerialized]
        public static float counter;

        public float menor;

        public float mayor;

        public float posicion;

        public bool Mover;

        public TouchDragIslas()
        {
            speed = 1f;
        }

        static TouchDragIslas()
        {
            counter = 0f;
        }

        public virtual IEnumerator Start()
        {
            yield return new WaitForSeconds(0.1f);
            if (PlayerPrefs.HasKey("Combate2"))
            {
                print("Combate2 Activo");
                Activo = false;
                yield return new WaitForSeconds(0.1f);
                Vector3 position = transform.position;
                position.x = PlayerPrefs.GetFloat("PosicionIslaDungeon");
                transform.position = position;
            }
            // If both keys exist, both branches run in turn and "PosicionIsla", applied last,
            // wins.
            if (PlayerPrefs.HasKey("Combate"))
            {
                print("Combate Activo");
                Activo = false;
                yield return new WaitForSeconds(0.1f);
                Vector3 position = transform.position;
                position.x = PlayerPrefs.GetFloat("PosicionIsla");
                transform.position = position;
            }
        }

        public virtual void Update()
        {
            // With no finger down, x is rounded to one decimal, so 2.347 becomes 2.3. Math.Round
            // on a double rounds midpoints to even.
            if (Input.touchCount == 0)
            {
                Vector3 position = transform.position;
                position.x = (float)Math.Round(transform.position.x, 1);
                transform.position = position;
            }
            if (Activo)
            {
                if (!(counter >= 0.7f))
                {
                    Vector3 position = transform.position;
                    position.x = posicion;
                    transform.position = position;
                    counter += Time.deltaTime;
                }
                if (!(counter < 0.7f))
                {
                    if (!(transform.position.x >= menor))
                    {
                        Vector3 position = transform.position;
                        position.x = menor;
                        transform.position = position;
                    }
                    if (!(transform.position.x <= mayor))
                    {
                        Vector3 position = transform.position;
                        position.x = mayor;
                        transform.position = position;
                    }
                    if (Input.touchCount > 0)
                    {
                        for (int i = 0; i < Input.touchCount; i++)
                        {
                            Touch touch = Input.GetTouch(i);
                            // A drag counts only if some touch began inside this GUITexture, so
                            // the object needs one. Mover stays true until every finger lifts.
                            if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
                            {
                                Mover = true;
                            }
                        }
                    }
                    else
                    {
                        Mover = false;
                    }
                    // The moving finger read is always touch 0, which need not be the touch that
                    // began on the texture.
                    if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved && Mover)
                    {
                        x = Input.GetTouch(0).deltaPosition.x;
                        total = new Vector2(x, 0f);
                        Vector3 position = transform.position;
                        position.y = y;
                        transform.position = position;
                        position = transform.position;
                        position.z = 20;
                        transform.position = position;
                        if (!(transform.position.x < menor))
                        {
                            if (!(transform.position.x > mayor))
                            {
                                // x moves deltaTime times 0.1 of the finger delta, and the
                                // pinned y and z stay.
                                transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3)total, Time.deltaTime * 0.1f);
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
