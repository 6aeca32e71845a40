/*
 * Fades a GUITexture down from alpha inicial, dropping one unit every numero seconds, without
 * stopping at zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DesvanecerGui : MonoBehaviour
{
	///Variables
	public float numero;
	public float time;
	public float inicial;

	///Inicio
	public DesvanecerGui()
	{}
	public virtual void Start ()
	{
		time=inicial;
	}

	///Primera funcion
	////////////////////////////////DESVANECER///////////////////////////////////
	public virtual void Update ()
	{
		
		Color color = GetComponent<GUITexture>().color;
		color.a = time;
		GetComponent<GUITexture>().color = color;
		// Example: inicial 1 and numero 2 reach alpha 0 after 2 seconds; time keeps falling below
		// zero afterwards.
		time = time - Time.deltaTime / numero;
		
	}
	////////////////////////////////DESVANECER///////////////////////////////////
}
