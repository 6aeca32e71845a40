using UnityEngine;

[System.Serializable]
public class Escudo : MonoBehaviour {

    public GameObject Obj;
    public float x;
    public float y;
    public float z;
    
    public void Update(){
    	var act = 0;
    	Quaternion rot = transform.rotation;
    	rot.x = act;
    	transform.rotation = rot;
    	var act2 = 0;
    	rot = transform.rotation;
    	rot.y = act2;
    	transform.rotation = rot;
    	var act3 = 0;
    	rot = transform.rotation;
    	rot.z = act3;
    	transform.rotation = rot;
    	Vector3 pos = transform.position;
    	pos.z = z;
    	transform.position = pos;
    	pos = transform.position;
    	pos.y = y;
    	transform.position = pos;
    	pos = transform.position;
    	pos.x = Obj.transform.position.x*x;
    	transform.position = pos;
    }
}
