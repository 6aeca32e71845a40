/*
 * Moves the turn marker according to the saved "Indicador" value. 0 puts it over the player at
 * height 2.7, 1 puts it over the enemy at 3.1, and 2 parks it out of view at y 100. Model's mesh
 * shows only when "BarraE" exists and "MenuBatalla" does not.
 */
using UnityEngine;
using System.Collections;
    
[System.Serializable]
public class Indicador: MonoBehaviour
{
	public GameObject Pla;
	public GameObject Ene;
	public GameObject Model;
	
	/// <summary>
	/// Depth used every time the marker is placed.
	/// </summary>
	public float z;
	
	/// <summary>
	/// Starts parked out of view. Pla keeps its inspector value for the first second, then becomes
	/// the object tagged "Player".
	/// </summary>
	public IEnumerator  Start (){
		Vector3 position = transform.position;
		position.y = 100;
		transform.position = position;
		
		position = transform.position;
		position.z = z;
		transform.position = position;
		yield return new WaitForSeconds(1);
		Pla = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	public void  Update (){
		
		
		
		
		
		// Looked up each frame so the current enemy is followed.
		Ene = GameObject.FindGameObjectWithTag("Enemigo");
		
		if (!PlayerPrefs.HasKey("BarraE"))
			Model.GetComponent<MeshRenderer>().enabled = false;
		
		if (PlayerPrefs.HasKey("BarraE")){
			
			if (PlayerPrefs.HasKey("MenuBatalla"))
				Model.GetComponent<MeshRenderer>().enabled = false;
			else
				Model.GetComponent<MeshRenderer>().enabled = true;
		
		}
		Vector3 position;
		// Any other value leaves the marker where it is.
		if (PlayerPrefs.GetInt("Indicador") == 2){
			
		
		    position = transform.position;
		    position.y = 100;
		    transform.position = position;
		}
		
		if (PlayerPrefs.GetInt("Indicador") == 0){
			
			
		    position = transform.position;
		    position.z = z;
		    transform.position = position;
			
		
		
		
		   position = transform.position;
		   position.y = 2.7f;
		   transform.position = position;
		
		
		   position = transform.position;
		   position.x = Pla.transform.position.x;
		   transform.position = position;
		}
		
	    if (PlayerPrefs.GetInt("Indicador") == 1){
			
			
		    position = transform.position;
		    position.z = z;
		    transform.position = position;
			
		
		
		
		   position = transform.position;
		   position.y = 3.1f;
		   transform.position = position;
		
		
		   position = transform.position;
		   position.x = Ene.transform.position.x;
		   transform.position = position;
		}
	}
}
