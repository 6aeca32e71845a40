/*
 * Spawns a copy of rocks every mas seconds and shows the static score in Texto, leaving the text
 * blank while score is zero.
 */
using UnityEngine;

public class Generador : MonoBehaviour {
	public GameObject rocks;
	static public int score = 0;
	public static int score2;
	public float mas = 2;
	public float counter, counter2;
	
	public GameObject  Texto;
	
	// Use this for initialization
	void Start () {
	    score = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (score == 0)
			Texto.GetComponent<GUIText>().text = "";
		else
			Texto.GetComponent<GUIText>().text = score.ToString();
		counter += Time.deltaTime;
		counter2 += Time.deltaTime;
		if (counter2 > mas) {counter2 = 0; Crear ();}
		// Every 15 seconds the spawn gap shrinks by 0.03, so after 150 seconds mas is 2 - 10 ×
		// 0.03 = 1.7.
		if (counter > 15) {
			mas -= 0.03f;
			counter = 0;
		}
	}
	
	void Crear () {
		Instantiate(rocks);
	}
}
