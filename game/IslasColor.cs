/*
 * Tints this object's GUITexture every frame from the machine's local clock hour, or holds a fixed
 * dim gray while a Regen key exists in PlayerPrefs. Each channel is set by reading the color,
 * changing one component and writing it back, because Color is a struct. The alpha channel is
 * never touched.
 */
using UnityEngine;
using System;

[System.Serializable]
public class IslasColor : MonoBehaviour {
	public int hora; //permite cambiar luminosidad del mapa dependiendo de la hora de la partida

	public void  Update (){
		// Read every frame, so the tint follows the real wall clock during play.
		hora=System.DateTime.Now.Hour;


		// Only the key's presence matters; its stored value is never read, and it overrides every
		// hour band.
		if(PlayerPrefs.HasKey("Regen")){
			float r= 0.25f;
			Color cr= GetComponent<GUITexture>().color; 
			cr.r=r;
			GetComponent<GUITexture>().color=cr;
			float g= 0.25f;
			Color cg= GetComponent<GUITexture>().color; 
			cg.g=g;
			GetComponent<GUITexture>().color=cg;
			float b= 0.25f;
			Color cb= GetComponent<GUITexture>().color; 
			cb.b=b;
			GetComponent<GUITexture>().color=cb;
		}else{
			// The five bands cover hours 0 to 23 with no overlap: 7–8, 9–19, 20 only, 21–23 and
			// 0–6. For hora 20 only the tarde branch matches.
			if (hora>6 && hora<=8) { //amanecer
				float r= 0.35f;
				Color cr= GetComponent<GUITexture>().color; 
				cr.r=r;
				GetComponent<GUITexture>().color=cr;
				float g= 0.25f;
				Color cg= GetComponent<GUITexture>().color; 
				cg.g=g;
				GetComponent<GUITexture>().color=cg;
				float b= 0.12f;
				Color cb= GetComponent<GUITexture>().color; 
				cb.b=b;
				GetComponent<GUITexture>().color=cb;
			}
			if (hora>8 && hora<=19) { //dia

				float r= 0.50f;
				Color cr= GetComponent<GUITexture>().color; 
				cr.r=r;
				GetComponent<GUITexture>().color=cr;
				float g= 0.50f;
				Color cg= GetComponent<GUITexture>().color; 
				cg.g=g;
				GetComponent<GUITexture>().color=cg;
				float b= 0.50f;
				Color cb= GetComponent<GUITexture>().color; 
				cb.b=b;
				GetComponent<GUITexture>().color=cb;
			}
			if (hora>19 && hora<21) { //tarde

				float r= 0.35f;
				Color cr= GetComponent<GUITexture>().color; 
				cr.r=r;
				GetComponent<GUITexture>().color=cr;
				float g= 0.25f;
				Color cg= GetComponent<GUITexture>().color; 
				cg.g=g;
				GetComponent<GUITexture>().color=cg;
				float b= 0.25f;
				Color cb= GetComponent<GUITexture>().color; 
				cb.b=b;
				GetComponent<GUITexture>().color=cb;
			}
			// Night and the pre-dawn band below use the same 0.25 gray as the Regen override.
			if (hora>=21) { // noche
				float r= 0.25f;
				Color cr= GetComponent<GUITexture>().color; 
				cr.r=r;
				GetComponent<GUITexture>().color=cr;
				float g= 0.25f;
				Color cg= GetComponent<GUITexture>().color; 
				cg.g=g;
				GetComponent<GUITexture>().color=cg;
				float b= 0.25f;
				Color cb= GetComponent<GUITexture>().color; 
				cb.b=b;
				GetComponent<GUITexture>().color=cb;
			}
			if (hora<=6) { //madrugada
				float r= 0.25f;
				Color cr= GetComponent<GUITexture>().color; 
				cr.r=r;
				GetComponent<GUITexture>().color=cr;
				float g= 0.25f;
				Color cg= GetComponent<GUITexture>().color; 
				cg.g=g;
				GetComponent<GUITexture>().color=cg;
				float b= 0.25f;
				Color cb= GetComponent<GUITexture>().color; 
				cb.b=b;
				GetComponent<GUITexture>().color=cb;
			}
		}

	}
}
