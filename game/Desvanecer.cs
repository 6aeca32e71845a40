using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Desvanecer : MonoBehaviour
{
	///Variables
	public float numero;
	public static float tiempo;
	public bool Textura;
	public bool GuiTextura;
	public bool Texto;
	public bool S;
	public float time;

	///Inicio
	public Desvanecer()
	{
		Textura=true;
		S=true;
	}

	///Tercera funcion
	public virtual IEnumerator Tempo2 ()
	{
		
		tiempo=1;
		
		yield return new WaitForSeconds(1);
		
		tiempo=1;
		
	}

	///Cuarta funcion
	public virtual void Tempo ()
	{	
		
		
		if(GuiTextura)
		{
			tiempo=0.6f;
		}
		else
		{
			tiempo=1;
		}
		
	}

	///Segunda funcion
	////////////////////////////////DESVANECER///////////////////////////////////
	public virtual void Update ()
	{
		
		
		//Esto es para que no varie la pared si tus enemigos dañan ala barrera
		if(!S)
		{
			time=tiempo;
		}
		
		if(GuiTextura)
		{
			Color color = GetComponent<GUITexture>().color;
			color.a = time;
			GetComponent<GUITexture>().color = color;
			tiempo = tiempo - Time.deltaTime / numero;
		}
		
		if(Textura)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a = time;
			GetComponent<Renderer>().material.color = color;
			time = time - Time.deltaTime / numero;
		}
		
		if(Texto)
		{
			//Esto es para que no varie la pared si tus enemigos dañan ala barrera
			if(!S)
			{
				Color color = GetComponent<GUIText>().material.color;
				color.a = tiempo;
				GetComponent<GUIText>().material.color = color;
				tiempo = tiempo - Time.deltaTime / numero;
			}
			else//Esto es cuando dicen que se esta desvainacendo la barrera, o varie
			{
				Color color = GetComponent<GUIText>().material.color;
				color.a = time;
				GetComponent<GUIText>().material.color = color;
				time = time - Time.deltaTime / numero;
			}
		}
	}
	////////////////////////////////DESVANECER///////////////////////////////////

}
