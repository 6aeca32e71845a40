/*
 * Runs the coin toss that opens a fight, as a coroutine started from Start. It hides the BOTONES
 * object and sets Turno and Indicador to 2 while the toss plays. It then picks a side from a saved
 * Combate or Combate2 value, or at random, and plays the matching MONEDA animation. Finally it
 * shows the buttons again and stores the result under the key for the current area.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Batalla : MonoBehaviour {
	

		public int numero;
		public GameObject moneda;
		public GameObject Gui;
		public string NombreEnemigo ="";

		public virtual IEnumerator  Start (){
		if(PlayerPrefs.HasKey("GameOver"))Destroy(this.gameObject);
		Gui = GameObject.Find("BOTONES");
    		Gui.SetActive(false);
		moneda = GameObject.Find("MONEDA");
		NombreEnemigo=gameObject.name;	
			
			// Turno and Indicador stay at 2 until the toss finishes and they are set to 0 or 1.
			PlayerPrefs.SetInt("Turno",2);
			PlayerPrefs.SetInt("Indicador",2);
			
			// A saved result is reused, so a reloaded battle keeps its first toss. Combate2 is
			// read second, so it wins if both keys exist. Random.Range with ints excludes the
			// upper bound, giving 0 or 1.
			if(PlayerPrefs.HasKey("Combate")|| PlayerPrefs.HasKey("Combate2")){
			
			if (PlayerPrefs.HasKey("Combate")){
			numero = PlayerPrefs.GetInt("Combate");
			}
			if (PlayerPrefs.HasKey("Combate2")){
			numero = PlayerPrefs.GetInt("Combate2");
			}

			}else {numero =Random.Range(0, 2);}
			
			if (numero == 0) {
				yield return new WaitForSeconds(1);
				moneda.GetComponent<Animation>().Play("MonedaCara");
				yield return new WaitForSeconds(2.5f);
				Gui.SetActive(true);
				PlayerPrefs.SetInt("Indicador",numero);
				PlayerPrefs.SetInt("GuiLucha",numero);
				yield return new WaitForSeconds(1);
				PlayerPrefs.SetInt("Turno",numero);
				
			if (PlayerPrefs.HasKey("Dungeon"))PlayerPrefs.SetInt("Combate2",numero);
			// The result is saved under Combate2 in the dungeon and under Combate elsewhere; Boton
			// checks these keys to resume a battle.
			if (!PlayerPrefs.HasKey("Dungeon"))PlayerPrefs.SetInt("Combate",numero);
				
			}

			if (numero == 1) {
				yield return new WaitForSeconds(1);
				moneda.GetComponent<Animation>().Play("MonedaCruz");
				yield return new WaitForSeconds(2.5f);
				Gui.SetActive(true);
				PlayerPrefs.SetInt("Indicador",numero);
				PlayerPrefs.SetInt("GuiLucha",numero);
				yield return new WaitForSeconds(1);
				PlayerPrefs.SetInt("Turno",numero);
				
			if (PlayerPrefs.HasKey("Dungeon"))PlayerPrefs.SetInt("Combate2",numero);
			if (!PlayerPrefs.HasKey("Dungeon"))PlayerPrefs.SetInt("Combate",numero);
			
			// On a 1, this object receives the Golpe message after the turn has been set.
			gameObject.SendMessage("Golpe");		
			} 
			
		}

	public virtual void  Main (){
	}
}
