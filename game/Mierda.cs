/*
 * Pickup that alternates between two textures each second and, when released under the mouse with
 * "Recogedor" set and no "Tienda" key, collects itself through M, paying coins scaled by level.
 */
using UnityEngine;
using System.Collections;

public class Mierda : MonoBehaviour {
	public string  ww= "";
	
	void Start() {
		// The object's name becomes the pref key that is deleted on collection.
		ww = gameObject.name;
	}
	public Rigidbody Clone;
	public Rigidbody Moneda;
	
	float counter;

	public IEnumerator M() {
		// Disabling the component stops Update, so a second click cannot restart M while it waits.
		enabled = false;
		PlayerPrefs.DeleteKey(ww);
		GetComponent<Renderer>().enabled = false;
		Clone = Instantiate(Moneda, transform.position, transform.rotation);
		GameObject.Find("SONIDOS").GetComponent<Sonidos>().moneda();
		yield return new WaitForSeconds(1.5f);
		// Pays 10 coins per level. For example, Level 3 gives 30.
		Player.Coins+=10*PlayerPrefs.GetInt("Level");
		Destroy(gameObject);
		
	}
	public Texture Mierda1;
	public Texture Mierda2;
	// Update is called once per frame
	void Update () {
		counter = counter +Time.deltaTime;
		// A two-second cycle: Mierda1 below 1 s, Mierda2 between 1 and 2 s, then the counter
		// resets.
		if(counter<1){
			GetComponent<Renderer>().material.mainTexture =Mierda1;
		}
		
		if(counter>1&&counter<2){
			GetComponent<Renderer>().material.mainTexture =Mierda2;
		}
		if(counter>2){
			counter = 0;
		}
		if(PlayerPrefs.HasKey("Tienda")){
			return;
		}
		
		Ray ray= Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (GetComponent<Collider>().Raycast(ray, out hit, 100.0F)){
		if (Input.GetButtonUp("Fire1")&&PlayerPrefs.HasKey("Recogedor")){
			StartCoroutine (M());
				}
			}
		}
	}
