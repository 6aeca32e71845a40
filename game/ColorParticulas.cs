/*
 * Each frame, turns this particle system on or off and colors it by the element of this player's
 * fighter or the enemy's, depending on the Player and Enemigo flags.
 */
using System;
using UnityEngine;

[Serializable]
public class ColorParticulas : MonoBehaviour
{
	public int ele;
	public int ele2;
	public bool Player;
	public bool Enemigo;
	public virtual void Update()
	{
		// Status 1 makes this player uno and Status 2 makes it dos. ele holds this side's element
		// and ele2 the other side's. With any other Status, both keep their last values.
		if (PlayerPrefs.GetInt("Status") == 1)
		{
			ele = PlayerArena.imbuno;
			ele2 = PlayerArena.imbdos;
		}
		if (PlayerPrefs.GetInt("Status") == 2)
		{
			ele = PlayerArena.imbdos;
			ele2 = PlayerArena.imbuno;
		}
		if (Player)
		{
			// 0 stops emission and any positive value starts it. Values 1 to 4 set red, light
			// blue, yellow and green. Values above 4 emit with the previous color kept.
			if (ele == 0)
			{
				GetComponent<ParticleSystem>().enableEmission = false;
			}
			if (ele > 0)
			{
				GetComponent<ParticleSystem>().enableEmission = true;
			}
			if (ele == 1)
			{
				GetComponent<ParticleSystem>().startColor = new Color(1, 0, 0);
			}
			if (ele == 2)
			{
				GetComponent<ParticleSystem>().startColor = new Color(0, 0.5f, 1);
			}
			if (ele == 3)
			{
				GetComponent<ParticleSystem>().startColor = new Color(1, 1, 0);
			}
			if (ele == 4)
			{
				GetComponent<ParticleSystem>().startColor = new Color(0, 1, 0);
			}
		}
		if (Enemigo)
		{
			// The same mapping as above, applied to the other side's element.
			if (ele2 == 0)
			{
				GetComponent<ParticleSystem>().enableEmission = false;
			}
			if (ele2 > 0)
			{
				GetComponent<ParticleSystem>().enableEmission = true;
			}
			if (ele2 == 1)
			{
				GetComponent<ParticleSystem>().startColor = new Color(1, 0, 0);
			}
			if (ele2 == 2)
			{
				GetComponent<ParticleSystem>().startColor = new Color(0, 0.5f, 1);
			}
			if (ele2 == 3)
			{
				GetComponent<ParticleSystem>().startColor = new Color(1, 1, 0);
			}
			if (ele2 == 4)
			{
				GetComponent<ParticleSystem>().startColor = new Color(0, 1, 0);
			}
		}
	}
}
