/*
 * Maintains comma-separated text records for the storage list and the item list, and builds or
 * tears down the tower floor scene. Storage rows are rebuilt from item counts, and single fields
 * are replaced by splitting a row and joining it again. Floor pickups held in HoldFloorItem must
 * be added to item counts with FC_TowerMapGetItemList before FC_TowerMapClearObjects zeroes them.
 * Floor chip CSV text is loaded by number with FC_LoadFileFloorChipData, and
 * FC_ArraySetFloorChipData then splits that shared FloorChipData into ArrayFloorChipData.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class TowerOfMevius : MonoBehaviour
{
  /// <summary>
  /// Replaces one comma-separated field of StorageItemList[fnDataListNo] with WriteStr, writes the
  /// row back with exactly StorageItemListMax fields and returns it. If the row has
  /// StorageItemListMax or more commas, or fnOrderNo is outside 0..StorageItemListMax-1, the array
  /// index throws.
  /// </summary>
  public virtual string ADstorageItemListAdd(int fnDataListNo, int fnOrderNo, string WriteStr)
  {
    int fnNamesSX = 0;
    int fnTxtSX = 0;
    int fnNode = 0;
    string fnTxt;
    string fnAlphaChar;
    string[] fnHitNames = new string[StorageItemListMax];
    fnTxt = StorageItemList[fnDataListNo];
    fnTxtSX = fnTxt.Length;
    for (fnNamesSX = 0; fnNamesSX < fnTxtSX; fnNamesSX++)
    {
      fnAlphaChar = fnTxt.Substring(fnNamesSX, 1);
      if (fnAlphaChar == ",")
      {
        // Adding "" turns a still-null field into an empty string, so an empty field between two
        // commas is kept as "".
        fnHitNames[fnNode] += "";
        fnNode += 1;
      }
      else
      {
        fnHitNames[fnNode] += fnAlphaChar;
      }
    }
    // The last field has no comma after it, so it gets the same null-to-empty step here.
    fnHitNames[fnNode] += "";
    fnHitNames[fnOrderNo] = WriteStr;
    fnTxt = "";
    // Slots beyond the fields found in the row are null, and joining them adds empty fields, so
    // the result always has StorageItemListMax-1 commas.
    for (int fnWriteNode = 0; fnWriteNode < StorageItemListMax; fnWriteNode++)
    {
      if (fnWriteNode == StorageItemListMax - 1)
      {
        fnTxt += fnHitNames[fnWriteNode];
      }
      else
      {
        fnTxt += fnHitNames[fnWriteNode] + ",";
      }
    }
    StorageItemList[fnDataListNo] = fnTxt;
    return StorageItemList[fnDataListNo];
  }
  /// <summary>
  /// Rebuilds the storage list from the item list. Each item whose count field 7 is positive goes
  /// into consecutive rows from 1 in item-id order, as id, fields 1 to 4, then the count. For
  /// example, if only items 2 and 5 are held with counts 3 and 1, row 1 starts "2," and ends ",3",
  /// row 2 starts "5," and ends ",1", and MaxStorage becomes 2.
  /// </summary>
  public virtual void FC_StorageItemSortOut()
  {
    int fnDataNo = 0;
    int fnNode = 0;
    int fnItemCount = 0;
    string[] fnItemData = new string[6];
    // Rows 1 to 100 are reset to a placeholder first so that rows left from an earlier, longer
    // list do not remain. Row 0 is not touched.
    for (fnDataNo = 1; fnDataNo <= 100; fnDataNo++)
    {
      StorageItemList[fnDataNo] = "0,-,0,0,0,0";
    }
    fnNode = 0;
    for (fnDataNo = 1; fnDataNo <= ItemRegistMax; fnDataNo++)
    {
      // int.Parse throws if field 7 of an item is not an integer.
      fnItemCount = int.Parse(ADItemListData(fnDataNo, 7));
      if (fnItemCount > 0)
      {
        fnNode += 1;
        fnItemData[0] = "" + fnDataNo;
        fnItemData[1] = ADItemListData(fnDataNo, 1);
        fnItemData[2] = ADItemListData(fnDataNo, 2);
        fnItemData[3] = ADItemListData(fnDataNo, 3);
        fnItemData[4] = ADItemListData(fnDataNo, 4);
        StorageItemList[fnNode] = fnItemData[0] + "," + fnItemData[1] + "," + fnItemData[2] + "," + fnItemData[3] + "," + fnItemData[4] + "," + fnItemCount;
      }
    }
    // The last row written is fnNode, so MaxStorage equals the number of held item kinds.
    MaxStorage = fnNode;
  }
  /// <summary>
  /// Loads the shop room object into the RoomModels group with offset arguments 0, -1000, 0, then
  /// parents the group under TowerMap/SophieShop.
  /// </summary>
  public virtual void FC_SophieRoomLoadSet()
  {
    string fnNestleGroup;
    fnNestleGroup = "RoomModels";
    FC_LoadObjectCNX("sophie/ShopRoom", fnNestleGroup, 0, -1000, 0, 0, 0, 0);
    FC_NestleObject(fnNestleGroup, "TowerMap/SophieShop");
  }
  /// <summary>
  /// Adds the counts in HoldFloorItem slots 2 to 7 to count field 7 of items 1 to 6. Slot n maps to
  /// item n-1. For example, HoldFloorItem[3] = 2 with item 2 at "5" stores "7". A slot at zero
  /// leaves its item unchanged.
  /// </summary>
  public virtual void FC_TowerMapGetItemList()
  {
    int fnCalculation;
    string fnStrSet;
    int fnComingID;
    if (HoldFloorItem[2] > 0)
    {
      fnComingID = 1;
      fnCalculation = int.Parse(ADItemListData(fnComingID, 7));
      fnCalculation += HoldFloorItem[2];
      fnStrSet = "" + fnCalculation;
      ADItemListDataAdd(fnComingID, 7, fnStrSet);
    }
    if (HoldFloorItem[3] > 0)
    {
      fnComingID = 2;
      fnCalculation = int.Parse(ADItemListData(fnComingID, 7));
      fnCalculation += HoldFloorItem[3];
      fnStrSet = "" + fnCalculation;
      ADItemListDataAdd(fnComingID, 7, fnStrSet);
    }
    if (HoldFloorItem[4] > 0)
    {
      fnComingID = 3;
      fnCalculation = int.Parse(ADItemListData(fnComingID, 7));
      fnCalculation += HoldFloorItem[4];
      fnStrSet = "" + fnCalculation;
      ADItemListDataAdd(fnComingID, 7, fnStrSet);
    }
    if (HoldFloorItem[5] > 0)
    {
      fnComingID = 4;
      fnCalculation = int.Parse(ADItemListData(fnComingID, 7));
      fnCalculation += HoldFloorItem[5];
      fnStrSet = "" + fnCalculation;
      ADItemListDataAdd(fnComingID, 7, fnStrSet);
    }
    if (HoldFloorItem[6] > 0)
    {
      fnComingID = 5;
      fnCalculation = int.Parse(ADItemListData(fnComingID, 7));
      fnCalculation += HoldFloorItem[6];
      fnStrSet = "" + fnCalculation;
      ADItemListDataAdd(fnComingID, 7, fnStrSet);
    }
    if (HoldFloorItem[7] > 0)
    {
      fnComingID = 6;
      fnCalculation = int.Parse(ADItemListData(fnComingID, 7));
      fnCalculation += HoldFloorItem[7];
      fnStrSet = "" + fnCalculation;
      ADItemListDataAdd(fnComingID, 7, fnStrSet);
    }
  }
  /// <summary>
  /// Resets the floor scene before another floor is built: player and companion models, monsters,
  /// maze grid, traps, floor objects, damage overlays, held pickups and HUD boxes.
  /// </summary>
  public virtual void FC_TowerMapClearObjects()
  {
    int AccNo;
    int OrderNumber;
    int BlockX;
    string PaddedNo;
    FC_FloorTime("hide");
    FC_PlayerModel("delete");
    // The player's yaw is zeroed, then FC_PlayerPositionSync runs so that it sees the reset
    // rotation.
    Vector3 playerAngles = PlayerPos.transform.eulerAngles;
    playerAngles.y = 0;
    PlayerPos.transform.eulerAngles = playerAngles;
    FC_PlayerPositionSync();
    PlayerObj.transform.localScale = new Vector3(1f, 1f, 1f);
    PlayerShadowCircle.renderer.enabled = false;
    PlayerCollisionOn = 0;
    FloorMapMouseRayFlug = 0;
    if (CompanionAccompanying > 0)
    {
      FC_CompanionModel("delete", "tower");
      Vector3 companionAngles = CompanionPos.transform.eulerAngles;
      companionAngles.y = 0;
      CompanionPos.transform.eulerAngles = companionAngles;
      FC_CompanionPositionSync();
      CompanionObj.transform.localScale = new Vector3(1f, 1f, 1f);
      CompanionShadowCircle.renderer.enabled = false;
    }
    // Monster models are deleted only for slots 1 to MonsterFloorMax, but every registered monster
    // is parked at x -5000 in the loop below.
    for (OrderNumber = 1; OrderNumber <= MonsterFloorMax; OrderNumber++)
    {
      FC_MonsterModel("delete", OrderNumber);
      MonsterShadowCircle[OrderNumber].renderer.enabled = false;
      AttackMonsterNo[OrderNumber] = 0;
    }
    for (OrderNumber = 1; OrderNumber <= MonsterRegistMax; OrderNumber++)
    {
      MonsterPos[OrderNumber].transform.position = new Vector3(-5000f, 0f, 0f);
      MonsterPos[OrderNumber].transform.eulerAngles = new Vector3(0f, 0f, 0f);
      MonsterObj[OrderNumber].transform.localScale = new Vector3(1f, 1f, 1f);
      FC_MonsterPositionSync(OrderNumber);
    }
    // Builds an 8x8 grid with walls on the border: row or column 0 or 7 gets 99 and the inside
    // gets 0. For example, [0,3] and [7,3] are 99 and [3,3] is 0.
    for (OrderNumber = 0; OrderNumber < 8; OrderNumber++)
    {
      for (BlockX = 0; BlockX < 8; BlockX++)
      {
        MazeBlockData[BlockX, OrderNumber] = 0;
        if (OrderNumber == 0 || BlockX == 0 || OrderNumber == 7 || BlockX == 7) MazeBlockData[BlockX, OrderNumber] = 99;
      }
    }
    FloorKeyPos.renderer.enabled = false;
    GoalDoor1Pos.transform.position = new Vector3(0f, -500f, 0f);
    GoalDoor1Pos.renderer.enabled = false;
    GoalDoor2Pos.transform.position = new Vector3(0f, -500f, 0f);
    GoalDoor2Pos.renderer.enabled = false;
    GoalDoorMapChipPos.transform.position = new Vector3(0f, -500f, 0f);
    GoalDoorMapChipPos.renderer.enabled = false;
    FC_ObjectDelete("TowerMap/CreateFloor/Mapchips", 0);
    FC_ObjectDelete("TowerMap/CreateFloor/FloorItems/copperkey", 0);
    FC_ObjectDelete("TowerMap/CreateFloor/FloorItems/silverkey", 0);

    FC_ObjectDelete("TowerMap/CreateFloor/FloorItems/goldenkey", 0);

    FC_ObjectDelete("TowerMap/CreateFloor/FloorItems/copperbox", 0);

    FC_ObjectDelete("TowerMap/CreateFloor/FloorItems/silverbox", 0);

    FC_ObjectDelete("TowerMap/CreateFloor/FloorItems/goldenbox", 0);

    FC_ObjectDelete("TowerMap/CreateFloor/FloorItems/compass--", 0);

    FC_ObjectDelete("TowerMap/CreateFloor/FloorItems/sandglass", 0);
    // The trap state arrays are cleared for all ten slots, but trap objects are deleted only up to
    // the current TowerTrapMax. TowerTrapMax must therefore still hold its old value here, and it
    // is set to 0 only after this loop.
    for (OrderNumber = 0; OrderNumber <= 9; OrderNumber++)
    {
      if (OrderNumber <= TowerTrapMax)
      {
        // FC_StringValueZero(OrderNumber, 2) builds the numeric suffix of each trap object's name.
        PaddedNo = FC_StringValueZero(OrderNumber, 2);
        FC_ObjectDelete("TowerMap/CreateFloor/FloorTraps/floortrap" + PaddedNo, 0);
      }
      TrapMoveY[OrderNumber] = 0;
      TrapZeroStopCount[OrderNumber] = 0;
      TrapZeroStopCountMax[OrderNumber] = 0;
      TowerTrapMoveFlug[OrderNumber] = 0;
      TrapDownYmax[OrderNumber] = 0;
      TrapMoveSpeed[OrderNumber] = 0;
    }
    TowerTrapMax = 0;
    TrapDamageCount = 0;
    // The range includes fnFloorAccAll itself, so floor accessories 0 to fnFloorAccAll are
    // deleted.
    for (AccNo = 0; AccNo <= fnFloorAccAll; AccNo++)
    {
      PaddedNo = FC_StringValueZero(AccNo, 4);
      FC_ObjectDelete("TowerMap/CreateFloor/FloorAcc/floorAcce" + PaddedNo, 0);
    }
    for (OrderNumber = 0; OrderNumber < 5; OrderNumber++)
    {
      FC_ObjectDelete("TowerMap/CreateFloor/FloorItems/crystal--" + OrderNumber, 0);
    }
    DamageScreenOn = 0;
    DamageScreen.enabled = false;
    FreezeDamageScreenTimer = 0;
    FreezeDamageScreenOn = 0;
    FreezeDamageScreen.enabled = false;
    FireDamageScreenTimer = 0;
    FireDamageScreenOn = 0;
    FireDamageScreen.enabled = false;
    PoisonDamageScreenTimer = 0;
    PoisonDamageScreenOn = 0;
    PoisonDamageScreen.enabled = false;
    ObjectPlayerCollisionOn = 0;
    // Zeroes all 20 held-pickup slots, so any pickups not yet added by FC_TowerMapGetItemList are
    // lost.
    for (OrderNumber = 0; OrderNumber < 20; OrderNumber++)
    {
      HoldFloorItem[OrderNumber] = 0;
    }
    FC_UIImageDisplay("hide", "Canvas/TowerMap/TextBox/bbCompass");
    FC_UIImageDisplay("hide", "Canvas/TowerMap/TextBox/bbCompass/bbCompassField");
    textCompass.text = string.Empty;
    FC_UIImageDisplay("hide", "Canvas/TowerMap/TextBox/bbDoor");
    FC_UIImageDisplay("hide", "Canvas/TowerMap/TextBox/bbDoor/bbDoorField");
    textDoor.text = string.Empty;
    FloorKeyIcon.enabled = false;
    ShardIcon.enabled = false;
    PortionSIcon.enabled = false;
    PortionMIcon.enabled = false;
    PortionLIcon.enabled = false;
  }
  /// <summary>
  /// With "delete", removes FloorParts0 to FloorParts7 from the tower object. With "create", loads
  /// eight copies, stacks them 80 units apart on y (0 up to 560), stores their transforms and tilts
  /// each one. Any other command does nothing.
  /// </summary>
  public virtual void FC_FloorParts(string command)
  {
    int PartsNo;
    string FloorPartsName;
    string FloorPartsPath;
    if (command == "delete")
    {
      for (PartsNo = 0; PartsNo < 8; PartsNo++)
      {
        FloorPartsName = "FloorParts" + PartsNo;
        FC_ObjectDelete("TowerMap/TowerOfMevius/TowerObject/" + FloorPartsName, 0);
      }
    }
    else
    {
      if (command == "create")
      {
        for (PartsNo = 0; PartsNo < 8; PartsNo++)
        {
          FloorPartsName = "FloorParts" + PartsNo;
          FC_LoadObjectCNX("FloorParts", FloorPartsName, 0, 0, 0, 0, 0, 0);
          FC_NestleObject(FloorPartsName, "TowerMap/TowerOfMevius/TowerObject");
          FloorPartsPath = "TowerMap/TowerOfMevius/TowerObject/" + FloorPartsName;
          // GameObject.Find returns null if the nested object is not at this path, and
          // GetComponent would then throw.
          FloorPartsTransform[PartsNo] = GameObject.Find(FloorPartsPath).GetComponent<Transform>();
          FloorPartsTransform[PartsNo].localPosition = new Vector3(0f, PartsNo * 80, 0f);
          FloorPartsTransform[PartsNo].transform.Rotate(-20.6538f, -0.5f, -345.241f);
        }
      }
    }
  }
  /// <summary>
  /// Loads the Resources text asset named floordata plus the zero-padded number and splits it into
  /// lines on '\n'. A missing asset leaves csv null, and reading csv.text then throws.
  /// </summary>
  public virtual void FC_LoadFileFloorChipData(int fnDataNo)
  {
    string FileNoZero2;
    FileNoZero2 = FC_StringValueZero(fnDataNo, 2);
    TextAsset csv;
    csv = Resources.Load("floordata" + FileNoZero2) as TextAsset;
    FloorChipData = csv.text.Split(new char[] { '\n' });
  }
  /// <summary>
  /// Splits each of the first FloorChipDataSY lines of FloorChipData on commas into columns, then
  /// copies the grid into ArrayFloorChipData at index fnDataNo. Cells build up character by
  /// character from null, so an empty field stays null. For example, "1,,3" gives "1", null and
  /// "3".
  /// </summary>
  public virtual void FC_ArraySetFloorChipData(int fnDataNo)
  {
    int NowBlocks;
    int StartBlocks;
    int DataSX;
    int DataSY;
    string[,] fnFloorChipData = new string[FloorChipDataSX, FloorChipDataSY];
    string FloorChipDataOneCharacter;
    FloorChipDataOneCharacter = "";
    for (DataSY = 0; DataSY < FloorChipDataSY; DataSY++)
    {
      StartBlocks = 0;
      // Throws if FloorChipData has fewer than FloorChipDataSY lines, and a line with
      // FloorChipDataSX or more commas overflows the column index.
      DataSX = FloorChipData[DataSY].Length;
      for (NowBlocks = 0; NowBlocks < DataSX; NowBlocks++)
      {
        FloorChipDataOneCharacter = FloorChipData[DataSY].Substring(NowBlocks, 1);
        if (FloorChipDataOneCharacter == ",")
        {
          StartBlocks += 1;
        }
        else
        {
          if (FloorChipDataOneCharacter != ",")
          {
            fnFloorChipData[StartBlocks, DataSY] = fnFloorChipData[StartBlocks, DataSY] + FloorChipDataOneCharacter;
          }
        }
      }
    }
    for (DataSY = 0; DataSY < FloorChipDataSY; DataSY++)
    {
      for (StartBlocks = 0; StartBlocks < FloorChipDataSX; StartBlocks++)
      {
        ArrayFloorChipData[fnDataNo, StartBlocks, DataSY] = fnFloorChipData[StartBlocks, DataSY];
      }
    }
  }
}
