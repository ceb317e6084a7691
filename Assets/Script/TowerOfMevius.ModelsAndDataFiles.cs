/*
 * Builds and removes the segmented 3D models of the player, companion, monsters and shop keeper,
 * and parses the comma-separated text tables that drive them. Each model method fills 1-based
 * parallel arrays of part code, variant suffix and parent joint path. On "load" it creates each
 * part at an anchor object's position and rotation and nests it under its joint. On "delete" it
 * removes parts by that same path and calls FC_PlayAnimation2 with "stop". The text tables are
 * read once from Resources into line arrays, and the accessor methods split one line on commas on
 * each call. FC_MonsterModel reads the tower and monster tables, so both load methods must have
 * run first, and FC_SophieModel reads the variant that FC_SophieConditionSet stores.
 */
using UnityEngine;

public partial class TowerOfMevius : MonoBehaviour {

	//tower of mevius

	public virtual void FC_PlayerModel(string command){

		// Player parts are always created at PlayerPos and nested under the Noah rig below
		// DirectoryString; no input other than the command changes which parts or variants are
		// used.
		string	DirectoryString;

		float PositionX;
		float PositionY;
		float PositionZ;

		float AnglesX;
		float AnglesY;
		float AnglesZ;

		DirectoryString = "TowerMap/Players/Player/PlayerObj";
		PositionX = PlayerPos.transform.position.x;
		AnglesX   = PlayerPos.transform.eulerAngles.x;
		PositionY = PlayerPos.transform.position.y;
		AnglesY   = PlayerPos.transform.eulerAngles.y;
		PositionZ = PlayerPos.transform.position.z;
		AnglesZ   = PlayerPos.transform.eulerAngles.z;

		int i;
		// Index 0 of the three arrays is never set or read: slots 1 to 9 hold the part code
		// (strB), variant suffix (strA) and parent joint path (strC) of the same part.
		string[] strA = new string[10];
		string[] strB = new string[10];
		string[] strC = new string[10];

		i = 1;
		// FAC and HED share the same parent joint, so two objects end up nested under
		// jp_HED_Joint.
		strB[i] = "FAC";
		strA[i] = "01";
		strC[i] = DirectoryString + "/Noah" + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_HED_Joint";

		i = 2;
		strB[i] = "HED";
		strA[i] = "01";
		strC[i] = DirectoryString + "/Noah" + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_HED_Joint";

		i = 3;
		strB[i] = "LAM";
		strA[i] = "01";
		strC[i] = DirectoryString + "/Noah" + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_LBB_Joint/jp_LAM_Joint";
		
		i = 4;
		strB[i] = "RAM";
		strA[i] = "01";
		strC[i] = DirectoryString + "/Noah" + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_RBB_Joint/jp_RAM_Joint";
		
		i = 5;
		strB[i] = "BDY";
		strA[i] = "01";
		strC[i] = DirectoryString + "/Noah" + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint";

		i = 6;
		strB[i] = "LFT";
		strA[i] = "01";
		strC[i] = DirectoryString + "/Noah" + "/CreatedTopJoint/jp_BSE_Joint/jp_BDY_Joint/jp_BDY_Joint_bunki/jp_LLG_Joint/jp_LFT_Joint";

		i = 7;
		strB[i] = "RFT";
		strA[i] = "01";
		strC[i] = DirectoryString + "/Noah" + "/CreatedTopJoint/jp_BSE_Joint/jp_BDY_Joint/jp_BDY_Joint_bunki/jp_RLG_Joint/jp_RFT_Joint";

		i = 8;
		strB[i] = "LWP";
		strA[i] = "01";
		strC[i] = DirectoryString + "/Noah" + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_LBB_Joint/jp_LAM_Joint/jp_LWP_Joint";

		i = 9;
		strB[i] = "RWP";
		strA[i] = "01";
		strC[i] = DirectoryString + "/Noah" + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_RBB_Joint/jp_RAM_Joint/jp_TWP_Joint";

		string LoadFileName;
		string LoadObjectName;
		string DelObjectName;

		if(command == "load"){
				for(i = 1; i <= 9; i++){
					// Example: slot 3 gives file "noah/noah_LAM01" and object "noah_LAM", which is
					// created at the player anchor and then nested under the LAM joint path.
					LoadFileName  = "noah/noah_" + strB[i] + strA[i];
					LoadObjectName  = "noah_" + strB[i];
					FC_LoadObjectCNX(LoadFileName,LoadObjectName,PositionX,PositionY,PositionZ,AnglesX,AnglesY,AnglesZ);
					// FC_NestleObject is handed the same name that was passed to the load call, so
					// the two names must match and the load must come first.
					FC_NestleObject(LoadObjectName,strC[i]);
				}
		}else{
			if(command == "delete"){
					for(i = 1; i <= 9; i++){
						// The delete path is the parent path plus the object name, which is where
						// the load step nested the part; a command other than "load" or "delete"
						// does nothing.
						DelObjectName  = strC[i] + "/noah_" + strB[i];
						FC_ObjectDelete(DelObjectName,0.0f);
					}
					FC_PlayAnimation2("player",0,"stop",0.0f);
			}
		}
	}

