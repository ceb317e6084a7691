/*
 * Saves and loads the item list, the player stats and the language setting through FC_DataSave and
 * FC_DataLoad under fixed string keys. It also fills the shop and floor-select labels with
 * localized text and records which UI button was pressed. Each data routine takes a command
 * string: "new" resets to defaults, "save" writes the current fields, "load" reads them back, and
 * any other command does nothing. The item and player routines end "new" and "save" with
 * PlayerPrefs.Save. The button handlers do no work of their own: each writes a slot number into
 * UIbtnNo, sometimes a sub index into UIbtnSubNo, and an action name into UIbtnName at that slot,
 * for other code to read. Item data depends on AppLanguage, so the language data should be set
 * before item data is created.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class TowerOfMevius : MonoBehaviour {

//-->	// アイテムリストデータ処理
	public void FC_ItemListData(string command) {
		// itemNo runs from 1 to ItemRegistMax in every branch, so slot 0 of ItemListData is never
		// saved or loaded. Slot 0 is the first line of the text asset. Keys run ItemListData1,
		// ItemListData2 and so on.
		int itemNo=default(int);
		string key=null;
		TextAsset dataAsset=null;

		if (command == "new") {
			// Each line of the asset becomes one item row. With ItemRegistMax of 3, for example,
			// the asset needs at least four lines (index 0 plus rows 1 to 3), or the loop below
			// throws IndexOutOfRangeException. If the asset is missing, Resources.Load returns
			// null and reading .text throws.
			dataAsset = Resources.Load("itemdataformat") as TextAsset;
			ItemListData = dataAsset.text.Split('\n');

			// The Japanese name table loads only in this "new" branch, and only when AppLanguage
			// is already "jpn". AppLanguage must therefore be set, for example by FC_LanguageData,
			// before this call. The resource name is built from the language code.
			if (AppLanguage == "jpn") {
				TextAsset nameAsset=null;
				nameAsset = Resources.Load("itemname-" + AppLanguage) as TextAsset;
				ItemNameListJpn = nameAsset.text.Split('\n');
			}
			for (itemNo = 1; itemNo <= ItemRegistMax; itemNo++) {
				key = "ItemListData" + itemNo;
				FC_DataSave("string", key, ItemListData[itemNo]);
			}
			// Writes the modified preferences to disk, so the fresh rows persist without waiting
			// for the application to quit.
			PlayerPrefs.Save();
		} else if (command == "save") {
			// Writes the in-memory rows as they stand. ItemListData must already hold at least
			// ItemRegistMax+1 entries from an earlier "new", "test" or load.
			for (itemNo = 1; itemNo <= ItemRegistMax; itemNo++) {
				key = "ItemListData" + itemNo;
				FC_DataSave("string", key, ItemListData[itemNo]);
			}
			PlayerPrefs.Save();
		} else if (command == "test") {
			// Works like "new" but reads the itemdatatest asset and skips the name table, so
			// ItemNameListJpn keeps whatever it held before.
			dataAsset = Resources.Load("itemdatatest") as TextAsset;
			ItemListData = dataAsset.text.Split('\n');
			for (itemNo = 1; itemNo <= ItemRegistMax; itemNo++) {
				key = "ItemListData" + itemNo;
				FC_DataSave("string", key, ItemListData[itemNo]);
			}
			PlayerPrefs.Save();
		} else if (command == "load") {
			// Fills the existing array in place instead of allocating a new one, so ItemListData
			// must already be sized past ItemRegistMax. The (string) cast expects FC_DataLoad to
			// return a string or null for the "string" tag.
			for (itemNo = 1; itemNo <= ItemRegistMax; itemNo++) {
				key = "ItemListData" + itemNo;
				ItemListData[itemNo] = (string)FC_DataLoad("string", key);
			}
		}
	}
//<--
//-->	// プレイヤーデータ処理
	public void FC_PlayerData(string command) {
		// b carries each numeric value as text, because FC_DataSave is passed a string. The first
		// argument names the type that the text represents.
		string b=null;

		if (command == "new") {
			PlayerName = "Noah";
			FC_DataSave("string", "PlayerName", PlayerName);

			PlayerLv = 1;
			b = string.Empty + PlayerLv;
			FC_DataSave("int", "PlayerLv", b);

			PlayerQt = 350;
			b = string.Empty + PlayerQt;
			FC_DataSave("int", "PlayerQt", b);

			PlayerExp = 0;
			b = string.Empty + PlayerExp;
			FC_DataSave("int", "PlayerExp", b);

			// The experience cap is derived from the level: at level 1 it is 1 * 5 = 5. Changing
			// the starting PlayerLv also changes this default.
			PlayerExpMax = PlayerLv * 5;
			b = string.Empty + PlayerExpMax;
			FC_DataSave("int", "PlayerExpMax", b);

			PlayerHpMax = 800;
			b = string.Empty + PlayerHpMax;
			FC_DataSave("int", "PlayerHpMax", b);

			// Health starts full, so after a reset PlayerHp equals PlayerHpMax (800).
			PlayerHp = PlayerHpMax;
			b = string.Empty + PlayerHp;
			FC_DataSave("int", "PlayerHp", b);

			PlayerAttack = 20;
			b = string.Empty + PlayerAttack;
			FC_DataSave("int", "PlayerAttack", b);

			PlayerDefense = 7;
			b = string.Empty + PlayerDefense;
			FC_DataSave("int", "PlayerDefense", b);

			// Speed fields use the "float" tag. string.Empty + 15 formats as "15", and the load
			// branch casts the result back to float.
			PlayerSpeed = 15;
			b = string.Empty + PlayerSpeed;
			FC_DataSave("float", "PlayerSpeed", b);

			EqWeponNoR = 60;
			b = string.Empty + EqWeponNoR;
			FC_DataSave("int", "EqWeponNoR", b);

			EqWeponNoL = 61;
			b = string.Empty + EqWeponNoL;
			FC_DataSave("int", "EqWeponNoL", b);

			EqWeponNoB = 62;
			b = string.Empty + EqWeponNoB;
			FC_DataSave("int", "EqWeponNoB", b);

			// WeponAttack, WeponDefense and BootsSpeed all start at zero alongside the base stats.
			WeponAttack = 0;
			b = string.Empty + WeponAttack;
			FC_DataSave("int", "WeponAttack", b);

			WeponDefense = 0;
			b = string.Empty + WeponDefense;
			FC_DataSave("int", "WeponDefense", b);

			BootsSpeed = 0;
			b = string.Empty + BootsSpeed;
			FC_DataSave("float", "BootsSpeed", b);
			
			// One flush follows all sixteen writes. These sixteen keys and type tags must match
			// the save and load branches exactly.
			PlayerPrefs.Save();
		} else if (command == "save") {
			// Mirrors the "new" branch key for key and tag for tag, but writes the current field
			// values instead of defaults.
			FC_DataSave("string", "PlayerName", PlayerName);

			b = string.Empty + PlayerLv;
			FC_DataSave("int", "PlayerLv", b);

			b = string.Empty + PlayerQt;
			FC_DataSave("int", "PlayerQt", b);

			b = string.Empty + PlayerExp;
			FC_DataSave("int", "PlayerExp", b);

			b = string.Empty + PlayerExpMax;
			FC_DataSave("int", "PlayerExpMax", b);

			b = string.Empty + PlayerHpMax;
			FC_DataSave("int", "PlayerHpMax", b);

			b = string.Empty + PlayerHp;
			FC_DataSave("int", "PlayerHp", b);

			b = string.Empty + PlayerAttack;
			FC_DataSave("int", "PlayerAttack", b);

			b = string.Empty + PlayerDefense;
			FC_DataSave("int", "PlayerDefense", b);

			b = string.Empty + PlayerSpeed;
			FC_DataSave("float", "PlayerSpeed", b);

			b = string.Empty + EqWeponNoR;
			FC_DataSave("int", "EqWeponNoR", b);

			b = string.Empty + EqWeponNoL;
			FC_DataSave("int", "EqWeponNoL", b);

			b = string.Empty + EqWeponNoB;
			FC_DataSave("int", "EqWeponNoB", b);

			b = string.Empty + WeponAttack;
			FC_DataSave("int", "WeponAttack", b);

			b = string.Empty + WeponDefense;
			FC_DataSave("int", "WeponDefense", b);

			b = string.Empty + BootsSpeed;
			FC_DataSave("float", "BootsSpeed", b);

			PlayerPrefs.Save();
		} else if (command == "load") {
			// Each cast must match its tag. (int) unboxes only a boxed int and (float) only a
			// boxed float, so any mismatch between tag and stored type throws
			// InvalidCastException.
			PlayerName = (string)FC_DataLoad("string", "PlayerName");
			PlayerLv = (int)FC_DataLoad("int", "PlayerLv");
			PlayerQt = (int)FC_DataLoad("int", "PlayerQt");
			PlayerExp = (int)FC_DataLoad("int", "PlayerExp");
			PlayerExpMax = (int)FC_DataLoad("int", "PlayerExpMax");
			PlayerHpMax = (int)FC_DataLoad("int", "PlayerHpMax");
			PlayerHp = (int)FC_DataLoad("int", "PlayerHp");
			PlayerAttack = (int)FC_DataLoad("int", "PlayerAttack");
			PlayerDefense = (int)FC_DataLoad("int", "PlayerDefense");
			PlayerSpeed = (float)FC_DataLoad("float", "PlayerSpeed");
			EqWeponNoR = (int)FC_DataLoad("int", "EqWeponNoR");
			EqWeponNoL = (int)FC_DataLoad("int", "EqWeponNoL");
			EqWeponNoB = (int)FC_DataLoad("int", "EqWeponNoB");
			WeponAttack = (int)FC_DataLoad("int", "WeponAttack");
			WeponDefense = (int)FC_DataLoad("int", "WeponDefense");
			BootsSpeed = (float)FC_DataLoad("float", "BootsSpeed");
		}
	}
//<--
//-->	// 言語データ処理
	public void FC_LanguageData(string command) {

		// Defaults to "jpn". No branch of this method calls PlayerPrefs.Save, unlike the item and
		// player routines.
		if (command == "new") {
			AppLanguage = "jpn";
			FC_DataSave("string", "Language", AppLanguage);
		} else if (command == "save")
			FC_DataSave("string", "Language", AppLanguage);
		else if (command == "load") AppLanguage = (string)FC_DataLoad("string", "Language");
	}
//<--
//-->	// ゲーム言語変更メソッド
	public void FC_LanguageText() {

		// Each label is found by its full hierarchy path. GameObject.Find returns only active
		// objects, so if a listed object or any of its parents is inactive or renamed,
		// GetComponent is called on null and throws. Labels later in the sequence then stay
		// unchanged.
		Text tx;
		string NameString;

		// Two-line labels join consecutive LanguageData entries with "\n", here entries 87 and 88.
		// LanguageData must hold at least 129 entries, since index 128 is read below.
		NameString = "Canvas/FloorSelect/SelectFloorMessage/textFloorSelectMess";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[87] + "\n" + LanguageData[88];

		NameString = "Canvas/FloorSelect/GoHomeButton/textGoHomeBtn";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[89];

		NameString = "Canvas/SophieShop/SceneTitle/textSceneTitle";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[90];

		NameString = "Canvas/SophieShop/TowerButton/textButton";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[91] + "\n" + LanguageData[92];

		// The companion button reads entry 128, outside the 87–114 run used by the other labels.
		NameString = "Canvas/SophieShop/CompanionButton/textButton";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[128];

		NameString = "Canvas/SophieShop/BedroomButton/textButton";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[93];

		NameString = "Canvas/SophieShop/StorageButton/textButton";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[94];

		NameString = "Canvas/SophieShop/SophieButton/textButton";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[95] + "\n" + LanguageData[96];

		NameString = "Canvas/SophieShop/TresureBoxButton/textButton";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[97] + "\n" + LanguageData[98];

		NameString = "Canvas/SophieShop/BacktoTitleButton/textButton";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[99];

		NameString = "Canvas/SophieShop/SophieTalkMenu/textTalkMenu";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[100];

		NameString = "Canvas/SophieShop/SophieTalkMenu/MenuCondition/textConditionBtn";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[101];

		NameString = "Canvas/SophieShop/SophieTalkMenu/MenuBuy/textBuyBtn";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[102];

		NameString = "Canvas/SophieShop/SophieTalkMenu/MenuSales/textSalesBtn";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[103];

		NameString = "Canvas/SophieShop/SophieTalkMenu/MenuStatus/textStatusBtn";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[104];

		NameString = "Canvas/SophieShop/SophieTalkMenu/MenuCloseTalkMenu/textCloseTalkMenuBtn";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[105];

		// The buy-list and decision-box paths sit under SophieTalkMenu, so that menu must be
		// active too for Find to succeed.
		NameString = "Canvas/SophieShop/SophieTalkMenu/BuyList/MenuCloseBuyList/textCloseBuyListBtn";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[106];

		NameString = "Canvas/SophieShop/SophieTalkMenu/BuyList/MenuBuyDecideBox/BuyBtn/textBuy";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[107];

		NameString = "Canvas/SophieShop/SophieTalkMenu/BuyList/MenuBuyDecideBox/CancelBtn/textCancel";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[108];

		NameString = "Canvas/SophieShop/PlayerStatusPanel/StatusPanelClose/textCloseBtn";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[109];

		NameString = "Canvas/SophieShop/TresureOpenMenu/textOpenMenu";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[110];

		NameString = "Canvas/SophieShop/TresureOpenMenu/btnCloseTresureMenu/textCloseTresureMenuButton";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[111];

		NameString = "Canvas/SophieShop/StorageList/StorageSelectImage/EquipButton/textEquipment";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[112];

		NameString = "Canvas/SophieShop/StorageList/StorageSelectImage/ItemUseButton/textItemUse";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[113];

		NameString = "Canvas/SophieShop/StorageList/StorageSelectImage/StorageCloseButton/textListClose";
		tx = GameObject.Find(NameString).GetComponent("Text") as Text;
		tx.text = LanguageData[114];
	}
//<--
//-->	// UIアクションボタン処理
	// はじめからボタン
	public void FC_UIbtn1EventTrigger() {
		// Handlers 1 to 27 set UIbtnNo to their own number and leave UIbtnSubNo untouched, so the
		// sub index from an earlier click carries over. UIbtnName needs at least 39 entries,
		// because handler 70 writes slot 38.
		UIbtnNo = 1;
		UIbtnName[UIbtnNo] = "StartAdventureClick";
	}

	public void FC_UIbtn2EventTrigger() {
		UIbtnNo = 2;
		UIbtnName[UIbtnNo] = "EraseDataClick";
	}

	public void FC_UIbtn3EventTrigger() {
		UIbtnNo = 3;
		UIbtnName[UIbtnNo] = "QuitGameClick";
	}

	public void FC_UIbtn4EventTrigger() {
		UIbtnNo = 4;
		UIbtnName[UIbtnNo] = "empty";
	}

	public void FC_UIbtn5EventTrigger() {
		UIbtnNo = 5;
		UIbtnName[UIbtnNo] = "GotoTowerClick";
	}

	public void FC_UIbtn6EventTrigger() {
		UIbtnNo = 6;
		UIbtnName[UIbtnNo] = "BedroomClick";
	}

	public void FC_UIbtn7EventTrigger() {
		UIbtnNo = 7;
		UIbtnName[UIbtnNo] = "StorageClick";
	}

	public void FC_UIbtn8EventTrigger() {
		UIbtnNo = 8;
		UIbtnName[UIbtnNo] = "SophieTalkClick";
	}

	public void FC_UIbtn9EventTrigger() {
		UIbtnNo = 9;
		UIbtnName[UIbtnNo] = "OpenBoxClick";
	}

	public void FC_UIbtn10EventTrigger() {
		UIbtnNo = 10;
		UIbtnName[UIbtnNo] = "BackToTitleClick";
	}

	public void FC_UIbtn11EventTrigger() {
		UIbtnNo = 11;
		UIbtnName[UIbtnNo] = "GoHomeClick";
	}

	public void FC_UIbtn12EventTrigger() {
		UIbtnNo = 12;
		UIbtnName[UIbtnNo] = "GotoFloorClick";
	}

	public void FC_UIbtn13EventTrigger() {
		UIbtnNo = 13;
		// Floor scroll-on and scroll-off also share slots 13 and 14 with handlers 50–57 and 60–67,
		// which additionally set sub indexes 0 to 7.
		UIbtnName[UIbtnNo] = "FloorScroolOn";
	}

	public void FC_UIbtn14EventTrigger() {
		UIbtnNo = 14;
		UIbtnName[UIbtnNo] = "FloorScroolOff";
	}

	public void FC_UIbtn15EventTrigger() {
		UIbtnNo = 15;
		// Storage scroll slots 15 and 16 are also written by handlers 28–49 with sub indexes 0 to
		// 10. The slot name alone therefore does not tell which button fired; UIbtnSubNo does.
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn16EventTrigger() {
		UIbtnNo = 16;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn17EventTrigger() {
		UIbtnNo = 17;
		UIbtnName[UIbtnNo] = "CloseStorageListClick";
	}

	public void FC_UIbtn18EventTrigger() {
		UIbtnNo = 18;
		UIbtnName[UIbtnNo] = "EquipClick";
	}

	public void FC_UIbtn19EventTrigger() {
		UIbtnNo = 19;
		UIbtnName[UIbtnNo] = "ItemUseClick";
	}

	public void FC_UIbtn20EventTrigger() {
		UIbtnNo = 20;
		UIbtnName[UIbtnNo] = "S-PotClick";
	}

	public void FC_UIbtn21EventTrigger() {
		UIbtnNo = 21;
		UIbtnName[UIbtnNo] = "M-PotClick";
	}

	public void FC_UIbtn22EventTrigger() {
		UIbtnNo = 22;
		UIbtnName[UIbtnNo] = "L-PotClick";
	}

	public void FC_UIbtn23EventTrigger() {
		UIbtnNo = 23;
		UIbtnName[UIbtnNo] = "SophieMenuConditionClick";
	}

	public void FC_UIbtn24EventTrigger() {
		UIbtnNo = 24;
		UIbtnName[UIbtnNo] = "SophieMenuSalesClick";
	}

	public void FC_UIbtn25EventTrigger() {
		UIbtnNo = 25;
		UIbtnName[UIbtnNo] = "SophieMenuStatusClick";
	}

	public void FC_UIbtn26EventTrigger() {
		UIbtnNo = 26;
		UIbtnName[UIbtnNo] = "SophieMenuCloseClick";
	}

	public void FC_UIbtn27EventTrigger() {
		UIbtnNo = 27;
		UIbtnName[UIbtnNo] = "SophieMenuBuyClick";
	}

	public void FC_UIbtn28EventTrigger() {
		// Writes slot 15, not 28, with sub index 10. Handler 29 does the same for slot 16.
		UIbtnNo = 15;
		UIbtnSubNo = 10;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn29EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 10;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn30EventTrigger() {
		// Handlers 30–39 map to sub indexes 0–9 on slot 15, and handlers 40–49 map to 0–9 on slot
		// 16.
		UIbtnNo = 15;
		UIbtnSubNo =0;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn31EventTrigger() {
		UIbtnNo = 15;
		UIbtnSubNo = 1;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn32EventTrigger() {
		UIbtnNo = 15;
		UIbtnSubNo = 2;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn33EventTrigger() {
		UIbtnNo = 15;
		UIbtnSubNo = 3;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn34EventTrigger() {
		UIbtnNo = 15;
		UIbtnSubNo = 4;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn35EventTrigger() {
		UIbtnNo = 15;
		UIbtnSubNo = 5;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn36EventTrigger() {
		UIbtnNo = 15;
		UIbtnSubNo = 6;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn37EventTrigger() {
		UIbtnNo = 15;
		UIbtnSubNo = 7;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn38EventTrigger() {
		UIbtnNo = 15;
		UIbtnSubNo = 8;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn39EventTrigger() {
		UIbtnNo = 15;
		UIbtnSubNo = 9;
		UIbtnName[UIbtnNo] = "StorageScroolOn";
	}

	public void FC_UIbtn40EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo =0;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn41EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 1;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn42EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 2;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn43EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 3;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn44EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 4;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn45EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 5;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn46EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 6;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn47EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 7;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn48EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 8;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn49EventTrigger() {
		UIbtnNo = 16;
		UIbtnSubNo = 9;
		UIbtnName[UIbtnNo] = "StorageScroolOff";
	}

	public void FC_UIbtn50EventTrigger() {
		// Handlers 50–57 give floor scroll-on sub indexes 0–7 on slot 13. Handlers 60–67 do the
		// same for scroll-off on slot 14.
		UIbtnNo = 13;
		UIbtnSubNo =0;
		UIbtnName[UIbtnNo] = "FloorScroolOn";
	}

	public void FC_UIbtn51EventTrigger() {
		UIbtnNo = 13;
		UIbtnSubNo = 1;
		UIbtnName[UIbtnNo] = "FloorScroolOn";
	}

	public void FC_UIbtn52EventTrigger() {
		UIbtnNo = 13;
		UIbtnSubNo = 2;
		UIbtnName[UIbtnNo] = "FloorScroolOn";
	}

	public void FC_UIbtn53EventTrigger() {
		UIbtnNo = 13;
		UIbtnSubNo = 3;
		UIbtnName[UIbtnNo] = "FloorScroolOn";
	}

	public void FC_UIbtn54EventTrigger() {
		UIbtnNo = 13;
		UIbtnSubNo = 4;
		UIbtnName[UIbtnNo] = "FloorScroolOn";
	}

	public void FC_UIbtn55EventTrigger() {
		UIbtnNo = 13;
		UIbtnSubNo = 5;
		UIbtnName[UIbtnNo] = "FloorScroolOn";
	}

	public void FC_UIbtn56EventTrigger() {
		UIbtnNo = 13;
		UIbtnSubNo = 6;
		UIbtnName[UIbtnNo] = "FloorScroolOn";
	}

	public void FC_UIbtn57EventTrigger() {
		UIbtnNo = 13;
		UIbtnSubNo = 7;
		UIbtnName[UIbtnNo] = "FloorScroolOn";
	}

	public void FC_UIbtn58EventTrigger() {
		// Slot 27 is shared: handler 27 writes "SophieMenuBuyClick" there and this handler
		// overwrites it, so the name at slot 27 reflects whichever ran last. Handlers 58, 59, 68
		// and 69 take slots 27 to 30 and leave UIbtnSubNo unchanged.
		UIbtnNo = 27;
		UIbtnName[UIbtnNo] = "OpenChestCopperClick";
	}

	public void FC_UIbtn59EventTrigger() {
		UIbtnNo = 28;
		UIbtnName[UIbtnNo] = "OpenChestSilverClick";
	}

	public void FC_UIbtn60EventTrigger() {
		UIbtnNo = 14;
		UIbtnSubNo =0;
		UIbtnName[UIbtnNo] = "FloorScroolOff";
	}

	public void FC_UIbtn61EventTrigger() {
		UIbtnNo = 14;
		UIbtnSubNo = 1;
		UIbtnName[UIbtnNo] = "FloorScroolOff";
	}

	public void FC_UIbtn62EventTrigger() {
		UIbtnNo = 14;
		UIbtnSubNo = 2;
		UIbtnName[UIbtnNo] = "FloorScroolOff";
	}

	public void FC_UIbtn63EventTrigger() {
		UIbtnNo = 14;
		UIbtnSubNo = 3;
		UIbtnName[UIbtnNo] = "FloorScroolOff";
	}

	public void FC_UIbtn64EventTrigger() {
		UIbtnNo = 14;
		UIbtnSubNo = 4;
		UIbtnName[UIbtnNo] = "FloorScroolOff";
	}

	public void FC_UIbtn65EventTrigger() {
		UIbtnNo = 14;
		UIbtnSubNo = 5;
		UIbtnName[UIbtnNo] = "FloorScroolOff";
	}

	public void FC_UIbtn66EventTrigger() {
		UIbtnNo = 14;
		UIbtnSubNo = 6;
		UIbtnName[UIbtnNo] = "FloorScroolOff";
	}

	public void FC_UIbtn67EventTrigger() {
		UIbtnNo = 14;
		UIbtnSubNo = 7;
		UIbtnName[UIbtnNo] = "FloorScroolOff";
	}

	public void FC_UIbtn68EventTrigger() {
		UIbtnNo = 29;
		UIbtnName[UIbtnNo] = "OpenChestGoldenClick";
	}

	public void FC_UIbtn69EventTrigger() {
		UIbtnNo = 30;
		UIbtnName[UIbtnNo] = "OpenChestCloseClick";
	}

	public void FC_UIbtn70EventTrigger() {
		// Slot 38 is the highest index written here, which sets the minimum length of UIbtnName at
		// 39.
		UIbtnNo = 38;
		UIbtnName[UIbtnNo] = "SophieMenuListCloseClick";
	}

	public void FC_UIbtn71EventTrigger() {
		// Handlers 71–77 write slots 31–37 with sub indexes 1–7, so the sub index equals the slot
		// minus 30. For example, handler 73 writes slot 33 with sub index 3. All seven share one
		// action name.
		UIbtnNo = 31;
		UIbtnSubNo = 1;
		UIbtnName[UIbtnNo] = "SophieMenuListClick";
	}

	public void FC_UIbtn72EventTrigger() {
		UIbtnNo = 32;
		UIbtnSubNo = 2;
		UIbtnName[UIbtnNo] = "SophieMenuListClick";
	}

	public void FC_UIbtn73EventTrigger() {
		UIbtnNo = 33;
		UIbtnSubNo = 3;
		UIbtnName[UIbtnNo] = "SophieMenuListClick";
	}

	public void FC_UIbtn74EventTrigger() {
		UIbtnNo = 34;
		UIbtnSubNo = 4;
		UIbtnName[UIbtnNo] = "SophieMenuListClick";
	}

	public void FC_UIbtn75EventTrigger() {
		UIbtnNo = 35;
		UIbtnSubNo = 5;
		UIbtnName[UIbtnNo] = "SophieMenuListClick";
	}

	public void FC_UIbtn76EventTrigger() {
		UIbtnNo = 36;
		UIbtnSubNo = 6;
		UIbtnName[UIbtnNo] = "SophieMenuListClick";
	}

	public void FC_UIbtn77EventTrigger() {
		UIbtnNo = 37;
		UIbtnSubNo = 7;
		UIbtnName[UIbtnNo] = "SophieMenuListClick";
	}
//<--
}
