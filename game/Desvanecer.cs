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
			float a = time;
			Color b = GetComponent<GUITexture>().color;
			b.a = a;
			GetComponent<GUITexture>().color = b;
			tiempo = tiempo - Time.deltaTime / numero;
		}
		
		if(Textura)
		{
			float g = time;
			Color i = GetComponent<Renderer>().material.color;
			i.a = g;
			GetComponent<Renderer>().material.color = i;
			time = time - Time.deltaTime / numero;
		}
		
		if(Texto)
		{
			//Esto es para que no varie la pared si tus enemigos dañan ala barrera
			if(!S)
			{
				float n = tiempo;
				Color r = GetComponent<GUIText>().material.color;
				r.a = n;
				GetComponent<GUIText>().material.color = r;
				tiempo = tiempo - Time.deltaTime / numero;
			}
			else//Esto es cuando dicen que se esta desvainacendo la barrera, o varie
			{
				float s = time;
				Color x = GetComponent<GUIText>().material.color;
				x.a = s;
				GetComponent<GUIText>().material.color = x;
				time = time - Time.deltaTime / numero;
			}
		}
	}
	////////////////////////////////DESVANECER///////////////////////////////////

}
