/*
 * Spins an object about its Y axis and bobs it up and down, both by fixed amounts per frame, so
 * the speed follows the frame rate.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ItemAnimation : MonoBehaviour
{
	public float PosSpeed;

	public float Range;

	private float posY;

	private int moveDirection;

	public float AngSpeed;

	public ItemAnimation()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (this.AngSpeed != 0f)
		{
			float angleY = this.transform.eulerAngles.y + this.AngSpeed;
			Vector3 eulerAngles = this.transform.eulerAngles;
			eulerAngles.y = angleY;
			this.transform.eulerAngles = eulerAngles;
		}
		// Bobbing runs only when PosSpeed is nonzero and Range is larger than PosSpeed.
		if (this.PosSpeed != 0f && !(this.Range <= this.PosSpeed))
		{
			// posY tracks the offset and turns the direction once it passes plus or minus Range;
			// with Range 1 and PosSpeed 0.25 it climbs 0, 0.25 and so on to 1.25, then heads down.
			if (this.posY < this.Range * -1f)
			{
				this.moveDirection = 1;
				this.posY += this.PosSpeed;
			}
			else if (this.posY > this.Range)
			{
				this.moveDirection = -1;
				this.posY -= this.PosSpeed;
			}
			else
			{
				this.posY += this.PosSpeed * (float)this.moveDirection;
			}
			// The real move is PosSpeed in the current direction, whatever change was made to
			// posY.
			float y = this.transform.position.y + this.PosSpeed * (float)this.moveDirection;
			Vector3 position = this.transform.position;
			position.y = y;
			this.transform.position = position;
		}
	}

	public virtual void Main()
	{
		this.posY = 0f;
		this.moveDirection = 1;
	}
}
