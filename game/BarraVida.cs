/*
 * Draws a life bar with a GUITexture and sizes and places its pixel rectangle every frame, even in
 * the editor. With P on, it reads the player's life from the Vida2 and VidaTotal2 keys. Otherwise
 * it reads an enemy's life from VidaE and VidaETotal, and uses the static VidaE of EnemigoDungeon
 * or of Enemigo depending on whether the Dungeon key exists. The life fraction sets the width when
 * vida is on. It destroys itself on GameOver and moves off screen while Evolucion exists.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]

public class BarraVida : MonoBehaviour {
	[Range(0.0f,1.0f)]
	public float posicion_x = 0f;
	[Range(0.0f,1.0f)]
	public float posicion_y = 0f;
	[Range(0.0f,1.0f)]
	public float escala_x = 0f;
	[Range(0.0f,1.0f)]
	public float escala_y= 0f;
	[Range(0.0f,1.0f)]
	public float z= 0f;
	public bool vida;
	/// <summary>
	/// Selects the player as the source; when P is false, the enemy branch below runs instead.
	/// </summary>
	public bool P;
	public float VidaMaxima;
	public float vidaActual;
	/// <summary>
	/// Holds the last vidaActual divided by VidaMaxima. It is public, so it is visible in the
	/// inspector.
	/// </summary>
	public float porcentajeDeVida;

	public virtual void  Start (){
	}

	public virtual void  Update (){
		if(PlayerPrefs.HasKey("GameOver"))Destroy(this.gameObject);
		
		if (P == true){
			VidaMaxima = PlayerPrefs.GetInt("VidaTotal2");
			vidaActual = PlayerPrefs.GetInt("Vida2");
		}
		
		if (P != true) {

		// The two enemy branches are identical except for which class's VidaE decides whether the
		// enemy is still alive.
		if(PlayerPrefs.HasKey("Dungeon")){	
		VidaMaxima = PlayerPrefs.GetInt("VidaETotal");
		// The texture is shown only while the enemy has life left and the BarraE key exists.
		// Otherwise the current life is forced to 0 and the texture is disabled, so the width
		// below becomes 0.
		if(EnemigoDungeon.VidaE > 0 && PlayerPrefs.HasKey("BarraE")){
			vidaActual =PlayerPrefs.GetInt("VidaE");
			GetComponent<GUITexture>().enabled=true;
		}else{
			vidaActual = 0;
			GetComponent<GUITexture>().enabled=false;
		}
		}

		if(!PlayerPrefs.HasKey("Dungeon")){
		VidaMaxima = PlayerPrefs.GetInt("VidaETotal");
		if(Enemigo.VidaE > 0 && PlayerPrefs.HasKey("BarraE")){
			vidaActual =PlayerPrefs.GetInt("VidaE");
			GetComponent<GUITexture>().enabled=true;
		}else{
			vidaActual = 0;
			GetComponent<GUITexture>().enabled=false;
		}
		}
		}
		
		// VidaE 30 with VidaETotal 120 gives 0.25. PlayerPrefs.GetInt returns 0 for a missing key,
		// so a missing total gives a float division by zero, which yields infinity or NaN.
		porcentajeDeVida = vidaActual/ VidaMaxima;
		
		transform.position = Vector3.zero;
		Vector3 tr = transform.position;
		tr.z = z;
		transform.position = tr;
		
		// Zero position and scale make the GUITexture treat pixelInset as an absolute screen
		// rectangle.
		transform.localScale = Vector3.zero;

		if (!PlayerPrefs.HasKey("Evolucion")) {
		if(vida == true){
		// With escala_x 0.4 and porcentajeDeVida 0.25 on a 1000-pixel-wide screen, the bar is 100
		// pixels wide.
		var w=escala_x*porcentajeDeVida*Screen.width;
		GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,GetComponent<GUITexture>().pixelInset.y,w,GetComponent<GUITexture>().pixelInset.height);
		
		var h=escala_y*Screen.width;
		GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,GetComponent<GUITexture>().pixelInset.y,GetComponent<GUITexture>().pixelInset.width,h);
		
		var coordinatex=posicion_x*Screen.width;
		GetComponent<GUITexture>().pixelInset = new Rect (coordinatex,GetComponent<GUITexture>().pixelInset.y,GetComponent<GUITexture>().pixelInset.width,GetComponent<GUITexture>().pixelInset.height);

		var coordinatey=posicion_y*Screen.height;
		GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,coordinatey,GetComponent<GUITexture>().pixelInset.width,GetComponent<GUITexture>().pixelInset.height);
		}else{
		
		var w2=escala_x*Screen.width;
		GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,GetComponent<GUITexture>().pixelInset.y,w2,GetComponent<GUITexture>().pixelInset.height);
		
		var h2=escala_y*Screen.width;
		GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,GetComponent<GUITexture>().pixelInset.y,GetComponent<GUITexture>().pixelInset.width,h2);
		
		var coordinatex2=posicion_x*Screen.width;
		GetComponent<GUITexture>().pixelInset = new Rect (coordinatex2,GetComponent<GUITexture>().pixelInset.y,GetComponent<GUITexture>().pixelInset.width,GetComponent<GUITexture>().pixelInset.height);
		
		var coordinatey2=posicion_y*Screen.height;
		GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,coordinatey2,GetComponent<GUITexture>().pixelInset.width,GetComponent<GUITexture>().pixelInset.height);
		}
		}else{
			// A viewport x of 100 puts the bar well off screen.
			Vector3 posicion = transform.position;
			posicion.x = 100;
			transform.position = posicion;
		}
	}

	public virtual void  Main (){
	}
}