	/// <summary>
	/// Scene type picks both the anchor and the rig: "tower" uses CompanionPos and the Lily rig,
	/// and "sophieshop" uses SScompanion. Any other value leaves DirectoryString null and the
	/// position at zero, and objectqty stays 0, so neither loop runs.
	/// </summary>
	public virtual void FC_CompanionModel(string command,string fnSceneType) {

		string	DirectoryString = null;
		string	ModelType;

		float PositionX = 0.0f;
		float PositionY = 0.0f;
		float PositionZ = 0.0f;

		float AnglesX = 0.0f;
		float AnglesY = 0.0f;
		float AnglesZ = 0.0f;

		if(fnSceneType == "tower"){
			ModelType = "/Lily";
			DirectoryString = "TowerMap/Companions/Companion/CompanionObj" + ModelType;
			PositionX = CompanionPos.transform.position.x;
			AnglesX   = CompanionPos.transform.eulerAngles.x;
			PositionY = CompanionPos.transform.position.y;
			AnglesY   = CompanionPos.transform.eulerAngles.y;
			PositionZ = CompanionPos.transform.position.z;
			AnglesZ   = CompanionPos.transform.eulerAngles.z;
		}else{
			if(fnSceneType == "sophieshop"){
				DirectoryString = "TowerMap/SophieShop/Companion";
				PositionX = SScompanion.transform.position.x;
				AnglesX   = SScompanion.transform.eulerAngles.x;
				PositionY = SScompanion.transform.position.y;
				AnglesY   = SScompanion.transform.eulerAngles.y;
				PositionZ = SScompanion.transform.position.z;
				AnglesZ   = SScompanion.transform.eulerAngles.z;
			}
		}

		int i;
		// The arrays have 11 slots so slot 10 can hold the ARW part; slot 9 is left unset and both
		// loops skip it.
		string[] strA = new string[11];
		string[] strB = new string[11];
		string[] strC = new string[11];

		i = 1;
		strB[i] = "FAC";
		strA[i] = "01";
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_HED_Joint";

		i = 2;
		strB[i] = "HED";
		strA[i] = "01";
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_HED_Joint";

		i = 3;
		strB[i] = "LAM";
		strA[i] = "01";
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_LBB_Joint/jp_LAM_Joint";
		
		i = 4;
		strB[i] = "RAM";
		strA[i] = "01";
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_RBB_Joint/jp_RAM_Joint";
		
		i = 5;
		strB[i] = "BDY";
		strA[i] = "01";
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint";

		i = 6;
		strB[i] = "LFT";
		strA[i] = "01";
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_BDY_Joint/jp_BDY_Joint_bunki/jp_LLG_Joint/jp_LFT_Joint";

		i = 7;
		strB[i] = "RFT";
		strA[i] = "01";
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_BDY_Joint/jp_BDY_Joint_bunki/jp_RLG_Joint/jp_RFT_Joint";

		i = 8;
		strB[i] = "LWP";
		strA[i] = "01";
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_LBB_Joint/jp_LAM_Joint/jp_LWP_Joint";

		i = 10;
		strB[i] = "ARW";
		strA[i] = "01";
		// ARW's parent is a fixed tower path rather than DirectoryString, so it does not depend on
		// the scene type.
		strC[i] = "TowerMap/Companions/Companion/CompanionArrow";

		string LoadFileName;
		string LoadObjectName;
		string DelObjectName;

		// objectqty is the last slot visited: 10 in the tower covers parts 1 to 8 plus ARW, while
		// 7 in the shop stops before LWP and ARW.
		int objectqty = 0;
		if(fnSceneType == "tower"){
			objectqty = 10;
		}else{
			if(fnSceneType == "sophieshop"){
				objectqty = 7;
			}
		}

		if(command == "load"){
				for(i = 1; i <= objectqty; i++){
					if(i!=9){
						LoadFileName  = "companion/companion_" + strB[i] + strA[i];
						LoadObjectName  = "companion_" + strB[i];
						FC_LoadObjectCNX(LoadFileName,LoadObjectName,PositionX,PositionY,PositionZ,AnglesX,AnglesY,AnglesZ);
						FC_NestleObject(LoadObjectName,strC[i]);
					}
				}
				// Only the tower loads ARW, so only there is companion_ARW looked up; it is made
				// invisible right after loading by disabling its renderer.
				if(fnSceneType == "tower"){
					CompanionArrow = GameObject.Find("TowerMap/Companions/Companion/CompanionArrow/companion_ARW");
					CompanionArrow.renderer.enabled = false;
				}
		}else{
			if(command == "delete"){
					for(i = 1; i <= objectqty; i++){
						if(i!=9){
							// Deletion is gated on CompanionAccompanying being above zero, checked
							// for each part; when it is zero or less, no part is removed, but the
							// animation stop below still runs.
							if(CompanionAccompanying > 0){
								DelObjectName  = strC[i] + "/companion_" + strB[i];
								FC_ObjectDelete(DelObjectName,0.0f);
							}
						}
					}
					if(fnSceneType == "tower"){
						FC_PlayAnimation2("companion",0,"stop",0.0f);
					}else{
						if(fnSceneType == "sophieshop"){
							FC_PlayAnimation2("SScompanion",0,"stop",0.0f);
						}
					}
			}
		}
	}

