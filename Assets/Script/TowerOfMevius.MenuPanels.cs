/*
 * Shows or hides the game's menu panels on a "show" or "hide" command; any other command changes
 * nothing. Each method builds hierarchy paths under "Canvas/..." and passes them with the same
 * command to FC_UIImageDisplay and FC_UITextDisplay, then sets the class's image and text fields
 * directly. "show" fills labels from LanguageData and, for the status panel, scales gauge bars
 * from player stats. "hide" mirrors "show" path for path: it blanks texts, disables images and
 * shrinks gauges, so an element added to one branch needs its counterpart in the other.
 */
using System;

 public partial class TowerOfMevius : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Draws or clears the player status panel, with one pair of bars each for HP, attack, defence
	/// and speed. Each bar's width is its localScale.x, set to a stat divided by a fixed maximum:
	/// 9999 for HP, 500 for attack, 150 for defence, and (speed - 14.5) / 10.5 for speed. Nothing
	/// clamps the result, so a stat above its maximum gives x above 1, and speed below 14.5 gives a
	/// negative x. The HP pair shows maximum and current HP; the other pairs show the total with
	/// equipment and the base stat.
	/// </summary>
	public virtual void FC_PlayerStatus( string fnCommand ) {

	var fnUIbase = "";
	int  statuswep;
	float speed;
	var PnameStatus = "";

	float PlayerStatusValue;
	float MaxValue;
	float statusvalue;
	float statusWepSpeed;
	UnityEngine.Vector3 tmpscale;
	float scalevalue;

	float PlayerMaxHpGaugeValue;
	float HpGaugeValue;

	float statusWepScaleValue;
	UnityEngine.Vector3 tmpWscale;
	float WepScaleValue;

	float statusAtScaleValue;
	UnityEngine.Vector3 tmpAscale;
	float AtScaleValue;

	float statusWepSpScaleValue;
	UnityEngine.Vector3 tmpWSPscale;
	float WepSpScaleValue;

	float statusSpScaleValue;
	UnityEngine.Vector3 tmpSPscale;
	float SpScaleValue;


		// Every local is reset at the start of "show" before any gauge is computed.
		if( fnCommand == "show" ){
			statuswep = 0;
			speed = 0;
			PnameStatus = null;

			PlayerStatusValue = 0;
			MaxValue = 0;
			statusvalue = 0;
			statusWepSpeed = 0;

			PlayerMaxHpGaugeValue = 0;
			HpGaugeValue = 0;

			statusWepScaleValue = 0;
			WepScaleValue = 0;

			statusAtScaleValue = 0;
			AtScaleValue = 0;

			statusWepSpScaleValue = 0;
			WepSpScaleValue = 0;

			statusSpScaleValue = 0;
			SpScaleValue = 0;

			// All panel paths in this method start from this base, and the "hide" branch repeats
			// the same list.
			fnUIbase = "Canvas/SophieShop/PlayerStatusPanel";
			FC_UIImageDisplay( fnCommand, fnUIbase );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/HpGaugeBox/BackHpGauge" );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/AtGaugeBox/BackAtGauge" );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/DfGaugeBox/BackDfGauge" );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/SpGaugeBox/BackSpGauge" );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/StatusPanelClose");
			// The close button label comes from LanguageData[109] and is blanked again in "hide".
			FC_UITextDisplay( fnCommand, fnUIbase + "/StatusPanelClose/textCloseBtn", LanguageData[109] );

			// With the language set to "jpn", the name comes from LanguageData[54] rather than
			// PlayerName.
			if( AppLanguage == "jpn" ){ PnameStatus = LanguageData[54]; }
			else {PnameStatus = PlayerName;}

			textStatusPlayerName.text = PnameStatus;

			PlayerStatusChrImage.enabled = true;
			PlayerStatusChrOutlineImage.enabled = true;

			textStatusPlayerLv.text = "Lv." + PlayerLv;

			// The text reads "exp <current>/<needed>" from PlayerExp and PlayerExpMax.
			textStatusPlayerExp.text = "exp " + PlayerExp + "/" + PlayerExpMax;

			//HP
			textStatusPlayerHp.text = "HP";
			// The HP label shows current over maximum, for example "350/1200".
			textStatusPlayerHpValue.text = string.Empty + PlayerHp + "/" + PlayerHpMax;

			// PlayerStatusValue is a float, so the division below is done in floating point and a
			// small stat does not round down to 0. For example, a maximum HP of 1200 gives 1200 /
			// 9999 ≈ 0.12.
			PlayerStatusValue = PlayerHpMax;
			MaxValue = 9999;
			statusvalue = PlayerStatusValue / MaxValue;

			PlayerMaxHpGaugeValue = statusvalue;
			// localScale returns a Vector3 copy, so x is changed on the copy and the whole vector
			// is written back. Assigning to localScale.x directly does not compile.
			tmpscale = StatusMaxHpGauge.transform.localScale;
			tmpscale.x = scalevalue = PlayerMaxHpGaugeValue;
			StatusMaxHpGauge.transform.localScale = tmpscale;
			( StatusMaxHpGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= true;


			// Current HP uses the same 9999 divisor as maximum HP, so the two bars are on one
			// scale. With 350 of 1200 HP, the bar reaches 0.035 against 0.12.
			PlayerStatusValue = PlayerHp;
			MaxValue = 9999;
			statusvalue = PlayerStatusValue / MaxValue;
			HpGaugeValue = statusvalue;
			tmpscale = StatusHpGauge.transform.localScale;
			tmpscale.x = scalevalue = HpGaugeValue;
			StatusHpGauge.transform.localScale = tmpscale;
			( StatusHpGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= true;


			//AT
			textStatusPlayerAt.text = "ATK";
			// The label reads "base/total", where the total adds WeponAttack. An attack of 40 with
			// a weapon bonus of 25 shows "40/65".
			statuswep = PlayerAttack + WeponAttack;
			textStatusPlayerAtValue.text = string.Empty + PlayerAttack + "/" + statuswep;

			// The equipment bar uses the total. Continuing the example, 65 / 500 gives 0.13.
			PlayerStatusValue = statuswep;
			MaxValue = 500;
			statusvalue = PlayerStatusValue / MaxValue;

			statusWepScaleValue = statusvalue;
			tmpWscale = StatusEquipAtGauge.transform.localScale;
			tmpWscale.x = WepScaleValue = statusWepScaleValue;
			StatusEquipAtGauge.transform.localScale = tmpWscale;

			( StatusEquipAtGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= true;


			// The base bar uses only PlayerAttack, so 40 / 500 gives 0.08, and the part of the
			// equipment bar beyond it shows the weapon's share.
			PlayerStatusValue = PlayerAttack;
			MaxValue = 500;
			statusvalue = PlayerStatusValue / MaxValue;

			statusAtScaleValue = statusvalue;
			tmpAscale = StatusAtGauge.transform.localScale;
			tmpAscale.x = AtScaleValue = statusAtScaleValue;
			StatusAtGauge.transform.localScale = tmpAscale;

			( StatusAtGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= true;


			//DF
			textStatusPlayerDf.text = "DEF";
			// Defence follows the attack pattern, with WeponDefense added for the total and 150 as
			// the divisor.
			statuswep = PlayerDefense + WeponDefense;
			textStatusPlayerDfValue.text = string.Empty + PlayerDefense + "/" + statuswep;

			// A total defence of 30 gives 30 / 150 = 0.2.
			PlayerStatusValue = statuswep;
			MaxValue = 150;
			statusvalue = PlayerStatusValue / MaxValue;

			statusWepScaleValue = statusvalue;
			tmpWscale = StatusEquipDfGauge.transform.localScale;
			tmpWscale.x = WepScaleValue = statusWepScaleValue;
			StatusEquipDfGauge.transform.localScale = tmpWscale;

			( StatusEquipDfGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= true;

			// The base bar holds PlayerDefense alone, on the same 150 divisor.
			PlayerStatusValue = PlayerDefense;
			MaxValue = 150;
			statusvalue = PlayerStatusValue / MaxValue;

			statusAtScaleValue = statusvalue;
			tmpAscale = StatusDfGauge.transform.localScale;
			tmpAscale.x = AtScaleValue = statusAtScaleValue;
			StatusDfGauge.transform.localScale = tmpAscale;

			( StatusDfGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= true;


			//Sp
			textStatusPlayerSp.text = "SPD";
			// Speed combines PlayerSpeed with BootsSpeed, and the label shows "base/total".
			speed = PlayerSpeed + BootsSpeed;
			textStatusPlayerSpValue.text = string.Empty + PlayerSpeed + "/" + speed;

			// The bar is offset by 14.5 and divided by 10.5, so a total of 14.5 gives 0 and a
			// total of 25 gives 1. A total of 20 gives 5.5 / 10.5 ≈ 0.52.
			PlayerStatusValue = speed - 14.5f;
			MaxValue = 10.5f;
			statusvalue = PlayerStatusValue / MaxValue;

			statusWepSpScaleValue = statusvalue;
			tmpWSPscale = StatusEquipSpGauge.transform.localScale;
			tmpWSPscale.x = WepSpScaleValue = statusWepSpScaleValue;
			StatusEquipSpGauge.transform.localScale = tmpWSPscale;

			( StatusEquipSpGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= true;


			// The base speed bar uses the same offset and divisor without BootsSpeed.
			PlayerStatusValue = PlayerSpeed - 14.5f;
			MaxValue = 10.5f;
			statusvalue = PlayerStatusValue / MaxValue;

			statusSpScaleValue = statusvalue;
			tmpSPscale = StatusSpGauge.transform.localScale;
			tmpSPscale.x = SpScaleValue = statusSpScaleValue;
			StatusSpGauge.transform.localScale = tmpSPscale;

			( StatusSpGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= true;


		} else if(  fnCommand == "hide" ) {
			// Hides the same element list that "show" reveals, in the same order.
			fnUIbase = "Canvas/SophieShop/PlayerStatusPanel";
			FC_UIImageDisplay( fnCommand, fnUIbase );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/HpGaugeBox/BackHpGauge" );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/AtGaugeBox/BackAtGauge" );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/DfGaugeBox/BackDfGauge" );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/SpGaugeBox/BackSpGauge" );
			FC_UIImageDisplay( fnCommand, fnUIbase + "/StatusPanelClose");
			// The close button text is set to an empty string rather than left as it was.
			FC_UITextDisplay( fnCommand, fnUIbase + "/StatusPanelClose/textCloseBtn", string.Empty );

			textStatusPlayerName.text = string.Empty;

			// The character portrait and its outline are switched off directly, not through a
			// path.
			PlayerStatusChrImage.enabled = false;
			PlayerStatusChrOutlineImage.enabled = false;

			textStatusPlayerLv.text = string.Empty;

			textStatusPlayerExp.text = string.Empty;

			//HP
			textStatusPlayerHp.text = string.Empty;
			textStatusPlayerHpValue.text = string.Empty;

			// Each bar's x is set to 0.001 and its Image disabled. The next "show" recomputes
			// every x, so this value does not carry over.
			statusvalue = 0.001f;

			PlayerMaxHpGaugeValue = statusvalue;
			tmpscale = StatusMaxHpGauge.transform.localScale;
			tmpscale.x = scalevalue = PlayerMaxHpGaugeValue;
			StatusMaxHpGauge.transform.localScale = tmpscale;

			( StatusMaxHpGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= false;


			statusvalue = 0.001f;

			HpGaugeValue = statusvalue;
			tmpscale = StatusHpGauge.transform.localScale;
			tmpscale.x = scalevalue = HpGaugeValue;
			StatusHpGauge.transform.localScale = tmpscale;

			( StatusHpGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= false;


			//AT
			textStatusPlayerAt.text = string.Empty;

			// Clears the "base/total" attack text written by "show".
			textStatusPlayerAtValue.text = string.Empty;

			statusvalue = 0.001f;
			statusWepScaleValue = statusvalue;
			tmpWscale = StatusEquipAtGauge.transform.localScale;
			tmpWscale.x = WepScaleValue = statusWepScaleValue;
			StatusEquipAtGauge.transform.localScale = tmpWscale;

			( StatusEquipAtGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= false;


			statusvalue = 0.001f;

			statusAtScaleValue = statusvalue;
			tmpAscale = StatusAtGauge.transform.localScale;
			tmpAscale.x = AtScaleValue = statusAtScaleValue;
			StatusAtGauge.transform.localScale = tmpAscale;

			( StatusAtGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= false;


			//DF
			textStatusPlayerDf.text = string.Empty;

			// Clears the "base/total" defence text written by "show".
			textStatusPlayerDfValue.text = string.Empty;

			statusvalue = 0.001f;
			statusWepScaleValue = statusvalue;
			tmpWscale = StatusEquipDfGauge.transform.localScale;
			tmpWscale.x = WepScaleValue = statusWepScaleValue;
			StatusEquipDfGauge.transform.localScale = tmpWscale;

			( StatusEquipDfGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= false;

			statusvalue = 0.001f;

			statusAtScaleValue = statusvalue;
			tmpAscale = StatusDfGauge.transform.localScale;
			tmpAscale.x = AtScaleValue = statusAtScaleValue;
			StatusDfGauge.transform.localScale = tmpAscale;

			( StatusDfGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= false;


			//Sp
			textStatusPlayerSp.text = string.Empty;

			// Clears the "base/total" speed text written by "show".
			textStatusPlayerSpValue.text = string.Empty;

			statusvalue = 0.001f;

			statusWepSpScaleValue = statusvalue;
			tmpWSPscale = StatusEquipSpGauge.transform.localScale;
			tmpWSPscale.x = WepSpScaleValue = statusWepSpScaleValue;
			StatusEquipSpGauge.transform.localScale = tmpWSPscale;

			( StatusEquipSpGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= false;


			statusvalue = 0.001f;

			statusSpScaleValue = statusvalue;
			tmpSPscale = StatusSpGauge.transform.localScale;
			tmpSPscale.x = SpScaleValue = statusSpScaleValue;
			StatusSpGauge.transform.localScale = tmpSPscale;

			( StatusSpGauge.GetComponent(typeof(UnityEngine.UI.Image))
				as UnityEngine.UI.Image).enabled= false;

		}

	}
	/// <summary>
	/// Opens or closes the buy list. "show" reveals seven item rows, three extra images, and Buy
	/// and Cancel buttons labelled from LanguageData[107] and [108]. Row names and quantities are
	/// not written here, but "hide" clears them.
	/// </summary>
	public virtual void FC_SophieTalkBuySoldMenuPanel( string fnCommand ) {

	int BuyNo;
	var SophieMenuBasePanel = "";
	var ObjectName = "";

		if( fnCommand == "show" ){
			BuyNo = 0;
			SophieMenuBasePanel = null;
			ObjectName = null;

			// Every element path in this method is relative to this buy list base.
			SophieMenuBasePanel = "Canvas/SophieShop/SophieTalkMenu/BuyList/";
			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "menuBackPanel" );
			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "MenuCloseBuyList");

			// The page info label comes from LanguageData[106].
			SophieSoldGoodsPageInfo.text = LanguageData[106];

			// The rows are found by name, "menuBuyNode1" through "menuBuyNode7", so the loop
			// starts at 1 to match them.
			for( BuyNo = 1; BuyNo <= 7; BuyNo++ ) {
				ObjectName = SophieMenuBasePanel + "menuBuyNode" + BuyNo;
				FC_UIImageDisplay( fnCommand, ObjectName );
			}

			// Only indices 1 to 3 are used, so the array needs at least four slots, and slot 0 is
			// never touched here.
			for( BuyNo = 1; BuyNo <= 3; BuyNo++ ) {
				SophieMenuBuyPotPiecesImage[ BuyNo ].enabled = true;
			}


			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox");
			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox/BuyBtn");
			FC_UITextDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox/BuyBtn/textBuy", LanguageData[107] );
			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox/CancelBtn");
			FC_UITextDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox/CancelBtn/textCancel", LanguageData[108] );

		}else if( fnCommand == "hide" ) {
			// "hide" uses the same buy list base as "show".
			SophieMenuBasePanel = "Canvas/SophieShop/SophieTalkMenu/BuyList/";
			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "menuBackPanel" );
			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "MenuCloseBuyList");

			SophieSoldGoodsPageInfo.text = string.Empty;

			for( BuyNo = 1; BuyNo <= 7; BuyNo++ ) {
				ObjectName = SophieMenuBasePanel + "menuBuyNode" + BuyNo;
				FC_UIImageDisplay( fnCommand, ObjectName );
				// The row text arrays are indexed 1 to 7 like the rows, so each needs at least
				// eight slots.
				textSophieBuyListName[ BuyNo ].text = string.Empty;
				textSophieBuyListQtPieces[ BuyNo ].text = string.Empty;
			}

			for( BuyNo = 1; BuyNo <= 3; BuyNo++ ) {
				SophieMenuBuyPotPiecesImage[ BuyNo ].enabled = false;
				// Clears the text next to each of the three images that "show" enabled.
				textSophieMenuBuyPotPieces[ BuyNo ].text = string.Empty;
			}

			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox");
			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox/BuyBtn");
			FC_UITextDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox/BuyBtn/textBuy", string.Empty );
			FC_UIImageDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox/CancelBtn");
			FC_UITextDisplay( fnCommand, SophieMenuBasePanel + "MenuBuyDecideBox/CancelBtn/textCancel", string.Empty );

		}

	}
	/// <summary>
	/// Opens or closes the treasure menu: a titled panel, three buttons held as fields, and a close
	/// button. Titles come from LanguageData[110] and [111].
	/// </summary>
	public virtual void FC_TresureMenuPanel( string fnCommand ) {

	string TresureOpenMenuPanel = null;

		if( fnCommand == "show" ){
			TresureOpenMenuPanel = "Canvas/SophieShop/TresureOpenMenu";
			FC_UIImageDisplay( fnCommand, TresureOpenMenuPanel );
			FC_UITextDisplay( fnCommand, TresureOpenMenuPanel + "/textOpenMenu", LanguageData[110] );

			// The three buttons are enabled through their fields rather than through
			// FC_UIImageDisplay. Their labels are not set in this method.
			TresureOpenMenuBtnCopper.enabled = true;
			TresureOpenMenuBtnSilver.enabled = true;
			TresureOpenMenuBtnGolden.enabled = true;

			// The path variable is reused for the close button, which sits under the menu panel.
			TresureOpenMenuPanel = "Canvas/SophieShop/TresureOpenMenu/btnCloseTresureMenu";
			FC_UIImageDisplay( fnCommand, TresureOpenMenuPanel );
			FC_UITextDisplay( fnCommand, TresureOpenMenuPanel + "/textCloseTresureMenuButton", LanguageData[111] );


		} else if( fnCommand == "hide" ) {
			TresureOpenMenuPanel = "Canvas/SophieShop/TresureOpenMenu";
			FC_UIImageDisplay( fnCommand, TresureOpenMenuPanel );
			FC_UITextDisplay( fnCommand, TresureOpenMenuPanel + "/textOpenMenu", string.Empty );


			TresureOpenMenuBtnCopper.enabled = false;
			// "hide" clears each button's label, which "show" leaves as it was.
			textTresureOpenMenuCopper.text = string.Empty;

			TresureOpenMenuBtnSilver.enabled = false;
			textTresureOpenMenuSilver.text = string.Empty;

			TresureOpenMenuBtnGolden.enabled = false;
			textTresureOpenMenuGolden.text = string.Empty;

			TresureOpenMenuPanel = "Canvas/SophieShop/TresureOpenMenu/btnCloseTresureMenu";
			FC_UIImageDisplay( fnCommand, TresureOpenMenuPanel );
			FC_UITextDisplay( fnCommand, TresureOpenMenuPanel + "/textCloseTresureMenuButton", string.Empty );

		}

	}
	/// <summary>
	/// Takes the same command as the other panel methods, but its body is empty, so a call changes
	/// nothing.
	/// </summary>
	public virtual void FC_CompanionMenuPanel( string fnCommand ) {
	}
	/// <summary>
	/// Opens or closes the storage list: up and down scroll buttons, eleven item rows, a selection
	/// panel with Use, Equip and Close buttons, and a text box. "hide" also clears the selected
	/// item's detail texts.
	/// </summary>
	public virtual void FC_StorageScrollPanel( string fnCommand ) {

	int SNodeNo;
	var ScrollBasePanel = "";

		if( fnCommand == "show" ){
			SNodeNo = 0;
			ScrollBasePanel = null;

			// The first set of paths is relative to the storage list base. From the selection
			// panel onward, the base is replaced with the full path to StorageSelectImage.
			ScrollBasePanel = "Canvas/SophieShop/StorageList/";
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "StorageScrollUpBtn" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "StorageScrollUpBtn/textButton", "▲" );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "StorageScrollDownBtn" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "StorageScrollDownBtn/textButton", "▼" );
			// The loop runs from 0 to 10 inclusive, which is eleven rows, so every row array needs
			// at least eleven slots. "show" blanks the row texts as well, so rows from an earlier
			// listing are empty until they are filled again.
			for( SNodeNo = 0; SNodeNo <= 10; SNodeNo++ ) {
				StorageNodeImage[ SNodeNo ].enabled = true;
				textStorageNode[ SNodeNo ].text = string.Empty;
				textStorageNodeType[ SNodeNo ].text = string.Empty;
				textStorageNodeStatus[ SNodeNo ].text = string.Empty;
				textStorageNodeQutie[ SNodeNo ].text = string.Empty;
				textStorageNodePieces[ SNodeNo ].text = string.Empty;
			}

			// The Use, Equip and Close buttons sit under StorageSelectImage and take their labels
			// from LanguageData[113], [112] and [114].
			ScrollBasePanel = "Canvas/SophieShop/StorageList/StorageSelectImage";
			FC_UIImageDisplay( fnCommand, ScrollBasePanel );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "/ItemUseButton" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "/ItemUseButton/textItemUse", LanguageData[113] );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "/EquipButton" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "/EquipButton/textEquipment", LanguageData[112] );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "/StorageCloseButton" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "/StorageCloseButton/textListClose", LanguageData[114] );
			FC_UIImageDisplay( fnCommand, "Canvas/SophieShop/StorageList/StorageTextBox" );

		}else if(  fnCommand == "hide"  ) {
			ScrollBasePanel = "Canvas/SophieShop/StorageList/";
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "StorageScrollUpBtn" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "StorageScrollUpBtn/textButton", string.Empty );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "StorageScrollDownBtn" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "StorageScrollDownBtn/textButton", string.Empty );
			for( SNodeNo = 0; SNodeNo <= 10; SNodeNo++ ) {
				StorageNodeImage[ SNodeNo ].enabled = false;
				textStorageNode[ SNodeNo ].text = string.Empty;
				textStorageNodeType[ SNodeNo ].text = string.Empty;
				textStorageNodeStatus[ SNodeNo ].text = string.Empty;
				textStorageNodeQutie[ SNodeNo ].text = string.Empty;
				textStorageNodePieces[ SNodeNo ].text = string.Empty;
			}

			// Detail fields for the selected item are cleared only on "hide", and "show" does not
			// write them.
			textItemType.text = string.Empty;
			textItemName.text = string.Empty;
			textItemRank.text = string.Empty;
			textItemInfo.text = string.Empty;
			textItemParam.text = string.Empty;
			textItemEqParam.text = string.Empty;
			textItemWepR.text = string.Empty;
			textItemWepL.text = string.Empty;
			textItemWepB.text = string.Empty;


			// Hides the selection panel and its three buttons, matching the "show" list.
			ScrollBasePanel = "Canvas/SophieShop/StorageList/StorageSelectImage";
			FC_UIImageDisplay( fnCommand, ScrollBasePanel );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "/ItemUseButton" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "/ItemUseButton/textItemUse", string.Empty );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "/EquipButton" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "/EquipButton/textEquipment", string.Empty );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "/StorageCloseButton" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "/StorageCloseButton/textListClose", string.Empty );
			FC_UIImageDisplay( fnCommand, "Canvas/SophieShop/StorageList/StorageTextBox" );

		}

	}
	/// <summary>
	/// Opens or closes the floor select screen under "Canvas/FloorSelect/": scroll buttons, eight
	/// floor rows, a two-line prompt, a button labelled with the chosen floor, and a Go Home
	/// button.
	/// </summary>
	public virtual void FC_FloorScrollPanel( string fnCommand ) {

	int FloorNo;
	var MessTxt = "";
	var ScrollBasePanel = "";

		if( fnCommand == "show" ){
			FloorNo = 0;
			MessTxt = null;
			ScrollBasePanel = null;

			ScrollBasePanel = "Canvas/FloorSelect/";
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "FloorScrollUpBtn" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "FloorScrollUpBtn/textButton", "▲" );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "FloorScrollDownBtn" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "FloorScrollDownBtn/textButton", "▼" );
			// The loop runs from 0 to 7 inclusive, which is eight rows, so FloorNodeImage and
			// textFloorNode each need at least eight slots. The row texts start empty.
			for( FloorNo = 0; FloorNo <= 7; FloorNo++ ) {
				FloorNodeImage[ FloorNo ].enabled = true;
				textFloorNode[ FloorNo ].text = string.Empty;
			}
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "SelectFloorMessage" );
			// Two language entries are joined with a newline into a single two-line prompt.
			MessTxt = LanguageData[87] + "\n" + LanguageData[88];
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "SelectFloorMessage/textFloorSelectMess", MessTxt );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "SelectButton" );
			// The button reads LanguageData[10], a space, and ScrSelectFloorNo. For example, floor
			// 5 is shown as the entry followed by " 5".
			textFloorNoButton.text = LanguageData[10] + " " + ScrSelectFloorNo;
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "GoHomeButton" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "GoHomeButton/textGoHomeBtn", LanguageData[89] );

		}else if(  fnCommand == "hide"  ) {
			ScrollBasePanel = "Canvas/FloorSelect/";
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "FloorScrollUpBtn" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "FloorScrollUpBtn/textButton", string.Empty );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "FloorScrollDownBtn" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "FloorScrollDownBtn/textButton", string.Empty );
			// The same eight rows are disabled and blanked on "hide".
			for( FloorNo = 0; FloorNo <= 7; FloorNo++ ) {
				FloorNodeImage[ FloorNo ].enabled = false;
				textFloorNode[ FloorNo ].text = string.Empty;
			}
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "SelectFloorMessage" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "SelectFloorMessage/textFloorSelectMess", string.Empty );
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "SelectButton" );
			// The floor button label is a field, so it is cleared directly rather than through
			// FC_UITextDisplay.
			textFloorNoButton.text = string.Empty;
			FC_UIImageDisplay( fnCommand, ScrollBasePanel + "GoHomeButton" );
			FC_UITextDisplay( fnCommand, ScrollBasePanel + "GoHomeButton/textGoHomeBtn", string.Empty );

		}

	}
}
