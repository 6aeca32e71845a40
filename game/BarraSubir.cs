using UnityEngine;

[ExecuteInEditMode()]
public class BarraSubir : MonoBehaviour {
	//posicion
	[Range(0f,1f)]
	public float posicion_x;
	[Range(0f,1f)]
	public float posicion_y;
	
	//escalado
	[Range(0f,1f)]
	public float escala_x;
	[Range(0f,1f)]
	public float escala_y;
	
	//layer depth
	[Range(0f,1f)]
	public float z;
	
	//el tipo de dato de los numeritos
	public bool vida;
	public float VidaMaxima;
	public float vidaActual;
	public float vidaAct;
	public float porcentajeDeVida;

	// Use this for initialization
	void Start () {
		vidaAct = 0;
	}
	
	// Update is called once per frame
	void Update () {
		//variables
		VidaMaxima = 400;
		vidaAct = PlayerSalto.Salto;
		if (vidaAct < VidaMaxima)
			vidaActual = PlayerSalto.Salto;
		if (vidaAct >= VidaMaxima)
			vidaActual = VidaMaxima;
		porcentajeDeVida = vidaActual / VidaMaxima;
		
		//si el tipo de dato es HP
		if (vida == true) {
			
			//escalado de la barra
			float largo = escala_x * porcentajeDeVida * Screen.width;
			Rect Rwidth = GetComponent<GUITexture>().pixelInset;
			Rwidth.width = largo;
			GetComponent<GUITexture>().pixelInset = Rwidth;
			
			float alto = escala_y * Screen.width;
			Rect Rheight = GetComponent<GUITexture>().pixelInset;
			Rheight.height = alto;
			GetComponent<GUITexture>().pixelInset = Rheight;
			
			//posicion x
			float posx = posicion_x * Screen.width;
			Rect Rx = GetComponent<GUITexture>().pixelInset;
			Rx.x = posx;
			GetComponent<GUITexture>().pixelInset = Rx;
			
			//posicion y
			float posy = posicion_y * Screen.height;
			Rect Ry = GetComponent<GUITexture>().pixelInset;
			Ry.y = posy;
			GetComponent<GUITexture>().pixelInset = Ry;
		}
		
		//si el tipo de dato no es HP
		if (vida == false) {
			
			//escalado
			float largo2 = escala_x * Screen.width;
			Rect RwidthExp = GetComponent<GUITexture>().pixelInset;
			RwidthExp.width = largo2;
			GetComponent<GUITexture>().pixelInset = RwidthExp;
			
			float alto2 = escala_y * Screen.width;//no se ha cambiado height por height
			Rect RheightExp = GetComponent<GUITexture>().pixelInset;
			RheightExp.height = alto2;
			GetComponent<GUITexture>().pixelInset = RheightExp;
			
			//posicion x
			float posx = posicion_x * Screen.width;
			Rect Rx = GetComponent<GUITexture>().pixelInset;
			Rx.x = posx;
			GetComponent<GUITexture>().pixelInset = Rx;
			
			//posicion y
			float posy = posicion_y * Screen.height;
			Rect Ry = GetComponent<GUITexture>().pixelInset;
			Ry.y = posy;
			GetComponent<GUITexture>().pixelInset = Ry;
		}
		
	}
}