	public virtual void FC_MonsterModel(string command,int fnMonsNo) {

		string	DirectoryString = null;
		string	ModelTypeNumber;

		float PositionX;
		float PositionY;
		float PositionZ;

		float AnglesX;
		float AnglesY;
		float AnglesZ;

		// Field fnMonsNo + 2 of the current floor's tower row (slot 1 reads field 3) must hold an
		// integer row index into the monster table; int.Parse throws otherwise.
		int listno = int.Parse(ADTowerListData(NowFloor,fnMonsNo + 2));

		// Field 1 of that monster row serves as the variant suffix of every part file and, once
		// parsed, as the key that picks the part mask below.
		string mons_no = ADMonsterListData(listno,1);

		// ModelTypeNumber from FC_StringValueZero names the slot's rig folder and is appended to
		// each part's object name, so the same part in different monster slots gets distinct
		// names.
		ModelTypeNumber = FC_StringValueZero(fnMonsNo,2);
		DirectoryString = "TowerMap/Monsters/Monster" + ModelTypeNumber + "/MonsterObj";
		PositionX = MonsterPos[fnMonsNo].transform.position.x;
		AnglesX   = MonsterPos[fnMonsNo].transform.eulerAngles.x;
		PositionY = MonsterPos[fnMonsNo].transform.position.y;
		AnglesY   = MonsterPos[fnMonsNo].transform.eulerAngles.y;
		PositionZ = MonsterPos[fnMonsNo].transform.position.z;
		AnglesZ   = MonsterPos[fnMonsNo].transform.eulerAngles.z;

		int i;
		string model_sw;
		string[] strA = new string[10];
		string[] strB = new string[10];
		string[] strC = new string[10];

		i = 1;
		strB[i] = "FAC";
		strA[i] = mons_no;
		strC[i] = DirectoryString + "/Mons" + ModelTypeNumber + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_HED_Joint";

		i = 2;
		strB[i] = "HED";
		strA[i] = mons_no;
		strC[i] = DirectoryString + "/Mons" + ModelTypeNumber + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_HED_Joint";

		i = 3;
		strB[i] = "LAM";
		strA[i] = mons_no;
		strC[i] = DirectoryString + "/Mons" + ModelTypeNumber + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_LBB_Joint/jp_LAM_Joint";
		
		i = 4;
		strB[i] = "RAM";
		strA[i] = mons_no;
		strC[i] = DirectoryString + "/Mons" + ModelTypeNumber + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_RBB_Joint/jp_RAM_Joint";
		
		i = 5;
		strB[i] = "BDY";
		strA[i] = mons_no;
		strC[i] = DirectoryString + "/Mons" + ModelTypeNumber + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint";

		i = 6;
		strB[i] = "LFT";
		strA[i] = mons_no;
		strC[i] = DirectoryString + "/Mons" + ModelTypeNumber + "/CreatedTopJoint/jp_BSE_Joint/jp_BDY_Joint/jp_BDY_Joint_bunki/jp_LLG_Joint/jp_LFT_Joint";

		i = 7;
		strB[i] = "RFT";
		strA[i] = mons_no;
		strC[i] = DirectoryString + "/Mons" + ModelTypeNumber + "/CreatedTopJoint/jp_BSE_Joint/jp_BDY_Joint/jp_BDY_Joint_bunki/jp_RLG_Joint/jp_RFT_Joint";

		i = 8;
		strB[i] = "LWP";
		strA[i] = mons_no;
		strC[i] = DirectoryString + "/Mons" + ModelTypeNumber + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_LBB_Joint/jp_LAM_Joint/jp_LWP_Joint";

		i = 9;
		strB[i] = "RWP";
		strA[i] = mons_no;
		strC[i] = DirectoryString + "/Mons" + ModelTypeNumber + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_RBB_Joint/jp_RAM_Joint/jp_TWP_Joint";

		string LoadFileName;
		string LoadObjectName;
		string DelObjectName;

		int monsno;
		string ModelStructure;

		monsno = int.Parse(mons_no);
		// Nine-character mask with one character per slot: character i - 1 is "1" when part i
		// exists. Monster numbers absent from the switch keep all nine parts.
		ModelStructure = "111111111";

		// Example: monster 5 gets "110000000", so only FAC and HED are loaded; monster 10 gets
		// "011111100", which skips FAC, LWP and RWP.
		switch(monsno){
			case	1:
			case	9:
			case   20:
			case   21:
				ModelStructure				= "111111111";
				break;
			case	6:
			case	7:
			case   43:
			case   44:
				ModelStructure				= "111111111";
				break;
			case	2:
			case	8:
			case   14:
				ModelStructure				= "111111100";
				break;
			case   23:
			case   24:
			case   25:
				ModelStructure				= "111111100";
				break;
			case	3:
			case   13:
			case   26:
				ModelStructure				= "111111101";
				break;
			case   27:
			case   28:
			case   29:
				ModelStructure				= "111111101";
				break;
			case	4:
			case   33:
			case   34:
			case   35:
				ModelStructure				= "111110001";
				break;
			case   19:
			case   41:
			case   42:
				ModelStructure				= "111110001";
				break;
			case	5:
			case  12:
			case  36:
			case  37:
				ModelStructure				= "110000000";
				break;
			case  10:
			case   11:
			case   45:
			case   46:
				ModelStructure				= "011111100";
				break;
			case  15:
			case  22:
			case  50:
			case  51:
				ModelStructure				= "111110010";
				break;
			case  16:
			case  30:
			case  31:
			case  32:
				ModelStructure				= "110010000";
				break;
			case  17:
			case  38:
			case  39:
			case  40:
				ModelStructure				= "011111101";
				break;
			case  18:
			case  47:
			case  48:
			case  49:
				ModelStructure				= "110011100";
				break;
		}

		if(command == "load"){

			for(i = 1; i <= 9; i++){
				model_sw = ModelStructure.Substring(i-1,1);
				if(model_sw == "1"){
					LoadFileName  = "mob/mons_" + strB[i] + strA[i];
					// Example: with mons_no "14", part 3 is loaded from "mob/mons_LAM14" as object
					// "mons_LAM" followed by ModelTypeNumber.
					LoadObjectName  = "mons_" + strB[i] + ModelTypeNumber;
					FC_LoadObjectCNX(LoadFileName,LoadObjectName,PositionX,PositionY,PositionZ,AnglesX,AnglesY,AnglesZ);
					FC_NestleObject(LoadObjectName,strC[i]);
				}
			}

		}else{
			if(command == "delete"){

			// Delete recomputes the mask and names from NowFloor and the tables, so it must run
			// while they give the same mons_no as at load; otherwise it targets parts that were
			// never created.
			for(i = 1; i <= 9; i++){
				model_sw = ModelStructure.Substring(i-1,1);
				if(model_sw == "1"){
					DelObjectName  = strC[i] + "/mons_" + strB[i] + ModelTypeNumber;
					FC_ObjectDelete(DelObjectName,0.0f);
				}
			}

					FC_PlayAnimation2("monster",fnMonsNo,"stop",0.0f);
			}
		}
	}

