// Stand-in for the fracturing library's FracturedObject: its pieces are its child objects; on
// Explode they leave it and are pushed away from the position.
using UnityEngine;

public class FracturedObject : MonoBehaviour
{
	public void Explode(Vector3 position, float force)
	{
		foreach (Transform piece in GetComponentsInChildren(typeof(Transform)))
		{
			if (piece == transform) continue;
			piece.parent = null;
			var body = piece.GetComponent<Rigidbody>();
			if (body != null) body.AddForce((piece.position - position).normalized * force);
		}
	}
}
