/*
 * Drives a scrolling storage list and saves game state. The list reuses 11 row objects: the slide
 * and auto-position methods move the StorageScr container, FC_StorageNodeMoveY wraps rows that
 * leave the view and fills them from ADstorageItemList, FC_StorageNodeMoveX indents rows by their
 * distance from ScrSelectStorageNo, and FC_StorageNodeColorChange highlights the selected row and
 * fills the detail panel. FC_GetItemTypeCode returns a symbol and also sets the shared
 * SetTextColor, which its callers read right after the call. The system, login and floor state is
 * persisted through the typed wrappers FC_DataSave and FC_DataLoad over PlayerPrefs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public partial class TowerOfMevius : MonoBehaviour {


/// <summary>
/// Runs only while TOMSystemLoading is 5 and StorageScrollerOn is 1. Each call moves the container
/// by a third of ScrSrgMouseSpeedPos and steps the speed one unit toward zero. For example, a speed
/// of 9 lowers y by 3 and leaves the speed at 8.
/// </summary>
public virtual void FC_StorageScrollSlideMove(int fnDistance) {
		if(TOMSystemLoading == 5) if(StorageScrollerOn == 1) {
		float _slideMove;
		float moveWork;

		if(ScrSrgMouseDistanceY!=0) {
				if(ScrSrgMouseSpeedPos!=0) {
					_slideMove = ScrSrgMouseSpeedPos / 3f;
					// A positive speed keeps sliding only while StorageScrPosition is at most 0.
					// Otherwise the speed is cleared and StorageScrollerOn is set to 0, which
					// stops all further calls from doing anything.
					if(ScrSrgMouseSpeedPos>0) if(StorageScrPosition<=0) {
					moveWork = StorageScr.transform.localPosition.y - _slideMove;
					Vector3 targetposition = StorageScr.transform.localPosition;
					targetposition.y = moveWork;
					StorageScr.transform.localPosition = targetposition;
					ScrSrgMouseSpeedPos-=1;
					} else {ScrSrgMouseSpeedPos=0; StorageScrollerOn=0;}
					// The lower bound allows 40 units per row. For example, with MaxStorage 50 a
					// negative speed keeps sliding down to -1960.
					if(ScrSrgMouseSpeedPos<0) if(StorageScrPosition>=-40*(MaxStorage-1)) {
					moveWork = StorageScr.transform.localPosition.y - _slideMove;
					Vector3 targetposition2 = StorageScr.transform.localPosition;
					targetposition2.y = moveWork;
					StorageScr.transform.localPosition = targetposition2;
					ScrSrgMouseSpeedPos+=1;
					} else {ScrSrgMouseSpeedPos=0; StorageScrollerOn=0;}
				}
			}
		}
}

/// <summary>
/// Each call nudges the container 2 units in y while StorageScrPosition is outside 0 to
/// -40*(MaxStorage-1). Inside that range it does nothing, so repeated calls walk the list back into
/// range after an overshoot.
/// </summary>
public virtual void FC_StorageScrollAutoPositionMove() {
		float moveWork;
    	if(StorageScrPosition < -40*(MaxStorage-1)) {
					moveWork = StorageScr.transform.localPosition.y - 2;
					Vector3 targetposition = StorageScr.transform.localPosition;
					targetposition.y = moveWork;
					StorageScr.transform.localPosition = targetposition;
    	} else if(StorageScrPosition > 0) {
					moveWork = StorageScr.transform.localPosition.y + 2;
					Vector3 targetposition = StorageScr.transform.localPosition;
					targetposition.y = moveWork;
					StorageScr.transform.localPosition = targetposition;
    	}
}

public virtual void FC_StorageNodeMoveY() {
		int i;
		int _itemNo;
		int _itemCost;
		float moveWork;
		string _getCodeWrk;
		string _proparty;

		for (i = 0; i <= 10; i++) {
			// moveWork is how far the container has moved from its base. Subtracting it gives the
			// row's position as seen on screen.
			moveWork = StorageScrBasePos.transform.localPosition.y - StorageScr.transform.localPosition.y;
			StorageNodePosY[i] = (int)(StorageNode[i].transform.localPosition.y - moveWork);
				// When a row falls to -200 or below, it jumps up 440 units (11 rows of 40) and
				// shows the item 11 numbers earlier. For example, a row holding item 15 at -205
				// moves to 235 and takes item 4. The next branch does the same in the other
				// direction.
				if(StorageNodePosY[i] <= -200) {
					moveWork = StorageNode[i].transform.localPosition.y + 440;
					Vector3 targetposition = StorageNode[i].transform.localPosition;
					targetposition.y = moveWork;
					StorageNode[i].transform.localPosition = targetposition;
					StorageNodeNo[i] = StorageNodeNo[i] - 11;
				} else if(StorageNodePosY[i] >= 200) {
					moveWork = StorageNode[i].transform.localPosition.y + -440;
					Vector3 targetposition2 = StorageNode[i].transform.localPosition;
					targetposition2.y = moveWork;
					StorageNode[i].transform.localPosition = targetposition2;
					StorageNodeNo[i] = StorageNodeNo[i] + 11;
				}

				// Row numbers outside 1..MaxStorage are blank padding above or below the list, so
				// the image and all five texts are cleared.
				if(StorageNodeNo[i] < 1 || StorageNodeNo[i] > MaxStorage) {
						StorageNodeImage[i].enabled = false;
						textStorageNodeType[i].text = string.Empty;
						textStorageNode[i].text = string.Empty;
						textStorageNodeStatus[i].text = string.Empty;
						textStorageNodeQutie[i].text = string.Empty;
						textStorageNodePieces[i].text = string.Empty;
					}
				// Columns of ADstorageItemList used here: 0 item number, 1 name, 2 type code, 3
				// stat, 4 cost, 5 count. int.Parse throws if column 0 or 4 is not numeric.
				if(TOMSystemLoading == 5 || TOMSystemLoading == 6) if(StorageNodeNo[i] >= 1 && StorageNodeNo[i] <= MaxStorage) { //TOMStatus
					StorageNodeImage[i].enabled = true;
					_getCodeWrk = ADstorageItemList(StorageNodeNo[i],2);
					_itemNo = int.Parse(ADstorageItemList(StorageNodeNo[i],0));
					// This call also sets SetTextColor, and every text in the row is tinted with
					// that color. It must therefore run before the color assignments below.
					_proparty = FC_GetItemTypeCode(_getCodeWrk,_itemNo);
					textStorageNodeType[i].text = _proparty;
					textStorageNodeType[i].color = SetTextColor;
					textStorageNode[i].text = ADstorageItemList(StorageNodeNo[i],1);
					textStorageNode[i].color = SetTextColor;
					_getCodeWrk = ADstorageItemList(StorageNodeNo[i],3);
					textStorageNodeStatus[i].text = _getCodeWrk;
					textStorageNodeStatus[i].color = SetTextColor;
					_getCodeWrk = ADstorageItemList(StorageNodeNo[i],4);
					_itemCost = int.Parse(_getCodeWrk);
					textStorageNodeQutie[i].text = FC_StringValueComma(_itemCost) + " Qt";
					textStorageNodeQutie[i].color = SetTextColor;
					_getCodeWrk = ADstorageItemList(StorageNodeNo[i],5);
					textStorageNodePieces[i].text = "x" + _getCodeWrk;
					textStorageNodePieces[i].color = SetTextColor;
				}
		}
}
/// <summary>
/// Maps type codes "1" to "6" to a symbol and sets SetTextColor as a side effect. Any other code
/// returns null and leaves SetTextColor as it was, so the row takes the previous row's color.
/// </summary>
public virtual string FC_GetItemTypeCode(string fnTypeNoStr, int fnItemNo) {
		string _status = null;

		if(fnTypeNoStr == "1") {
			_status = "☉"; //potion
			SetTextColor = new Color32(255, 255, 255, 255);	//白　RGBA
		} else if(fnTypeNoStr == "2") {
			_status = "☬"; //armorW
			SetTextColor = new Color32(0, 255, 175, 255);	//青　RGBA
		} else if(fnTypeNoStr == "3") {
			_status = "☤"; //weponW
			SetTextColor = new Color32(0, 255, 255, 255);	//シアン　RGBA
		} else if(fnTypeNoStr == "4") {
			_status = "♘"; //boots
			SetTextColor = new Color32(255, 215, 0, 255);	//金　RGBA
		} else if(fnTypeNoStr == "5") {
			SetTextColor = new Color32(255, 190, 190, 255);	//桃　RGBA
			// Type "5" picks its symbol by item number: 1–3, 4–6, 56–58, or any other number, all
			// with the same pink color.
			if(fnItemNo >= 1 && fnItemNo <= 3) _status = "☥" ;		//key第１層
			else if(fnItemNo >= 4 && fnItemNo <= 6) _status = "♔" ;		//key第４層
			else if(fnItemNo >= 56 && fnItemNo <= 58) _status = "♥" ;		//key最終
			else _status = "♝" ;		//key その他　合格脳
		} else if(fnTypeNoStr == "6") {
			_status = "☄"; //⇗ → key
			SetTextColor = new Color32(255, 160, 230, 255);	//薄桃　RGBA
		}
		return _status;
}

/// <summary>
/// Offsets rows on x by their distance from the selection, so the list bows toward the selected
/// row. For example, with selection 7, row 7 sits at -10, rows 6 and 8 at -2, rows 5 and 9 at 5,
/// and the rest at 10.
/// </summary>
public virtual void FC_StorageNodeMoveX() { //サブ矩形データの編集処理
		int i;
		int _posx;

		for (i = 0; i <= 10; i++) {
			if(StorageNodeNo[i] == ScrSelectStorageNo) {
				_posx = -10;
				Vector3 targetposition3 = StorageNode[i].transform.localPosition;
				targetposition3.x = _posx;
				StorageNode[i].transform.localPosition = targetposition3;
			} else if(StorageNodeNo[i] == ScrSelectStorageNo-1 || StorageNodeNo[i] == ScrSelectStorageNo+1) {
				_posx = -2;
				Vector3 targetposition4 = StorageNode[i].transform.localPosition;
				targetposition4.x = _posx;
				StorageNode[i].transform.localPosition = targetposition4;
			} else if(StorageNodeNo[i] == ScrSelectStorageNo-2 || StorageNodeNo[i] == ScrSelectStorageNo+2) {
				_posx = 5;
				Vector3 targetposition5 = StorageNode[i].transform.localPosition;
				targetposition5.x = _posx;
				StorageNode[i].transform.localPosition = targetposition5;
			} else {
				_posx = 10;
				Vector3 targetposition6 = StorageNode[i].transform.localPosition;
				targetposition6.x = _posx;
				StorageNode[i].transform.localPosition = targetposition6;
			}
		}
}
/// <summary>
/// The selected row gets a yellow tint, and its details fill the item panel. Other rows in range
/// get a dark gray tint. Rows outside 1..MaxStorage keep whatever tint they had.
/// </summary>
public virtual void FC_StorageNodeColorChange() { //サブ矩形データの編集処理
		int i;
		int myNo;
		int _itemNo;
		int _tokusei;
		int _tokuseiSa;
		int myInt;
		string _status;
		string _info = null;
		string _getitemTypeCodeStr;
		int _rankNo;
		string _rankStars;
		string _paramPrefix;

		if(TOMSystemLoading == 5 || TOMSystemLoading == 6) { //TOMStatus
			for (i = 0; i <= 10; i++) {
				myNo = StorageNodeNo[i];
				if(myNo > 0 && myNo <= MaxStorage)
					if(myNo == ScrSelectStorageNo)	{
						StorageNodeImage[i].color = new Color32(160, 170, 0, 170);	//黄　RGBA
						_getitemTypeCodeStr = ADstorageItemList(myNo,2);
						_itemNo = int.Parse(ADstorageItemList(myNo,0));
						_status = FC_GetItemTypeCode(_getitemTypeCodeStr,_itemNo);
						// The description comes from LanguageData entries 115–120 by type. The
						// color is set again here to the same value FC_GetItemTypeCode chose.
						if(_getitemTypeCodeStr == "1") {
							_info = LanguageData[115];		//potion
							SetTextColor = new Color32(255, 255, 255, 255);	//白　RGBA
						} else if(_getitemTypeCodeStr == "2") {
							_info = LanguageData[116];		//armorW
							SetTextColor = new Color32(0, 255, 175, 255);	//青　RGBA
						} else if(_getitemTypeCodeStr == "3") {
							_info = LanguageData[117];		//weponW
							SetTextColor = new Color32(0, 255, 255, 255);	//シアン　RGBA
						} else if(_getitemTypeCodeStr == "4") {
							_info = LanguageData[118];		//boots
							SetTextColor = new Color32(255, 215, 0, 255);	//金　RGBA
						} else if(_getitemTypeCodeStr == "5") {
							_info = LanguageData[119];		//key
							SetTextColor = new Color32(255, 190, 190, 255);	//桃　RGBA
						} else if(_getitemTypeCodeStr == "6") {
							_info = LanguageData[120];		//key
							SetTextColor = new Color32(255, 160, 230, 255);	//薄桃　RGBA
						}
						textItemType.text = _status;
						textItemType.color = SetTextColor;
						textItemName.text = ADstorageItemList(myNo,1);
						textItemName.color = SetTextColor;
						_rankStars = String.Empty;
						// Rank is read from column 6 of the master item data by item number, not
						// from the storage list. Rank 0 shows one hollow star, and rank 3 shows
						// "★★★".
						_rankNo = int.Parse(ADItemListData(_itemNo,6));
						if(_rankNo == 0) _rankStars = "☆";
						else
						for (myInt = 1; myInt <= _rankNo; myInt++)
							_rankStars += "★";
						textItemRank.text = _rankStars;
						textItemInfo.text = _info;
						textItemInfo.color = SetTextColor;
						// The stat gets a prefix by type: armor "df+", weapon "at+", boots "sp+".
						// Other types get no prefix.
						if(_getitemTypeCodeStr == "2") _paramPrefix = "df+";
						else if(_getitemTypeCodeStr == "3") _paramPrefix = "at+";
						else if(_getitemTypeCodeStr == "4") _paramPrefix = "sp+";
						else _paramPrefix = String.Empty;
						textItemParam.text = _paramPrefix + ADstorageItemList(myNo,3);
						textItemParam.color = SetTextColor;

						// Compares the item's stat with the matching equipped value: armor with
						// WeponDefense, weapon with WeponAttack, boots with BootsSpeed (parsed as
						// float). For example, stat 12 against WeponAttack 15 shows "(-3)" in red,
						// and 15 against 12 shows "(+3)" in white.
						if(_getitemTypeCodeStr == "2") {
							_tokusei = int.Parse(ADstorageItemList(myNo,3));
							_tokuseiSa = _tokusei - WeponDefense;
							// A difference of zero counts as no loss, so it shows "(+0)" in white.
							if(_tokuseiSa >= 0) {
								SetTextColor = new Color32(255, 255, 255, 255);	//白　RGBA
								_status = "(+" + _tokuseiSa + ")";
						    } else {
								SetTextColor = new Color32(255, 80, 80, 255);	//赤　RGBA
								_status = "(" + _tokuseiSa + ")";
						    }
						} else if(_getitemTypeCodeStr == "3") {
							_tokusei = int.Parse(ADstorageItemList(myNo,3));
							_tokuseiSa = _tokusei - WeponAttack;
							if(_tokuseiSa >= 0) {
								SetTextColor = new Color32(255, 255, 255, 255);	//白　RGBA
								_status = "(+" + _tokuseiSa + ")";
						    } else {
								SetTextColor = new Color32(255, 80, 80, 255);	//赤　RGBA
								_status = "(" + _tokuseiSa + ")";
						    }
						} else if(_getitemTypeCodeStr == "4") {
							float _tokusei2;
							float _tokuseiSa2;
							_tokusei2 = float.Parse(ADstorageItemList(myNo,3));
							_tokuseiSa2 = _tokusei2 - BootsSpeed;
							if(_tokuseiSa2 >= 0) {
								SetTextColor = new Color32(255, 255, 255, 255);	//白　RGBA
								_status = "(+" + _tokuseiSa2 + ")";
						    } else {
								SetTextColor = new Color32(255, 80, 80, 255);	//赤　RGBA
								_status = "(" + _tokuseiSa2 + ")";
						    }
						} else _status = String.Empty;

						textItemEqParam.text = _status;
						textItemEqParam.color = SetTextColor;

				} else StorageNodeImage[i].color = new Color32(28, 28, 28, 255);	//暗灰色　RGBA
			}
		}
}
/// <summary>
/// Builds the three equipped-slot labels in loading states 5 and 6. A slot number of 0 is replaced
/// by a default item (60, 61 or 62), and that slot's stat is reset to 0. The label is then that
/// item's name from column 1 of ADItemListData.
/// </summary>
public virtual void FC_EquipedText() {
		if(TOMSystemLoading == 5 || TOMSystemLoading == 6) { //TOMStatus
		string _status = null;
			if(EqWeponNoR == 0) {
				EqWeponNoR = 60;
				WeponAttack = 0;
				_status = ADItemListData(EqWeponNoR,1);
			} else if(EqWeponNoR > 0) _status = ADItemListData(EqWeponNoR,1);
			textItemWepR.text = "☤ " + _status;

			if(EqWeponNoL == 0) {
				EqWeponNoL = 61;
				WeponDefense = 0;
				_status = ADItemListData(EqWeponNoL,1);
			} else if(EqWeponNoL > 0) _status = ADItemListData(EqWeponNoL,1);
			textItemWepL.text = "☬ " + _status;

			if(EqWeponNoB == 0) {
				EqWeponNoB = 62;
				BootsSpeed = 0;
				_status = ADItemListData(EqWeponNoB,1);
			} else if(EqWeponNoB > 0) _status = ADItemListData(EqWeponNoB,1);
			textItemWepB.text = "♘ " + _status;

		}
}


/// <summary>
/// Writes to the name plus ".txt" and replaces any existing content. WriteLine adds a line break
/// after the text.
/// </summary>
public virtual void FC_SaveFile(string FN_TextFileName, string FN_saveText) {
		StreamWriter sw;
		//テキストを残す
		sw = new StreamWriter(FN_TextFileName + ".txt", false);
		//テキストを書く（改行して欲しかったら、WriteLineにするとよいよ）
		sw.WriteLine(FN_saveText);
		//テキストファイルを閉じる
		sw.Close();
}
/// <summary>
/// Same as FC_SaveFile, but appends, so each call adds one more line.
/// </summary>
public virtual void FC_AddSaveFile(string FN_TextFileName, string FN_saveText) {
		StreamWriter sw;
		//テキストをあとから追加
		sw = new StreamWriter (FN_TextFileName + ".txt", true);
		//テキストを書く
		sw.WriteLine(FN_saveText);
		//テキストファイルを閉じる
		sw.Close();
}


/// <summary>
/// The type string picks the PlayerPrefs setter, and text for "int" or "float" is parsed first, so
/// non-numeric text throws FormatException. An unknown type writes nothing. It does not call
/// PlayerPrefs.Save, which callers do after a batch. The return value is always an empty string.
/// </summary>
public virtual string FC_DataSave(string fnType, string fnKey, string fnSaveData) {
		int _intWrk;
		float _floatWrk;
		string _debugLogWrk;

		_debugLogWrk = String.Empty;
	    if (fnType == "int") {	//integer
	    	_intWrk = int.Parse(fnSaveData);
			PlayerPrefs.SetInt(fnKey, _intWrk);
	    } else if (fnType == "float") {
	    	_floatWrk = float.Parse(fnSaveData);
			PlayerPrefs.SetFloat(fnKey, _floatWrk);
	    } else if (fnType == "string") {
			PlayerPrefs.SetString(fnKey, fnSaveData);
	    }
	    return _debugLogWrk;
}


/// <summary>
/// Returns a boxed value that callers cast straight back, such as (int) or (float). The cast must
/// match the type string, or it throws InvalidCastException. Missing keys yield the PlayerPrefs
/// defaults of 0 and 0f. An unknown type returns a string, so an (int) cast on it would throw.
/// </summary>
public virtual object FC_DataLoad(string fnType, string fnKey) {
		int _intWrk;
		float _floatWrk;
		string _loadData;
		object _obj;
		string _debugLogWrk;

		_debugLogWrk = String.Empty;
	    if(fnType == "int") {
	         _intWrk = PlayerPrefs.GetInt(fnKey);
			_obj = _intWrk;
	     } else 	    if (fnType == "float") {
	         _floatWrk = PlayerPrefs.GetFloat(fnKey);
			_obj = _floatWrk;
	    } else if (fnType == "string") {
	         _loadData = PlayerPrefs.GetString(fnKey);
			_obj = _loadData;
	    } else _obj = _debugLogWrk;
	    return _obj;
}

/// <summary>
/// Gives 1 if the key exists and 0 if not, in place of a bool.
/// </summary>
public virtual int FC_DataExist(string fnKey) {
	int _checkWrk;
	if(PlayerPrefs.HasKey(fnKey))  _checkWrk = 1;
	else _checkWrk = 0;
	return _checkWrk;
}

/// <summary>
/// Erases every PlayerPrefs key, which covers system, login and floor data alike.
/// </summary>
public virtual void FC_DataDelete() {
    PlayerPrefs.DeleteAll();
}



/// <summary>
/// "new" resets the fields and stores defaults, "save" stores the current fields, and "load" reads
/// them back. The field SystemDaysBounusFlug is stored under the key "SystemDaysBonusFlug" in all
/// three branches.
/// </summary>
public virtual void FC_SystemData(String command) {
string _saveStr;

	if(command == "new") {
		SystemDays = 0;
		SystemDaysBounusFlug = 0;
		SystemBackDate = "0000000000";
		SystemSophieTalkDate = "0000000000";
		SystemSophieCondition = 3;
		SystemAffiliateBtnRate = 100;
		SystemLoginBonus = 0;
		SystemPlayTimeBonus = 0;
		SystemSophieBonus = 0;

		// The format gives ten digits (two-digit year, then month, day, hour and minute), so these
		// strings compare in time order as numbers within one century.
		SystemLoginDate = DateTime.Now.ToString("yyMMddHHmm");	//yy＝年下２桁,yyyy＝年(西暦） MM＝月 dd＝日 HH＝時 mm＝分 ss＝秒
		SystemNowDate = SystemLoginDate;
		FC_DataSave("int", "SystemDays", "0");
		FC_DataSave("int", "SystemDaysBonusFlug", "0");
		FC_DataSave("string", "SystemBackDate", "0000000000");
		FC_DataSave("string", "SystemSophieTalkDate", SystemSophieTalkDate);
		FC_DataSave("int", "SystemSophieCondition", "3");
		FC_DataSave("int", "SystemAffiliateBtnRate", "100");
		FC_DataSave("int", "SystemLoginBonus", "0");
		FC_DataSave("int", "SystemPlayTimeBonus", "0");
		FC_DataSave("int", "SystemSophieBonus", "0");
		PlayerPrefs.Save();
	} else if(command == "save") {
		_saveStr = String.Empty + SystemDays;
		FC_DataSave("int", "SystemDays", _saveStr);
		_saveStr = String.Empty + SystemDaysBounusFlug;
		FC_DataSave("int", "SystemDaysBonusFlug", _saveStr);
		FC_DataSave("string", "SystemBackDate", SystemBackDate);
		FC_DataSave("string", "SystemSophieTalkDate", SystemSophieTalkDate);
		_saveStr = String.Empty + SystemSophieCondition;
		FC_DataSave("int", "SystemSophieCondition", _saveStr);
		_saveStr = String.Empty + SystemAffiliateBtnRate;
		FC_DataSave("int", "SystemAffiliateBtnRate", _saveStr);
		_saveStr = String.Empty + SystemLoginBonus;
		FC_DataSave("int", "SystemLoginBonus", _saveStr);
		_saveStr = String.Empty + SystemPlayTimeBonus;
		FC_DataSave("int", "SystemPlayTimeBonus", _saveStr);
		_saveStr = String.Empty + SystemSophieBonus;
		FC_DataSave("int", "SystemSophieBonus", _saveStr);
		PlayerPrefs.Save();
	} else if(command == "load") {
		// GetInt returns 0 for a missing key, so a load before any save yields zeros. The login
		// and now dates come from the clock, not from storage.
		SystemDays = (int)FC_DataLoad("int", "SystemDays");
		SystemDaysBounusFlug = (int)FC_DataLoad("int", "SystemDaysBonusFlug");
		SystemBackDate = (string)FC_DataLoad("string", "SystemBackDate");
		SystemSophieTalkDate = (string)FC_DataLoad("string", "SystemSophieTalkDate");
		SystemLoginDate = DateTime.Now.ToString("yyMMddHHmm");
		SystemNowDate = SystemLoginDate;

		SystemSophieCondition = (int)FC_DataLoad("int", "SystemSophieCondition");
		SystemAffiliateBtnRate = (int)FC_DataLoad("int", "SystemAffiliateBtnRate");
		SystemLoginBonus = (int)FC_DataLoad("int", "SystemLoginBonus");
		SystemPlayTimeBonus = (int)FC_DataLoad("int", "SystemPlayTimeBonus");
		SystemSophieBonus = (int)FC_DataLoad("int", "SystemSophieBonus");

		print("SystemDays:" + SystemDays);
		print("SystemDaysBounusFlug:" + SystemDaysBounusFlug);
		print("SystemBackDate:" + SystemBackDate);
		print("SystemSophieTalkDate:" + SystemSophieTalkDate);
		print("SystemLoginDate:" + SystemLoginDate);
		print("SystemNowDate:" + SystemNowDate);

		print("SystemSophieCondition:" + SystemSophieCondition);
		print("SystemAffiliateBtnRate:" + SystemAffiliateBtnRate);
		print("SystemLoginBonus:" + SystemLoginBonus);
		print("SystemPlayTimeBonus:" + SystemPlayTimeBonus);
		print("SystemSophieBonus:" + SystemSophieBonus);
	}
	// Runs after every command, even an unrecognized one. All four date strings must hold digits,
	// or long.Parse throws. For example, "0000000000" becomes 0.
	SystemBackDateInt = long.Parse(SystemBackDate);
	SystemSophieTalkDateInt = long.Parse(SystemSophieTalkDate);
	SystemLoginDateInt = long.Parse(SystemLoginDate);
	SystemNowDateInt = long.Parse(SystemNowDate);
	print("SystemBackDateInt:" + SystemBackDateInt);
	print("SystemSophieTalkDateInt:" + SystemSophieTalkDateInt);
	print("SystemLoginDateInt:" + SystemLoginDateInt);
	print("SystemNowDateInt:" + SystemNowDateInt);
}



/// <summary>
/// Keeps 101 login entries under the keys "SystemDaysLoginData0" to "SystemDaysLoginData100". The
/// array must hold at least 101 elements.
/// </summary>
public virtual void FC_SystemLoginData(String command) {
int i;
string _saveKey;

	if(command == "new") {
		for (i = 0; i <= 100; i++) {
			SystemDaysLoginData[i] = "000000";
			_saveKey = "SystemDaysLoginData" + i;
			FC_DataSave("string", _saveKey, "000000");
		}
		PlayerPrefs.Save();
	} else if(command == "save") {
		for (i = 0; i <= 100; i++) {
			_saveKey = "SystemDaysLoginData" + i;
			FC_DataSave("string", _saveKey, SystemDaysLoginData[i]);
		}
		PlayerPrefs.Save();
	} else if(command == "load") {
		for (i = 0; i <= 100; i++) {
			_saveKey = "SystemDaysLoginData" + i;
			SystemDaysLoginData[i] = FC_DataLoad("string",_saveKey) as String;
		}
	}
}


/// <summary>
/// Index 0 of CompleteFloor mirrors NowFloor, and indices 1..MaxFloor hold one flag per floor, so
/// the array needs MaxFloor+1 elements. The floor scroll y is saved and restored with them.
/// </summary>
public virtual void FC_CompleteFloorData(String command) {
		int i;
		string saveKey;
		int _intMaxFloor;
		string _saveData;
		float floorScrY;
		Vector3 targetposition;

		_intMaxFloor = MaxFloor;

		if(command == "new") {
			NowFloor = 1;
			CompleteFloor[0] = NowFloor;
			saveKey = String.Empty + NowFloor;
			FC_DataSave("int", "NowFloor", saveKey);
			targetposition = FloorScr.transform.localPosition;
			targetposition.y = 0;
			FloorScr.transform.localPosition = targetposition;
			saveKey = "0";
			FC_DataSave("float", "FloorScrY", saveKey);
			for (i = 1; i <= _intMaxFloor; i++) {
				// 00 is just 0, so "new" clears the flag for every floor.
				CompleteFloor[i] = 00;
				saveKey = "CompleteFloor" + i;
				_saveData = String.Empty + CompleteFloor[i];
				FC_DataSave("int", saveKey, _saveData);

			}
			PlayerPrefs.Save();
		} else if(command == "save") {
			CompleteFloor[0] = NowFloor;
			saveKey = String.Empty + NowFloor;
			FC_DataSave("int", "NowFloor", saveKey);
			floorScrY = FloorScr.transform.localPosition.y;
			// The float goes into a string with the current culture and is parsed back in
			// FC_DataSave the same way.
			_saveData = String.Empty + floorScrY;
			FC_DataSave("float", "FloorScrY", _saveData);
			for (i = 1; i <= _intMaxFloor; i++) {
				saveKey = "CompleteFloor" + i;
				_saveData = String.Empty + CompleteFloor[i];
				FC_DataSave("int", saveKey, _saveData);

			}
			PlayerPrefs.Save();
		} else if(command == "test") { //テストプレイ用　全部クリアする。
			CompleteFloor[0] = 1;
			saveKey = String.Empty + NowFloor;
			FC_DataSave("int", "NowFloor", saveKey);
			floorScrY = 0;
			_saveData = String.Empty + floorScrY;
			targetposition = FloorScr.transform.localPosition;
			targetposition.y = 0;
			FloorScr.transform.localPosition = targetposition;
			FC_DataSave("float", "FloorScrY", _saveData);
			for (i = 1; i <= _intMaxFloor; i++) {
				saveKey = "CompleteFloor" + i;
				_saveData = "1";
				CompleteFloor[i] = 1;
				FC_DataSave("int", saveKey, _saveData);
			}
			PlayerPrefs.Save();
		} else if(command == "load") {	//boot時
		NowFloor = (int)FC_DataLoad("int", "NowFloor");
		CompleteFloor[0] = NowFloor;
		floorScrY = (float)FC_DataLoad("float", "FloorScrY");
		targetposition = FloorScr.transform.localPosition;
		targetposition.y = floorScrY;
		FloorScr.transform.localPosition = targetposition;
		for (i = 1; i <= _intMaxFloor; i++) {
			saveKey = "CompleteFloor" + i;
			CompleteFloor[i] = (int)FC_DataLoad("int", saveKey);
		}
		}
}

} //end 
