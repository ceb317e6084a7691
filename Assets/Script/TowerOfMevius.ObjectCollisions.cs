/*
 * Handles one contact between the player and a floor object, chosen by the code already stored in
 * the shared field ObjectPlayerCollisionOn. Most branches play a sound effect, add one to
 * HoldFloorItem at the index equal to that code, and reset the code to 0. They then build a
 * message whose word order depends on AppLanguage and show it with FC_SetDQText followed by
 * FC_DQText2. Finally they delete the object or move it out of view. Code 8 adds nothing to
 * HoldFloorItem and instead decides whether the floor ends, reading and clearing the counts stored
 * by codes 1 and 11.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class TowerOfMevius : MonoBehaviour {

	/// <summary>
	/// Does nothing when the code is 0 or below, or has no branch. With code 8 and FloorEndFlag
	/// already nonzero no branch matches, so the code stays 8 and no message is shown.
	/// </summary>
	public virtual void FC_GetObjectCollisions()
	{
		string strChatMessage = "";
		string AddItem = "";
		string StrCrystalNo = "";
		int RndQt = 0;
		string StrRndQt = "";
		// The pickup branches pass ChatInterval to FC_SetDQText as the third argument, while the
		// jump branch passes its own 0.3 or 0.25.
		float ChatInterval = 0.1f;
		float CollisionSEVolume = 0.9f;

		if ( ObjectPlayerCollisionOn > 0 )
		{
			if ( ObjectPlayerCollisionOn == 1 )//鍵
			{
				FC_SeSoundPlay( 20, CollisionSEVolume );//SE
				// HoldFloorItem is indexed by the code itself, so it needs at least 12 entries for
				// code 11. The jump and compass branches later read entry 1, the key count.
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				// The code is cleared right after counting, so a repeated call without a new
				// contact adds nothing.
				ObjectPlayerCollisionOn = 0;
				// In Japanese the item name comes before LanguageData[32]. Other languages put
				// LanguageData[32] first and append "!!".
				if( AppLanguage == "jpn" ) strChatMessage = "☥." + LanguageData[75] + " " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + "☥." + LanguageData[75] + "!!";
				// Every branch that shows a message calls FC_SetDQText first, then FC_DQText2.
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				FC_DQText2( 1, strChatMessage, 3.0f );//Show
				// Once the key is held the compass UI is hidden and its text cleared; the compass
				// branch shows that UI only while the key count is 0.
				FC_UIImageDisplay("hide", "Canvas/TowerMap/TextBox/bbCompass");
				FC_UIImageDisplay("hide", "Canvas/TowerMap/TextBox/bbCompass/bbCompassField");
				textCompass.text = "";
				// The key's world marker renderer is hidden and its UI icon is turned on.
				FloorKeyPos.GetComponent<Renderer>().enabled = false;
				FloorKeyIcon.enabled = true;
				// Unlike the keys and boxes of codes 2 to 7, this object is not deleted; it is
				// moved 200 units down on y.
				FC_ObjectTransform( "pos.y", "TowerMap/CreateFloor/floor-key", -200.0f );//オブジェクトを動かす
			}
			else if ( ObjectPlayerCollisionOn == 2 )//銅の鍵
			{
				FC_SeSoundPlay( 18, CollisionSEVolume );//SE
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				ObjectPlayerCollisionOn = 0;
				// For codes 2 to 7, the first argument to ADItemListData is the code minus 1, for
				// example code 2 passes 1.
				AddItem = ADItemListData(1, 1);//Field AddItem 1:取得したフィールドアイテムマスタ名
				if( AppLanguage == "jpn" ) strChatMessage = "☥." + AddItem + " " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + "☥." + AddItem + "!!";//「[を手に入れた!]」"【获得了[ ]!!】"  "You got a [ ]!!"
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				FC_DQText2( 1, strChatMessage, 3.0f );//Show
				FC_ObjectDelete( "TowerMap/CreateFloor/FloorItems/copperkey", 0.0f );
			}
			else if ( ObjectPlayerCollisionOn == 3 )//銀の鍵
			{
				FC_SeSoundPlay( 18, CollisionSEVolume );//SE
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				ObjectPlayerCollisionOn = 0;
				AddItem = ADItemListData(2, 1);//Field AddItem 1:取得したフィールドアイテムマスタ名
				if( AppLanguage == "jpn" ) strChatMessage = "☥." + AddItem + " " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + "☥." + AddItem + "!!";//「[を手に入れた!]」"【获得了[ ]!!】"  "You got a [ ]!!"
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				FC_DQText2( 1, strChatMessage, 3.0f );//Show
				FC_ObjectDelete( "TowerMap/CreateFloor/FloorItems/silverkey", 0.0f );
			}
			else if ( ObjectPlayerCollisionOn == 4 )//金の鍵
			{
				FC_SeSoundPlay( 18, CollisionSEVolume );//SE
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				ObjectPlayerCollisionOn = 0;
				AddItem = ADItemListData(3, 1);//Field AddItem 1:取得したフィールドアイテムマスタ名
				if( AppLanguage == "jpn" ) strChatMessage = "☥." + AddItem + " " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + "☥." + AddItem + "!!";//「[を手に入れた!]」"【获得了[ ]!!】"  "You got a [ ]!!"
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				FC_DQText2( 1, strChatMessage, 3.0f );//Show
				FC_ObjectDelete( "TowerMap/CreateFloor/FloorItems/goldenkey", 0.0f );
			}
			else if ( ObjectPlayerCollisionOn == 5 )//銅の宝箱
			{
				FC_SeSoundPlay( 18, CollisionSEVolume );//SE
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				ObjectPlayerCollisionOn = 0;
				AddItem = ADItemListData(4, 1);//Field AddItem 1:取得したフィールドアイテムマスタ名
				if( AppLanguage == "jpn" ) strChatMessage = "♚." + AddItem + " " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + "♚." + AddItem + "!!";//「[を手に入れた!]」"【获得了[ ]!!】"  "You got a [ ]!!"
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				FC_DQText2( 1, strChatMessage, 3.0f );//Show
				FC_ObjectDelete( "TowerMap/CreateFloor/FloorItems/copperbox", 0.0f );
			}
			else if ( ObjectPlayerCollisionOn == 6 )//銀の宝箱
			{
				FC_SeSoundPlay( 18, CollisionSEVolume );//SE
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				ObjectPlayerCollisionOn = 0;
				AddItem = ADItemListData(5, 1);//Field AddItem 1:取得したフィールドアイテムマスタ名
				if( AppLanguage == "jpn" ) strChatMessage = "♚." + AddItem + " " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + "♚." + AddItem + "!!";//「[を手に入れた!]」"【获得了[ ]!!】"  "You got a [ ]!!"
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				FC_DQText2( 1, strChatMessage, 3.0f );//Show
				FC_ObjectDelete( "TowerMap/CreateFloor/FloorItems/silverbox", 0.0f );
			}
			else if ( ObjectPlayerCollisionOn == 7 )//金の宝箱
			{
				FC_SeSoundPlay( 18, CollisionSEVolume );//SE
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				ObjectPlayerCollisionOn = 0;
				AddItem = ADItemListData(6, 1);//Field AddItem 1:取得したフィールドアイテムマスタ名
				if( AppLanguage == "jpn" ) strChatMessage = "♚." + AddItem + " " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + "♚." + AddItem + "!!";//「[を手に入れた!]」"【获得了[ ]!!】"  "You got a [ ]!!"
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				FC_DQText2( 1, strChatMessage, 3.0f );//Show
				FC_ObjectDelete( "TowerMap/CreateFloor/FloorItems/goldenbox", 0.0f );
			}
			else if ( ObjectPlayerCollisionOn == 11 )//Qt
			{
				FC_SeSoundPlay( 1, CollisionSEVolume );//SE
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				ObjectPlayerCollisionOn = 0;
				// Integer division makes the amount rise by one every five floors, for example
				// floors 0 to 4 give 5 and floor 12 gives 5 + 2 = 7.
				RndQt = 5 + NowFloor / 5;
				StrRndQt = ""+RndQt;
				if( AppLanguage == "jpn" ) strChatMessage = StrRndQt + " Qt " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + StrRndQt + " Qt !!";//「[を手に入れた!]」"【获得了[ ]!!】"  "You got a [ ]!!"
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				FC_DQText2( 1, strChatMessage, 3.0f );//Show
				// Besides the count, this pickup adds RndQt to PlayerQt and then calls
				// FC_PlayerStatusMax.
				PlayerQt += RndQt;
				FC_PlayerStatusMax();
				// CrystalCollisionNo selects which numbered crystal object is deleted, for example
				// 3 gives "crystal--3".
				StrCrystalNo = ""+CrystalCollisionNo;
				FC_ObjectDelete( "TowerMap/CreateFloor/FloorItems/crystal--"+StrCrystalNo, 0.0f );
			}
			else if ( ObjectPlayerCollisionOn == 8 && FloorEndFlag == 0 )//Jump
			{
				// On a non-boss floor a held key is enough to end the floor. FloorEndFlag = 1
				// stops later jump contacts from matching this branch, and both the key count and
				// the code 11 count go back to 0.
				if ( BossFloor == 0 && HoldFloorItem[1] > 0 )//ex.に着いた
				{
					FloorEndFlag = 1;
					HoldFloorItem[1] = 0;
					HoldFloorItem[11] = 0;
					strChatMessage = LanguageData[76] + " " + NowFloor + " " + LanguageData[77];
					FC_SetDQText( 0.03f, 0, 0.3f, 2 );
					FC_DQText2( 1, "♖." + strChatMessage + "(*^v^*)", 6.0f );//Show
				}
				else if ( BossFloor == 1 && HoldFloorItem[1] > 0 )
				{
					// On a boss floor the count for code 11 must also be above 0 before the floor
					// ends.
					if ( HoldFloorItem[11] > 0 )//軍艦に着いた
					{
						FloorEndFlag = 1;
						HoldFloorItem[1] = 0;
						HoldFloorItem[11] = 0;
						strChatMessage = LanguageData[76] + " " + NowFloor + " " + LanguageData[77];
						FC_SetDQText( 0.03f, 0, 0.3f, 2 );
						FC_DQText2( 1, "♖." + strChatMessage + "(*^v^*)", 6.0f );//Show
					}
					else//船が軍艦を見つけられない
					{
						// These failure cases show a message but change no flags or counts, so a
						// later contact is checked again.
						FC_SetDQText( 0.05f, 0, 0.25f, 2 );
						FC_DQText2( 1, LanguageData[78] + " ( ;-; )o☵", 4.0f );//Show
					}
				}
				else//ex.を見つけられない
				{
					FC_SetDQText( 0.05f, 0, 0.25f, 2 );
					FC_DQText2( 1, LanguageData[78] + " ( ;-; )o☥", 4.0f );//Show
				}
				// The code is cleared after all three outcomes of the jump check.
				ObjectPlayerCollisionOn = 0;
			}
			else if ( ObjectPlayerCollisionOn == 9 )//compass
			{
				FC_SeSoundPlay( 19, CollisionSEVolume );//SE
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				ObjectPlayerCollisionOn = 0;
				// The compass UI is shown only while the floor has not ended and no key is held.
				if ( FloorEndFlag == 0 && HoldFloorItem[1] == 0 ) {
					FC_UIImageDisplay("show", "Canvas/TowerMap/TextBox/bbCompass");//Show
					FC_UIImageDisplay("show", "Canvas/TowerMap/TextBox/bbCompass/bbCompassField");//Show
				}
				if( AppLanguage == "jpn" ) strChatMessage = "☸." + LanguageData[79] + " " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + "☸." + LanguageData[79] + "!!";//「[を手に入れた!]」"【获得了[ ]!!】"  "You got a [ ]!!"
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				FC_DQText2( 1, strChatMessage, 3.0f );//Show
				// Like the key, the compass object is moved 200 units down rather than deleted.
				FC_ObjectTransform( "pos.y", "TowerMap/CreateFloor/FloorItems/compass--", -200.0f );//オブジェクトを動かす
			}
			else if ( ObjectPlayerCollisionOn == 10 )//sandglass
			{
				FC_SeSoundPlay( 21, CollisionSEVolume );//SE
				this.HoldFloorItem[ObjectPlayerCollisionOn] = this.HoldFloorItem[ObjectPlayerCollisionOn] + 1;
				ObjectPlayerCollisionOn = 0;
				if( AppLanguage == "jpn" ) strChatMessage = "☫." + LanguageData[80] + " " + LanguageData[32];
				else strChatMessage = LanguageData[32] + " " + "☫." + LanguageData[80] + "!!";//「[を手に入れた!]」"【获得了[ ]!!】"  "You got a [ ]!!"
				FC_SetDQText( 0.03f, 0, ChatInterval, 2 );
				// The "+60" in the message matches the 60 added to FloorTime on the next line.
				FC_DQText2( 1, strChatMessage + " " + LanguageData[81] + "+60", 4.0f );//Show
				FloorTime += 60;
				FC_ObjectDelete( "TowerMap/CreateFloor/FloorItems/sandglass", 0.0f );
			}
		}
	}
}
