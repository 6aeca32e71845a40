using UnityEngine;
using System.Collections;

[System.Serializable]
public class EfectoGui : MonoBehaviour
{
	///Variables
	public Texture[] fuego;
	public Texture[] hielo;
	public Texture[] rayo;
	public Texture[] tierra;
	public float time;
	
	////imagenes que van cambiando
	
	///Primera funcion
	/////////////////////Efecto del fuego del item.
	public virtual IEnumerator Fuego ()
	{
		
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().defensa();
		
		//Activamos el sript
		GetComponent<GUITexture>().enabled = true;
		
		for(int i=0;i<fuego.Length;i++)
		{
			GetComponent<GUITexture>().texture = fuego[i];
			
			yield return new WaitForSeconds(time);
		}
		
		yield return new WaitForSeconds(time);	
		
		//Desactivamos el script
		GetComponent<GUITexture>().enabled = false;
		
	}

	///Segunda funcion
	/////////////////////Efecto del Hielo del item.
	public virtual IEnumerator Hielo ()
	{
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().defensa();
		
		//Activamos el sript
		GetComponent<GUITexture>().enabled = true;
		
		for(int i=0;i<hielo.Length;i++)
		{
			GetComponent<GUITexture>().texture = hielo[i];
			
			yield return new WaitForSeconds(time);
		}
		
		yield return new WaitForSeconds(time);	
		
		//Desactivamos el script
		GetComponent<GUITexture>().enabled = false;
		
	}

	///Tercera funcion
	/////////////////////Efecto del Rayo del item.
	public virtual IEnumerator Rayo ()
	{
		
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().defensa();
		
		//Activamos el sript
		GetComponent<GUITexture>().enabled = true;
		
		for(int i=0;i<rayo.Length;i++)
		{
			GetComponent<GUITexture>().texture = rayo[i];
			
			yield return new WaitForSeconds(time);
		}
		
		yield return new WaitForSeconds(time);	
		
		//Desactivamos el script
		GetComponent<GUITexture>().enabled = false;
		
	}

	///Cuarta funcion
	/////////////////////Efecto de la Tierra del item.
	public virtual IEnumerator Tierra ()
	{
		
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().defensa();
		
		//Activamos el sript
		GetComponent<GUITexture>().enabled = true;
		
		for(int i=0;i<tierra.Length;i++)
		{
			GetComponent<GUITexture>().texture = tierra[i];
			
			yield return new WaitForSeconds(time);
		}
		yield return new WaitForSeconds(time);
		GetComponent<GUITexture>().enabled = false;
	}

}
