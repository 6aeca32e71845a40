/*
 * Keeps the start GUITexture and Tap text visible until a touch begins on the texture, then hides
 * them on every frame after that.
 */
using UnityEngine;

public class IslaMoverSubir : MonoBehaviour {
	
	public Vector2 velocity = new Vector2(0, 2);
	public bool Empezar;
	
	public GameObject Player;
	public GameObject Pinchos;
	public GameObject Isla;
	
	public bool B;
	public GameObject Tap;

	// Use this for initialization
	void Start () {
		Empezar = false;
		B = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Empezar == false) {
			GetComponent<GUITexture>().enabled = true;
			Tap.GetComponent<GUIText>().enabled = true;
			if (Input.touchCount > 0) {
				for (int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch(i);
					if (touch.phase == TouchPhase.Began) {
						if (GetComponent<GUITexture>().HitTest(touch.position)) {
							Empezar = true;
							// PlayerSalto.Activo is set right at the touch, inside the loop. The
							// velocity, Player, Pinchos and Isla fields are not read anywhere in
							// this class.
							PlayerSalto.Activo = true;
						}
					}
				}
			}
		}

		if (Empezar == true) {
			
			GetComponent<GUITexture>().enabled = false;
			Tap.GetComponent<GUIText>().enabled = false;

		}
		
	}
	

}
