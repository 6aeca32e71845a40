using UnityEngine;

public class MenuTienda : MonoBehaviour {
	public GameObject Menu;
	public GameObject Desactivar;
	public bool Todo;

	// Update is called once per frame
	void Update () {
		// While an "Explicacion" key exists, each frame returns here, so the texture keeps
		// whatever visibility it last had.
		if(PlayerPrefs.HasKey("Explicacion")){
			return;
		}
		// The texture is visible only while no "Regen" key is stored.
		if(PlayerPrefs.HasKey("Regen")){
			
			GetComponent<GUITexture>().enabled = false;
		}
		if(!PlayerPrefs.HasKey("Regen")){
			
			GetComponent<GUITexture>().enabled = true;
			if (Todo==false){
		if (Input.touchCount > 0) 
		{
			for (int i = 0; i < Input.touchCount; i++) 
			{
				
				
				Touch touch = Input.GetTouch(i); 
				// Only the Began phase of a touch over the texture counts, so a held finger
				// triggers this once.
				if (touch.phase == TouchPhase.Began&&GetComponent<GUITexture>().HitTest(touch.position)) 
				{
					
					GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
					Menu.SetActive(true);
					Desactivar.SetActive(false);
				}
				
			}
			
		}
			}
			
			}
	}
}
