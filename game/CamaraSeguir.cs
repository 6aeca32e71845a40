/*
 * Each frame, copies the target's x and/or y onto this object, as the Horizontal and Vertical
 * flags select, leaving the other axes unchanged.
 */
using UnityEngine;
using System;

[Serializable]
public class CamaraSeguir: MonoBehaviour{

	public GameObject Target;
	public bool Vertical;
	public bool Horizontal;

	public void Update () {
	
		if(Horizontal == true)transform.position = new Vector3 (Target.transform.position.x, transform.position.y, transform.position.z);
		if(Vertical == true)transform.position = new Vector3 (transform.position.x, Target.transform.position.y, transform.position.z);
	}
}
