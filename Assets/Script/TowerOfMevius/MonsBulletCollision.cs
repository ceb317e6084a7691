/*
 * Drives one monster bullet through a launch flag kept per monster in
 * TowerOfMevius.MonsBulletLaunch. While the flag is 1 the bullet flies forward. It is hidden and
 * the flag cleared when it hits the player, hits a wall, or has flown for 60 frames. Main must run
 * before Update, since MonsNo picks the flag.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MonsBulletCollision : MonoBehaviour
{
	private string MotherObjectName;

	private int MonsNo;

	private int BulletNo;

	private int TotalBulletNo;

	private int TimeScadule;

	public MonsBulletCollision()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// The frame counter restarts whenever the flag is down, so the 60 frames count from
		// launch.
		if (TowerOfMevius.MonsBulletLaunch[this.MonsNo] == 0)
		{
			this.TimeScadule = 0;
		}
		this.TimeScadule++;
		if (this.TimeScadule >= 60)
		{
			this.TimeScadule = 0;
			if (TowerOfMevius.MonsBulletLaunch[this.MonsNo] == 1)
			{
				this.collider.enabled = false;
				this.renderer.enabled = false;
				TowerOfMevius.MonsBulletLaunch[this.MonsNo] = 0;
			}
		}
		if (TowerOfMevius.MonsBulletLaunch[this.MonsNo] == 1)
		{
			// Moves 20 units a frame along the bullet's own forward axis.
			this.transform.position = this.transform.position + this.transform.TransformDirection(Vector3.forward) * 20f;
		}
	}

	public virtual void OnCollisionStay(Collision CollisionHit)
	{
		string text = null;
		text = CollisionHit.gameObject.name;
		// Only the first nine characters are compared, so a colliding object's name needs at least
		// nine characters or Substring throws.
		text = text.Substring(0, 9);
		if (text == "PlayerObj")
		{
			TowerOfMevius.DamageScreenOn = 1;
			TowerOfMevius.AttackMonsterNo[this.MonsNo] = 1;
			// Bullet numbers 2, 3 and 4 also set the freeze, fire and poison values; other numbers
			// only set the plain damage flag.
			if (this.BulletNo == 2)
			{
				TowerOfMevius.FreezeDamageScreenOn = 10;
			}
			else if (this.BulletNo == 3)
			{
				TowerOfMevius.FireDamageScreenOn = 7;
			}
			else if (this.BulletNo == 4)
			{
				TowerOfMevius.PoisonDamageScreenOn = 15;
			}
			this.collider.enabled = false;
			this.renderer.enabled = false;
			TowerOfMevius.MonsBulletLaunch[this.MonsNo] = 0;
		}
		else if (text == "floorwall")
		{
			this.collider.enabled = false;
			this.renderer.enabled = false;
			TowerOfMevius.MonsBulletLaunch[this.MonsNo] = 0;
		}
	}

	public virtual void Main()
	{
		this.TimeScadule = 0;
		this.MotherObjectName = this.gameObject.transform.parent.gameObject.name;
		// Characters 10 and 11 of the parent's name give the monster number, and characters 6 and
		// 7 of this object's name give the bullet number; all bullets under one parent share one
		// flag.
		this.MonsNo = UnityBuiltins.parseInt(this.MotherObjectName.Substring(10, 2));
		this.BulletNo = UnityBuiltins.parseInt(this.name.Substring(6, 2));
		// For example, monster 12 and bullet 3 give 12003.
		this.TotalBulletNo = this.MonsNo * 1000 + this.BulletNo;
	}
}
