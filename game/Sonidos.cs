/*
 * Plays one sound effect per game event. Each public method sends its clip through this object's
 * AudioSource with PlayOneShot, so overlapping effects do not cut each other off. Start keeps the
 * object alive across scene loads, so callers in later scenes, such as SumarObjetos looking up
 * "SONIDOS", still reach it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Sonidos : MonoBehaviour
{

	public AudioClip Boton;
	public AudioClip Pocion;
	public AudioClip Objeto;
	public AudioClip Defensa;
	public AudioClip Golpe;
	public AudioClip Fallo;
	public AudioClip Magia;
	public AudioClip Cofre;
	public AudioClip Moneda;
	public AudioClip Ganar;
	public AudioClip Perder;
	public AudioClip Enemigo;
	public AudioClip Explosion;
	private AudioSource audio;
	private GameObject Destruir;
	// Use this for initialization
	public void  Start (){

		UnityEngine.Object.DontDestroyOnLoad (gameObject);
		
	}

	public	void	 explosion (){

		// The AudioSource is looked up on every call instead of being cached. Every method except
		// boton plays at volume scale 1.
		GetComponent<AudioSource>().PlayOneShot(Explosion,1);
	}

	public	void	 enemigo (){

		GetComponent<AudioSource>().PlayOneShot(Enemigo,1);
	}

	public	void boton (){
		
		// Button clicks play at 0.1, a tenth of the volume of the other effects.
		GetComponent<AudioSource>().PlayOneShot(Boton,0.1f);
	}

	public	void pocion (){
		
		GetComponent<AudioSource>().PlayOneShot(Pocion,1);
	}

	public	void objeto (){
		
		GetComponent<AudioSource>().PlayOneShot(Objeto,1);
	}

	public	void defensa (){
		
		GetComponent<AudioSource>().PlayOneShot(Defensa,1);
	}

	public	void golpe (){
		
		GetComponent<AudioSource>().PlayOneShot(Golpe,1);
	}

	public	void fallo (){
		
		GetComponent<AudioSource>().PlayOneShot(Fallo,1);
	}

	public void magia (){
		
		GetComponent<AudioSource>().PlayOneShot(Magia,1);
	}

	public	void cofre (){
		
		GetComponent<AudioSource>().PlayOneShot(Cofre,1);
	}

	public	void moneda (){
		
		GetComponent<AudioSource>().PlayOneShot(Moneda,1);
	}

	public	void ganar (){
		
		GetComponent<AudioSource>().PlayOneShot(Ganar,1);
	}

	public	void perder (){
		
		GetComponent<AudioSource>().PlayOneShot(Perder,1);
	}

}
