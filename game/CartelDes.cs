/*
 * A serializable component with no fields or behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class CartelDes: MonoBehaviour{

}
