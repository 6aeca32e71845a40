/*
 * Drives one balloon. At start it gets a random depth and a dark random tint. Each frame it costs
 * a life if it rises above 1.06, and it stops climbing while the shared Activo is false. A tap
 * while Activo is true adds one to Globo.score and destroys Glo.
 */
using UnityEngine;

[System.Serializable]
public class GloboExplotar : MonoBehaviour
{
	/// <summary>
	/// Shared by all balloons and switched by Globo: true at game start, false at death.
	/// </summary>
	public static bool Activo ;
	
	public GameObject Glo;
	// Use this for initialization
	public void  Start (){
		// Random z orders overlapping GUITextures, so balloons layer differently.
		Vector3 position = transform.position;
	    position.z = Random.Range (0f, 1.1f);
		transform.position = position;
      
		Color color = GetComponent<GUITexture>().color;
       color.r = Random.Range (0f, 0.6f);  
      
      color.g = Random.Range (0f, 0.6f);  
      
      color.b = Random.Range (0f, 0.6f);
		GetComponent<GUITexture>().color = color;
	   
	}
	
	// Update is called once per frame
	public void  Update (){
		
		// A tint of exact black gets a new random colour.
		if (GetComponent<GUITexture>().color.r == 0 && GetComponent<GUITexture>().color.g == 0 && GetComponent<GUITexture>().color.b == 0){
		Color color = GetComponent<GUITexture>().color;
		color.r = Random.Range (0f, 0.6f);  
       
       color.g = Random.Range (0f, 0.6f);  
      
       color.b = Random.Range (0f, 0.6f);  
		GetComponent<GUITexture>().color = color;
		}
	  
	
		// Past 1.06 the balloon has left the top of the screen. It costs one of Globo.Vidas and is
		// removed.
		if (transform.position.y > 1.06f) {
			Globo.Vidas --;
			
			Destroy(this.gameObject);
		}
		
	
	   
	    // Only the vertical speed is zeroed, so the balloon stops rising.
	    if (Activo == false){
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			velocity.y = 0;
			GetComponent<Rigidbody>().velocity = velocity;
		}
	    if(Input.touchCount > 0){
            for(int i = 0;i < Input.touchCount; i++){
                var touch1 = Input.GetTouch(i);
                if(touch1.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch1.position)){
                    GameObject.Find ("SONIDOS").GetComponent<Sonidos>().boton();
                    if (Activo == true) {
                       Globo.score = Globo.score + 1;
                   Destroy (Glo.gameObject);
					    }
                    
                    
                   
				} 
		}
		    }  
    	
        
    }
    
    
    
}
