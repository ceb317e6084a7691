/*
 * Keeps the potion and chest-reward inventory, the player, monster and experience gauges, timed
 * trap and status-damage effects, and camera object lookups for the tower scene. Every inventory
 * count lives as text in column 7 of the item table: it is read through ADItemListData, changed,
 * and written back through ADItemListDataAdd. Healing, trap hits and damage ticks change PlayerHp
 * and then call FC_HpGauge("update") so the bar follows. FC_TowerTrapMove and FC_DamageScreen
 * advance their state by one step per call and share DamageScreenOn, which trap hits set to -2 so
 * the damage overlay is turned off on the next FC_DamageScreen call.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class TowerOfMevius : MonoBehaviour {

	/// <summary>
	/// With "use", spends one potion of item fnItemNo and heals at once; "use" and "set" then
	/// redraw the counts and icons of items 56, 57 and 58, and "hide" blanks them along with the
	/// key and shard icons. int.Parse throws if a count cell is not a whole number.
	/// </summary>
	public virtual void FC_UsePotion( string command, int fnItemNo) {
		int fnType = 0;
		string fnWrite = null;
		int fnChestOpenerNo = 0;

		if( command == "use") {
			fnType = int.Parse(ADItemListData( fnItemNo, 7));
			// The count is decremented only when at least one is held, so it never goes below zero
			// here.
			if( fnType > 0) {
				FC_SeSoundPlay( 29, 0.6f);
				fnType--;
				fnWrite = string.Empty + fnType;
				ADItemListDataAdd( fnItemNo, 7, fnWrite);
				// Item 56 gives a 10-step timer and 30 healing, 57 gives 20 and 45, and every
				// other item number, 58 included, falls through to 30 and 90.
				if( fnItemNo == 56) {
					PotionUseNo = fnItemNo;
					PotionUsingTimer = 10;
					PotionUseHealingMax = 30;
					}
				else if( fnItemNo == 57) {
					PotionUseNo = fnItemNo;
					PotionUsingTimer = 20;
					PotionUseHealingMax = 45;
					}
				else {
					PotionUseNo = fnItemNo;
					PotionUsingTimer = 30;
					PotionUseHealingMax = 90;
					}
				HpGaugeImage.color = new Color32(0, 190, 255, 255);
				// The full healing amount is added at once, before FC_PlayerStatusMax is called
				// and before the gauge is redrawn.
				PlayerHp = PlayerHp + PotionUseHealingMax;
				FC_PlayerStatusMax();
				FC_HpGauge( "update");
				FC_SetDQText( 0.03f, 0, 0.25f, 2);
				FC_DQText2( 1, LanguageData[67], 4.0f);
				}
			else if( fnType <= 0) {
				FC_SetDQText( 0.03f, 0, 0.25f, 2);
				FC_DQText2( 1, LanguageData[68] + fnChestOpenerNo, 4.0f);
				}
			}

		if( command == "use" || command == "set") {
			textPotS.text = LanguageData[69] + " x" + ADItemListData( 56, 7);
			textPotM.text = LanguageData[70] + " x" + ADItemListData( 57, 7);
			textPotL.text = LanguageData[71] + " x" + ADItemListData( 58, 7);
			fnType = int.Parse(ADItemListData( 56, 7));
			// Each icon is shown only while its count is above zero, so an emptied potion slot
			// disappears straight after use.
			if( fnType > 0) PortionSIcon.enabled = true; else PortionSIcon.enabled = false;
			fnType = int.Parse(ADItemListData( 57, 7));
			if( fnType > 0) PortionMIcon.enabled = true; else PortionMIcon.enabled = false;
			fnType = int.Parse(ADItemListData( 58, 7));
			if( fnType > 0) PortionLIcon.enabled = true; else PortionLIcon.enabled = false;
			}

		if( command == "hide") {
			textPotS.text = string.Empty;
			textPotM.text = string.Empty;
			textPotL.text = string.Empty;
			FloorKeyIcon.enabled = false;
			ShardIcon.enabled = false;
			PortionSIcon.enabled = false;
			PortionMIcon.enabled = false;
			PortionLIcon.enabled = false;
			}		
		}

	/// <summary>
	/// Rolls a reward item for the given chest or login kind, adds one to its count, uses up the
	/// matching pot and coin for copper, silver and golden chests, and returns the item's type
	/// code, a dot, and column 1 of its row.
	/// </summary>
	public virtual string FC_GetRankItems(string openchest) {
		int fnType = 0;
		string fnWrite = null;
		string fnTypeCode = null;
		int fnChestOpenerNo = 0;
		int fnChestOpenerNoEx = 0;
		int fnChestOpenerNoEx2 = 0;
		int fnCoins = 0;
		int fnRank = 0;

		// Random.Range with int arguments excludes the upper bound, so the roll is 1 to 10000 and
		// each band's width out of 10000 is its chance.
		fnCoins = UnityEngine.Random.Range( 1, 10001);
		if( openchest == "copper") {
			fnChestOpenerNo = 4;	// copper pots
			fnChestOpenerNoEx = 1; // copper coins
			// Worked example: a copper roll of 20 is above 5 and at most 30, so rank 5 is chosen.
			if( fnCoins <=    5) {fnRank = 6;}					// 5/10000
			else if( fnCoins >    5 && fnCoins <=   30) {fnRank = 5;}// 25/10000
			else if( fnCoins >   30 && fnCoins <=  310) {fnRank = 4;}// 280/10000
			else if( fnCoins >  310 && fnCoins <= 1000) {fnRank = 3;}// 690/10000
			else if( fnCoins > 1000 && fnCoins <= 4500) {fnRank = 2;}// 3500/10000
			else fnRank = 1;
			}		
		else if( openchest == "silver") {
			fnChestOpenerNo = 5; // silver pots
			fnChestOpenerNoEx = 2; // silver coins
			if( fnCoins <=    15) {fnRank = 6;}					// 15/10000
			else if( fnCoins >    15 && fnCoins <=  250) {fnRank = 5;}// 235/10000
			else if( fnCoins >   250 && fnCoins <= 1500) {fnRank = 4;}// 1250/10000
			else if( fnCoins >  1500 && fnCoins <= 4500) {fnRank = 3;}// 3000/10000
			else if( fnCoins >  4500 && fnCoins <= 8000) {fnRank = 2;}// 3500/10000
			else fnRank = 1;
			}
		else if( openchest == "golden") {
			fnChestOpenerNo = 6; // golden pots
			fnChestOpenerNoEx = 3; // golden coins
			if( fnCoins <=   125) {fnRank = 6;}					// 125/10000
			else if( fnCoins >   125 && fnCoins <= 1100) {fnRank = 5;}// 975/10000
			else if( fnCoins >  1100 && fnCoins <= 4700) {fnRank = 4;}// 3600/10000
			else if( fnCoins >  4700 && fnCoins <= 8500) {fnRank = 3;}// 3800/10000
			else if( fnCoins >  8500 && fnCoins <= 9500) {fnRank = 2;}// 1000/10000
			else fnRank = 1;
			}
		else if( openchest == "affiliate") {
			fnChestOpenerNo = 0; // no use
			fnChestOpenerNoEx = 0; // no use
			if( fnCoins <=   65) {fnRank = 6;}					// 65/10000
			else if( fnCoins >   65 && fnCoins <= 650) {fnRank = 5;}// 585/10000
			else if( fnCoins >  650 && fnCoins <= 3500) {fnRank = 4;}// 2850/10000
			else if( fnCoins > 3500 && fnCoins <= 6000) {fnRank = 3;}// 2500/10000
			else if( fnCoins > 6000 && fnCoins <= 8500) {fnRank = 2;}// 2500/10000
			else fnRank = 1;
			}
		else if( openchest == "sophie") {
			fnChestOpenerNo = 0; // no use
			fnChestOpenerNoEx = 0; // no use
			if( fnCoins <=    2) {fnRank = 6;}					// 2/10000
			else if( fnCoins >    2 && fnCoins <= 20) {fnRank = 5;}	// 18/10000
			else if( fnCoins >   20 && fnCoins <= 520) {fnRank = 4;}	// 500/10000
			else if( fnCoins >  520 && fnCoins <= 1500) {fnRank = 3;}// 980/10000
			else if( fnCoins > 1500 && fnCoins <= 3500) {fnRank = 2;}// 2000/10000
			else fnRank = 1;
			}
		else if( openchest == "sophie-keyget") {
			fnChestOpenerNo = 0; // no use
			fnChestOpenerNoEx = 0; // no use
			fnRank = 0; // no use
			// Here no rank is drawn; the roll picks item 3, 2 or 1 directly, with chances of 10%,
			// 30% and 60%.
			if( fnCoins <= 1000) {fnChestOpenerNoEx2 = 3;}					// 1000/10000
			else if( fnCoins >    1000 && fnCoins <= 4000) {fnChestOpenerNoEx2 = 2;}	// 3000/10000
			else fnChestOpenerNoEx2 = 1;
			}
		else if( openchest == "login") {
			fnChestOpenerNo = 0; // no use
			fnChestOpenerNoEx = 0; // no use
			// On the first day or earlier only ranks 1 to 3 can be drawn.
			if( SystemDays > 1) {
				if( fnCoins <=    1) {fnRank = 6;}					// 1/10000
				else if( fnCoins >    1 && fnCoins <=   10) {fnRank = 5;}	// 9/10000
				else if( fnCoins >   10 && fnCoins <=  500) {fnRank = 4;}// 490/10000
				else if( fnCoins >  500 && fnCoins <= 1200) {fnRank = 3;}// 700/10000
				else if( fnCoins > 1200 && fnCoins <= 3000) {fnRank = 2;}// 1800/10000
				else fnRank = 1;
				}
			else if( SystemDays <= 1) {
				if( fnCoins <=  700) {fnRank = 3;}					// 700/10000
				else if( fnCoins >  700 && fnCoins <= 2500) {fnRank = 2;}// 1800/10000
				else fnRank = 1;
				}
			}
		else if( openchest == "dayslogin") {
			fnChestOpenerNo = 0; // no use
			fnChestOpenerNoEx = 0; // no use
			if( SystemDays > 1) {
				// SystemDaysBounusFlug moves every limit up by the same amount, so only the rank 6
				// band widens and rank 1 shrinks; with a bonus of 9, rolls 1 to 10 give rank 6 and
				// rank 5 becomes 11 to 19.
				if( fnCoins <=    1 + SystemDaysBounusFlug) {fnRank = 6;}					// 1/10000
				else if( fnCoins >    1 + SystemDaysBounusFlug && fnCoins <=   10 + SystemDaysBounusFlug) {fnRank = 5;}	// 9/10000
				else if( fnCoins >   10 + SystemDaysBounusFlug && fnCoins <=  500 + SystemDaysBounusFlug) {fnRank = 4;}	// 490/10000
				else if( fnCoins >  500 + SystemDaysBounusFlug && fnCoins <= 1200 + SystemDaysBounusFlug) {fnRank = 3;}	// 700/10000
				else if( fnCoins > 1200 + SystemDaysBounusFlug && fnCoins <= 3000 + SystemDaysBounusFlug) {fnRank = 2;}	// 1800/10000
				else fnRank = 1;
				}
			else if( SystemDays <= 1) {
				if( fnCoins <=  300) {fnRank = 3;}					// 300/10000
				else if( fnCoins >  300 && fnCoins <= 2200) {fnRank = 2;}// 1900/10000
				else fnRank = 1;
				}
			}

		// Draws random items from number 7 up to ItemRegistMax until one whose column 6 equals the
		// rank turns up; the loop only ends if at least one item in that range has that rank.
		if( fnRank > 0) {
			fnChestOpenerNoEx2 = 0;
			while( fnChestOpenerNoEx2 == 0) {
				fnCoins = UnityEngine.Random.Range(7, ItemRegistMax + 1);
				fnType = int.Parse(ADItemListData( fnCoins, 6));
				if( fnType == fnRank) fnChestOpenerNoEx2 = fnCoins;
				}
			}

		// If openchest matched no branch, the rank stays 0 and fnChestOpenerNoEx2 stays 0, so item
		// number 0 is the one counted and returned.
		fnType = fnChestOpenerNoEx2;
		fnType = int.Parse(ADItemListData( fnType, 7));
		fnType++;
		fnWrite = string.Empty + fnType;
		ADItemListDataAdd( fnChestOpenerNoEx2, 7, fnWrite);

		// Only copper, silver and golden set these numbers, so only those kinds consume a pot and
		// a coin and refresh the chest menu colours.
		if( fnChestOpenerNo > 0 || fnChestOpenerNoEx > 0) {	
			fnType = int.Parse(ADItemListData( fnChestOpenerNo, 7));
			fnType--;
			fnWrite = string.Empty + fnType;
			ADItemListDataAdd( fnChestOpenerNo, 7, fnWrite);	
			fnType = int.Parse(ADItemListData( fnChestOpenerNoEx, 7));
			fnType--;
			fnWrite = string.Empty + fnType;
			ADItemListDataAdd( fnChestOpenerNoEx, 7, fnWrite);				
			FC_ChestOpenMenuColor();
			}

		fnTypeCode = FC_GetItemTypeCode( ADItemListData( fnChestOpenerNoEx2, 2), fnChestOpenerNoEx2);
		fnWrite = fnTypeCode + "." + ADItemListData( fnChestOpenerNoEx2, 1);
		return fnWrite;
		}

	/// <summary>
	/// "update" scales the bar's x by PlayerHp over PlayerHpMax, kept between 0 and 1; "show" and
	/// "hide" switch the panel images and the level and heart labels.
	/// </summary>
	public virtual void FC_HpGauge(string fnCommand) {
		if( fnCommand == "update") {
			fnPlayerGaugeHp = PlayerHp;
			fnPlayerGaugeHpMax = PlayerHpMax;
			fnPlayerGaugeHpScale = fnPlayerGaugeHp / fnPlayerGaugeHpMax;
			// Negated comparisons send a NaN ratio to the first branch, so it becomes 0 rather
			// than passing through to the scale.
			if( !(fnPlayerGaugeHpScale >= 0)) fnPlayerGaugeHpScale = 0;
			else if( !(fnPlayerGaugeHpScale <= 1.0f)) fnPlayerGaugeHpScale = 1.0f;
			this.HpGauge.transform.localScale = new Vector3(fnPlayerGaugeHpScale, this.HpGauge.transform.localScale.y, this.HpGauge.transform.localScale.z);
			}
		else if( fnCommand == "show") {
			PlayerHpGaugePanelImage.enabled = true;
			MaxHpGaugeImage.enabled = true;
			HpGaugeImage.enabled = true;
			textGaugeLevel.text = string.Empty + PlayerLv;
			textMarkLv.text = "Lv.";
			textMarkHart.text = "♥";
			}
		else if( fnCommand == "hide") {
			PlayerHpGaugePanelImage.enabled = false;
			MaxHpGaugeImage.enabled = false;
			HpGaugeImage.enabled = false;
			textGaugeLevel.text = string.Empty;
			textMarkLv.text = string.Empty;
			textMarkHart.text = string.Empty;
			}		
		}

	/// <summary>
	/// Works like FC_HpGauge for monster fnMonsNo, but "update" also turns the panel on, so one
	/// "update" call is enough to show a fresh bar.
	/// </summary>
	public virtual void FC_MonsterHpGauge( string fnCommand, int fnMonsNo) {
		if( fnCommand == "update") {
			fnMonsterGaugeHp = MonsterHp[fnMonsNo];
			fnMonsterGaugeHpMax = MonsterHpMax[fnMonsNo];
			fnMonsterGaugeHpScale = fnMonsterGaugeHp / fnMonsterGaugeHpMax;
			if( !(fnMonsterGaugeHpScale >= 0)) fnMonsterGaugeHpScale = 0;
			else if( !(fnMonsterGaugeHpScale <= 1.0f)) fnMonsterGaugeHpScale = 1.0f;
			this.MobHpGauge.transform.localScale = new Vector3(fnMonsterGaugeHpScale, this.MobHpGauge.transform.localScale.y, this.MobHpGauge.transform.localScale.z);
			MobHpGaugePanelImage.enabled = true;
			MobMaxHpGaugeImage.enabled = true;
			MobHpGaugeImage.enabled = true;
			textMonster.text = "Mob";
			textMarkDokuro.text = "☠";
			}
		else if( fnCommand == "show") {
			MobHpGaugePanelImage.enabled = true;
			MobMaxHpGaugeImage.enabled = true;
			MobHpGaugeImage.enabled = true;
			textMonster.text = "Mob";
			textMarkDokuro.text = "☠";
			}
		else if( fnCommand == "hide") {
			MobHpGaugePanelImage.enabled = false;
			MobMaxHpGaugeImage.enabled = false;
			MobHpGaugeImage.enabled = false;
			textMonster.text = string.Empty;
			textMarkDokuro.text = string.Empty;
			}		
		}

	/// <summary>
	/// Each "on" call while ExpGaugeTimer is positive shows the bar, draws PlayerExp over
	/// PlayerExpMax and counts the timer down; the call that finds it at 0 hides the bar and sets
	/// -1, after which "on" does nothing until the timer is set positive again.
	/// </summary>
	public virtual void FC_ExpGauge( string command) {
		float f_playerGaugeScale;
		float fnExpGaugeS;
		float fnExpGaugeMax;
		
		if( command == "on") {
			if( ExpGaugeTimer > 0) {
				// The three assignments set x, y and z one at a time; together they make the scale
				// (1, 1, 1), and the matching block below makes it (0, 0, 0).
				this.ExpGaugeBase.transform.localScale = new Vector3(1, this.ExpGaugeBase.transform.localScale.y, this.ExpGaugeBase.transform.localScale.z);
				this.ExpGaugeBase.transform.localScale = new Vector3(this.ExpGaugeBase.transform.localScale.x, 1, this.ExpGaugeBase.transform.localScale.z);
				this.ExpGaugeBase.transform.localScale = new Vector3(this.ExpGaugeBase.transform.localScale.x, this.ExpGaugeBase.transform.localScale.y, 1);
				fnExpGaugeS = PlayerExp;
				fnExpGaugeMax = PlayerExpMax;
				f_playerGaugeScale = fnExpGaugeS / fnExpGaugeMax;
				// Both values are floats: with PlayerExpMax 0, an exp of 0 gives NaN and becomes
				// 0, while a positive exp gives infinity and becomes 1.
				if( !(f_playerGaugeScale >= 0)) f_playerGaugeScale = 0;
				else if( !(f_playerGaugeScale <= 1.0f)) f_playerGaugeScale = 1.0f;
				this.ExpGauge.transform.localScale = new Vector3(f_playerGaugeScale, this.ExpGauge.transform.localScale.y, this.ExpGauge.transform.localScale.z);
				textGaugeLevel.text = string.Empty + PlayerLv;
				textGaugeExp.text = "exp";
				ExpGaugeTimer--;
				}
			else if( ExpGaugeTimer == 0) {
				this.ExpGaugeBase.transform.localScale = new Vector3(0, this.ExpGaugeBase.transform.localScale.y, this.ExpGaugeBase.transform.localScale.z);
				this.ExpGaugeBase.transform.localScale = new Vector3(this.ExpGaugeBase.transform.localScale.x, 0, this.ExpGaugeBase.transform.localScale.z);
				this.ExpGaugeBase.transform.localScale = new Vector3(this.ExpGaugeBase.transform.localScale.x, this.ExpGaugeBase.transform.localScale.y, 0);
				textGaugeExp.text = string.Empty;
				ExpGaugeTimer = -1;
				}
			}
		else if( command == "off") {
			this.ExpGaugeBase.transform.localScale = new Vector3(0, this.ExpGaugeBase.transform.localScale.y, this.ExpGaugeBase.transform.localScale.z);
			this.ExpGaugeBase.transform.localScale = new Vector3(this.ExpGaugeBase.transform.localScale.x, 0, this.ExpGaugeBase.transform.localScale.z);
			this.ExpGaugeBase.transform.localScale = new Vector3(this.ExpGaugeBase.transform.localScale.x, this.ExpGaugeBase.transform.localScale.y, 0);
			textGaugeExp.text = string.Empty;
			ExpGaugeTimer = -1;
			}
		}

	/// <summary>
	/// Steps every moving trap from index 0 to TowerTrapMax inclusive, so each trap array needs
	/// TowerTrapMax + 1 entries.
	/// </summary>
	public virtual void FC_TowerTrapMove() {
		for( fnTraps = 0; fnTraps <= TowerTrapMax; fnTraps++) {
			if( TowerTrapMoveFlug[fnTraps] == 1) { // Effect On.
				// The cast truncates toward zero, so any height strictly between -1 and 1 counts
				// as resting at 0.
				TrapPosY[fnTraps] = (int)TowerTrapObj[fnTraps].transform.localPosition.y;
				if( TrapPosY[fnTraps] == 0) {
					if( TrapGridX[fnTraps] == PlayerGridX && TrapGridY[fnTraps] == PlayerGridY) {
						// TrapDamageCount is shared by all traps; standing on a resting trap runs
						// it 0, 1 (hit, then 2), 3, 4, 5, then back to 0, so one hit lands in
						// every six calls.
						if( TrapDamageCount >= 5) TrapDamageCount = 0;
						else if( TrapDamageCount == 1) {
							// -2 lets the next FC_DamageScreen call take its "== -2" branch, turn
							// the overlay off once and move the value to -3.
							DamageScreenOn = -2;
							FC_SeSoundPlay( 6, 0.3f);
							DamageScreen.enabled = true;
							FNF_CameraConSys_MainCamera.transform.position = new Vector3(FNF_CameraConSys_MainCamera.transform.position.x + 20, FNF_CameraConSys_MainCamera.transform.position.y + 10, FNF_CameraConSys_MainCamera.transform.position.z + 20);
							TrapDamage = PlayerHpMax / 35 * 1;
							PlayerHp = PlayerHp - TrapDamage;
							FC_HpGauge( "update");
							TrapDamageCount++;
							}
						else if( TrapDamageCount < 5) TrapDamageCount++;	
						}
					// The sound plays only on the first step of a pause, while the stop count
					// still equals its maximum.
					if( TrapZeroStopCount[fnTraps] == TrapZeroStopCountMax[fnTraps]) FC_SeSoundPlay( 10, 0.4f);
					TrapMoveY[fnTraps] = 0;
					// When the pause runs out the count is refilled and the trap starts moving
					// down; TrapMoveY keeps that value on later calls until it is changed.
					if( TrapZeroStopCount[fnTraps] <= 0) {
						TrapZeroStopCount[fnTraps] = TrapZeroStopCountMax[fnTraps];
						TrapMoveY[fnTraps] = -1 * TrapMoveSpeed[fnTraps];
						}
					else TrapZeroStopCount[fnTraps] = TrapZeroStopCount[fnTraps] - 1;
					}
					
				// Checked after the rest handling, so once a trap reaches TrapDownYmax or lower it
				// turns and rises until its height truncates to 0 again.
				if( TrapPosY[fnTraps] <= TrapDownYmax[fnTraps]) TrapMoveY[fnTraps] = TrapMoveSpeed[fnTraps];
				this.TowerTrapObj[fnTraps].transform.localPosition = new Vector3( this.TowerTrapObj[fnTraps].transform.localPosition.x, this.TowerTrapObj[fnTraps].transform.localPosition.y + TrapMoveY[fnTraps], this.TowerTrapObj[fnTraps].transform.localPosition.z);
				}
			}
		
		}

	/// <summary>
	/// Turns off all four overlays and zeroes the status timers; each "On" counter is decremented
	/// once rather than cleared.
	/// </summary>
	public virtual void FC_DamageScreenReset() {
		DamageScreen.enabled = false;
		DamageScreenOn--;
		FreezeDamageScreen.enabled = false;
		FreezeDamageScreenTimer = 0;
		FreezeDamageScreenOn--;
		FireDamageScreen.enabled = false;
		FireDamageScreenTimer = 0;
		FireDamageScreenOn--;
		PoisonDamageScreen.enabled = false;
		PoisonDamageScreenTimer = 0;
		PoisonDamageScreenOn--;
		}

	/// <summary>
	/// Runs one step of each damage effect; every effect counter above 0 plays a timed cycle, and
	/// at 0 it runs a single cleanup and drops to -1 so it stays idle.
	/// </summary>
	public virtual void FC_DamageScreen() {
		int DamageHp;
		int fnMonsNo;

		if( DamageScreenOn > 0) {
			DamageScreen.enabled = true;
			DamageScreenOn--;
			DamageHp = 20;
			// The shake offset is 20, 10 and 20; DamageHp / 2 is integer division, so the freeze
			// shake below uses 7 for y.
			FNF_CameraConSys_MainCamera.transform.position = new Vector3(FNF_CameraConSys_MainCamera.transform.position.x + DamageHp, FNF_CameraConSys_MainCamera.transform.position.y + DamageHp / 2, FNF_CameraConSys_MainCamera.transform.position.z + DamageHp);
		
			for( fnMonsNo = 1; fnMonsNo <= MonsterRegistMax; fnMonsNo++) {
				if( AttackMonsterNo[fnMonsNo] == 1) {
					AttackMonsterNo[fnMonsNo] = 0;
					// Each monster flagged in AttackMonsterNo hits once, and the flag is cleared
					// so it is not counted again; for example attack 30 against defence 25 plus 10
					// gives -5, raised to the minimum of 1.
					DamageHp = MonsterAttack[fnMonsNo] - ( PlayerDefense + WeponDefense );
					if( DamageHp <= 0) DamageHp = 1;
					FC_SeSoundPlay( 6, 0.3f);
					PlayerHp = PlayerHp - DamageHp;
					FC_HpGauge( "update");
					}
				}
			}
		else if( DamageScreenOn == 0 || DamageScreenOn == -2) {
			DamageScreen.enabled = false;
			DamageScreenOn--;
			}
			
		// Each unit of FreezeDamageScreenOn is a 20-call cycle with the player slowed to 0.7: a
		// flash, sound and shake at step 5, the flash off at step 8, then the next unit.
		if( FreezeDamageScreenOn > 0) {
			FreezeDamageScreenTimer++;
			PlayerSpeedDown = 0.7f;
			if( FreezeDamageScreenTimer == 5) {
				DamageHp = 15;
				FC_SeSoundPlay( 5, 0.4f);
				FreezeDamageScreen.enabled = true;
				FNF_CameraConSys_MainCamera.transform.position = new Vector3(FNF_CameraConSys_MainCamera.transform.position.x + DamageHp, FNF_CameraConSys_MainCamera.transform.position.y + DamageHp / 2, FNF_CameraConSys_MainCamera.transform.position.z + DamageHp);
				}
			else if( FreezeDamageScreenTimer == 8) FreezeDamageScreen.enabled = false;
			else if( FreezeDamageScreenTimer >= 20) {
				FreezeDamageScreenTimer = 0;
				FreezeDamageScreenOn--;
				}
			}
		else if( FreezeDamageScreenOn == 0) {
			FreezeDamageScreenTimer = 0;
			FreezeDamageScreen.enabled = false;
			FreezeDamageScreenOn--;
			// Normal speed comes back only in this one-time cleanup after the last freeze cycle
			// ends.
			PlayerSpeedDown = 1.0f;
			}

		// Fire cycles are 20 calls long, and each one takes 2% of PlayerHpMax at step 10 and shows
		// the overlay for steps 10 to 12.
		if( FireDamageScreenOn > 0) {
			FireDamageScreenTimer++;
			if( FireDamageScreenTimer == 10) {
				DamageHp = 20;
				FC_SeSoundPlay( 7, 0.4f);
				FireDamageScreen.enabled = true;
				PlayerHp = PlayerHp - PlayerHpMax / 100 * 2;
				FC_HpGauge("update");
				FNF_CameraConSys_MainCamera.transform.position = new Vector3(FNF_CameraConSys_MainCamera.transform.position.x + DamageHp, FNF_CameraConSys_MainCamera.transform.position.y + DamageHp / 2, FNF_CameraConSys_MainCamera.transform.position.z + DamageHp);
				}
			else if( FireDamageScreenTimer == 13) FireDamageScreen.enabled = false;
			else if( FireDamageScreenTimer >= 20) {
				FireDamageScreenTimer = 0;
				FireDamageScreenOn--;
				}
			}
		else if( FireDamageScreenOn == 0) {
			FireDamageScreenTimer = 0;
			FireDamageScreen.enabled = false;
			FireDamageScreenOn--;
			}
		
		// Poison cycles are 30 calls long, and each one takes 1% of PlayerHpMax at step 20 and
		// shows the overlay for steps 20 to 24.
		if( PoisonDamageScreenOn > 0) {
			PoisonDamageScreenTimer++;
			if( PoisonDamageScreenTimer == 20) {
				DamageHp = 15;
				FC_SeSoundPlay( 2, 0.4f);
				PoisonDamageScreen.enabled = true;
				PlayerHp = PlayerHp - PlayerHpMax / 100 * 1;
				FC_HpGauge( "update");
				FNF_CameraConSys_MainCamera.transform.position = new Vector3(FNF_CameraConSys_MainCamera.transform.position.x + DamageHp, FNF_CameraConSys_MainCamera.transform.position.y + DamageHp / 2, FNF_CameraConSys_MainCamera.transform.position.z + DamageHp);
				}
			else if( PoisonDamageScreenTimer == 25) PoisonDamageScreen.enabled = false;
			else if( PoisonDamageScreenTimer >= 30) {
				PoisonDamageScreenTimer = 0;
				PoisonDamageScreenOn--;
				}
			}
		else if( PoisonDamageScreenOn == 0) {
			PoisonDamageScreenTimer = 0;
			PoisonDamageScreen.enabled = false;
			PoisonDamageScreenOn--;
			}
		}

	/// <summary>
	/// Looks up the camera, arrow and point objects by name and hides the arrow and point
	/// renderers. GameObject.Find returns null when no active object has that name, and calling
	/// GetComponent on that null reference throws.
	/// </summary>
	public virtual void FC_SetCameraConSys( string FNcameraName, string FNcameraArrowName, string FNcameraPointName) {
		FNF_CameraConSys_MainCamera = GameObject.Find( FNcameraName);
		FNF_CameraConSys_CameraArrow = GameObject.Find( FNcameraArrowName);
		FNF_CameraConSys_CameraArrow.GetComponent<Renderer>().enabled = false;
		FNF_CameraConSys_CameraPoint = GameObject.Find( FNcameraPointName);
		FNF_CameraConSys_CameraPoint.GetComponent<Renderer>().enabled = false;
		}

	/// <summary>
	/// Stores the object found by name, or null if no active object matches.
	/// </summary>
	public virtual void FC_SetCameraConSysTarget( string FNtargetName) {
		FNF_CameraConSys_Target = GameObject.Find( FNtargetName);
		}

	/// <summary>
	/// Only stores the three offsets in fields; this method does not move anything.
	/// </summary>
	public virtual void FC_SetCameraPointCorrect( float CorrectPosX, float CorrectPosY, float CorrectPosZ) {
		FN_CameraPointCorrectX = CorrectPosX;
		FN_CameraPointCorrectY = CorrectPosY;
		FN_CameraPointCorrectZ = CorrectPosZ;
		}
	}
