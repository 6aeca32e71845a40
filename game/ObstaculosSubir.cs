/*
 * On Start, places the obstacle at x = -8 or x = 0 with even odds, keeping y and z. Update
 * destroys it once x drops below -30.
 */
using System;
using UnityEngine;

[Serializable]
public class ObstaculosSubir : MonoBehaviour
{
	public Vector2 velocity = new Vector2(-4, 0);
	public float range = 4;
	public float x;

	void Start()
	{
		x = UnityEngine.Random.Range(0, 2);
		if(x==0) x=-8;
		if(x==1) x=0;
		transform.position = new Vector3(x,transform.position.y,transform.position.z);
	}

	void Update()
	{
		if(!(transform.position.x>=-30)) Destroy(gameObject);
	}
}
