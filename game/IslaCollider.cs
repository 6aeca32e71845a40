/*
 * Tocar acts once per object: the first call sets Tocado, plays the Isla animation and destroys
 * this object five seconds later, and later calls do nothing.
 */
using UnityEngine;
using System.Collections;

public class IslaCollider : MonoBehaviour {
	
	public bool Tocado;
	
	public GameObject Isla;
	
	IEnumerator Destruir () {
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}

	// Use this for initialization
	void Start () {
		Tocado = false;
	}
	
	void Tocar () {
	
	if (Tocado == false) {
			Tocado = true;
			Isla.GetComponent<Animation>().Play();
			StartCoroutine(Destruir());
		}
	}
}
