/*
 * Scrolls an object sideways with one-finger drags and keeps its x between menor and mayor. While
 * the shared static counter is below 0.7 seconds, x is held at posicion. After that, x is clamped
 * each frame and a drag eases the object along the finger's movement.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Networking.Types;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class TouchDrag : MonoBehaviour
{
        public float speed;

        public float x;

        public float y;

        public Vector2 total;

        /// <summary>
        /// Static, so every TouchDrag adds its frame time and the hold ends sooner with more
        /// instances. Nothing in this class resets it after the static constructor.
        /// </summary>
        [NonSerialized]
        public static float counter;

        public float menor;

        public float mayor;

        public float posicion;

        public TouchDrag()
        {
            speed = 1f;
        }

        static TouchDrag()
        {
            counter = 0f;
        }

        public virtual void Start()
        {
        }

        public virtual void Update()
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
                // Out-of-range positions snap back to the nearer bound before any drag is applied.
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
                if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    x = Input.GetTouch(0).deltaPosition.x;
                    total = new Vector2(x, 0f);
                    Vector3 position = transform.position;
                    position.y = y;
                    transform.position = position;
                    // Before the lerp, y is pinned to the field y and z is set to 20.
                    position = transform.position;
                    position.z = 20;
                    transform.position = position;
                    if (!(transform.position.x < menor))
                    {
                        if (!(transform.position.x > mayor))
                        {
                            // The object eases toward itself moved by the finger delta, keeping
                            // the pinned y and z: with x at 1, a delta of 11 and deltaTime 0.02,
                            // t is 0.002 and x becomes 1.022.
                            transform.position = Vector3.Lerp(transform.position, transform.position + (Vector3)total, Time.deltaTime * 0.1f);
                        }
                    }
                }
            }
        }

        public virtual void Main()
        {
        }
}
