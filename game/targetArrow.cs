/*
 * Spins the object 2 degrees about local z each frame and bobs it between local heights 2 and 4 at
 * speed units per second.
 */
using System;
using UnityEngine;

[System.Serializable]
public class targetArrow : MonoBehaviour
{
	public int speed = 5;

	int dir = 1;

	public virtual void Start()
	{
		dir = 1;
	}

	public virtual void Update()
	{
		this.transform.Rotate(0f, 0f, 2f);
		float temp = ((this.transform.localPosition.y) + (dir * speed * Time.deltaTime));
		Vector3 temp_vec = this.transform.localPosition;
		temp_vec.y = temp;
		this.transform.localPosition = temp_vec;
		if (dir > 0)
		{
			// Overshoot snaps back to the limit before reversing, e.g. y 3.95 plus 0.1 becomes 4.
			if (this.transform.localPosition.y >= 4)
			{
				dir = -1;
				Vector3 temp_vec1 = this.transform.localPosition;
				temp_vec1.y = 4;
				this.transform.localPosition = temp_vec1;
			}
		}
		else if (this.transform.localPosition.y <= 2)
		{
			dir = 1;
			Vector3 temp_vec2 = this.transform.localPosition;
			temp_vec2.y = 2;
			this.transform.localPosition = temp_vec2;
		}
	}

	public virtual void Main()
	{
	}
}
