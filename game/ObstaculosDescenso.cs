/*
 * Spawns an obstacle in one of five fixed columns at y = -5, moves it up at velocity, and destroys
 * it once it passes y = 7.
 */
using UnityEngine;

public class ObstaculosDescenso : MonoBehaviour {
	public GameObject Tubo;
	public GameObject Tubo2;
	
	public Vector2 velocity = new Vector2(0, 3);
	public float range = 4;
	public float x;
	public float numero;
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes 5, so numero is 0 to 4 and each value maps to exactly one
		// x.
		numero = Random.Range(0,5);
		if (numero == 0) 
			x = -0.75f;
		if (numero == 1) 
			x = 10.32f;
		if (numero == 2) 
			x = 4.78f;
		if (numero == 3) 
			x = 7.44f;
		if (numero == 4) 
			x = 2.19f;
		GetComponent<Rigidbody2D>().velocity = velocity;
		transform.position = new Vector3(x, -5, transform.position.z);
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (transform.position.y >7)
			Destroy(gameObject);
	
	}
}
