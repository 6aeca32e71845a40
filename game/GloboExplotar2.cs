/*
 * Keeps this object on Globo every frame. It copies x and adds 0.01 to y and z, so the object sits
 * just above the balloon and drawn over it.
 */
using UnityEngine;

[System.Serializable]
public class GloboExplotar2 : MonoBehaviour {


	public GameObject Globo;
	
	private float numerox;
	private float numeroy;
	private float numeroz;

	// Update is called once per frame
	public void  Update () {
	numerox = Globo.transform.position.x;
     numeroy = Globo.transform.position.y + 0.01f;
     numeroz = Globo.transform.position.z + 0.01f;

    Vector3 position = transform.position;
    position.x = numerox; 
    transform.position = position;
     
    position = transform.position;
    position.y = numeroy;
    transform.position = position;

    position = transform.position;
    position.z = numeroz;
    transform.position = position;
	}
}
