/*
 * Each frame, sets a Scrollbar's handle size from Player.Vida over 100, so 75 gives 0.75.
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
public class Vida : MonoBehaviour
{
        public Scrollbar zp;

        public Vida()
        {
        }

        public virtual void Update()
        {
            zp.size = Player.Vida / 100f;
        }

        public virtual void Main()
        {
        }
}
