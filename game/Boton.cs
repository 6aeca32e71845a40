/*
 * Handles a 3D menu button that is clicked through a camera ray tested against its own collider.
 * Each frame it tints the Arena and Ranking buttons grey while the GameOver key exists, and it
 * tints every instance white whenever that key is missing. A click plays a sound and acts on every
 * flag that is set. Ranking loads its scene, Ajustes and Cancel swap the Activar and Desactivar
 * objects, and Jugar either swaps them or, when the NG key exists, clears item keys and loads a
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class Boton : MonoBehaviour {
	
		public bool Jugar;
		public bool Ranking;
		public bool Ajustes;
		public bool Arena;
		public bool Cancel;
		public GameObject Activar;
		public GameObject Desactivar;
		public GameObject Sonido;
		public AudioClip sound;
		public AudioClip sound2;
	
	public virtual void  Start (){
		// The SONIDOS object is cached here, and its AudioSource plays the clips below.
		// Sonidos.boton is still reached through a fresh lookup on each click.
		Sonido = GameObject.Find("SONIDOS");
	}
	
	public virtual void  Update (){
		Color color;
		
		// While GameOver exists, buttons that are neither Arena nor Ranking keep their current
		// color.
		if(Arena == true && PlayerPrefs.HasKey("GameOver")){
			color = GetComponent<Renderer>().material.color;
			color.r = 0.5f;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.g = 0.5f;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.b = 0.5f;
			GetComponent<Renderer>().material.color = color;
		}
			
		if(Ranking == true && PlayerPrefs.HasKey("GameOver")){
			color = GetComponent<Renderer>().material.color;
			color.r = 0.5f;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.g = 0.5f;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.b = 0.5f;
			GetComponent<Renderer>().material.color = color;
		}
		
		// Each channel is written back separately, so alpha keeps whatever value the material
		// already had.
		if(!PlayerPrefs.HasKey("GameOver")){
			color = GetComponent<Renderer>().material.color;
			color.r = 1;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.g = 1;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.b = 1;
			GetComponent<Renderer>().material.color = color;
		}
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		// The ray is tested only against this collider, up to 100 units from the camera, and only
		// on the frame Fire1 is pressed.
		if(GetComponent<Collider>().Raycast(ray,out hit,100) && Input.GetButtonDown("Fire1")){
			
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
			
			if (Ranking == true){
				Sonido.GetComponent<AudioSource>().PlayOneShot(sound);
				Application.LoadLevel("Ranking");
			}
			
			if (Ajustes == true){
				Sonido.GetComponent<AudioSource>().PlayOneShot(sound);
				Activar.SetActive(true);
				Desactivar.SetActive(false);
			}
			
			if (Cancel == true){
				Sonido.GetComponent<AudioSource>().PlayOneShot(sound2);
				Activar.SetActive(true);
				Desactivar.SetActive(false);
			}

			// Several flags may be set at once; each matching block then runs in turn for the same
			// click.
			if (Jugar == true){
				Sonido.GetComponent<AudioSource>().PlayOneShot(sound);
				
				if (PlayerPrefs.HasKey("GameOver")){
				
				Activar.SetActive(true);
				Desactivar.SetActive(false);
				
				}
				
				if (!PlayerPrefs.HasKey("GameOver")){
				
				// NG gates the start of play: without it, Jugar only swaps panels, as Ajustes
				// does.
				if(PlayerPrefs.HasKey("NG")){
				// The item, rune and magic keys are removed and Mini is reset to 0 before the menu
				// is left.
				PlayerPrefs.DeleteKey("CartelBombilla");
				PlayerPrefs.DeleteKey("Recogedor");
				PlayerPrefs.DeleteKey("Bombilla");
				PlayerPrefs.DeleteKey("Pildora");
				PlayerPrefs.DeleteKey("Esponja");
				PlayerPrefs.DeleteKey("RunaFuego");
				PlayerPrefs.DeleteKey("RunaHielo");
				PlayerPrefs.DeleteKey("RunaRayo");
				PlayerPrefs.DeleteKey("RunaTierra");
				PlayerPrefs.DeleteKey("MagiaFuego");
				PlayerPrefs.DeleteKey("MagiaHielo");
				PlayerPrefs.DeleteKey("MagiaRayo");
				PlayerPrefs.DeleteKey("MagiaTierra");
				PlayerPrefs.SetInt("Mini",0);
				
				// A pending battle resumes in its own scene: Combate loads Batalla and Combate2
				// loads Dungeon. With neither key, play starts in Casa.
				if(PlayerPrefs.HasKey("Combate2")|| PlayerPrefs.HasKey("Combate")){
					if (PlayerPrefs.HasKey("Combate"))Application.LoadLevel("Batalla");
					if (PlayerPrefs.HasKey("Combate2"))Application.LoadLevel("Dungeon");
				}else{Application.LoadLevel("Casa");}
				}
				
				if(!PlayerPrefs.HasKey("NG")){
				
				Activar.SetActive(true);
				Desactivar.SetActive(false);
				
				}
				
				}
				
			}
		}

		// Draws the ray in the scene view. When the ray missed, hit.point holds its default value.
		Debug.DrawLine (ray.origin, hit.point);
	}

	public virtual void  Main (){
	}
}
