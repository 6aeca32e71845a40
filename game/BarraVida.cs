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
	public bool P;
	public float VidaMaxima;
	public float vidaActual;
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

		if(PlayerPrefs.HasKey("Dungeon")){	
		VidaMaxima = PlayerPrefs.GetInt("VidaETotal");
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
		
		porcentajeDeVida = vidaActual/ VidaMaxima;
		
		transform.position = this.transform.position = Vector3.zero;
		float z;
		Vector3 tr = transform.position;
		tr.z = z=(float)this.z;
		transform.position = tr;
		
		transform.localScale = Vector3.zero;

		if (!PlayerPrefs.HasKey("Evolucion")) {
		if(vida == true){
		var w=escala_x*porcentajeDeVida*Screen.width;
		var rect=GetComponent<GUITexture>().pixelInset= this.GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,GetComponent<GUITexture>().pixelInset.y,w,GetComponent<GUITexture>().pixelInset.height);
		
		var h=escala_y*Screen.width;
		var rect2=GetComponent<GUITexture>().pixelInset= GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,GetComponent<GUITexture>().pixelInset.y,GetComponent<GUITexture>().pixelInset.width,h);
		
		var coordinatex=posicion_x*Screen.width;
		var rect3=GetComponent<GUITexture>().pixelInset= GetComponent<GUITexture>().pixelInset = new Rect (coordinatex,GetComponent<GUITexture>().pixelInset.y,GetComponent<GUITexture>().pixelInset.width,GetComponent<GUITexture>().pixelInset.height);

		var coordinatey=posicion_y*Screen.height;
		var rect4=GetComponent<GUITexture>().pixelInset= GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,coordinatey,GetComponent<GUITexture>().pixelInset.width,GetComponent<GUITexture>().pixelInset.height);
		}else{
		
		var w2=escala_x*Screen.width;
		var rect5=GetComponent<GUITexture>().pixelInset= this.GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,GetComponent<GUITexture>().pixelInset.y,w2,GetComponent<GUITexture>().pixelInset.height);
		
		var h2=escala_y*Screen.width;
		var rect6=GetComponent<GUITexture>().pixelInset= GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,GetComponent<GUITexture>().pixelInset.y,GetComponent<GUITexture>().pixelInset.width,h2);
		
		var coordinatex2=posicion_x*Screen.width;
		var rect7=GetComponent<GUITexture>().pixelInset= GetComponent<GUITexture>().pixelInset = new Rect (coordinatex2,GetComponent<GUITexture>().pixelInset.y,GetComponent<GUITexture>().pixelInset.width,GetComponent<GUITexture>().pixelInset.height);
		
		var coordinatey2=posicion_y*Screen.height;
		var rect8=GetComponent<GUITexture>().pixelInset= GetComponent<GUITexture>().pixelInset = new Rect (GetComponent<GUITexture>().pixelInset.x,coordinatey2,GetComponent<GUITexture>().pixelInset.width,GetComponent<GUITexture>().pixelInset.height);
		}
		}else{
			var coordinatex99=100;
			var coordinatex100=transform.position;
			float coordinatex98;
			coordinatex100.x = coordinatex98=coordinatex99;
			transform.position = coordinatex100;
		}
	}

	public virtual void  Main (){
	}
}
