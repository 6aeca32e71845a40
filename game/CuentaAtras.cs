using UnityEngine;

[System.Serializable]
public class CuentaAtras : MonoBehaviour
{
	///Variables
	public bool Result1;//Solo si es el primer nivel o el segundo
	public bool Result2;//Solo si es otro nivel q no sea el 1º ni el 2º ni la casa
	
	///Inicio
	public CuentaAtras()
	{
		Result1=true;
	}
	
	///Primera funcion
	////////////////////////////CUENTA ATRÁS//////////////////////////
	public virtual void Update ()
	{
		
		if(Result2)
		{
			GetComponent<GUIText>().text=Tiempo.result2;
		}
		if(Result1)
		{
			// guardamos los segundos en la variable guiText
			GetComponent<GUIText>().text=Tiempo.result;
			if(PlayerPrefs.GetInt("Level")>0){Object.Destroy(gameObject);}
		}
		
	}
	////////////////////////////CUENTA ATRÁS//////////////////////////
}
