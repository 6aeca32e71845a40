/*
 * Sizes and places a GUITexture health bar each frame from fractions of the screen size. Update
 * picks a maximum and current value from one of two PlayerArena slots, chosen by the P flag and
 * the "Status" preference. It hides the texture when the value is low, and then writes the pixel
 * inset. With vida set, the width shrinks with the remaining fraction; otherwise the bar has a
 * fixed width. ExecuteInEditMode also runs Update in the editor, so inspector changes show at
 * once.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class BarraVidaArena : MonoBehaviour {

	/// <summary>
	/// Position and scale fields are fractions of the screen, so 0.5 means half the screen width or
	/// height in pixels.
	/// </summary>
	[Range(0f, 1f)]
	public float posicion_x;
	[Range(0f, 1f)]
	public float posicion_y;
	[Range(0f, 1f)]
	public float escala_x;
	[Range(0f, 1f)]
	public float escala_y;
	[Range(0f, 1f)]
	public float z;
	/// <summary>
	/// When true, the width follows porcentajeDeVida; when false, the texture keeps the full
	/// escala_x width.
	/// </summary>
	public bool vida;
	public bool P;

	public float VidaMaxima;
	public float vidaActual;

	public float porcentajeDeVida;
	
	public virtual void  Start () {
		
	}
	
	public virtual void  Update () {

		// P true reads the slot that matches Status (1 gives the uno values, 2 the dos values),
		// and P false reads the other slot. Any other Status leaves the values from the previous
		// frame.
		if(P == true){ //true
			if(PlayerPrefs.GetInt("Status") == 1){
			VidaMaxima = PlayerArena.vidatotaluno;
			vidaActual = PlayerArena.vidauno;
			}
			if(PlayerPrefs.GetInt("Status") == 2){
			VidaMaxima = PlayerArena.vidatotaldos;
			vidaActual = PlayerArena.vidados;
			}
		}
		else{
			if(PlayerPrefs.GetInt("Status") == 1){
			VidaMaxima = PlayerArena.vidatotaldos;
			vidaActual = PlayerArena.vidados;
			}
			if(PlayerPrefs.GetInt("Status") == 2){
			VidaMaxima = PlayerArena.vidatotaluno;
			vidaActual = PlayerArena.vidauno;
			}
		}

		// The texture is hidden once the current value drops to 1 or below, not only at zero.
		if(vidaActual <= 1) GetComponent<GUITexture>(). enabled = false;
		else 	GetComponent<GUITexture>(). enabled = true;

		// For example, 30 of 120 gives 0.25, which later scales the bar width.
		porcentajeDeVida = vidaActual/VidaMaxima ;

		// X and y are zeroed and only the z field is kept, which sets draw order among GUI
		// textures. Zero local scale makes the GUITexture size come only from pixelInset in
		// pixels.
		transform.position = Vector3.zero;
		var new_position_for_transform = transform.position;
		new_position_for_transform.z = this.z;
		transform.position = new_position_for_transform;
		transform.localScale = Vector3.zero;

		if(vida == true){
			// Rect is a struct, so each field is changed on a copy and the copy is assigned back
			// to pixelInset.
			var pixelInsetNew = GetComponent<GUITexture>().pixelInset ;
			// Example: escala_x 0.5, fraction 0.4 and a 1000 pixel wide screen give a width of 200
			// pixels.
			pixelInsetNew.width = escala_x * porcentajeDeVida * Screen.width;
			GetComponent<GUITexture>().pixelInset = pixelInsetNew ;
			var pixelInsetNew3 = GetComponent<GUITexture>().pixelInset ;
			// Height is scaled by the screen width, the same as width and x, while y below uses
			// the screen height.
			pixelInsetNew3.height = escala_y  * Screen.width;
			GetComponent<GUITexture>().pixelInset = pixelInsetNew3 ;
			var pixelInsetNew2 = GetComponent<GUITexture>().pixelInset ;
			pixelInsetNew2.x = posicion_x * Screen.width;
			GetComponent<GUITexture>().pixelInset = pixelInsetNew2 ;
			var pixelInsetNew4 = GetComponent<GUITexture>().pixelInset ;
			pixelInsetNew4.y = posicion_y * Screen.height;
			GetComponent<GUITexture>().pixelInset = pixelInsetNew4 ;
		}
		else{
			var pixelInsetNew10 = GetComponent<GUITexture>().pixelInset ;
			pixelInsetNew10.width = escala_x * Screen.width;
			GetComponent<GUITexture>().pixelInset = pixelInsetNew10 ;
			var pixelInsetNew30 = GetComponent<GUITexture>().pixelInset ;
			pixelInsetNew30.height = escala_y  * Screen.width;
			GetComponent<GUITexture>().pixelInset = pixelInsetNew30 ;
			var pixelInsetNew20 = GetComponent<GUITexture>().pixelInset ;
			pixelInsetNew20.x = posicion_x * Screen.width;
			GetComponent<GUITexture>().pixelInset = pixelInsetNew20 ;
			var pixelInsetNew40 = GetComponent<GUITexture>().pixelInset ;
			pixelInsetNew40.y = posicion_y * Screen.height;
			GetComponent<GUITexture>().pixelInset = pixelInsetNew40 ;
		}

	}
	
	public virtual void  Main () {
	}
	
}
