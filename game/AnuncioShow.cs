/*
 * Each touch that begins on this object's GUITexture rolls Random.Range(1, 101), giving 1 to 100.
 * Rolls of 50 or more, which is 51 of the 100 values, set Anuncio.contar.
 */
using System;
using UnityEngine;

[Serializable]
public class AnuncioShow : MonoBehaviour
{
	public virtual void Update()
	{
		if(Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = UnityEngine.Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && this.GetComponent<GUITexture>().HitTest(touch.position))
				{
					int random = UnityEngine.Random.Range(1, 101);
					if(random >= 50)
					{
						print(random);
						Anuncio.contar = true;
					}
				}
			}
		}
	}
}
