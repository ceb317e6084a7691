/*
 * Handles the player's collisions. Walls push the player back to the last free position. Touching
 * keys, boxes, the goal door, the compass, the sandglass or crystals writes a code into
 * TowerOfMevius.ObjectPlayerCollisionOn. PlayerBackPos is saved each frame while the shared
 * PlayerCollisionOn flag is 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerCollision : MonoBehaviour
{
	private Vector3 PlayerBackPos;

	public PlayerCollision()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (TowerOfMevius.PlayerCollisionOn == 0)
		{
			this.PlayerBackPos = this.transform.position;
		}
	}

	public virtual void OnCollisionEnter(Collision CollisionHit)
	{
		string text = null;
		string text2 = null;
		text = CollisionHit.gameObject.name;
		text2 = text;
		// Objects are told apart by the first nine characters of their name, so each name needs at
		// least nine; text keeps the full name for the crystal number.
		text2 = text2.Substring(0, 9);
		if (text2 == "floorwall")
		{
			TowerOfMevius.PlayerCollisionOn = 1;
			this.transform.position = this.PlayerBackPos;
		}
		else if (text2 == "floor-key")
		{
			// Item contacts set only the object code and leave the wall flag and the saved
			// position as they were.
			TowerOfMevius.ObjectPlayerCollisionOn = 1;
		}
		else if (text2 == "copperkey")
		{
			TowerOfMevius.ObjectPlayerCollisionOn = 2;
		}
		else if (text2 == "silverkey")
		{
			TowerOfMevius.ObjectPlayerCollisionOn = 3;
		}
		else if (text2 == "goldenkey")
		{
			TowerOfMevius.ObjectPlayerCollisionOn = 4;
		}
		else if (text2 == "copperbox")
		{
			TowerOfMevius.ObjectPlayerCollisionOn = 5;
		}
		else if (text2 == "silverbox")
		{
			TowerOfMevius.ObjectPlayerCollisionOn = 6;
		}
		else if (text2 == "goldenbox")
		{
			TowerOfMevius.ObjectPlayerCollisionOn = 7;
		}
		else if (text2 == "goal-door")
		{
			// The goal door both blocks like a wall and reports code 8.
			TowerOfMevius.PlayerCollisionOn = 1;
			TowerOfMevius.ObjectPlayerCollisionOn = 8;
			this.transform.position = this.PlayerBackPos;
		}
		else if (text2 == "compass--")
		{
			TowerOfMevius.ObjectPlayerCollisionOn = 9;
		}
		else if (text2 == "sandglass")
		{
			TowerOfMevius.ObjectPlayerCollisionOn = 10;
		}
		else if (text2 == "crystal--")
		{
			TowerOfMevius.ObjectPlayerCollisionOn = 11;
			// The tenth character is the crystal number, so crystal--3 gives 3.
			TowerOfMevius.CrystalCollisionNo = UnityBuiltins.parseInt(text.Substring(9, 1));
			print(RuntimeServices.op_Addition("Get Crystal No:", TowerOfMevius.CrystalCollisionNo));
		}
		else
		{
			this.PlayerBackPos = this.transform.position;
			TowerOfMevius.PlayerCollisionOn = 0;
		}
	}

	public virtual void OnCollisionStay(Collision CollisionHit)
	{
		string text = null;
		text = CollisionHit.gameObject.name;
		text = text.Substring(0, 9);
		// Stay checks walls only, so every other ongoing contact, the goal door included, clears
		// the flag and saves the position.
		if (text == "floorwall")
		{
			TowerOfMevius.PlayerCollisionOn = 1;
			this.transform.position = this.PlayerBackPos;
		}
		else
		{
			this.PlayerBackPos = this.transform.position;
			TowerOfMevius.PlayerCollisionOn = 0;
		}
	}

	public virtual void Main()
	{
	}
}
