/*
 * Tints the egg's material each frame from the saved floats ColorR, ColorG and ColorB, leaving
 * alpha alone. Keys that are not set read as 0, which gives black. Once ColorR exists, it also
 * sets ColorPlayer to 0.
 */
using UnityEngine;


[System.Serializable]
public class HuevoClase: MonoBehaviour
{
	
	// Update is called once per frame
	public void  Update () {
		
		Color color = GetComponent<Renderer>().material.color;
		color.r = PlayerPrefs.GetFloat("ColorR");
		GetComponent<Renderer>().material.color = color;
		
		color = GetComponent<Renderer>().material.color;
		color.g = PlayerPrefs.GetFloat("ColorG");
		GetComponent<Renderer>().material.color = color;
		
		color = GetComponent<Renderer>().material.color;
		color.b = PlayerPrefs.GetFloat("ColorB");
		GetComponent<Renderer>().material.color = color;
		
		
	
		if(PlayerPrefs.HasKey("ColorR"))
			PlayerPrefs.SetInt("ColorPlayer",0);
		
		
	}
}
