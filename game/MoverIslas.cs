/*
 * Left and right arrows that scroll the island strip one unit per tap, hidden unless "Entrar"
 * exists. Each tap deletes "Mini", and after 0.2 s without a tap "Mini" is set back to 0.
 */
using UnityEngine;

public class MoverIslas : MonoBehaviour {
	public GameObject Islas;
	public bool Derecha;
	public bool Izquierda;
	static public float counter;
	int numero;
	// Use this for initialization
	void Start () {
		counter=1;
	}
	
	// Update is called once per frame
	void Update () {
		// Right-scroll limit. For example, NivelTerminado 4 gives -5, so the strip can move
		// right-to-left until x reaches -5, one island past the last finished level.
		numero = -PlayerPrefs.GetInt("NivelTerminado")+-1;
		if(!PlayerPrefs.HasKey("Entrar")){
			GetComponent<GUITexture>().enabled = false;
		}
		else{
			if(Derecha==true){
				if(Islas.transform.position.x>numero){
					GetComponent<GUITexture>().enabled = true;
				}
				else{
						GetComponent<GUITexture>().enabled = false;
					}
			}
			if(Izquierda==true){
				// The left arrow works while x is below -1, so the strip stops at x = -1.
				if(Islas.transform.position.x<-1){
					GetComponent<GUITexture>().enabled = true;
				}
				else{
						GetComponent<GUITexture>().enabled = false;
					}
			}
			// Because counter is static, the time since the last tap is shared by every arrow
			// instance.
			counter = counter +Time.deltaTime;
			
				if(counter>0.2){
				PlayerPrefs.SetInt("Mini",0);
			}

			 if (Input.touchCount > 0) 
		{
			for (int i = 0; i < Input.touchCount; i++) 
			{
				
				
				Touch touch = Input.GetTouch(i); 
				if (touch.phase == TouchPhase.Began&&GetComponent<GUITexture>().HitTest(touch.position)) 
				{
				if(Derecha==true){
				if(Islas.transform.position.x>numero){
					counter = 0;
					PlayerPrefs.DeleteKey("Mini");
					Vector3 pos = Islas.transform.position;
					pos.x -=1;
					Islas.transform.position = pos;
					}
				
				}
				if(Izquierda==true){
				if(Islas.transform.position.x<-1){
					counter = 0;
					PlayerPrefs.DeleteKey("Mini");
					Vector3 pos = Islas.transform.position;
					pos.x +=1;
					Islas.transform.position = pos;
					}
				}
						
						
				}
			}	
	
	}}}
}
