/*
 * Sets up one scrolling obstacle. Start gives Tubo a random colour whose red, green and blue
 * channels are each 0 or 1, copies those channels onto Tubo2 so both pipes match, sets the
 * Rigidbody2D velocity and lowers the spawn point by a random amount. Update rolls the colour
 * again whenever Tubo's channels are all 0 or all 1, and destroys the obstacle once it passes x =
 * -30.
 */
using System;
using UnityEngine;

[Serializable]
public class ObstaculosFlappy : MonoBehaviour
{
	/// <summary>
	/// Leftward drift in world units per second. It is applied once in Start, and nothing here sets
	/// it again.
	/// </summary>
	public Vector2 velocity = new Vector2(-4, 0);
	/// <summary>
	/// Maximum downward offset. Random.value in [0, 1] times 4 lowers the spawn point by 0 to 4
	/// units; for example, 0.25 gives 1 unit.
	/// </summary>
	public float range = 4;
	public GameObject Tubo;
	public GameObject Tubo2;

	void Start()
	{
		// With int arguments, Random.Range(0, 2) returns 0 or 1, so each channel is fully off or
		// fully on. Each channel needs its own read-modify-write because material.color returns a
		// Color struct copy.
		int Aleatorio = UnityEngine.Random.Range(0, 2);
		Color objectColor1 = Tubo.GetComponent<Renderer>().material.color;
		objectColor1.r = Aleatorio;
		Tubo.GetComponent<Renderer>().material.color = objectColor1;
		int Aleatorio2 = UnityEngine.Random.Range(0, 2);
		Color objectColor2 = Tubo.GetComponent<Renderer>().material.color;
		objectColor2.g = Aleatorio2;
		Tubo.GetComponent<Renderer>().material.color = objectColor2;
		int Aleatorio3 = UnityEngine.Random.Range(0, 2);
		Color objectColor3 = Tubo.GetComponent<Renderer>().material.color;
		objectColor3.b = Aleatorio3;
		Tubo.GetComponent<Renderer>().material.color = objectColor3;
		// Tubo's final channels are read back and written onto Tubo2 one at a time. Tubo2 keeps
		// its own alpha while its RGB is matched.
		float Aleatorio4 = Tubo.GetComponent<Renderer>().material.color.r;
		Color objectColor4 = Tubo2.GetComponent<Renderer>().material.color;
		objectColor4.r = Aleatorio4;
		Tubo2.GetComponent<Renderer>().material.color = objectColor4;
		float Aleatorio5 = Tubo.GetComponent<Renderer>().material.color.g;
		Color objectColor5 = Tubo2.GetComponent<Renderer>().material.color;
		objectColor5.g = Aleatorio5;
		Tubo2.GetComponent<Renderer>().material.color = objectColor5;
		float Aleatorio6 = Tubo.GetComponent<Renderer>().material.color.b;
		Color objectColor6 = Tubo2.GetComponent<Renderer>().material.color;
		objectColor6.b = Aleatorio6;
		Tubo2.GetComponent<Renderer>().material.color = objectColor6;
		GetComponent<Rigidbody2D>().velocity = velocity;
		transform.position = new Vector3(transform.position.x,
		transform.position.y - range * UnityEngine.Random.value,
		transform.position.z);
	}

	void Update()
	{
		// All channels 0 is one of the 8 possible rolls. This block repeats Start's colouring to
		// give a fresh roll and a matching Tubo2. If the roll lands on 0,0,0 again, the next frame
		// tries once more.
		if (Tubo.GetComponent<Renderer>().material.color.r == 0 && Tubo.GetComponent<Renderer>().material.color.g == 0 && Tubo.GetComponent<Renderer>().material.color.b == 0)
		{
			print("Tubo Blanco");
			int Aleatorio = UnityEngine.Random.Range(0, 2);
		Color objectColor1 = Tubo.GetComponent<Renderer>().material.color;
		objectColor1.r = Aleatorio;
		Tubo.GetComponent<Renderer>().material.color = objectColor1;
		int Aleatorio2 = UnityEngine.Random.Range(0, 2);
		Color objectColor2 = Tubo.GetComponent<Renderer>().material.color;
		objectColor2.g = Aleatorio2;
		Tubo.GetComponent<Renderer>().material.color = objectColor2;
		int Aleatorio3 = UnityEngine.Random.Range(0, 2);
		Color objectColor3 = Tubo.GetComponent<Renderer>().material.color;
		objectColor3.b = Aleatorio3;
		Tubo.GetComponent<Renderer>().material.color = objectColor3;
		float Aleatorio4 = Tubo.GetComponent<Renderer>().material.color.r;
		Color objectColor4 = Tubo2.GetComponent<Renderer>().material.color;
		objectColor4.r = Aleatorio4;
		Tubo2.GetComponent<Renderer>().material.color = objectColor4;
		float Aleatorio5 = Tubo.GetComponent<Renderer>().material.color.g;
		Color objectColor5 = Tubo2.GetComponent<Renderer>().material.color;
		objectColor5.g = Aleatorio5;
		Tubo2.GetComponent<Renderer>().material.color = objectColor5;
		float Aleatorio6 = Tubo.GetComponent<Renderer>().material.color.b;
		Color objectColor6 = Tubo2.GetComponent<Renderer>().material.color;
		objectColor6.b = Aleatorio6;
		Tubo2.GetComponent<Renderer>().material.color = objectColor6;
		}
		// Same roll again for all channels 1. With both checks in place, a pipe settles only on
		// one of the 6 mixed combinations.
		if (Tubo.GetComponent<Renderer>().material.color.r == 1 && Tubo.GetComponent<Renderer>().material.color.g == 1 && Tubo.GetComponent<Renderer>().material.color.b == 1)
		{
			print("Tubo Negro ");
			int Aleatorio = UnityEngine.Random.Range(0, 2);
		Color objectColor1 = Tubo.GetComponent<Renderer>().material.color;
		objectColor1.r = Aleatorio;
		Tubo.GetComponent<Renderer>().material.color = objectColor1;
		int Aleatorio2 = UnityEngine.Random.Range(0, 2);
		Color objectColor2 = Tubo.GetComponent<Renderer>().material.color;
		objectColor2.g = Aleatorio2;
		Tubo.GetComponent<Renderer>().material.color = objectColor2;
		int Aleatorio3 = UnityEngine.Random.Range(0, 2);
		Color objectColor3 = Tubo.GetComponent<Renderer>().material.color;
		objectColor3.b = Aleatorio3;
		Tubo.GetComponent<Renderer>().material.color = objectColor3;
		float Aleatorio4 = Tubo.GetComponent<Renderer>().material.color.r;
		Color objectColor4 = Tubo2.GetComponent<Renderer>().material.color;
		objectColor4.r = Aleatorio4;
		Tubo2.GetComponent<Renderer>().material.color = objectColor4;
		float Aleatorio5 = Tubo.GetComponent<Renderer>().material.color.g;
		Color objectColor5 = Tubo2.GetComponent<Renderer>().material.color;
		objectColor5.g = Aleatorio5;
		Tubo2.GetComponent<Renderer>().material.color = objectColor5;
		float Aleatorio6 = Tubo.GetComponent<Renderer>().material.color.b;
		Color objectColor6 = Tubo2.GetComponent<Renderer>().material.color;
		objectColor6.b = Aleatorio6;
		Tubo2.GetComponent<Renderer>().material.color = objectColor6;
		}
		
		// The negated test is true for any x below -30. For example, x = -30.5 destroys the
		// obstacle while x = -30 keeps it.
		if(!(transform.position.x>=-30)) Destroy(gameObject);
	}
}
