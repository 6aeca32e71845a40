/*
 * Fades a GUITexture from half opacity to zero, then destroys its GameObject.
 */
using UnityEngine;

[System.Serializable]
public class Desvanecer1 : MonoBehaviour
{
	
	public float tiempo;
	
	public virtual void Start ()
	{
		Color color = GetComponent<GUITexture>().color;
		color.a = 0.5f;
		GetComponent<GUITexture>().color = color;
	}
	
	
	////////////////////////////////DESVANECER///////////////////////////////////
	public virtual void Update ()
	{
		Color color = GetComponent<GUITexture>().color;
		// Subtracts tiempo once per frame, not scaled by time, so 0.01 empties 0.5 alpha in 50
		// frames.
		color.a = GetComponent<GUITexture>().color.a - tiempo;
		GetComponent<GUITexture>().color = color;
		// A zero or negative tiempo never brings alpha to zero, so the object is not destroyed.
		if(GetComponent<GUITexture>().color.a<=0){Object.Destroy(gameObject);}
	}
	////////////////////////////////DESVANECER///////////////////////////////////
	
}
