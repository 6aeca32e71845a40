/*
 * A settings toggle on a GUITexture. When a touch begins over it, it plays the button sound, sets
 * the key named in PonerPrefs to 0, deletes the key named in QuitarPrefs, shows Activar and hides
 * DesActivar.
 */
using System;
using UnityEngine;

[Serializable]
public class BotonMenuAjustes : MonoBehaviour
{
	public string PonerPrefs;

	public string QuitarPrefs;

	public GameObject Activar;

	public GameObject DesActivar;

	public BotonMenuAjustes()
	{
		PonerPrefs = string.Empty;
		QuitarPrefs = string.Empty;
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			int i = 0;
			while (i < Input.touchCount)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(touch.position))
				{
					GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
					// Other scripts test these flags with HasKey, so presence is what matters and
					// the stored 0 is arbitrary.
					PlayerPrefs.SetInt(PonerPrefs, 0);
					PlayerPrefs.DeleteKey(QuitarPrefs);
					Activar.SetActive(true);
					DesActivar.SetActive(false);
				}
				i++;
			}
		}
	}

	public virtual void Main()
	{
	}
}
