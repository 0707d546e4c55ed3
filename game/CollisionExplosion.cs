/*
 * On start, explodes the attached FracturedObject at this object's position, passing 1000.
 */
using UnityEngine;
public class CollisionExplosion : MonoBehaviour
{
	public CollisionExplosion ()
	{
	}

	void Start ()
	{
		FracturedObject fracturedObject = gameObject.GetComponent<FracturedObject>();
		fracturedObject.Explode(transform.position,1000);
	}

	void Update ()
	{
	}
}
