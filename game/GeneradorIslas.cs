/*
 * Places the next island once Tocado is set and Jugador's x is past posicionx - 1. It then clears
 * Tocado, moves posicionx ahead, shrinks the scale, picks a height, adds a point and instantiates
 * rocks there.
 */
using UnityEngine;

public class GeneradorIslas : MonoBehaviour {

	public static int score = 0;
		
	GameObject clone;
	public float scalax = 0.5f;
	public float scalay = 0.7f;
	public float posicionx;
	public float posiciony;
	public GameObject rocks; 
	public static int score2;
	public float mas = 2;
	public float counter, counter2;
	
	public GameObject  Texto;
	public GameObject Jugador;
	public static bool Tocado = false;

	// Use this for initialization
	void Start () {
		Tocado = false; 
		score = 0;
		posicionx = 0;
		posiciony = -5;
	}
	
	// Update is called once per frame
	void Update () {
		if (score == 0)
			Texto.GetComponent<GUIText>().text = "";
		else
			Texto.GetComponent<GUIText>().text = score.ToString();
		if (Jugador.transform.position.x > posicionx-1 && Tocado == true) {
			Tocado = false;
			// Integer Random.Range excludes its max, so the gap is 6 to 10 units.
			posicionx += Random.Range(6,11);
			
			// Scale drops 0.01 per island and stops shrinking near 0.25.
			if (scalax > 0.25f) {
				scalax -= 0.01f;
				scalay -= 0.01f;
			}

			// Smaller islands sit higher: above 0.4 y is -5 to -3, between 0.3 and 0.4 it is -4 to
			// -2, below 0.3 it is -4 to -1.
			if (scalax > 0.4f)
				posiciony = Random.Range(-5,-2);
			
			if (scalax > 0.3f && scalax < 0.4f)
				posiciony = Random.Range(-4,-1);
			
			if (scalax < 0.3f)
				posiciony = Random.Range(-4,0);
			
			print ("Esc" + scalay +" x 2,5 = "+ posiciony);
			score += 1;

			Crear();
		}
	}
	
	void Crear () {
		clone = (GameObject)Instantiate(rocks, new Vector3(posicionx,posiciony,0), transform.rotation);
		clone.transform.localScale = new Vector3 (scalax, scalay, 0.5f);
	}
}
