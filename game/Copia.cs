/*
 * Empty serializable component that adds no behaviour beyond MonoBehaviour itself.
 */
using UnityEngine;

[System.Serializable]
public class Copia : MonoBehaviour
{}
