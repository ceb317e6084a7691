/*
 * Drives the player, companion, Sophie and monsters on a tower floor: it turns animation names
 * into Animator numbers, moves the player toward touched floor points, follows with the companion,
 * runs auto-targeted melee and arrow attacks, toggles trap visibility and slides the item-use
 * panel. FC_MapTouch is the central routine and calls FC_PlayAnimation2, the position-sync methods
 * and the sound and gauge helpers. Calls share state through fields such as P2Distance,
 * FloorMapMouseRayFlug, fnSelectedObjectName and NavigateSystemOn, and through the static
 * PlayerCollisionOn flag. FC_MonsterStatus fills per-slot monster stats from table data and the
 * current floor. FC_PlayerStatusMax clamps player stats to fixed caps.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class TowerOfMevius : MonoBehaviour
{
	/// <summary>
	/// Maps an animation name to an integer, writes it to the target Animator's "AnimeNo" parameter
	/// and records it in that character's Playng field. fnMonsNo is used only for "monster". The
	/// speed is always applied. An unrecognised name leaves animeNo at 0, so the Animator gets the
	/// "stop" value while the Playng field keeps its old number.
	/// </summary>
	public virtual void FC_PlayAnimation2(string fnPlayObjName, int fnMonsNo, string fnAnimName, float fnSpeed)
	{
		// Stays 0 when no name matches, and that 0 is what gets sent to the Animator.
		int animeNo = default(int);
		if (fnPlayObjName == "player")
		{
			if (fnAnimName == "stop")
			{
				animeNo = 0;
				this.PlayerPlayngAnimation = 0;
			}
			else if (fnAnimName == "idle")
			{
				animeNo = 1;
				this.PlayerPlayngAnimation = 1;
			}
			else if (fnAnimName == "run")
			{
				animeNo = 2;
				this.PlayerPlayngAnimation = 2;
			}
			else if (fnAnimName == "atk")
			{
				animeNo = 3;
				this.PlayerPlayngAnimation = 3;
			}
			else if (fnAnimName == "walk")
			{
				animeNo = 4;
				this.PlayerPlayngAnimation = 4;
			}
			else if (fnAnimName == "matk")
			{
				animeNo = 5;
				this.PlayerPlayngAnimation = 5;
			}
			else if (fnAnimName == "fall")
			{
				animeNo = 6;
				this.PlayerPlayngAnimation = 6;
			}
			// The player accepts only the seven basic names. Names such as "sophie glad" fall
			// through and send 0 here.
			this.AnimatorPlayer.SetInteger("AnimeNo", animeNo);
			this.AnimatorPlayer.speed = fnSpeed;
		}
		else if (fnPlayObjName == "companion")
		{
			if (fnAnimName == "stop")
			{
				animeNo = 0;
				this.CompanionPlayngAnimation = 0;
			}
			else if (fnAnimName == "idle")
			{
				animeNo = 1;
				this.CompanionPlayngAnimation = 1;
			}
			else if (fnAnimName == "run")
			{
				animeNo = 2;
				this.CompanionPlayngAnimation = 2;
			}
			else if (fnAnimName == "atk")
			{
				animeNo = 3;
				this.CompanionPlayngAnimation = 3;
			}
			else if (fnAnimName == "walk")
			{
				animeNo = 4;
				this.CompanionPlayngAnimation = 4;
			}
			else if (fnAnimName == "matk")
			{
				animeNo = 5;
				this.CompanionPlayngAnimation = 5;
			}
			else if (fnAnimName == "fall")
			{
				animeNo = 6;
				this.CompanionPlayngAnimation = 6;
			}
			else if (fnAnimName == "sophie glad")
			{
				// Only the companion, Sophie and SScompanion branches accept 11, and only Sophie
				// and SScompanion accept 10.
				animeNo = 11;
				this.CompanionPlayngAnimation = 11;
			}
			this.AnimatorCompanion.SetInteger("AnimeNo", animeNo);
			this.AnimatorCompanion.speed = fnSpeed;
		}
		else if (fnPlayObjName == "monster")
		{
			if (fnAnimName == "stop")
			{
				animeNo = 0;
				// fnMonsNo indexes both MonsterPlayngAnimation and AnimatorMonster, so it must be
				// a valid slot in both.
				this.MonsterPlayngAnimation[fnMonsNo] = 0;
			}
			else if (fnAnimName == "idle")
			{
				animeNo = 1;
				this.MonsterPlayngAnimation[fnMonsNo] = 1;
			}
			else if (fnAnimName == "run")
			{
				animeNo = 2;
				this.MonsterPlayngAnimation[fnMonsNo] = 2;
			}
			else if (fnAnimName == "atk")
			{
				animeNo = 3;
				this.MonsterPlayngAnimation[fnMonsNo] = 3;
			}
			else if (fnAnimName == "walk")
			{
				animeNo = 4;
				this.MonsterPlayngAnimation[fnMonsNo] = 4;
			}
			else if (fnAnimName == "matk")
			{
				animeNo = 5;
				this.MonsterPlayngAnimation[fnMonsNo] = 5;
			}
			else if (fnAnimName == "fall")
			{
				animeNo = 6;
				this.MonsterPlayngAnimation[fnMonsNo] = 6;
			}
			this.AnimatorMonster[fnMonsNo].SetInteger("AnimeNo", animeNo);
			this.AnimatorMonster[fnMonsNo].speed = fnSpeed;
		}
		else if (fnPlayObjName == "sophie")
		{
			if (fnAnimName == "stop")
			{
				animeNo = 0;
				this.SophiePlayngAnimation = 0;
			}
			else if (fnAnimName == "idle")
			{
				animeNo = 1;
				this.SophiePlayngAnimation = 1;
			}
			else if (fnAnimName == "run")
			{
				animeNo = 2;
				this.SophiePlayngAnimation = 2;
			}
			else if (fnAnimName == "atk")
			{
				animeNo = 3;
				this.SophiePlayngAnimation = 3;
			}
			else if (fnAnimName == "walk")
			{
				animeNo = 4;
				this.SophiePlayngAnimation = 4;
			}
			else if (fnAnimName == "matk")
			{
				animeNo = 5;
				this.SophiePlayngAnimation = 5;
			}
			else if (fnAnimName == "fall")
			{
				animeNo = 6;
				this.SophiePlayngAnimation = 6;
			}
			else if (fnAnimName == "sophie wait")
			{
				animeNo = 10;
				this.SophiePlayngAnimation = 10;
			}
			else if (fnAnimName == "sophie glad")
			{
				animeNo = 11;
				this.SophiePlayngAnimation = 11;
			}
			this.AnimatorSophie.SetInteger("AnimeNo", animeNo);
			this.AnimatorSophie.speed = fnSpeed;
		}
		else if (fnPlayObjName == "SScompanion")
		{
			// When no companion is accompanying, an "SScompanion" call does nothing at all and
			// prints no error.
			if (this.CompanionAccompanying > 0)
			{
				if (fnAnimName == "stop")
				{
					animeNo = 0;
					this.SScompanionPlayngAnimation = 0;
				}
				else if (fnAnimName == "idle")
				{
					animeNo = 1;
					this.SScompanionPlayngAnimation = 1;
				}
				else if (fnAnimName == "run")
				{
					animeNo = 2;
					this.SScompanionPlayngAnimation = 2;
				}
				else if (fnAnimName == "atk")
				{
					animeNo = 3;
					this.SScompanionPlayngAnimation = 3;
				}
				else if (fnAnimName == "walk")
				{
					animeNo = 4;
					this.SScompanionPlayngAnimation = 4;
				}
				else if (fnAnimName == "matk")
				{
					animeNo = 5;
					this.SScompanionPlayngAnimation = 5;
				}
				else if (fnAnimName == "fall")
				{
					animeNo = 6;
					this.SScompanionPlayngAnimation = 6;
				}
				else if (fnAnimName == "sophie wait")
				{
					animeNo = 10;
					this.SScompanionPlayngAnimation = 10;
				}
				else if (fnAnimName == "sophie glad")
				{
					animeNo = 11;
					this.SScompanionPlayngAnimation = 11;
				}
				// This check stands outside the else-if chain above. The names differ, so only one
				// branch can match either way.
				if (fnAnimName == "sit wait")
				{
					animeNo = 12;
					this.SScompanionPlayngAnimation = 12;
				}
				this.AnimatorSScompanion.SetInteger("AnimeNo", animeNo);
				this.AnimatorSScompanion.speed = fnSpeed;
			}
		}
		else
		{
			// Any other object name only prints this message and touches no Animator.
			MonoBehaviour.print(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Animation Error!! (", fnPlayObjName), ")"));
		}
	}

	/// <summary>
	/// Handles touch movement, companion following, combat, trap visibility and the item panel in
	/// one call. The player snaps onto the touched point once P2Distance is at or below
	/// FNNdistanceLast and moves toward it while farther. Several early-exit returns at the end
	/// only affect the panel section.
	/// </summary>
	public virtual void FC_MapTouch(float FNNdistanceLast)
	{
		int targetNo = default(int);
		// This distance is measured before MouseNaviP is moved below, so it uses the navigation
		// point left by the previous call.
		float naviDistance = Vector3.Distance(this.MouseNaviP.transform.position, this.PlayerPos.transform.position);
		// With navigation off, the navigation point follows the touched point. With navigation on,
		// MouseP is pulled to PlayerNavigatePos, so the player steers along the navigator's
		// position instead.
		if (this.NavigateSystemOn == 0)
		{
			this.MouseNaviP.transform.position = this.MouseP.transform.position;
		}
		else if (this.NavigateSystemOn > 0)
		{
			this.MouseP.transform.position = this.PlayerNavigatePos.transform.position;
		}
		this.PlayerNavigator.SetDestination(this.MouseNaviP.transform.position);
		// Grid cell = floor(x) / 200 in integer division, clamped to 0..47. Example: x = 9650
		// gives 48, which clamps to 47. x = -250 gives -1, which clamps to 0.
		this.MouseNaviGridX = Mathf.FloorToInt(this.MouseNaviP.transform.position.x);
		this.MouseNaviGridX /= 200;
		if (this.MouseNaviGridX > 47)
		{
			this.MouseNaviGridX = 47;
		}
		else if (this.MouseNaviGridX < 0)
		{
			this.MouseNaviGridX = 0;
		}
		this.MouseNaviGridY = Mathf.FloorToInt(this.MouseNaviP.transform.position.z);
		this.MouseNaviGridY /= 200;
		if (this.MouseNaviGridY > 47)
		{
			this.MouseNaviGridY = 47;
		}
		else if (this.MouseNaviGridY < 0)
		{
			this.MouseNaviGridY = 0;
		}
		// A cell value of 1 is what later lets a collision switch navigation mode on.
		this.MouseGridObjectCheck = this.TowerFloorGridObjData[this.MouseNaviGridX, this.MouseNaviGridY];
		// Within 120 units of the navigation point, navigation ends and the touch selection is
		// cleared.
		if (naviDistance <= 120f)
		{
			this.NavigateSystemOn = 0;
			this.MouseNaviP.transform.position = this.MouseP.transform.position;
			if (this.PlayerPlayngAnimation != 1 && this.PlayerAttackMotion == 0)
			{
				this.FC_PlayAnimation2("player", 0, "idle", 0.5f);
			}
			this.P2Distance = 0;
			this.FloorMapMouseRayFlug = 0;
			this.fnSelectedObject = null;
			this.fnSelectedObjectName = string.Empty;
			TowerOfMevius.PlayerCollisionOn = 0;
		}
		if (this.FC_InKey("mouse 0", 1) != 0 && this.NavigateSystemOn > 0)
		{
			this.NavigateSystemOn = 0;
		}
		if (this.CompanionAccompanying > 0)
		{
			this.CompanionNavigator.SetDestination(this.PlayerPos.transform.position);
			// The companion's visible position moves only while it is more than 120 units from its
			// navigator, which is sent toward the player each call.
			float companionDistance = Vector3.Distance(this.CompanionNavigator.transform.position, this.CompanionPos.transform.position);
			if (companionDistance > 120f)
			{
				this.CompanionPos.transform.LookAt(this.CompanionNavigator.transform.position);
				if (this.CompanionAttackMotion == 0)
				{
					// Step = PlayerSpeed / 1.2. For example, PlayerSpeed 12 moves 10 per call.
					// While attacking, the step is further divided by 1.4 and scaled by
					// PlayerSpeedDown.
					this.CompanionPos.transform.Translate(this.transform.forward * (this.PlayerSpeed / 1.2f));
				}
				else if (this.CompanionAttackMotion == 1)
				{
					this.CompanionPos.transform.Translate(this.transform.forward * (this.PlayerSpeed / 1.2f / 1.4f) * this.PlayerSpeedDown);
				}
				if (this.CompanionPlayngAnimation != 2 && this.CompanionAttackMotion == 0)
				{
					this.FC_PlayAnimation2("companion", 0, "run", 2.3f);
					this.CompanionAttackMotion = 0;
				}
			}
			if (companionDistance < 125f && this.CompanionPlayngAnimation != 1 && this.CompanionAttackMotion == 0)
			{
				this.FC_PlayAnimation2("companion", 0, "idle", 0.4f);
			}
			this.FC_CompanionPositionSync();
			this.DevelopmentText.text = RuntimeServices.op_Addition("Navigate:", companionDistance);
		}
		// Movement runs while the mode-2 mouse check is true, or after a floor hit has latched
		// FloorMapMouseRayFlug to 1, so travel continues without further input.
		if (this.FC_InKey("mouse 0", 2) != 0 || this.FloorMapMouseRayFlug == 1)
		{
			this.FNray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit = default(RaycastHit);
			// 1024 is 1 << 10, so the ray, limited to 5000 units, only hits colliders on layer 10.
			int layerMask = 1024;
			if (Physics.Raycast(this.FNray, out raycastHit, 5000f, layerMask))
			{
				if (this.FC_InKey("mouse 0", 2) != 0)
				{
					this.fnSelectedObject = raycastHit.collider.gameObject;
					this.fnSelectedObjectName = this.fnSelectedObject.name;
					// Only the first nine characters are compared, so any collider hit on this
					// layer needs a name of at least nine characters or Substring throws.
					this.fnSelectedObjectName = this.fnSelectedObject.name.Substring(0, 9);
					// Hitting a "ray-mask" object clears the latch, so the touch does not start a
					// move.
					if (this.fnSelectedObjectName == "ray-mask1")
					{
						this.FloorMapMouseRayFlug = 0;
					}
					else if (this.fnSelectedObjectName == "ray-mask2")
					{
						this.FloorMapMouseRayFlug = 0;
					}
					else if (this.fnSelectedObjectName == "ray-floor")
					{
						// Keeps MouseP's own height and takes x and z from the hit point. The
						// particle marks the touch spot.
						this.MouseP.transform.position = new Vector3(raycastHit.point.x, this.MouseP.transform.position.y, raycastHit.point.z);
						this.FloorMapMouseRayFlug = 1;
						this.TouchPosParticle.transform.position = this.MouseP.transform.position;
					}
					else if (this.fnSelectedObjectName != "ray-floor" && this.fnSelectedObjectName != string.Empty)
					{
						// Other objects use their own height. Because the selection name is not
						// "ray-floor", P2Distance is not refreshed below for this target.
						this.MouseP.transform.position = new Vector3(raycastHit.point.x, this.fnSelectedObject.transform.position.y, raycastHit.point.z);
						this.FloorMapMouseRayFlug = 1;
					}
				}
				else if (this.PlayerPlayngAnimation != 1 && this.PlayerAttackMotion == 0)
				{
					this.FC_PlayAnimation2("player", 0, "idle", 0.5f);
				}
			}
			if (this.fnSelectedObjectName == "ray-floor")
			{
				if (this.NavigateSystemOn == 0)
				{
					// The distance is truncated to an int before it is compared with
					// FNNdistanceLast.
					this.P2Distance = (int)Vector3.Distance(this.MouseP.transform.position, this.PlayerPos.transform.position);
				}
				else
				{
					this.P2Distance = (int)Vector3.Distance(this.MouseNaviP.transform.position, this.PlayerPos.transform.position);
				}
			}
			float moveSpeed = default(float);
			float stepSoundWait = default(float);
			// HighSpeed and MiddleSpeed use fixed steps. LowSpeed scales with PlayerSpeed: for
			// example, PlayerSpeed 20 gives a step of 20 and a sound wait of 8 - 2 = 6. Any other
			// mode leaves both at 0, so the player does not advance.
			if (this.FPSmode == "HighSpeed")
			{
				moveSpeed = 250f;
				stepSoundWait = 18f;
			}
			else if (this.FPSmode == "MiddleSpeed")
			{
				moveSpeed = 200f;
				stepSoundWait = 9f;
			}
			else if (this.FPSmode == "LowSpeed")
			{
				moveSpeed = 1f * this.PlayerSpeed;
				stepSoundWait = 8f - this.PlayerSpeed / 10f;
			}
			// On a collision the player stops, turns idle and the flag is cleared. If the touched
			// cell is 1, navigation mode is entered; otherwise the whole touch selection is reset.
			if (TowerOfMevius.PlayerCollisionOn == 1)
			{
				this.FC_PlayerPositionSync();
				if (this.PlayerPlayngAnimation != 1 && this.PlayerAttackMotion == 0)
				{
					this.FC_PlayAnimation2("player", 0, "idle", 0.5f);
				}
				TowerOfMevius.PlayerCollisionOn = 0;
				if (this.MouseGridObjectCheck == 1)
				{
					if (this.NavigateSystemOn == 0)
					{
						this.NavigateSystemOn = 3;
					}
				}
				else if (this.MouseGridObjectCheck != 1)
				{
					this.NavigateSystemOn = 0;
					this.P2Distance = 0;
					this.FloorMapMouseRayFlug = 0;
					this.fnSelectedObject = null;
					this.fnSelectedObjectName = string.Empty;
				}
				if (this.NavigateSystemOn > 0)
				{
					// Navigation just set to 3 drops to 2 in the same call. An existing navigation
					// count also loses one per collision.
					this.NavigateSystemOn--;
				}
			}
			// Without the floor latch, moveSpeed becomes 0 and the player does not turn, so only
			// the run animation and step sound continue.
			if (this.P2Distance > FNNdistanceLast)
			{
				if (this.FloorMapMouseRayFlug == 1)
				{
					this.PlayerPos.transform.LookAt(this.MouseP.transform.position);
				}
				else
				{
					moveSpeed = 0f;
				}
				if (this.PlayerAttackMotion == 0)
				{
					// Translate without a Space argument uses PlayerPos's local axes, so after
					// LookAt the forward vector carries it toward MouseP. Attacking divides the
					// step by 1.5.
					this.PlayerPos.transform.Translate(this.transform.forward * moveSpeed * this.PlayerSpeedDown);
				}
				else if (this.PlayerAttackMotion == 1)
				{
					this.PlayerPos.transform.Translate(this.transform.forward * (moveSpeed / 1.5f) * this.PlayerSpeedDown);
				}
				this.FC_PlayerPositionSync();
				if (this.PlayerPlayngAnimation != 2 && TowerOfMevius.PlayerCollisionOn == 0)
				{
					this.FC_PlayAnimation2("player", 0, "run", 1.5f * this.PlayerSpeedDown);
					this.PlayerAttackMotion = 0;
				}
				if (this.PlayerPlayngAnimation == 2)
				{
					// The step sound plays only while the run animation is current, paced by
					// stepSoundWait.
					this.FC_SeSoundPlayVW(0, 0.4f, (int)stepSoundWait);
				}
			}
		}
		// On the mode-0 mouse check, a floor target within the threshold snaps the player exactly
		// onto MouseP. Otherwise, an unlatched floor target or a mask hit stops the player and
		// clears the touch state.
		if (this.FC_InKey("mouse 0", 0) != 0)
		{
			if (this.fnSelectedObjectName == "ray-floor")
			{
				if (this.P2Distance <= FNNdistanceLast)
				{
					this.PlayerPos.transform.position = this.MouseP.transform.position;
					this.FC_PlayerPositionSync();
					this.P2Distance = 0;
					this.FloorMapMouseRayFlug = 0;
					this.fnSelectedObject = null;
					this.fnSelectedObjectName = string.Empty;
				}
				else if (this.FloorMapMouseRayFlug == 0)
				{
					// Navigation is cancelled only if the player is already within 20 units of the
					// navigation point.
					if (naviDistance <= 20f)
					{
						this.NavigateSystemOn = 0;
					}
					this.FC_PlayerPositionSync();
					if (this.PlayerPlayngAnimation != 1 && this.PlayerAttackMotion == 0)
					{
						this.FC_PlayAnimation2("player", 0, "idle", 0.5f);
					}
					this.P2Distance = 0;
					this.FloorMapMouseRayFlug = 0;
					this.fnSelectedObject = null;
					this.fnSelectedObjectName = string.Empty;
					TowerOfMevius.PlayerCollisionOn = 0;
				}
			}
			else if (this.fnSelectedObjectName == "ray-mask1")
			{
				if (naviDistance <= 20f)
				{
					this.NavigateSystemOn = 0;
				}
				this.FC_PlayerPositionSync();
				if (this.PlayerPlayngAnimation != 1 && this.PlayerAttackMotion == 0)
				{
					this.FC_PlayAnimation2("player", 0, "idle", 0.5f);
				}
				this.P2Distance = 0;
				this.FloorMapMouseRayFlug = 0;
				this.fnSelectedObject = null;
				this.fnSelectedObjectName = string.Empty;
				TowerOfMevius.PlayerCollisionOn = 0;
			}
		}
		this.fnPlayerAtk = 0;
		this.fnAttackMonsters = 0;
		// Monster slots run from 1 to MonsterFloorMax inclusive. Slot 0 is not measured here.
		for (int i = 1; i <= this.MonsterFloorMax; i++)
		{
			this.fnMPDistance[i] = Vector3.Distance(this.MonsterPos[i].transform.position, this.PlayerPos.transform.position);
		}
		// Picks the nearest living monster, starting from slot 1. Example: Hp[1] = 0, slot 2 at
		// 300 and slot 3 at 200, both alive. Slot 2 replaces slot 1 because slot 1 is dead, and
		// slot 3 then replaces slot 2 because it is closer. If all monsters are dead, slot 1 stays
		// selected with no HP, so no attack runs.
		this.fnTargetNo = 1;
		for (int j = 2; j <= this.MonsterFloorMax; j++)
		{
			if (this.MonsterHp[j] > 0 && (this.MonsterHp[this.fnTargetNo] <= 0 || this.fnMPDistance[this.fnTargetNo] > this.fnMPDistance[j]))
			{
				this.fnTargetNo = j;
			}
		}
		targetNo = this.fnTargetNo;
		if (this.MonsterHp[targetNo] > 0)
		{
			if (this.CompanionAccompanying > 0)
			{
				// The companion shoots only while the player's attack timer runs and the target is
				// under 350 away. On tick 1 it plays a sound and shows the arrow, on tick 2 it
				// switches to the attack animation, on tick 8 it deals damage, and from tick 10
				// the timer resets.
				if (this.PlayerAttackTime > 0 && this.fnMPDistance[targetNo] < 350f)
				{
					this.CompanionPos.transform.LookAt(this.MonsterPos[targetNo].transform.position);
					this.FC_CompanionPositionSync();
					this.CompanionAttackTime++;
					if (this.CompanionAttackTime == 1)
					{
						this.FC_SeSoundPlay(37, 0.4f);
						this.CompanionArrow.transform.position = this.CompanionPos.transform.position;
						this.CompanionArrow.renderer.enabled = true;
					}
					else if (this.CompanionAttackTime == 2)
					{
						if (this.CompanionPlayngAnimation != 5)
						{
							this.FC_PlayAnimation2("companion", 0, "matk", 1f);
							this.CompanionAttackMotion = 1;
							TowerOfMevius.MonsEyeSightCollisionOn[targetNo] = 1;
						}
					}
					else if (this.CompanionAttackTime == 8)
					{
						// Companion damage uses half the weapon value in integer division.
						// Example: PlayerAttack 20, WeponAttack 9, defense 5 gives 20 + 4 - 5 =
						// 19. Any result of 0 or less becomes 0 and plays a different sound.
						this.fnPlayerAtk = this.PlayerAttack + this.WeponAttack / 2 - this.MonsterDefense[targetNo];
						if (this.fnPlayerAtk > 0)
						{
							this.FC_SeSoundPlay(8, 0.3f);
						}
						else if (this.fnPlayerAtk <= 0)
						{
							this.FC_SeSoundPlay(36, 0.3f);
							this.fnPlayerAtk = 0;
						}
						this.MonsterHp[targetNo] -= this.fnPlayerAtk;
						if (this.MonsterHp[targetNo] <= 0)
						{
							// -999 marks the monster dead, so target selection skips it and kills
							// are counted only once.
							this.MonsterHp[targetNo] = -999;
							this.MonsterTowerKill++;
							this.FC_PlayAnimation2("player", 0, "idle", 0.5f);
							this.PlayerAttackMotion = 0;
							this.FC_PlayAnimation2("companion", 0, "idle", 0.4f);
							this.CompanionAttackMotion = 0;
						}
						this.CompanionArrow.renderer.enabled = false;
					}
					else if (this.CompanionAttackTime >= 10)
					{
						this.CompanionAttackTime = 0;
						this.CompanionArrow.renderer.enabled = false;
					}
				}
				else if (this.CompanionAttackMotion == 1)
				{
					this.FC_PlayAnimation2("companion", 0, "idle", 0.4f);
					this.CompanionAttackMotion = 0;
				}
				if (this.CompanionAttackTime > 0)
				{
					this.CompanionArrow.transform.LookAt(this.MonsterPos[targetNo].transform.position);
					// While the timer runs, the arrow heads for the target at twice PlayerSpeed
					// per call. Otherwise it waits at the companion.
					this.CompanionArrow.transform.Translate(this.transform.forward * this.PlayerSpeed * 2f);
				}
				else
				{
					this.CompanionArrow.transform.position = this.CompanionPos.transform.position;
				}
			}
			// Melee range is 180. On tick 1 it plays the swing sound, on tick 5 it deals full
			// weapon damage if the target still lives, and from tick 7 the timer resets. Example:
			// 20 + 9 - 35 = -6 is clamped to 0.
			if (this.fnMPDistance[targetNo] < 180f)
			{
				this.PlayerPos.transform.LookAt(this.MonsterPos[targetNo].transform.position);
				this.FC_PlayerPositionSync();
				this.PlayerAttackTime++;
				if (this.PlayerAttackTime == 1)
				{
					this.FC_SeSoundPlay(3, 0.7f);
				}
				else if (this.PlayerAttackTime == 5 && this.MonsterHp[targetNo] > 0)
				{
					this.fnPlayerAtk = this.PlayerAttack + this.WeponAttack - this.MonsterDefense[targetNo];
					if (this.fnPlayerAtk > 0)
					{
						this.FC_SeSoundPlay(8, 0.3f);
					}
					else if (this.fnPlayerAtk <= 0)
					{
						this.FC_SeSoundPlay(36, 0.3f);
						this.fnPlayerAtk = 0;
					}
					this.MonsterHp[targetNo] -= this.fnPlayerAtk;
					if (this.MonsterHp[targetNo] <= 0)
					{
						this.MonsterHp[targetNo] = -999;
						this.MonsterTowerKill++;
						this.FC_PlayAnimation2("player", 0, "idle", 0.5f);
						this.PlayerAttackMotion = 0;
						if (this.CompanionAccompanying > 0)
						{
							this.FC_PlayAnimation2("companion", 0, "idle", 0.4f);
							this.CompanionAttackMotion = 0;
						}
					}
				}
				else if (this.PlayerAttackTime >= 7)
				{
					this.PlayerAttackTime = 0;
				}
				if (this.PlayerPlayngAnimation != 3 && this.PlayerAttackTime > 0)
				{
					this.FC_PlayAnimation2("player", 0, "atk", 1.5f);
					this.PlayerAttackMotion = 1;
					TowerOfMevius.MonsEyeSightCollisionOn[targetNo] = 1;
				}
				this.fnAttackMonsters++;
				// After a melee swing, targetNo points to slot MonsterFloorMax, so the eye-sight
				// check below reads that slot's flag.
				targetNo = this.MonsterFloorMax;
			}
			if (TowerOfMevius.MonsEyeSightCollisionOn[targetNo] == 1)
			{
				this.fnAttackMonsters++;
			}
		}
		if (this.fnAttackMonsters > 0)
		{
			// The gauge always shows fnTargetNo, not the reassigned targetNo.
			this.FC_MonsterHpGauge("update", this.fnTargetNo);
		}
		else
		{
			this.FC_MonsterHpGauge("hide", 0);
			if (this.CompanionAccompanying > 0)
			{
				this.CompanionArrow.renderer.enabled = false;
			}
		}
		this.fnTraps = 0;
		// Traps 0 to TowerTrapMax inclusive are shown and flagged to move only within 800 units of
		// the player.
		while (this.fnTraps <= this.TowerTrapMax)
		{
			this.fnTrapDis = Vector3.Distance(this.PlayerPos.transform.position, this.TowerTrapObj[this.fnTraps].transform.position);
			if (this.fnTrapDis < 800f)
			{
				this.TowerTrapMoveFlug[this.fnTraps] = 1;
				this.TowerTrapObj[this.fnTraps].renderer.enabled = true;
			}
			else
			{
				this.TowerTrapMoveFlug[this.fnTraps] = 0;
				this.TowerTrapObj[this.fnTraps].renderer.enabled = false;
			}
			this.fnTraps++;
		}
		// This adds one more tick per call to the attack timer and resets it to 0 once it reaches
		// 7 or more.
		if (this.PlayerAttackFlug == 1)
		{
			this.PlayerAttackTime++;
			if (this.PlayerAttackTime != 2)
			{
				if (this.PlayerAttackTime >= 7)
				{
					this.PlayerAttackTime = 0;
				}
			}
		}
		this.fnCamDis = Vector3.Distance(this.FNF_CameraConSys_MainCamera.transform.position, this.FNF_CameraConSys_CameraArrow.transform.position);
		// While the camera is within 22 units of its arrow and the player is not in the attack
		// animation, the item panel slides 20 per call toward x = 285, with the ray mask moving
		// alongside. Otherwise both slide back toward 385. Example: from 385, five steps reach 285
		// and the next call snaps both into place.
		if (this.fnCamDis < 22f && this.PlayerPlayngAnimation != 3)
		{
			this.TowerItemUseFlug = 1;
			if (this.ItemUsePanel.transform.localPosition.x > 285f)
			{
				Vector3 localPosition = this.RayMaskObj.transform.localPosition;
				localPosition.x -= 20f;
				this.RayMaskObj.transform.localPosition = localPosition;
				Vector3 localPosition2 = this.ItemUsePanel.transform.localPosition;
				localPosition2.x -= 20f;
				this.ItemUsePanel.transform.localPosition = localPosition2;
				return;
			}
			if (this.ItemUsePanel.transform.localPosition.x <= 285f)
			{
				// Snapping places the ray mask at 86 and the panel at 285, keeping the 199-unit
				// offset between them fixed.
				int rayMaskShownX = 86;
				Vector3 localPosition3 = this.RayMaskObj.transform.localPosition;
				localPosition3.x = rayMaskShownX;
				this.RayMaskObj.transform.localPosition = localPosition3;
				int panelShownX = 285;
				Vector3 localPosition4 = this.ItemUsePanel.transform.localPosition;
				localPosition4.x = panelShownX;
				this.ItemUsePanel.transform.localPosition = localPosition4;
				return;
			}
		}
		else
		{
			this.TowerItemUseFlug = 0;
			if (this.ItemUsePanel.transform.localPosition.x < 385f)
			{
				Vector3 localPosition5 = this.RayMaskObj.transform.localPosition;
				localPosition5.x += 20f;
				this.RayMaskObj.transform.localPosition = localPosition5;
				Vector3 localPosition6 = this.ItemUsePanel.transform.localPosition;
				localPosition6.x += 20f;
				this.ItemUsePanel.transform.localPosition = localPosition6;
				return;
			}
			if (this.ItemUsePanel.transform.localPosition.x >= 385f)
			{
				// The hidden positions keep the same offset: the ray mask at 186 and the panel at
				// 385.
				int rayMaskHiddenX = 186;
				Vector3 localPosition7 = this.RayMaskObj.transform.localPosition;
				localPosition7.x = rayMaskHiddenX;
				this.RayMaskObj.transform.localPosition = localPosition7;
				int panelHiddenX = 385;
				Vector3 localPosition8 = this.ItemUsePanel.transform.localPosition;
				localPosition8.x = panelHiddenX;
				this.ItemUsePanel.transform.localPosition = localPosition8;
			}
		}
	}

	/// <summary>
	/// Copies PlayerPos's position to the navigator, lock and visible objects. Only the visible
	/// PlayerObj also takes the rotation.
	/// </summary>
	public virtual void FC_PlayerPositionSync()
	{
		this.PlayerNavigatePos.transform.position = this.PlayerPos.transform.position;
		this.PlayerLockPos.transform.position = this.PlayerPos.transform.position;
		this.PlayerObj.transform.position = this.PlayerPos.transform.position;
		this.PlayerObj.transform.eulerAngles = this.PlayerPos.transform.eulerAngles;
	}

	/// <summary>
	/// The copy direction depends on the collision flag. Without a collision, PlayerPos is the
	/// source. With one, PlayerPos is pulled back to the navigator's position.
	/// </summary>
	public virtual void FC_PlayerNavigatePositionSync()
	{
		if (TowerOfMevius.PlayerCollisionOn == 0)
		{
			this.PlayerNavigatePos.transform.position = this.PlayerPos.transform.position;
			this.PlayerLockPos.transform.position = this.PlayerPos.transform.position;
			this.PlayerObj.transform.position = this.PlayerPos.transform.position;
			this.PlayerObj.transform.eulerAngles = this.PlayerPos.transform.eulerAngles;
			return;
		}
		this.PlayerPos.transform.position = this.PlayerNavigatePos.transform.position;
		this.PlayerLockPos.transform.position = this.PlayerPos.transform.position;
		this.PlayerObj.transform.position = this.PlayerPos.transform.position;
		this.PlayerObj.transform.eulerAngles = this.PlayerPos.transform.eulerAngles;
	}

	/// <summary>
	/// Always treats the navigator as the source, whatever the collision flag holds.
	/// </summary>
	public virtual void FC_PlayerNavigate2PositionSync()
	{
		this.PlayerPos.transform.position = this.PlayerNavigatePos.transform.position;
		this.PlayerLockPos.transform.position = this.PlayerPos.transform.position;
		this.PlayerObj.transform.position = this.PlayerPos.transform.position;
		this.PlayerObj.transform.eulerAngles = this.PlayerPos.transform.eulerAngles;
	}

	/// <summary>
	/// Copies the companion position to its lock and visible objects. The navigator is left alone.
	/// </summary>
	public virtual void FC_CompanionPositionSync()
	{
		this.CompanionLockPos.transform.position = this.CompanionPos.transform.position;
		this.CompanionObj.transform.position = this.CompanionPos.transform.position;
		this.CompanionObj.transform.eulerAngles = this.CompanionPos.transform.eulerAngles;
	}

	/// <summary>
	/// Applies upper caps only, with no lower bounds. HpMax is capped before Hp is compared to it,
	/// so Hp never ends above the capped maximum.
	/// </summary>
	public virtual void FC_PlayerStatusMax()
	{
		if (this.PlayerLv > 99)
		{
			this.PlayerLv = 99;
		}
		if (this.PlayerQt > 999999999)
		{
			this.PlayerQt = 999999999;
		}
		if (this.PlayerHpMax > 9999)
		{
			this.PlayerHpMax = 9999;
		}
		if (this.PlayerHpMax < this.PlayerHp)
		{
			this.PlayerHp = this.PlayerHpMax;
		}
		if (this.PlayerAttack > 256)
		{
			this.PlayerAttack = 256;
		}
		if (this.PlayerDefense > 128)
		{
			this.PlayerDefense = 128;
		}
		if (this.PlayerSpeed > 21f)
		{
			this.PlayerSpeed = 21f;
		}
	}

	/// <summary>
	/// Builds one monster slot's stats from the floor's monster list plus random floor-scaled
	/// bonuses. Slots beyond MonsterFloorMax are blanked and parked off the map instead.
	/// </summary>
	public virtual void FC_MonsterStatus(int fnMonsNo)
	{
		int bulletType = default(int);
		int monsterId = default(int);
		string bulletName = default(string);
		float floor = default(float);
		int randomOffset = default(int);
		int hpBonus = default(int);
		int attackBonus = default(int);
		int defenseBonus = default(int);
		float speedBonus = default(float);
		floor = this.NowFloor;
		// Integer Random.Range excludes its maximum, so the offset is -20..29. Example: floor 10
		// with offset 5 gives an HP bonus of 35.
		randomOffset = UnityEngine.Random.Range(-20, 30);
		hpBonus = (int)(floor * 3f + randomOffset);
		randomOffset = UnityEngine.Random.Range(-2, 3);
		// The result is truncated to an int. Example: floor 10 with offset -2 gives 6.67 - 2 =
		// 4.67, which becomes 4.
		attackBonus = (int)(floor / 1.5f + randomOffset);
		randomOffset = UnityEngine.Random.Range(-1, 2);
		defenseBonus = (int)(floor / 3f + randomOffset);
		speedBonus = UnityEngine.Random.Range(-1f, 1f);
		// The monster id comes from column fnMonsNo + 2 of the current floor's row. It is read
		// even for slots beyond the floor maximum.
		monsterId = UnityScript.Lang.UnityBuiltins.parseInt(this.ADTowerListData(this.NowFloor, fnMonsNo + 2));
		if (fnMonsNo <= this.MonsterFloorMax)
		{
			this.MonsterName[fnMonsNo] = this.ADMonsterListData(monsterId, 0);
			this.MonsterType[fnMonsNo] = this.ADMonsterListData(monsterId, 3);
			this.MonsterSize[fnMonsNo] = UnityScript.Lang.UnityBuiltins.parseFloat(this.ADMonsterListData(monsterId, 2));
			bulletName = this.ADMonsterListData(monsterId, 4);
			if (bulletName == "normal")
			{
				bulletType = 1;
			}
			else if (bulletName == "freeze")
			{
				bulletType = 2;
			}
			else if (bulletName == "fire")
			{
				bulletType = 3;
			}
			else if (bulletName == "poison")
			{
				bulletType = 4;
			}
			else
			{
				// Any bullet name not listed gives type 0.
				bulletType = 0;
			}
			this.MonsterBulletType[fnMonsNo] = bulletType;
			this.MonsterHpMax[fnMonsNo] = UnityScript.Lang.UnityBuiltins.parseInt(this.ADMonsterListData(monsterId, 5)) + hpBonus;
			// A new monster starts at full HP.
			this.MonsterHp[fnMonsNo] = this.MonsterHpMax[fnMonsNo];
			this.MonsterAttack[fnMonsNo] = UnityScript.Lang.UnityBuiltins.parseInt(this.ADMonsterListData(monsterId, 6)) + attackBonus;
			this.MonsterDefense[fnMonsNo] = UnityScript.Lang.UnityBuiltins.parseInt(this.ADMonsterListData(monsterId, 7)) + defenseBonus;
			this.MonsterSpeed[fnMonsNo] = UnityScript.Lang.UnityBuiltins.parseFloat(this.ADMonsterListData(monsterId, 8)) + speedBonus;
			// Experience, shards and respawn time come straight from the table with no random
			// bonus.
			this.MonsterExp[fnMonsNo] = UnityScript.Lang.UnityBuiltins.parseFloat(this.ADMonsterListData(monsterId, 9));
			this.MonsterShard[fnMonsNo] = UnityScript.Lang.UnityBuiltins.parseInt(this.ADMonsterListData(monsterId, 10));
			this.MonsterRespornTimeMax[fnMonsNo] = UnityScript.Lang.UnityBuiltins.parseInt(this.ADMonsterListData(monsterId, 11));
			return;
		}
		if (fnMonsNo > this.MonsterFloorMax)
		{
			// The blanking branch does not reset MonsterExp or MonsterRespornTimeMax.
			this.MonsterName[fnMonsNo] = "not";
			this.MonsterType[fnMonsNo] = "not";
			this.MonsterSize[fnMonsNo] = 1f;
			this.MonsterBulletType[fnMonsNo] = 0;
			this.MonsterHpMax[fnMonsNo] = 0;
			this.MonsterHp[fnMonsNo] = 0;
			this.MonsterAttack[fnMonsNo] = 0;
			this.MonsterDefense[fnMonsNo] = 0;
			this.MonsterSpeed[fnMonsNo] = 0;
			this.MonsterShard[fnMonsNo] = 0;
			this.MonsterRespornTime[fnMonsNo] = 0;
			// The three separate writes place the monster at (-5000, 0, 0), and the sync then
			// moves its linked objects there.
			Vector3 position = this.MonsterPos[fnMonsNo].transform.position;
			position.x = -5000f;
			this.MonsterPos[fnMonsNo].transform.position = position;
			Vector3 position2 = this.MonsterPos[fnMonsNo].transform.position;
			position2.y = 0;
			this.MonsterPos[fnMonsNo].transform.position = position2;
			Vector3 position3 = this.MonsterPos[fnMonsNo].transform.position;
			position3.z = 0;
			this.MonsterPos[fnMonsNo].transform.position = position3;
			this.FC_MonsterPositionSync(fnMonsNo);
		}
	}
}
