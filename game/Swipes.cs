/*
 * An empty component with no fields or behaviour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Swipes : MonoBehaviour
{
}
