/*
 * Destroys its own GameObject Tiempo seconds after Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoDestruccion : MonoBehaviour
{
	public float Tiempo;

	void Start()
	{
		UnityEngine.Object.Destroy(gameObject, this.Tiempo);
	}
}
