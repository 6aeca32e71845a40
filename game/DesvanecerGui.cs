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
		
		float a = time;
		Color b = GetComponent<GUITexture>().color;
		b.a = a;
		GetComponent<GUITexture>().color = b;
		time = time - Time.deltaTime / numero;
		
	}
	////////////////////////////////DESVANECER///////////////////////////////////
}
