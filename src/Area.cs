/*
 * Gives a random point in a box of the given size centred on the object: a size of (1, 1, 1) gives
 * offsets from -0.5 to 0.5 on each axis.
 */
using UnityEngine;

public class Area : MonoBehaviour {
	public Vector3 size = new Vector3(1, 1, 1);

	public Vector3 GetRandomPositionFromArea() {
		return transform.position + new Vector3(Random.Range(-size.x, size.x), Random.Range(-size.y, size.y), Random.Range(-size.z, size.z)) * 0.5f;
	}
}
