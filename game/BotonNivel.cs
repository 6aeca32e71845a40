/*
 * A 3D-object button driven by mouse or primary click instead of touch. Each frame it casts a ray
 * from the main camera through the mouse position against this object's collider alone, up to 100
 * units. It plays the sound and loads Nivel, "Scena" by default, only when the ray hits and Fire1
 * went down this frame.
 */
using System;
using UnityEngine;

[Serializable]
public class BotonNivel : MonoBehaviour
{
	public string Nivel;

	public BotonNivel()
	{
		Nivel = "Scena";
	}

	public virtual void Update()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo = default(RaycastHit);
		if (GetComponent<Collider>().Raycast(ray, out hitInfo, 100) && Input.GetButtonDown("Fire1"))
		{
			GameObject.Find("SONIDOS").GetComponent<Sonidos>().boton();
			Application.LoadLevel(Nivel);
		}
		// Editor-only visual aid. On a miss, hitInfo keeps its default, so the line ends at the
		// world origin.
		Debug.DrawLine(ray.origin, hitInfo.point);
	}

	public virtual void Main()
	{
	}
}
