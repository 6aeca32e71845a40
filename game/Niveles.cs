/*
 * A level island that takes its level number from its object name and sits at the strip offset
 * plus that number, so the island at x = 0 is the current one. Each level's remaining enemy count
 * is saved under the level number, and a "<level>E" key marks the level finished. A level stays
 * blacked out and marked Prohibido until the previous level's key exists.
 */
using UnityEngine;

public class Niveles : MonoBehaviour {
	public int monstruos;
	static public int E;
	
	public GUIText Texto;

	public GameObject Entrar;
	public GameObject Terminado;
	public GameObject Prohibido;
	public GameObject miniIsla;
	public GameObject Isla;
	public GameObject Islas;
	public bool Activo;
	public int nivel;
	 int nivelAnterior;
	 string nombre = "";
	float r;
	float g;
	float b;
	public string necesario ="";
	public int numero;
	// Use this for initialization
	void Start () {
		r = miniIsla.GetComponent<GUITexture>().color.r;
		g = miniIsla.GetComponent<GUITexture>().color.g;
		b = miniIsla.GetComponent<GUITexture>().color.b;
		// Gives level 1 a prerequisite key for level 0, so it is always unlocked.
		PlayerPrefs.SetInt("0E",0);
		Activo = false;
		nombre = gameObject.name;
			// Drops six leading characters and one trailing one, so a name like "xxxxxx12x" yields
			// 12. Any other shape makes the parse throw.
			nombre = nombre.Remove(0,6);
			nombre = nombre.Substring(0,nombre.Length-1);
			gameObject.name = nombre;
			nivel = System.Int32.Parse(nombre);
			Vector3 pos = transform.position;
			pos.x = nivel;
			transform.position = pos;
		// Multiples of 5 up to 100 are boss levels with one enemy. Other levels get 2 + level
		// enemies, so level 7 gets 9.
		if(nivel == 5||nivel==10||nivel==15||nivel ==20||nivel==25||nivel==30||nivel==35||nivel==40||nivel==45||nivel==50||nivel==55||nivel==60||nivel==65||nivel==70||nivel==75||nivel==80||nivel==85||nivel==90||nivel==95||nivel==100){
				monstruos =1;
				}
			else{
			monstruos =2+nivel;
				}
			nivelAnterior = nivel -1;
			// A saved count replaces the default.
			if(PlayerPrefs.HasKey(""+nivel)){
				monstruos = PlayerPrefs.GetInt(""+nivel);
			}
	}
	public void Empezar(){
	
		E = monstruos;
		if(nivel == 5||nivel==10||nivel==15||nivel ==20||nivel==25||nivel==30||nivel==35||nivel==40||nivel==45||nivel==50||nivel==55||nivel==60||nivel==65||nivel==70||nivel==75||nivel==80||nivel==85||nivel==90||nivel==95||nivel==100){
			print("se pone Boss");
				PlayerPrefs.SetInt("Boss",0);
			}
			else{
				print("se quita Boss");
				PlayerPrefs.DeleteKey("Boss");
			}
		if(monstruos>0){
			Terminado.SetActive(false);
			// Entrar appears only when the previous level is finished.
			if(PlayerPrefs.HasKey(""+nivelAnterior+"E")){
				Entrar.SetActive(true);
			}
		}
		if(monstruos==0){
			Terminado.SetActive(true);
			Entrar.SetActive(false);
		}
		Activo = true;

	}


	// Update is called once per frame
	void Update () {
		// Stores the level currently at x = 0. For example, a strip at -3 gives 3.
		PlayerPrefs.SetInt("lvlE",(int)(-Islas.transform.position.x));
		Vector3 pos = transform.position;
		pos.x = Islas.transform.position.x +nivel;
		transform.position = pos;
		necesario = nivel+"E";
		if(!PlayerPrefs.HasKey(nivelAnterior+"E")){
			Color miniColor = miniIsla.GetComponent<GUITexture>().color;
			miniColor.r = 0;
			miniColor.g= 0;
			miniColor.b = 0;
			miniIsla.GetComponent<GUITexture>().color = miniColor;
			Color islaColor = Isla.GetComponent<GUITexture>().color;
			islaColor.r = 0;
			islaColor.g= 0;
			islaColor.b = 0;
			Isla.GetComponent<GUITexture>().color = islaColor;
			Entrar.SetActive(false);
			Prohibido.SetActive(true);
		}
		if(PlayerPrefs.HasKey(nivelAnterior+"E")){
			Prohibido.SetActive(false);
			Color miniColor = miniIsla.GetComponent<GUITexture>().color;
			miniColor.r = r;
			miniColor.g= g;	
			miniColor.b = b;	
			miniIsla.GetComponent<GUITexture>().color = miniColor;
			Color islaColor = Isla.GetComponent<GUITexture>().color;
			islaColor.r = r;
			islaColor.g= g;
			islaColor.b = b;
			Isla.GetComponent<GUITexture>().color = islaColor;
		}
		// Exact comparison works because the strip and nivel move in whole units.
		if(transform.position.x==0){
			// Activo limits Empezar to once per arrival, and moving away resets it.
			if(Activo==false){
				print("funcion Empezar");
				Empezar();
			}
		}
		if(transform.position.x!=0){
			Activo = false;
			Texto.text = "";
		}
		if(Activo==true){
			E = monstruos;
			PlayerPrefs.SetInt(""+nivel,monstruos);
			if(monstruos<=0){
				// Completion is recorded once and sets NivelTerminado, which widens the scroll
				// limit.
				if(!PlayerPrefs.HasKey(nivel+"E")){
					PlayerPrefs.SetInt(nivel+"E",0);
					PlayerPrefs.SetInt("NivelTerminado",nivel);
					Entrar.SetActive(false);
					Texto.text = "";
				}
			}
			else{
				if(PlayerPrefs.HasKey("Boss")){
				Texto.text = "Island #"+nivel +"\n"+"BOSS";
				}else
				Texto.text = "Island #"+nivel +"\n"+"Enemies x "+monstruos;
				}
			
		
		
		}
		if(Input.GetKeyDown("r")){
			if(monstruos>0){
				monstruos -=1;
				}
			if(monstruos<=0){
				monstruos = 0;
			}
			
		}
	
	}
	/// <summary>
	/// Lowers the remaining enemies, clamped at zero. The saved count and E pick up the change on
	/// the next Update while the island is active.
	/// </summary>
	public void Restar(){
		if(monstruos>0){
				monstruos -=1;
				
			}
			
			if(monstruos<=0)
			{
				monstruos = 0;
			}
		
	}
}
