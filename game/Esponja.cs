/*
 * Works as a draggable item icon on a GUITexture. A touch that begins on it sets the PlayerPrefs
 * keys chosen by its flags and makes it follow the pointer. Once no touch remains, it snaps back
 * to (x, y, 6), restores Textura1 and deletes all four keys, so those keys exist only while a drag
 * lasts.
 */
using UnityEngine;

[System.Serializable]
public class Esponja : MonoBehaviour {

	public bool Activo;
	public float x;
	public float y;
	public bool vz;
	public bool Recogedor;
	public bool Pildora;
	public bool Bombilla;
	public Texture Textura1;

    public void Start(){
    	Activo = false;
    }

    /// <summary>
    /// Movement runs before the touch check, so on the frame a touch ends the icon moves once and
    /// is then reset.
    /// </summary>
    public void Update(){
		if(Activo)
    	{
			Vector3 pos = transform.position;
			pos.z = 6;
			transform.position = pos;
			transform.position = Camera.main.ScreenToViewportPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, pos.z));
		}
		if (Input.touchCount > 0) 
		{
			for (var i = 0; i < Input.touchCount; i++) 
			{
				Touch t = Input.GetTouch(i);
				if(t.phase == TouchPhase.Began)
				{
					if(GetComponent<GUITexture>().HitTest(t.position))
					{
						GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
						if(vz) PlayerPrefs.SetInt("Esponja", 0);
						if(Recogedor) PlayerPrefs.SetInt("Recogedor", 0);
						if(Pildora) PlayerPrefs.SetInt("Pildora", 0);
						if(Bombilla) PlayerPrefs.SetInt("Bombilla", 0);
						Activo = true;
					}
				}		
			}
		}			
		else
		{
			GetComponent<GUITexture>().texture = Textura1;
			PlayerPrefs.DeleteKey("Recogedor");
			PlayerPrefs.DeleteKey("Bombilla");
			PlayerPrefs.DeleteKey("Pildora");
			PlayerPrefs.DeleteKey("Esponja");
			Vector3 pos = transform.position;
    		pos.x = x;
    		transform.position = pos;
    		pos = transform.position;
    		pos.y = y;
    		transform.position = pos;
			pos = transform.position;
			pos.z = 6;
			transform.position = pos;
			Activo = false;
		}
	}
}
