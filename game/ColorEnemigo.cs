/*
 * Half a second after start, tints this renderer's material with the other fighter's color from
 * PlayerArena, chosen by the Status preference.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ColorEnemigo : MonoBehaviour
{
	private float unor;
	private float unog;
	private float unob;
	private float dosr;
	private float dosg;
	private float dosb;
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.5f);
		// Each stored channel is divided by 100 before it is written as a color component.
		unor = PlayerArena.unoR / 100;
		unog = PlayerArena.unoG / 100;
		unob = PlayerArena.unoB / 100;
		dosr = PlayerArena.dosR / 100;
		dosg = PlayerArena.dosG / 100;
		dosb = PlayerArena.dosB / 100;
		// Status 1 takes the dos colors and Status 2 the uno colors. Any other Status leaves the
		// material as it is.
		if (PlayerPrefs.GetInt("Status") == 1)
		{
			// material.color returns a copy, so each channel is set on a copy and written back,
			// and alpha is kept.
			Color color = GetComponent<Renderer>().material.color;
			color.r = dosr;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.g = dosg;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.b = dosb;
			GetComponent<Renderer>().material.color = color;
		}
		if (PlayerPrefs.GetInt("Status") == 2)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.r = unor;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.g = unog;
			GetComponent<Renderer>().material.color = color;
			color = GetComponent<Renderer>().material.color;
			color.b = unob;
			GetComponent<Renderer>().material.color = color;
		}
	}
}
