/*
 * Loads and shows the interstitial ad for Anuncio, on the same object. interstitial is null while
 * no ad is loaded.
 */
using System;
using UnityEngine;
using Ads;

[Serializable]
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	[NonSerialized]
	public static InterstitialAd interstitial;

	public void Cargar()
	{
		interstitial = new InterstitialAd();
		interstitial.Load();
	}

	public void Mostrar()
	{
		interstitial.Show();
		interstitial = null;
	}
}
