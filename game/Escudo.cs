/*
 * Each frame pins this object at fixed y and z, sets its x to Obj's x scaled by the field x, and
 * clears its rotation's x, y and z components.
 */
using UnityEngine;

[System.Serializable]
public class Escudo : MonoBehaviour {

    public GameObject Obj;
    public float x;
    public float y;
    public float z;
    
    public void Update(){
    	Quaternion rot = transform.rotation;
    	rot.x = 0;
    	transform.rotation = rot;
    	rot = transform.rotation;
    	rot.y = 0;
    	transform.rotation = rot;
    	rot = transform.rotation;
    	rot.z = 0;
    	transform.rotation = rot;
    	Vector3 pos = transform.position;
    	pos.z = z;
    	transform.position = pos;
    	pos = transform.position;
    	pos.y = y;
    	transform.position = pos;
    	pos = transform.position;
    	// For example, Obj at x 4 with x set to 0.5 puts this object at x 2.
    	pos.x = Obj.transform.position.x*x;
    	transform.position = pos;
    }
}