	/// <summary>
	/// Maps conditions 1 to 5 onto the shop keeper's talk text (a LanguageData entry plus a face
	/// string), model variant and SophieSoldRate. The rate falls 8, 5, 2, 1, 0 as the number rises,
	/// and conditions 4 and 5 share variant "01". Any other number leaves all three fields as they
	/// were.
	/// </summary>
	public virtual void FC_SophieConditionSet(int fnConditionNo) {
		if(fnConditionNo == 1){
			SophieConditionTalk		= LanguageData[82] + "o(*^v^*)o";
			SophieModel				= "04";
			SophieSoldRate			= 8;
		}else{
			if(fnConditionNo == 2){
				SophieConditionTalk		= LanguageData[83] + "(*^o^*)";
				SophieModel				= "03";
				SophieSoldRate			= 5;
			}else{
				if(fnConditionNo == 3){
					SophieConditionTalk		= LanguageData[84] + "(*'-'*)";
					SophieModel				= "02";
					SophieSoldRate			= 2;
				}else{
					if(fnConditionNo == 4){
						SophieConditionTalk		= LanguageData[85] + "( ;-; )";
						SophieModel				= "01";
						SophieSoldRate			= 1;
					}else{
						if(fnConditionNo == 5){
							SophieConditionTalk		= LanguageData[86] + "( +_+ )";
							SophieModel				= "01";
							SophieSoldRate			= 0;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses SophieModel as the variant of all seven parts, so FC_SophieConditionSet must have set
	/// it before a load. Delete names omit the variant, so a condition change between load and
	/// delete does not change which objects are removed.
	/// </summary>
	public virtual void FC_SophieModel(string command) {

		string	DirectoryString;

		float PositionX;
		float PositionY;
		float PositionZ;

		float AnglesX;
		float AnglesY;
		float AnglesZ;

		DirectoryString = "TowerMap/SophieShop/Sophie";
		PositionX = Sophie.transform.position.x;
		AnglesX   = Sophie.transform.eulerAngles.x;
		PositionY = Sophie.transform.position.y;
		AnglesY   = Sophie.transform.eulerAngles.y;
		PositionZ = Sophie.transform.position.z;
		AnglesZ   = Sophie.transform.eulerAngles.z;

		int i;
		string[] strA = new string[10];
		string[] strB = new string[10];
		string[] strC = new string[10];

		i = 1;
		strB[i] = "FAC";
		strA[i] = SophieModel;
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_HED_Joint";

		i = 2;
		strB[i] = "HED";
		strA[i] = SophieModel;
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_HED_Joint";

		i = 3;
		strB[i] = "LAM";
		strA[i] = SophieModel;
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_LBB_Joint/jp_LAM_Joint";
		
		i = 4;
		strB[i] = "RAM";
		strA[i] = SophieModel;
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint/jp_NCK_Joint_bunki/jp_RBB_Joint/jp_RAM_Joint";
		
		i = 5;
		strB[i] = "BDY";
		strA[i] = SophieModel;
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_NCK_Joint";

		i = 6;
		strB[i] = "LFT";
		strA[i] = SophieModel;
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_BDY_Joint/jp_BDY_Joint_bunki/jp_LLG_Joint/jp_LFT_Joint";

		i = 7;
		strB[i] = "RFT";
		strA[i] = SophieModel;
		strC[i] = DirectoryString + "/CreatedTopJoint/jp_BSE_Joint/jp_BDY_Joint/jp_BDY_Joint_bunki/jp_RLG_Joint/jp_RFT_Joint";

		string LoadFileName;
		string LoadObjectName;
		string DelObjectName;

		if(command == "load"){
				// Only seven parts are used, with no LWP or RWP slots, so array slots 8 and 9 stay
				// empty.
				for(i = 1; i <= 7; i++){
					LoadFileName  = "sophie/sophie_" + strB[i] + strA[i];
					LoadObjectName  = "sophie_" + strB[i];
					FC_LoadObjectCNX(LoadFileName,LoadObjectName,PositionX,PositionY,PositionZ,AnglesX,AnglesY,AnglesZ);
					FC_NestleObject(LoadObjectName,strC[i]);
				}
		}else{
			if(command == "delete"){
					for(i = 1; i <= 7; i++){
						DelObjectName  = strC[i] + "/sophie_" + strB[i];
						FC_ObjectDelete(DelObjectName,0.0f);
					}
					FC_PlayAnimation2("sophie",0,"stop",0.0f);
			}
		}
	}

	public virtual void FC_LoadFileML_SophieShopRoomData(){
	}

	/// <summary>
	/// Loads the "towerdata" text asset and keeps one string per line in TowerDataList; this must
	/// run before ADTowerListData.
	/// </summary>
	public virtual void FC_LoadFileML_TowerData(){

		TextAsset LoadTextObj = null;

		LoadTextObj = Resources.Load( "towerdata" ) as TextAsset;			
		TowerDataList = LoadTextObj.text.Split('\n');// 改行ごとに分けて配列に格納
	}

	/// <summary>
	/// Returns one comma-separated field of a TowerDataList line. fnDataListNo is the zero-based
	/// line index and fnOrderNo the zero-based field index, with at most TowerDataListMax fields
	/// per line.
	/// </summary>
	public virtual string ADTowerListData(int fnDataListNo,int fnOrderNo) {

		int i;
		int e;
		int j = 0;
		string tmp_str;
		string wk_str;
		string[] datashelf = new string[TowerDataListMax];
		tmp_str = TowerDataList[fnDataListNo];
		e = tmp_str.Length;
		i = 0;
		for(;i<e;i++){
			wk_str = tmp_str.Substring(i,1);
			if(wk_str == ","){
				// Appending string.Empty turns a still-null slot into "", so a field with nothing
				// between two commas reads as "" rather than null.
				datashelf[j] = datashelf[j] + string.Empty;
				j = j + 1;
			}else{
				datashelf[j] = datashelf[j] + wk_str;
			}
		}
		// Closes the last field the same way, while slots past the last field stay null. Example:
		// "3,7,,12" gives "3", "7", "", "12", then null.
		datashelf[j] = datashelf[j] + string.Empty;

		// A line with more than TowerDataListMax fields throws IndexOutOfRangeException at the
		// extra comma, as does a fnOrderNo outside the array.
		return datashelf[fnOrderNo];
	}

	/// <summary>
	/// Loads the "monsterdata" lines and, for AppLanguage "jpn", also "monstername-jpn". The name
	/// lines must align row for row with the data lines, since ADMonsterListData indexes both by
	/// the same row.
	/// </summary>
	public virtual void FC_LoadFileML_MonsterData(){

		TextAsset LoadTextObj = null;

		LoadTextObj = Resources.Load( "monsterdata" ) as TextAsset;			
		MonsterDataList = LoadTextObj.text.Split('\n');// 改行ごとに分けて配列に格納

		if(AppLanguage == "jpn"){

TextAsset LoadTextObj2 = null;

		LoadTextObj2 = Resources.Load( "monstername-" + AppLanguage ) as TextAsset;			
		MonsterNameListJpn = LoadTextObj2.text.Split('\n');// 改行ごとに分けて配列に格納
		}
	}

	/// <summary>
	/// Same comma split as ADTowerListData, over MonsterDataList and bounded by MonsterDataListMax.
	/// </summary>
	public virtual string ADMonsterListData(int fnDataListNo,int fnOrderNo) {

		int i;
		int e;
		int j = 0;
		string tmp_str;
		string wk_str;
		string[] datashelf = new string[MonsterDataListMax];
		tmp_str = MonsterDataList[fnDataListNo];
		e = tmp_str.Length;
		i = 0;
		for(;i<e;i++){
			wk_str = tmp_str.Substring(i,1);
			if(wk_str == ","){
				datashelf[j] = datashelf[j] + string.Empty;
				j = j + 1;
			}else{
				datashelf[j] = datashelf[j] + wk_str;
			}
		}
		datashelf[j] = datashelf[j] + string.Empty;

		// Under "jpn", field 0 is replaced by the same-numbered line of the name list; all other
		// fields come from the data line.
		if(AppLanguage == "jpn" && fnOrderNo == 0){
			datashelf[fnOrderNo] = MonsterNameListJpn[fnDataListNo];
		}

		return datashelf[fnOrderNo];
	}

	/// <summary>
	/// Loads "itemdata" and, for "jpn", "itemname-jpn", whose lines must align row for row with the
	/// item lines.
	/// </summary>
	public virtual void FC_LoadFileML_ItemData(){

		TextAsset LoadTextObj;

		LoadTextObj = Resources.Load( "itemdata" ) as TextAsset;			
		ItemListData = LoadTextObj.text.Split('\n');// 改行ごとに分けて配列に格納

		if(AppLanguage == "jpn"){
			TextAsset LoadTextObj2 = null;

			LoadTextObj2 = Resources.Load( "itemname-" + AppLanguage ) as TextAsset;			
			ItemNameListJpn = LoadTextObj2.text.Split('\n');// 改行ごとに分けて配列に格納
		}
	}

	public virtual string ADItemListData(int fnDataListNo,int fnOrderNo) {

		int i;
		int e;
		int j = 0;
		string tmp_str;
		string wk_str;
		string[] datashelf = new string[ItemListDataMax];
		tmp_str = ItemListData[fnDataListNo];
		e = tmp_str.Length;
		i = 0;
		for(;i<e;i++){
			wk_str = tmp_str.Substring(i,1);
			if(wk_str == ","){
				datashelf[j] = datashelf[j] + string.Empty;
				j = j + 1;
			}else{
				datashelf[j] = datashelf[j] + wk_str;
			}
		}
		datashelf[j] = datashelf[j] + string.Empty;

		// Under "jpn" the substituted name is field 1 for items, against field 0 for monsters.
		if(AppLanguage == "jpn" && fnOrderNo == 1){
			datashelf[fnOrderNo] = ItemNameListJpn[fnDataListNo];
		}

		return datashelf[fnOrderNo];
	}

	/// <summary>
	/// Replaces field fnOrderNo of an item line with WriteStr, writes the rebuilt line back into
	/// ItemListData and returns it. Under "jpn", ADItemListData still reads field 1 from the name
	/// list, so writing that field does not change what it returns.
	/// </summary>
	public virtual string ADItemListDataAdd(int fnDataListNo,int fnOrderNo,string WriteStr) {

		int i;
		int e;
		int j = 0;
		string tmp_str;
		string wk_str;
		string[] datashelf = new string[ItemListDataMax];
		tmp_str = ItemListData[fnDataListNo];
		e = tmp_str.Length;
		i = 0;
		for(;i<e;i++){
			wk_str = tmp_str.Substring(i,1);
			if(wk_str == ","){
				datashelf[j] = datashelf[j] + string.Empty;
				j = j + 1;
			}else{
				datashelf[j] = datashelf[j] + wk_str;
			}
		}
		datashelf[j] = datashelf[j] + string.Empty;

		int WriteOrderNo;
		int k;
		WriteOrderNo = fnOrderNo;
		datashelf[WriteOrderNo] = WriteStr;

		tmp_str = string.Empty;
		k = 0;
		// Rejoins exactly ItemListDataMax fields with commas between them, so short lines are
		// padded. With a max of 4, writing "x" to field 1 of "a,b" gives "a,x,,", since null
		// fields concatenate as empty.
		for(;k < ItemListDataMax;k++){
			if(k == ItemListDataMax - 1){
				tmp_str = tmp_str + datashelf[k];
			}else{
				tmp_str = tmp_str + datashelf[k] + ",";
			}
		}

		ItemListData[fnDataListNo] = tmp_str;
		return ItemListData[fnDataListNo];
	}

	/// <summary>
	/// Same comma split over StorageItemList, bounded by StorageItemListMax, with no language
	/// substitution.
	/// </summary>
	public virtual string ADstorageItemList(int fnDataListNo,int fnOrderNo) {

		int i;
		int e;
		int j = 0;
		string tmp_str;
		string wk_str;
		string[] datashelf = new string[StorageItemListMax];
		tmp_str = StorageItemList[fnDataListNo];
		e = tmp_str.Length;
		i = 0;
		for(;i<e;i++){
			wk_str = tmp_str.Substring(i,1);
			if(wk_str == ","){
				datashelf[j] = datashelf[j] + string.Empty;
				j = j + 1;
			}else{
				datashelf[j] = datashelf[j] + wk_str;
			}
		}
		datashelf[j] = datashelf[j] + string.Empty;

		return datashelf[fnOrderNo];
	}
}
