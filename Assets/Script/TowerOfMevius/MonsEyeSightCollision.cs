/*
 * Raises the sight flag for its monster in TowerOfMevius.MonsEyeSightCollisionOn while this
 * collider touches the player; nothing here lowers it again.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MonsEyeSightCollision : MonoBehaviour
{
	private string MotherObjectName;

	private int MonsNo;

	public MonsEyeSightCollision()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionStay(Collision CollisionHit)
	{
		string text = null;
		text = CollisionHit.gameObject.name;
		// Unlike the other collision handlers, this compares the whole name, so only an object
		// named exactly PlayerObj counts.
		if (text == "PlayerObj")
		{
			TowerOfMevius.MonsEyeSightCollisionOn[this.MonsNo] = 1;
		}
	}

	public virtual void Main()
	{
		this.MotherObjectName = this.gameObject.transform.parent.gameObject.name;
		// Here the monster number sits at characters 4 and 5 of the parent's name.
		this.MonsNo = UnityBuiltins.parseInt(this.MotherObjectName.Substring(4, 2));
	}
}
