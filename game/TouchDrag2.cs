/*
 * Vertical form of the drag scroller. Start sets y to 0, and while its own static counter is below
 * 0.7 seconds y is held at 0.007. After that, y is clamped between menor and mayor, and one-finger
 * drags ease the object along the finger's vertical movement.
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
public class TouchDrag2 : MonoBehaviour
{
        public float speed;

        public float y;

        public float x;

        public Vector2 total;

        /// <summary>
        /// Separate from TouchDrag's counter but shared by every TouchDrag2, so each instance adds
        /// its frame time. Nothing in this class resets it after the static constructor.
        /// </summary>
        [NonSerialized]
        public static float counter;

        public float menor;

        public float mayor;

        public TouchDrag2()
        {
            speed = 1f;
        }

        static TouchDrag2()
        {
            counter = 0f;
        }

        public virtual void Start()
        {
            Vector3 position = transform.position;
            position.y = 0;
            transform.position = position;
        }

        public virtual void Update()
        {
            if (!(counter >= 0.7f))
            {
                Vector3 position = transform.position;
                position.y = 0.007f;
                transform.position = position;
                counter += Time.deltaTime;
            }
            if (!(counter < 0.7f))
            {
                // Positions beyond either bound snap back to it before the drag step.
                if (!(transform.position.y >= menor))
                {
                    Vector3 position = transform.position;
                    position.y = menor;
                    transform.position = position;
                }
                if (!(transform.position.y <= mayor))
                {
                    Vector3 position = transform.position;
                    position.y = mayor;
                    transform.position = position;
                }
                if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    y = Input.GetTouch(0).deltaPosition.y;
                    total = new Vector2(0f, y);
                    // Before the lerp, x is pinned to the field x and z is set to 20.
                    Vector3 position = transform.position;
                    position.x = x;
                    transform.position = position;
                    position = transform.position;
                    position.z = 20;
                    transform.position = position;
                    if (!(transform.position.y < menor))
                    {
                        if (!(transform.position.y > mayor))
                        {
                            // The object eases toward itself moved by the finger delta, keeping
                            // the pinned x and z. With y at 2, a delta of 12 and t of 0.002, y
                            // becomes 2.024.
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
