/*
 * Keeps a monster out of walls by snapping it back to its last free position. The per-monster flag
 * in TowerOfMevius.MonsterCollisionOn is 1 while the monster touches a wall. While the flag is 0,
 * Update keeps saving the current position as the place to return to. Enter and Stay apply the
 * same rule.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MonsterCollision : MonoBehaviour
{
	private Vector3 MonsterBackPos;

	private string MotherObjectName;

	private int MonsNo;

	public MonsterCollision()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (TowerOfMevius.MonsterCollisionOn[this.MonsNo] == 0)
		{
			this.MonsterBackPos = this.transform.position;
		}
	}

	public virtual void OnCollisionEnter(Collision CollisionHit)
	{
		string text = null;
		text = CollisionHit.gameObject.name;
		text = text.Substring(0, 9);
		// Any object whose name starts with floorwall counts as a wall; every other contact clears
		// the flag and saves the position.
		if (text == "floorwall")
		{
			TowerOfMevius.MonsterCollisionOn[this.MonsNo] = 1;
			this.transform.position = this.MonsterBackPos;
		}
		else
		{
			this.MonsterBackPos = this.transform.position;
			TowerOfMevius.MonsterCollisionOn[this.MonsNo] = 0;
		}
	}

	public virtual void OnCollisionStay(Collision CollisionHit)
	{
		string text = null;
		text = CollisionHit.gameObject.name;
		text = text.Substring(0, 9);
		if (text == "floorwall")
		{
			TowerOfMevius.MonsterCollisionOn[this.MonsNo] = 1;
			this.transform.position = this.MonsterBackPos;
		}
		else
		{
			this.MonsterBackPos = this.transform.position;
			TowerOfMevius.MonsterCollisionOn[this.MonsNo] = 0;
		}
	}

	public virtual void Main()
	{
		this.MotherObjectName = this.gameObject.transform.parent.gameObject.name;
		// The monster number comes from characters 7 and 8 of the parent's name, and Main must run
		// before Update reads it.
		this.MonsNo = UnityBuiltins.parseInt(this.MotherObjectName.Substring(7, 2));
	}
}
