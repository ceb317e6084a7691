/*
 * Runs per-monster behaviour for a tower floor: chasing and attacking, the death and respawn
 * countdown, and floor setup. FC_MonsterMove reads one monster's distance to the player and a set
 * of per-type thresholds. From those it decides whether to wander, chase, fire a bullet or flag a
 * melee hit. Every move of the MonsterPos transform is followed by FC_MonsterPositionSync, which
 * copies it onto the collider, mesh and bullet objects. FC_MonsterDeath scans all monsters and
 * steps negative HP values through a death sequence one call at a time, awarding experience and
 * shards on the way. FC_TowerDataSet must run first, since it sets MonsterFloorMax, which bounds
 * that scan.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class TowerOfMevius : MonoBehaviour
{
	/// <summary>
	/// Updates one monster for one call; monsters are indexed from 1, and the threshold values it
	/// uses are class fields overwritten for each monster in turn.
	/// </summary>
	public virtual void FC_MonsterMove(int fnMonsNo)
	{
		// Only monsters with positive HP act; zero marks a monster waiting to respawn, and
		// negative values are death-sequence states handled by FC_MonsterDeath.
		if(MonsterHp[fnMonsNo] > 0)
		{
			int fnRandAngle;
			int fnBulletNo;
			
			// The grid cell comes from flooring the world position and dividing by the 200-unit
			// block size, so x = 450.7 gives 450 and then cell 2.
			MonsterGridX[fnMonsNo] = Mathf.FloorToInt(MonsterPos[fnMonsNo].transform.position.x);	// 小数点以下を切り捨てる処理
			MonsterGridX[fnMonsNo] = MonsterGridX[fnMonsNo] / 200;									// 200の値は(7.5m*26.6666)=200の1ブロックのサイズの値By　フロアのサイズを20に設定したとして
			
			MonsterGridY[fnMonsNo] = Mathf.FloorToInt(MonsterPos[fnMonsNo].transform.position.z);	// 小数点以下を切り捨てる処理
			MonsterGridY[fnMonsNo] = MonsterGridY[fnMonsNo] / 200;									// 200の値は(7.5m*26.6666)=200の1ブロックのサイズの値By　フロアのサイズを20に設定したとして
			
			// World-unit distance to the player, compared below against the per-type eye-sight,
			// run and attack thresholds.
			fnMPDistance[fnMonsNo] = Vector3.Distance(MonsterPos[fnMonsNo].transform.position, PlayerPos.transform.position);
			
			// The cooldown drops by one per call and stops at zero; an attack can only start once
			// it reaches zero.
			if(MonsBulletCoolTime[fnMonsNo] > 0)
				MonsBulletCoolTime[fnMonsNo]--;
			
			// These shared fields now hold this monster's values; the later type checks and the
			// bullet index read them.
			fnMonsterType = MonsterType[fnMonsNo];
			BulletType = MonsterBulletType[fnMonsNo];
			
			// Each type sets its own distance thresholds; a type not listed here keeps the values
			// left by the previously processed monster.
			if(fnMonsterType == "slime")			//スライム
			{
				fnEyeSightMax = 250;	//プレイヤが直接気が付くモンスターの活動開始距離
				fnEyeSightLost = 350;	//プレイヤが気が付けない状態を見失って活動停止になる距離
				fnAttackLineMin = 120;	//モンスターが攻撃を行うプレイヤ距離の最小値
				fnAttackLineMax = 150;	//モンスターが攻撃を行うプレイヤとの距離の最大値
				fnRunLine = 180;		//モンスターが目標を見つけて走る距離
				fnMonsCool = 27;		//モンスターがプレイヤにダメージを与えた後のクールタイム(存在時間)
				
				// Move speed is the monster's base speed times 2, 1.5 or 1 depending on FPSmode.
				if(FPSmode == "HighSpeed")			//高速  60FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 2; 		//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "MiddleSpeed")	//中速　30FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 1.50f; 	//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "LowSpeed")		//低速	18FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo]; 			//プレイヤのいる方向へと走る人の動くスピード
				}
			}
			else if(fnMonsterType == "warrior")		//戦士
			{
				fnEyeSightMax = 300;	//プレイヤが直接気が付くモンスターの活動開始距離
				fnEyeSightLost = 400;	//プレイヤが気が付けない状態を見失って活動停止になる距離
				fnAttackLineMin = 120;	//モンスターが攻撃を行うプレイヤ距離の最小値
				fnAttackLineMax = 150;	//モンスターが攻撃を行うプレイヤとの距離の最大値
				fnRunLine = 180;		//モンスターが目標を見つけて走る距離
				fnMonsCool = 22;		//モンスターがプレイヤにダメージを与えた後のクールタイム(存在時間)
				
				if(FPSmode == "HighSpeed")			//高速  60FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 2; 		//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "MiddleSpeed")	//中速　30FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 1.50f; 	//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "LowSpeed")		//低速	18FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo]; 			//プレイヤのいる方向へと走る人の動くスピード
				}
			}
			else if(fnMonsterType == "knight")		//騎士
			{
				fnEyeSightMax = 300;	//プレイヤが直接気が付くモンスターの活動開始距離
				fnEyeSightLost = 500;	//プレイヤが気が付けない状態を見失って活動停止になる距離
				fnAttackLineMin = 140;	//モンスターが攻撃を行うプレイヤ距離の最小値
				fnAttackLineMax = 170;	//モンスターが攻撃を行うプレイヤとの距離の最大値
				fnRunLine = 200;		//モンスターが目標を見つけて走る距離
				fnMonsCool = 18;		//モンスターがプレイヤにダメージを与えた後のクールタイム(存在時間)
				
				if(FPSmode == "HighSpeed")			//高速  60FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 2; 		//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "MiddleSpeed")	//中速　30FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 1.50f; 	//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "LowSpeed")		//低速	18FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo]; 			//プレイヤのいる方向へと走る人の動くスピード
				}
			}
			else if(fnMonsterType == "magic")		//魔導師
			{
				fnEyeSightMax = 300;	//プレイヤが直接気が付くモンスターの活動開始距離
				fnEyeSightLost = 750;	//プレイヤが気が付けない状態を見失って活動停止になる距離
				fnAttackLineMin = 400;	//モンスターが攻撃を行うプレイヤ距離の最小値
				fnAttackLineMax = 480;	//モンスターが攻撃を行うプレイヤとの距離の最大値
				fnRunLine = 600;		//モンスターが目標を見つけて走る距離
				fnMonsCool = 25;		//モンスターがプレイヤにダメージを与えた後のクールタイム(存在時間)
				
				if(FPSmode == "HighSpeed")			//高速  60FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 2; 		//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "MiddleSpeed")	//中速　30FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 1.50f; 	//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "LowSpeed")		//低速	18FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo]; 			//プレイヤのいる方向へと走る人の動くスピード
				}
			}
			else if(fnMonsterType == "locked")		//封印状態
			{
				// For the locked types, noticing at 800 and losing at 801 means that once spotted,
				// the monster keeps tracking until the player is just past 800.
				fnEyeSightMax = 800;	//プレイヤが直接気が付くモンスターの活動開始距離
				fnEyeSightLost = 801;	//プレイヤが気が付けない状態を見失って活動停止になる距離
				fnAttackLineMin = 120;	//モンスターが攻撃を行うプレイヤ距離の最小値
				fnAttackLineMax = 180;	//モンスターが攻撃を行うプレイヤとの距離の最大値
				fnRunLine = 250;		//モンスターが目標を見つけて走る距離
				fnMonsCool = 30;		//モンスターがプレイヤにダメージを与えた後のクールタイム(存在時間)
				
				if(FPSmode == "HighSpeed")			//高速  60FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 2; 		//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "MiddleSpeed")	//中速　30FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 1.50f; 	//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "LowSpeed")		//低速	18FPS
				{
					// A zero speed in LowSpeed mode makes the movement below a no-op and selects
					// the idle animation instead of walk.
					fnMoveSpeed = 0; 								//プレイヤのいる方向へと走る人の動くスピード
				}
			}
			else if(fnMonsterType == "lockmagic")	//封印状態・魔導師
			{
				fnEyeSightMax = 800;	//プレイヤが直接気が付くモンスターの活動開始距離
				fnEyeSightLost = 801;	//プレイヤが気が付けない状態を見失って活動停止になる距離
				fnAttackLineMin = 600;	//モンスターが攻撃を行うプレイヤ距離の最小値
				fnAttackLineMax = 610;	//モンスターが攻撃を行うプレイヤとの距離の最大値
				fnRunLine = 611;		//モンスターが目標を見つけて走る距離
				fnMonsCool = 35;		//モンスターがプレイヤにダメージを与えた後のクールタイム(存在時間)
				
				if(FPSmode == "HighSpeed")			//高速  60FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 2; 		//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "MiddleSpeed")	//中速　30FPS
				{
					fnMoveSpeed = MonsterSpeed[fnMonsNo] * 1.50f; 	//プレイヤのいる方向へと走る人の動くスピード
				}
				else if(FPSmode == "LowSpeed")		//低速	18FPS
				{
					fnMoveSpeed = 0; 								//プレイヤのいる方向へと走る人の動くスピード
				}
			}
			
			// Detection uses two distances: the flag turns on at or under fnEyeSightMax and turns
			// off only past fnEyeSightLost, so a slime spots the player at 250 and keeps chasing
			// out to 350.
			if(!(fnMPDistance[fnMonsNo] > fnEyeSightMax))
				MonsEyeSightCollisionOn[fnMonsNo] = 1;
			
			if(MonsEyeSightCollisionOn[fnMonsNo] == 1)
				if(!(fnMPDistance[fnMonsNo] <= fnEyeSightLost))
					MonsEyeSightCollisionOn[fnMonsNo] = 0;
			
			// MonsMoveAngler is a helper object the monster turns to look at; its local offset is
			// kept within ±200 on X and Z.
			fnMonsMDposX = MonsMoveAngler[fnMonsNo].transform.localPosition.x;				//回転中のオブジェクトのある座標を保存(X軸)
			fnMonsMDposZ = MonsMoveAngler[fnMonsNo].transform.localPosition.z;				//回転中のオブジェクトのある座標を保存(Z軸)

			// If either axis leaves ±200, both axes are halved, so (260, 40) becomes (130, 20).
			if(fnMonsMDposX > 200 || fnMonsMDposX < -200 || fnMonsMDposZ > 200 || fnMonsMDposZ < -200)
			{
				fnMonsMDposX /= 2;
				fnMonsMDposZ /= 2;
				
				Vector3 fnAnglerPosX = MonsMoveAngler[fnMonsNo].transform.localPosition;
				fnAnglerPosX.x = fnMonsMDposX;
				MonsMoveAngler[fnMonsNo].transform.localPosition = fnAnglerPosX;	//回転中のモンスターの最適化後の座標設定(X軸)
				Vector3 fnAnglerPosZ = MonsMoveAngler[fnMonsNo].transform.localPosition;
				fnAnglerPosZ.z = fnMonsMDposZ;
				MonsMoveAngler[fnMonsNo].transform.localPosition = fnAnglerPosZ;	//回転中のモンスターの最適化後の座標設定(Z軸)			
			}
			
			// A non-negative MonsterSetAngle is a pending heading change; it is applied once while
			// the player is unseen, then reset to -1 so it does not repeat.
			if(MonsterSetAngle[fnMonsNo] >= 0 && MonsEyeSightCollisionOn[fnMonsNo] == 0 )		//ゲーム開始後ランダムな方向に歩行する場合
			{
				fnMMDpos = new Vector3(0.0f, MonsterPos[fnMonsNo].transform.position.x, MonsterPos[fnMonsNo].transform.position.y);	//回転軸の位置情報を作る
				MonsMoveAngler[fnMonsNo].transform.RotateAround(MonsterPos[fnMonsNo].transform.position, fnMMDpos,MonsterSetAngle[fnMonsNo]);	//指定した場所(モンの座標)を回転軸値を元に回転させる。
				MonsterPos[fnMonsNo].transform.LookAt(MonsMoveAngler[fnMonsNo].transform.position);									//見る回転先を見る
				FC_MonsterPositionSync(fnMonsNo);	//位置の強制更新をする関数を実行
				MonsterSetAngle[fnMonsNo] = -1;			//1回実行したら停止
			}
			// While the player is noticed, the monster faces the player every call, so the forward
			// moves below head toward the player.
			if(MonsEyeSightCollisionOn[fnMonsNo] == 1)											//プレイヤが直接気が付くモンスターの場合に当たり判定がある場合
			{
				MonsterPos[fnMonsNo].transform.LookAt(PlayerPos.transform.position);				//プレイヤのほうに向く
				FC_MonsterPositionSync(fnMonsNo);												//位置の強制更新をする関数を実行
			}
			if(MonsterCollisionOn[fnMonsNo] == 0)												//モンスターに当たり判定がない場合
			{
				if(MonsEyeSightCollisionOn[fnMonsNo] == 0)										//プレイヤが直接気が付くモンスターの場合に当たり判定がない場合
				{
					// Wandering moves at one third of the current move speed.
					MonsterPos[fnMonsNo].transform.Translate(transform.forward * (fnMoveSpeed/3));		//モンスターを前へ移動
					FC_MonsterPositionSync(fnMonsNo);												//位置の強制更新をする関数を実行
					
					if(MonsterCollisionOn[fnMonsNo] == 0)											//モンスターに当たり判定がない場合
					{
						if(MonsterPlayngAnimation[fnMonsNo] != 4 && fnMoveSpeed > 0)				//指定アニメーションが指定されていない場合
						{
							FC_PlayAnimation2("monster",fnMonsNo,"walk",0.75f);						//指定されたアニメを再生
						}
						else if(MonsterPlayngAnimation[fnMonsNo] != 1 && fnMoveSpeed <= 0)			//指定アニメーションが指定されていない場合
						{
							FC_PlayAnimation2("monster",fnMonsNo,"idle",0.5f);						//指定されたアニメを再生
						}
					}
				}
				else if(MonsEyeSightCollisionOn[fnMonsNo] == 1)										//プレイヤが直接気が付くモンスターの場合に当たり判定がある場合
				{
					// Beyond fnRunLine the monster closes in at full speed, except while attack
					// animation 3 or 5 is playing.
					if(!(fnMPDistance[fnMonsNo] < fnRunLine))										//モンスターとプレイヤとの距離が動作範囲外で」ある場合
					{
						if(MonsterPlayngAnimation[fnMonsNo] != 3 && MonsterPlayngAnimation[fnMonsNo] != 5)							//指定アニメーションが指定されていない場合
						{
							MonsterPos[fnMonsNo].transform.Translate(transform.forward * fnMoveSpeed);		//モンスターをプレイヤの向いている方向へ移動
							FC_MonsterPositionSync(fnMonsNo);										//位置の強制更新をする関数を実行
						}
					}
					
					// Between fnAttackLineMin and fnRunLine it moves at half speed; this band
					// overlaps the attack band below, so a slime at 130 both advances and attacks.
					if(fnMPDistance[fnMonsNo] < fnRunLine && fnMPDistance[fnMonsNo] >= fnAttackLineMin)	//モンスターとプレイヤとの距離が動作範囲内である場合
					{
						MonsterPos[fnMonsNo].transform.Translate(transform.forward * fnMoveSpeed/2);		//モンスターをプレイヤの向いている方向へ移動
						FC_MonsterPositionSync(fnMonsNo);										//位置の強制更新をする関数を実行
						
						if(MonsterPlayngAnimation[fnMonsNo] == 3 || MonsterPlayngAnimation[fnMonsNo] == 5)						//攻撃アニメーションが指定されている場合
							if(MonsterCollisionOn[fnMonsNo] == 0)									//モンスターに当たり判定がない場合
							{
								if(MonsterPlayngAnimation[fnMonsNo] != 2 && fnMoveSpeed > 0)		//指定アニメーションが指定されていない場合
								{
									FC_PlayAnimation2("monster",fnMonsNo,"run",1.5f);				//指定されたアニメを再生
								}
								else if(MonsterPlayngAnimation[fnMonsNo] != 1 && fnMoveSpeed <= 0)	//指定アニメーションが指定されていない場合
								{
									FC_PlayAnimation2("monster",fnMonsNo,"idle",0.5f);				//指定されたアニメを再生
								}
							}
					}

					// Under fnAttackLineMax an attack is tried; the cooldown gates both ranged and
					// melee attacks, while the animations and player facing below run on every
					// call in range.
					if(!(fnMPDistance[fnMonsNo] >= fnAttackLineMax))							//モンスターとプレイヤとの距離が動作範囲内である場合
					{
						if(MonsBulletCoolTime[fnMonsNo] == 0)									//時間経過でモンスターが弾が打てるようになった場合
							if(fnMonsterType == "magic" || fnMonsterType == "lockmagic")		//指定したモンスタータイプの場合にフラグが立っている場合
							{
								// A magic-type monster fires only when no bullet of its own is
								// already out; MonsBulletLaunch stays 1 until cleared elsewhere.
								if(MonsBulletLaunch[fnMonsNo] == 0)								//モンスターの弾が発射されていない状態の場合
								{
									
									// Bullet slots 1 to 4 are all visited so that only the slot
									// matching BulletType is shown and collidable; a BulletType
									// outside 1 to 4 leaves all four hidden.
									for (fnBulletNo = 1; fnBulletNo <= 4; fnBulletNo++) 									//弾の種類の分
									{
										if(fnBulletNo == BulletType)										//モンスターの弾の種類が指定した値に一致する場合
										{
											MonsterbulletObj[fnMonsNo, fnBulletNo].collider.enabled = true;		//弾の当たり判定を有効にする
											MonsterbulletObj[fnMonsNo, fnBulletNo].renderer.enabled = true;		//弾の表示を見え無くする状態を解除
										}
										else													//モンスターの弾の種類が指定した値に一致しない場合
										{
											MonsterbulletObj[fnMonsNo, fnBulletNo].collider.enabled = false;		//弾の当たり判定を無効にする
											MonsterbulletObj[fnMonsNo, fnBulletNo].renderer.enabled = false;		//弾の表示を見え無くする状態に変更
										}
									}
									
									// The bullet starts at the mesh position and is rotated to
									// face the player at the moment of firing.
									MonsterbulletObj[fnMonsNo, BulletType].transform.position = MonsterObj[fnMonsNo].transform.position; //モンスターの射出位置を同じにする
									MonsterbulletObj[fnMonsNo, BulletType].transform.rotation = Quaternion.LookRotation(PlayerPos.transform.position - MonsterObj[fnMonsNo].transform.position); //プレイヤに弾の回転方向を向けて方向性を決定する
									
									FC_SeSoundPlay(4, 0.5f);									//発射時のSEの再生
									
									MonsBulletLaunch[fnMonsNo] = 1;								//モンスターの弾の射出の設定		
									
									// Resetting the cooldown to the type's value, for example 25
									// for magic, blocks the next shot until that many calls have
									// passed.
									MonsBulletCoolTime[fnMonsNo] = fnMonsCool;					//モンスターが弾をうてる再発射までの時間の設定
								}						
							}
							else																//遠距離攻撃を行わないモンスターの場合
							{
								// A melee hit only raises flags here; this method does not change
								// player HP.
								DamageScreenOn = 1;												//プレイヤの画面をダメージ表示に変える
								MonsBulletCoolTime[fnMonsNo] = fnMonsCool;						//モンスターが弾をうてる再発射までの時間の設定
								AttackMonsterNo[fnMonsNo] = 1;									//モンスターがプレイヤに攻撃を行ったとするフラグを保存
							}
						
						
						// Attack animations use the collision flag only, not the cooldown, so they
						// can play between hits.
						if(MonsterCollisionOn[fnMonsNo] == 0)									//モンスターに当たり判定がない場合
						{
							if(fnMonsterType == "magic" || fnMonsterType == "lockmagic")		//指定したモンスタータイプの場合にフラグが立っている場合
							{
								if(MonsterPlayngAnimation[fnMonsNo] != 5)						//指定アニメーションが指定されていない場合
								{
									FC_PlayAnimation2("monster",fnMonsNo,"matk",0.5f);			//指定されたアニメを再生
								}
							}
							else																//指定したモンスタータイプでは無い場合
							{
								if(MonsterPlayngAnimation[fnMonsNo] != 3)						//指定アニメーションが指定されていない場合
								{
									FC_PlayAnimation2("monster",fnMonsNo,"atk",1.5f);			//指定されたアニメを再生
								}
							}
							
							// A non-magic monster that gets closer than fnAttackLineMin triggers
							// the player's attack animation once, guarded by PlayerAttackMotion so
							// it does not restart every call.
							if(fnMPDistance[fnMonsNo] < fnAttackLineMin 
								&& PlayerPlayngAnimation != 3 										//指定アニメーションが指定されていない場合
								&& PlayerAttackMotion == 0 
								&& fnMonsterType != "magic"
								&& fnMonsterType != "lockmagic")									//指定したモンスターの攻撃パターンではない場合
							{
								FC_PlayAnimation2("player",0,"atk",1.5f);							//指定されたアニメを再生
								PlayerAttackMotion = 1;
							}
						}
						
						// The player is turned toward the attacking monster and the player's
						// dependent objects are re-synced.
						PlayerPos.transform.LookAt(MonsterPos[fnMonsNo].transform.position);	//攻撃するオプジェクトのほうを向く
						FC_PlayerPositionSync();												//プレイヤの位置の強制更新をする関数を実行
					}
				}
			}
			else if(MonsterCollisionOn[fnMonsNo] == 1)											//モンスターに当たり判定がある場合
			{
				// After a bump, the monster idles and picks a new wander heading; clearing the
				// flag lets normal movement resume next call.
				FC_MonsterPositionSync(fnMonsNo);												//位置の強制更新をする関数を実行
				
				if(MonsterPlayngAnimation[fnMonsNo] != 1)										//指定アニメーションが指定されていない場合
				{
					FC_PlayAnimation2("monster",fnMonsNo,"idle",0.5f);							//指定されたアニメを再生
				}
				
				MonsterCollisionOn[fnMonsNo] = 0;												//当たり判定を当たらないように変更
				
				fnRandAngle = Random.Range(0,91);															//指定値ランダムを作る
				// The new heading is the current yaw minus 60 plus 0 to 90 (Random.Range excludes
				// its int maximum), giving yaw-60 to yaw+30; yaw 100 with a roll of 45 gives 85.
				MonsterSetAngle[fnMonsNo] = (int)(MonsterObj[fnMonsNo].transform.eulerAngles.y - 60 + fnRandAngle);	//遭遇でぶつかった場合の回転の設定
				FC_AngleLimited(ref MonsterSetAngle[fnMonsNo]);										//360度を超えたら-値で360度以下の規制に入る			
			}
		}
	}
	
	/// <summary>
	/// MonsterPos is the transform that logic moves; this copies its position to the collider, mesh
	/// and bullet holders, and also its rotation to the mesh, so it must follow every change to
	/// MonsterPos.
	/// </summary>
	public virtual void FC_MonsterPositionSync(int fnMonsNo)
	{
		MonsterLockPos[fnMonsNo].transform.position = MonsterPos[fnMonsNo].transform.position;		//指定配列モンスターの当たり判定用の座標を最新位置にする
		MonsterObj[fnMonsNo].transform.position = MonsterPos[fnMonsNo].transform.position;			//指定配列モンスターのメッシュ用座標を最新位置にする
		MonsterObj[fnMonsNo].transform.eulerAngles = MonsterPos[fnMonsNo].transform.eulerAngles;	//指定配列モンスターのメッシュ用の回転を最新回転にする(モンスターの)
		MonsBullet[fnMonsNo].transform.position = MonsterPos[fnMonsNo].transform.position;			//指定配列モンスターの弾の座標を最新位置にする(モンスターの)
	}
	
	/// <summary>
	/// HP doubles as a death-sequence timer that this scan advances by one per call: -999 awards
	/// experience, -998 to -910 spin and sink, -909 grants a shard, and the next call respawns.
	/// </summary>
	public virtual void FC_MonsterDeath()
	{
		int fnMonsNo;
		int fnStatusUp;
		float fnNowFloorExp;																//現在のフロアで獲得出来る経験値
		float fnNewY;
		
		// Slots run from 1 to MonsterFloorMax inclusive, matching the 1-based indexing used
		// throughout.
		for (fnMonsNo = 1; fnMonsNo <= MonsterFloorMax; fnMonsNo++) 											//作成したフロアのモンスター存在率分　
		{
			if(MonsterHp[fnMonsNo] == -999)														//当り判定接触でモンスターの破片を取得し、おそってきたモンスターを倒したと記録されている場合
			{
				FC_PlayAnimation2("monster",fnMonsNo,"stop",0.1f);									//指定アニメのスロー再生
				
				// Experience is NowFloor × 0.4 × MonsterExp, rounded up: floor 12 with MonsterExp
				// 3 gives 4.8 × 3 = 14.4, so 15.
				fnNowFloorExp = NowFloor * 0.4f;							//現在のフロアに応じた経験値を計算
				fnNowFloorExp *= MonsterExp[fnMonsNo];												//現在のフロアと、モンスターごとの倍率を計算
				
				PlayerExp +=(int)(Mathf.Ceil(fnNowFloorExp));								//現在のフロアの経験値を獲得できる経験値に追加
				
				// At most one level is gained per kill even if the surplus covers more; at level
				// 99 experience keeps accumulating and the kill message shows instead.
				if(PlayerExpMax <= PlayerExp && PlayerLv < 99)
				{
					if(PlayerLv < 99)														//プレイヤが獲得できるレベル上限に達していない場合
					{
						PlayerExp -= PlayerExpMax;											//獲得できなかった経験値を再計算
						PlayerLv++;															//プレイヤのレベルを一つ上昇させる
						
						// Random.Range with ints excludes the maximum, so HP rises by 30 to 50,
						// attack by 1 or 2, and defense by 0 or 1.
						fnStatusUp = Random.Range(30,51);											//指定値の範囲内でランダムをする
						PlayerHpMax += fnStatusUp;													//レベルアップ時に最大HPをアップする計算を実施
						fnStatusUp = Random.Range(1,3);												//指定値の範囲内でランダムをする
						PlayerAttack += fnStatusUp;													//レベルアップ時に攻撃力を上げる計算を実施
						fnStatusUp = Random.Range(0,2);												//指定値の範囲内でランダムをする
						PlayerDefense += fnStatusUp;													//レベルアップ時に守備力を上げる計算を実施
						PlayerSpeed += 0.05f;												//プレイヤの移動速度をレベル上昇により上げる計算を実施
						
						FC_PlayerStatusMax();												//レベルアップ時にステータスを回復させる計算を実施
						
						// The requirement for the next level is the new level times 10, so
						// reaching level 5 sets it to 50.
						PlayerExpMax = PlayerLv * 10;										//レベルアップによる次に必要な経験値を設定する
					}
					
					FC_SeSoundPlay(33, 0.9f);												//SEのレベルアップ音を再生
					FC_SetDQText(0.03f,0.0f,0.1f,2);										//モンスター撃破時のメッセージの表示位置の調整
					FC_DQText2(1,LanguageData[72],6);										//モンスター撃破時の次のレベルLvlet上昇時のメッセージ表示
				}
				else
				{
					// Japanese messages put the monster name before the text entry; other
					// languages put it after.
					if(AppLanguage == "jpn")												//もし使用言語設定の結果が日本語の場合
					{
						string LanguageFindMessage = "☠." + MonsterName[fnMonsNo] + LanguageData[73];	//モンスターが消滅時の経験値獲得時のメッセージ作成
						FC_SetDQText(0.03f,0.0f,0.25f,2);									//モンスター撃破時のメッセージの表示位置の調整
						FC_DQText2(1,LanguageFindMessage,5);								//モンスター撃破時のメッセージ表示
					}
					else
					{
						string LanguageFindMessage = LanguageData[73] + " ☠." + MonsterName[fnMonsNo] + "!!";	//モンスターが消滅時の経験値獲得時のメッセージ作成
						FC_SetDQText(0.03f,0.0f,0.25f,2);									//モンスター撃破時のメッセージの表示位置の調整
						FC_DQText2(1,LanguageFindMessage,5);								//モンスター撃破時のメッセージ表示					
					}
				}
				
				ExpGaugeTimer = 80;															//経験値獲得した場合に表示される現在のExpを表すバーを一定時間表示し続ける
				// Moving from -999 to -998 puts the monster in the spin-and-sink range on the next
				// call.
				MonsterHp[fnMonsNo] += 1;															//配列モンスターの体力を設定
			}
			else if(MonsterHp[fnMonsNo] < -909 && MonsterHp[fnMonsNo] > -999)								//当り判定接触でモンスターの破片を取得し、モンスターの消滅動作を再生中状態
			{
				// Each of these 89 calls (-998 through -910) turns the monster 25 degrees and
				// lowers it 3 units.
				fnNewY = MonsterPos[fnMonsNo].transform.eulerAngles.y + 25;						//モンスターの消滅時の回転速度上昇
				Vector3 fnMonsAngles = MonsterPos[fnMonsNo].transform.eulerAngles;
				fnMonsAngles.y = fnNewY;
				MonsterPos[fnMonsNo].transform.eulerAngles = fnMonsAngles;								//モンスターの消滅時の回転オブジェクトの回転の更新
				
				fnNewY = MonsterPos[fnMonsNo].transform.position.y - 3;							//モンスターの消滅時の回転による移動
				Vector3 fnMonsPosition = MonsterPos[fnMonsNo].transform.position;
				fnMonsPosition.y = fnNewY;
				MonsterPos[fnMonsNo].transform.position = fnMonsPosition;								//モンスターの移動先の位置の更新
				FC_MonsterPositionSync(fnMonsNo);													//モンスターの座標などの位置管理向けの位置情報調整をする
				
				MonsterHp[fnMonsNo] += 1;															//配列モンスターの体力を設定
			}
			else if(MonsterHp[fnMonsNo] == -909)													//モンスターが消滅し、一定の距離と時間が経過して消えた状態の場合
			{
				// The shard pickup is granted only if this monster carries one and item 11 is not
				// held yet, so it is awarded once per floor item state.
				if(MonsterShard[fnMonsNo] > 0)														//指定配列の中にモンスターの欠片を所持している場合
					if(HoldFloorItem[11] == 0)
					{
						FC_SeSoundPlay(22, 0.9f);												//SEの再生
						
						HoldFloorItem[11] = 1;													//床に落ちているアイテムの識別番号11の破片アイコンは獲得取得した印をつける
						
						if(AppLanguage == "jpn")												//もし使用言語設定の結果が日本語の場合
						{
							string LanguageFindMessage = " ☵." + LanguageData[74] + " " + LanguageData[32];	//カード獲得のメッセージを作る
							FC_SetDQText(0.03f,0.0f,0.1f,2);									//メッセージの表示位置を設定
							FC_DQText2(1,LanguageFindMessage,6);								//メッセージ表示
						}
						else
						{
							string LanguageFindMessage = LanguageData[32] + " ☵." + LanguageData[74] + "!!";	//カード獲得のメッセージを作る
							FC_SetDQText(0.03f,0.0f,0.1f,2);									//メッセージの表示位置を設定
							FC_DQText2(1,LanguageFindMessage,6);								//メッセージ表示				
						}
	
						ShardIcon.enabled = true;												//床に落ちているアイテムの識別番号11の破片アイコンは表示ON
					}
					
				// The increment runs whether or not a shard was granted, moving -909 to -908.
				MonsterHp[fnMonsNo] += 1;															//配列モンスターの体力を設定
			}
			else if(MonsterHp[fnMonsNo] >= -908 && MonsterHp[fnMonsNo] <= -900)							//モンスターが消滅動作再生を過ぎ、一定の距離を移動し、モンスターのリスポーン待機中の場合
			{
				// Zero HP parks the monster: FC_MonsterMove skips it because it requires HP above
				// zero, and the respawn timer is loaded from the per-monster maximum.
				MonsterHp[fnMonsNo] = 0;																//消滅時間を待って倒されたモンスターを配列情報を生存とみなす状態に
				MonsterRespornTime[fnMonsNo] = MonsterRespornTimeMax[fnMonsNo];								//リスポーンし、次の再指定の最大値を指定配列に書き込む
				
				// The monster is moved to y = -300, below the floor, until it respawns.
				int fnYpos = -300;																//地下に移動する値を書き込みpos
				
				Vector3 fnRespornPosition = MonsterPos[fnMonsNo].transform.position;
				fnRespornPosition.y = fnYpos;
				MonsterPos[fnMonsNo].transform.position = fnRespornPosition;									//設定した値というY座標の移動した位置情報を書き込み
				
				FC_MonsterPositionSync(fnMonsNo);														//落下する位置の移動を一度だけ実行し、他の位置情報も最新位置に
			}
		}
	}
	
	/// <summary>
	/// fnFloorNo selects the data row, but boss detection reads NowFloor, so NowFloor must be set
	/// before this is called.
	/// </summary>
	public virtual void FC_TowerDataSet(int fnFloorNo)
	{
		fnMazeSize = ADTowerListData(fnFloorNo, 0);				//フロアの縦横数の確認をする
		// Columns 1 and 2 must hold integer text; int.Parse throws a FormatException otherwise.
		fnSelectRootMap = int.Parse(ADTowerListData(fnFloorNo, 1));//ルートマップの番号をキャッシュに格納する
		MonsterFloorMax = int.Parse(ADTowerListData(fnFloorNo, 2));//配置するのモンスター最大値を求める
		
		int fnLength;
		string fnSpawn;
		string fnNowFloor;
		
		fnNowFloor = string.Empty + NowFloor;					//現在の階数を文字列に変換する
		fnLength = fnNowFloor.Length;							//指定された文字列の長さを取得
		// Only the last digit is taken, so floor 30 gives "0" and becomes a boss floor.
		fnSpawn = fnNowFloor.Substring(fnLength-1, 1);			//指定位置の抽出関数の配列は0から、この場合だと末尾の文字を1文字抽出したいから配列長から-1で計算
		
		if(fnSpawn == "0") //10,20,30,40･･
			BossFloor = 1;
		else
			BossFloor = 0;
		

		// These lists only set BossFloor to 1 and never clear it, so a floor ending in 0 stays a
		// boss floor; 97 ends in 7 but is made a boss floor by the 95–99 range.
		if(NowFloor >= 95 && NowFloor <= 99) //95,96,97,98,99
			BossFloor = 1;
		else if(NowFloor == 148 || NowFloor == 149 || NowFloor == 205 || NowFloor == 215) //148･149･205･215
			BossFloor = 1;					
		else if(NowFloor == 225 || NowFloor == 235 || NowFloor == 239 || NowFloor == 255) //225･235･239･255
			BossFloor = 1;
		else if(NowFloor >= 196 && NowFloor <= 199) //196･197･198･199
			BossFloor = 1;
		else if(NowFloor >= 245 && NowFloor <= 249) //245･246･247･248･249
			BossFloor = 1;
		else if(NowFloor >= 251 && NowFloor <= 253) //251･252･253
			BossFloor = 1;
		
		// The time limit grows with maze size, for example 60 for 2x2 and 280 for 6x6; any size
		// not listed gets 999.
		if(fnMazeSize == "2x2")								//指定したフロアの大きさの場合に、カウントダウンを調整する
			FloorTimeLimit = 60;
		else if(fnMazeSize == "2x3")						//指定したフロアの大きさの場合に、カウントダウンを調整する
			FloorTimeLimit = 80;
		else if(fnMazeSize == "3x2")						//指定したフロアの大きさの場合に、カウントダウンを調整する
			FloorTimeLimit = 80;
		else if(fnMazeSize == "3x3")						//指定したフロアの大きさの場合に、カウントダウンを調整する
			FloorTimeLimit = 100;
		else if(fnMazeSize == "3x4")						//指定したフロアの大きさの場合に、カウントダウンを調整する
			FloorTimeLimit = 120;
		else if(fnMazeSize == "4x3")						//指定したフロアの大きさの場合に、カウントダウンを調整する
			FloorTimeLimit = 120;
		else if(fnMazeSize == "4x4")						//指定したフロアの大きさの場合に、カウントダウンを調整する
			FloorTimeLimit = 140;
		else if(fnMazeSize == "5x5")						//指定したフロアの大きさの場合に、カウントダウンを調整する
			FloorTimeLimit = 200;
		else if(fnMazeSize == "6x6")						//指定したフロアの大きさの場合に、カウントダウンを調整する
			FloorTimeLimit = 280;
		else
			FloorTimeLimit = 999;
		
		if(BossFloor == 1)
			print("BossFloor!");
	}
}
