using UnityEngine;

public class VerDatos : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		GetComponent<GUIText>().text = PlayerPrefs.GetInt("Level") + PlayerPrefs.GetString("Nombre") + PlayerPrefs.GetInt("VidaTotal2") + PlayerPrefs.GetInt("Ataque") + PlayerPrefs.GetInt("Magia");
	}
}
