/*
 * One story slide. It fades in by raising its GUITexture alpha each frame and turns on Siguiente
 * once tiempoSiguiente seconds have passed. After tiempo seconds it also shows extra, but only if
 * otro is set.
 */
using UnityEngine;
using System.Collections;


    
[System.Serializable]
public class Historia : MonoBehaviour
{
	public float tiempo;
	
	public GameObject Siguiente;
	
	public float tiempoSiguiente;
	
	private float counter;
	public GameObject extra;
	
	public bool otro;
	
	public IEnumerator  Start (){
		yield return new WaitForSeconds(tiempo);
		if (otro == true)
			extra.SetActive(true);
	}
	
	// Update is called once per frame
	public void  Update (){
		
		counter += Time.deltaTime;
		
		
		
		if (counter > tiempoSiguiente)
				Siguiente.SetActive(true);
		
		Color color = GetComponent<GUITexture>().color;
		// The step is per frame, so the fade speed depends on frame rate: from 0, full alpha takes
		// 100 frames.
		color.a += 0.01f;
		GetComponent<GUITexture>().color = color;
	}
}
