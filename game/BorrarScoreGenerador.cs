using UnityEngine;

public class BorrarScoreGenerador : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Generador.score = 0;
	}
}
