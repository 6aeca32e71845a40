/*
 * Scrolls the background: while enabled, moves its renderer's texture offset sideways.
 */
using UnityEngine;

[System.Serializable]
public class ScrollUV : MonoBehaviour
{
	public float speed = 0.5f;

	void Update()
	{
		Material material = GetComponent<Renderer>().material;
		Vector2 offset = material.mainTextureOffset;
		offset.x = (offset.x + speed * Time.deltaTime) % 1;
		material.mainTextureOffset = offset;
	}
}
