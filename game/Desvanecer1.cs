using UnityEngine;

[System.Serializable]
public class Desvanecer1 : MonoBehaviour
{
	
	public float tiempo;
	
	public virtual void Start ()
	{
		float a = 0.5f;
		Color b = GetComponent<GUITexture>().color;
		b.a = a;
		GetComponent<GUITexture>().color = b;
	}
	
	
	////////////////////////////////DESVANECER///////////////////////////////////
	public virtual void Update ()
	{
		float a = GetComponent<GUITexture>().color.a - tiempo;
		Color b = GetComponent<GUITexture>().color;
		b.a = a;
		GetComponent<GUITexture>().color = b;
		if(GetComponent<GUITexture>().color.a<=0){Object.Destroy(gameObject);}
	}
	////////////////////////////////DESVANECER///////////////////////////////////
	
}
