/*
 * Runs the whole game flow as a frame-by-frame state machine with three levels. TOMSystemScene
 * picks the screen: 0 is startup data, 1 the title and login bonuses, 2 a tower floor, 3 the shop
 * home and 4 floor selection. TOMSystemLoading picks a phase within that screen, and LWC[0] is a
 * step counter inside the phase, so each call does only the work keyed to the current step and
 * spreads loading, dialogue and animation over many calls. Button input arrives as an index in
 * UIbtnNo into UIbtnName; it is acted on only when LWC[0] is 0, and setting UIbtnNo to 0 consumes
 * it. Scratch fields such as I, J, K, M, Istr and Jstr carry results from one step to a later
 * step, so they must keep their values in between.
 */
using UnityEngine;

public partial class TowerOfMevius : MonoBehaviour {


 /// <summary>
 /// Meant to be called once per frame. The method never increments LWC[0]. It only reads it, resets
 /// it to 0 or 1, or jumps it ahead, so a numbered branch runs on the calls where the counter holds
 /// that value, and gaps between numbers act as waits. A phase change usually sets TOMSystemLoading
 /// or TOMSystemScene together with LWC[0], and the new phase starts on the next call.
 /// </summary>
 public virtual void GameMainUpdate()
{
    // Temporary used to read, edit and write back transform positions and angles.
    // Transform.position and eulerAngles return struct copies, so a change only takes effect when
    // the whole vector is assigned back.
    Vector3 Jv3;
    // Scene 0 runs at startup. It hides every panel, creates or loads the saved data sets, then
    // hands over to scene 1.
    if(TOMSystemScene==0)
    {
        if(TOMSystemLoading==0)
        {
          // Step 0 is the only step in this phase that sets the counter itself, to 1. Values 1 and
          // 6 have no branch and only let calls pass.
          if(LWC[0]==0)
          {
            FC_FPS("HighSpeed");
            FC_SetBonusPanel("hide","","");
            FC_SetAffiliateScreen("hide","","");
            FC_SetLoadPanel("blackshow","");
            LWC[0]=1;
            // DevelopmentText shows the last step that ran, so a stop during startup can be traced
            // to the step after the last message shown.
            DevelopmentText.text="Phase 0 - 0 Check OK";
          }
          else if(LWC[0]==2)
          {
            FC_LanguageText();
            DevelopmentText.text="Phase 0 - 2 NowCheck OK";
          }
          else if(LWC[0]==3)
          {
            FC_PlayerStatus("hide");
            FC_SophieShopStatusMiniPanel("hide");
            FC_FloorTime("hide");
            FC_HpGauge("hide");
            FC_MonsterHpGauge("hide",0);
            FC_UsePotion("hide",0);
            FC_SophieShopButton("hide");
            FC_StorageScrollPanel("hide");
            FC_FloorScrollPanel("hide");
            FC_TresureMenuPanel("hide");
            FC_SophieTalkBuySoldMenuPanel("hide");
            FC_SophieTalkMenuPanel("hide");
            FC_SophieShopEtcPanel("hide");
            FC_TowerFloorGiveUpBtn("hide");
            FC_TowerFloorCameraAngleBtn("hide");
            FC_SophieShopCompanionMenuPanel("hide",0);
            FC_TowerFloorItemUsePanel("hide");
            DevelopmentText.text="Phase 0 - 3 NowCheck OK";
          }
          else if(LWC[0]==4)
          {
            FC_FloorParts("delete");
            DevelopmentText.text="Phase 0 - 4 NowCheck OK";
          }
          else if(LWC[0]==5)
          {
            // The first-login flag chooses between fresh and saved data. With 0, every data set is
            // created new and the flag is written as 0 again. With 1, floor, item and player data
            // are loaded. Any other value only writes an error to DevelopmentText, and startup
            // goes on at step 7 with whatever data is in memory.
            if(SystemFirstLoginFlug==0 || SystemFirstLoginFlug==null)
            {
              FC_SystemData("new");
              FC_SystemLoginData("new");
              FC_CompleteFloorData("new");
              FC_ItemListData("new");
              FC_PlayerData("new");
              // PlayerPrefs.Save writes pending preference changes to disk immediately rather than
              // at application quit, so the flag persists even if the app is closed abruptly.
              FC_DataSave("int","firstlogin","0");
              PlayerPrefs.Save();
              FC_SeSoundPlay(0,0.5f);
              DevelopmentText.text="Phase 0 - 5A NowCheck OK";
            }
            else if(SystemFirstLoginFlug==1)
            {
              FC_CompleteFloorData("load");
              FC_LoadFileML_ItemData();
              FC_ItemListData("load");
              FC_PlayerData("load");
              DevelopmentText.text="Phase 0 - 5B NowCheck OK";
            }
            else
            {
              DevelopmentText.text="Phase 0 - 5C NowCheck Error!!";
            }
          }
          else if(LWC[0]==7)
          {
            DevelopmentText.text="Phase 0 - 7 NowCheck OK";
          }
          else if(LWC[0]==8)
          {
            // LanguageData[2] is the text this method passes to the loading panel every time it
            // opens that panel.
            FC_SetLoadPanel("show",LanguageData[2]);
            FC_SophieSaleItemList("purchase");
            DevelopmentText.text="Phase 0 - 8 NowCheck OK";
          }
          else if(LWC[0]==9)
          {
            FC_LoadFileML_MonsterData();
            DevelopmentText.text="Phase 0 - 9 NowCheck OK";
          }
          else if(LWC[0]==10)
          {
            FC_StorageItemSortOut();
            DevelopmentText.text="Phase 0 - 10 NowCheck OK";
          }
          else if(LWC[0]==11)
          {
            FC_LoadFileML_TowerData();
            DevelopmentText.text="Phase 0 - 11 NowCheck OK";
          }
          else if(LWC[0]==12)
          {
            // Hands over to scene 1 with the counter at 0. TOMSystemLoading is still 0, so scene 1
            // begins with its own loading phase.
            TOMSystemScene=1;
            LWC[0]=0;
            DevelopmentText.text="Phase 0 - 12(LAST) NowCheck OK";
          }
        }
    }
    else if(TOMSystemScene==1)
    {
      // Scene 1 loading phase. It reads one saved system value per step, parses the stored dates,
      // parks the monsters, checks login days and finally shows the title.
      if(TOMSystemLoading==0)
      {
        if(LWC[0]==0)
        {
          FC_FPS("HighSpeed");
          FC_BgMusicSwichFadePlay(5,0.45f,1);
          FC_SetLoadPanel("show",LanguageData[2]);
          LWC[0]=1;
          DevelopmentText.text="Phase 1 - 0 NowCheck OK";
        }
        else if(LWC[0]==2)
        {
          TowerBackTransform.renderer.enabled=false;
          DevelopmentText.text="Phase 1 - 2 NowCheck OK";
        }
        else if(LWC[0]==3)
        {
          // Each value is read with FC_DataLoad, whose first argument names the stored type, and
          // the result is cast to match that type.
          SystemDays=(int)FC_DataLoad("int","SystemDays");
          DevelopmentText.text="Phase 1 - 3 - 3  OK";
        }
        else if(LWC[0]==4)
        {
          SystemDaysBounusFlug=(int)FC_DataLoad("int","SystemDaysBonusFlug");
          DevelopmentText.text="Phase 1 - 3 - 4  OK";
        }
        else if(LWC[0]==5)
        {
          SystemBackDate=(string)FC_DataLoad("string","SystemBackDate");
          DevelopmentText.text="Phase 1 - 3 - 5  OK";
        }
        else if(LWC[0]==6)
        {
          SystemSophieTalkDate=(string)FC_DataLoad("string","SystemSophieTalkDate");
          DevelopmentText.text="Phase 1 - 3 - 6  OK";
        }
        else if(LWC[0]==7)
        {
          // Dates are kept as ten-character "yyMMddHHmm" strings. These sort in time order within
          // a century. Such ten-digit numbers can exceed the int maximum of 2147483647, which is
          // why steps 13 to 16 parse them to long.
          SystemLoginDate=System.DateTime.Now.ToString("yyMMddHHmm");
          DevelopmentText.text="Phase 1 - 3 - 7  OK";
        }
        else if(LWC[0]==8)
        {
          // The current-time fields start equal to the login time, and the condition value is
          // loaded in the same step.
          SystemNowDate=SystemLoginDate;
          SystemSophieCondition=(int)FC_DataLoad("int","SystemSophieCondition");
          DevelopmentText.text="Phase 1 - 3 - 8  OK";
        }
        else if(LWC[0]==9)
        {
          SystemAffiliateBtnRate=(int)FC_DataLoad("int","SystemAffiliateBtnRate");
          DevelopmentText.text="Phase 1 - 3 - 9  OK";
        }
        else if(LWC[0]==10)
        {
          
          SystemLoginBonus=(int)FC_DataLoad("int","SystemLoginBonus");
          DevelopmentText.text="Phase 1 - 3 - 10  OK";
        }
        else if(LWC[0]==11)
        {
          SystemPlayTimeBonus=(int)FC_DataLoad("int","SystemPlayTimeBonus");
          DevelopmentText.text="Phase 1 - 3 - 11  OK";
        }
        else if(LWC[0]==12)
        {
          SystemSophieBonus=(int)FC_DataLoad("int","SystemSophieBonus");
          // Steps 12 and 13 display the raw stored date strings just before they are parsed, so a
          // malformed stored value can be seen on screen.
          DevelopmentText.text="Phase (12)["+SystemBackDate+"]";
        }
        else if(LWC[0]==13)
        {
          // long.Parse throws a FormatException on an empty or non-numeric string. The stored back
          // date must therefore already hold digits in the "yyMMddHHmm" layout when this step
          // runs.
          SystemBackDateInt=long.Parse(SystemBackDate);
          DevelopmentText.text="Phase (13)["+SystemSophieTalkDate+"]";
        }
        else if(LWC[0]==14)
        {
          SystemSophieTalkDateInt=long.Parse(SystemSophieTalkDate);
          DevelopmentText.text="Phase 1 - 3 - 14  OK";
        }
        else if(LWC[0]==15)
        {
        SystemLoginDateInt=long.Parse(SystemLoginDate);
          DevelopmentText.text="Phase 1 - 3 - 15  OK";
        }
        else if(LWC[0]==16)
        {
          SystemNowDateInt=long.Parse(SystemNowDate);
          DevelopmentText.text="Phase 1 - 3 - 16  OK";
        }
        else if(LWC[0]==17)
        {
          // Steps 17 and 18 only report. Values 19 to 23 have no branch and simply let calls pass
          // before step 24.
          DevelopmentText.text="Phase 1 - 3 - 17  OK";
        }
        else if(LWC[0]==18)
        {
          DevelopmentText.text="Phase 1 - 3 - 18  OK";
        }
        else if(LWC[0]==24)
        {
          // Applies the loaded condition value, then loads the login data.
          FC_SophieConditionSet(SystemSophieCondition);
          FC_SystemLoginData("load");
          DevelopmentText.text="Phase 1 - 4 NowCheck OK";
        }
        else if(LWC[0]==25)
        {
          // Moves every registered monster, indexes 1 through MonsterRegistMax, to x -5000 with
          // yaw 0 and syncs it. This ensures none keeps the position or facing it had on an
          // earlier floor.
          for(I=1;I<=MonsterRegistMax;I++)
          {
            MonsterPos[I].transform.position=new Vector3(-5000,0,0);
            Jv3=MonsterPos[I].transform.eulerAngles;
            Jv3.y=0;
            MonsterPos[I].transform.eulerAngles=Jv3;
            FC_MonsterPositionSync(I);
          }
          DevelopmentText.text="Phase 1 - 5 NowCheck OK";
        }
        else if(LWC[0]==26)
        {
          FC_CompleteFloorData("load");
          DevelopmentText.text="Phase 1 - 6 NowCheck OK";
        }
        else if(LWC[0]==27)
        {

          FC_LoginDaysCheck();
          DevelopmentText.text="Phase 1 - 7 NowCheck OK";
        }
        else if(LWC[0]==28)
        {
          // Switches FC_FPS to "LowSpeed" once loading is over. The title texts come from
          // LanguageData[3] and [4].
          FC_FPS("LowSpeed");
          Istr=LanguageData[3];
          FC_SetTitleScreen("show",LanguageData[4],Istr);
          FC_SetLoadPanel("hide","");
          DevelopmentText.text="Phase 1 - 8 NowCheck OK";
        }
        else if(LWC[0]==29)
        {
          // Loading is done. Phase 1 of scene 1 then waits for a title button with the counter at
          // 0.
          TOMSystemLoading=1;
          LWC[0]=0;
          DevelopmentText.text="Phase 1 - 9(LAST) NowCheck OK";
        }
      }
      else if(TOMSystemLoading==1)
      {
        // Title buttons are read only while the counter is 0. Each handled click clears UIbtnNo,
        // except Start, which instead moves the counter to 1 so this block is skipped until step
        // 60.
        if(LWC[0]==0 && UIbtnNo>0)
        {
            UIbtnClickName=UIbtnName[UIbtnNo];          
            if(UIbtnClickName=="StartAdventureClick")
            {
              FC_BgMusicVolume(0.05f);
              FC_SeSoundPlay(34,0.65f);
              // Starting writes the first-login flag as 1, so the next launch takes the load path
              // at startup step 5 instead of creating new data.
              FC_DataSave("int","firstlogin","1");
              PlayerPrefs.Save();
              LWC[0]=1;
             }else if(UIbtnClickName=="EraseDataClick")
            {
              // Erase wipes stored data and keeps the first-login flag at 1. It reloads the
              // language text and monster names, refreshes the title, and rebuilds system, login,
              // floor, item and player data as new. The game stays on the title screen.
              FC_DataDelete();
              FC_DataSave("int","firstlogin","1");
              FC_LanguageData("new");
              MonsterNameListJpn=(Resources.Load("monstername-"+AppLanguage) as TextAsset).text.Split('\n');
              FC_LoadLanguage(AppLanguage);
              FC_LanguageText();
              FC_SetTitleScreen("show",LanguageData[4],LanguageData[3]);
              FC_SystemData("new");
              FC_SystemLoginData("new");
              FC_CompleteFloorData("new");
              FC_LoginDaysCheck();
              FC_ItemListData("new");
              FC_PlayerData("new");
              
              FC_SeSoundPlay(12,0.75f);
              UIbtnNo=0;
            }else if(UIbtnClickName=="TestDataClick")
            {
              // Works like erase, but it also reloads item names and fills floor and item data
              // with the "test" variants. System, login and player data are still created new.
              FC_DataDelete();
              FC_DataSave("int","firstlogin","1");
              FC_LanguageData("new");
              ItemNameListJpn=(Resources.Load("itemname-"+AppLanguage) as TextAsset).text.Split('\n');
              MonsterNameListJpn=(Resources.Load("monstername-"+AppLanguage) as TextAsset).text.Split('\n');
              FC_LoadLanguage(AppLanguage);
              FC_LanguageText();
              FC_SetTitleScreen("show",LanguageData[4],LanguageData[3]);
              FC_SystemData("new");
              FC_SystemLoginData("new");
              FC_CompleteFloorData("test");
              FC_LoginDaysCheck();
              FC_ItemListData("test");
              FC_PlayerData("new");
             
              FC_SeSoundPlay(12,0.75f);
              UIbtnNo=0;
            }else if(UIbtnClickName=="LanguageJpnClick")
            {
              // Switching to jpn reloads the item and monster name lists from the Resources text
              // assets "itemname-jpn" and "monstername-jpn", split at newlines. Resources.Load
              // returns null for a missing asset, so both assets must exist. It then redraws the
              // texts and saves the language choice.
              AppLanguage="jpn";
              ItemNameListJpn=(Resources.Load("itemname-"+AppLanguage) as TextAsset).text.Split('\n');
              MonsterNameListJpn=(Resources.Load("monstername-"+AppLanguage) as TextAsset).text.Split('\n');
              FC_LoadLanguage(AppLanguage);
              FC_LanguageText();
              Istr=LanguageData[3];
              FC_SetTitleScreen("show",LanguageData[4],Istr);
              FC_LanguageData("save");
              FC_SeSoundPlay(19,0.75f);
              UIbtnNo=0;
            }else if(UIbtnClickName=="LanguageEngClick")
            {
              // The eng branch reloads only the language text and title; the item and monster name
              // lists are left as they are.
              AppLanguage="eng";
              FC_LoadLanguage(AppLanguage);
              FC_LanguageText();
              Istr=LanguageData[3];
              FC_SetTitleScreen("show",LanguageData[4],Istr);
              FC_LanguageData("save");
              FC_SeSoundPlay(19,0.75f);
              UIbtnNo=0;
            }else if(UIbtnClickName=="QuitGameClick")
            {
              LWC[0]=0;
              LWC[2]=0;
              UIbtnNo=0;
              // Scene -1 matches no branch in this method, so after quitting every later call does
              // nothing here.
              TOMSystemScene=-1;
             }
          }else if(LWC[0]==60)
          {
            // Step 60 is reached after the Start click moved the counter to 1. It restores the
            // music volume, sorts storage and enters the bonus phase.
            FC_BgMusicVolume(0.4f); 
            FC_StorageItemSortOut();
            LWC[0]=0;
            TOMSystemLoading=2;
          }
      }
      else if(TOMSystemLoading==2)
      {
        // Bonus phase. It shows an optional days-login bonus, then an optional login bonus, saves,
        // and enters the shop home in scene 3.
        if(LWC[0]==0)
        {
          FC_SetLoadPanel("show",LanguageData[2]);
          LWC[0]=1;
          DevelopmentText.text="";
        }
        else if(LWC[0]==2)
        {
          // A positive days-bonus flag lets the counter run on to step 4, which shows the days
          // bonus. Otherwise the counter jumps to 58, so the next handled step is 60 and that
          // panel is skipped.
          if(SystemDaysBounusFlug>0)
          {
            
          }else
          {
            LWC[0]=58;
          }
        }
        else if(LWC[0]==4)
        {
          FC_SetTitleScreen("hide","","");
          FC_SeSoundPlay(14,0.7f);
          // The text from FC_GetRankItems becomes the panel body, and the title is the day count
          // plus LanguageData[8], for example "5 " followed by that text when SystemDays is 5. The
          // flag is cleared so the bonus is not shown again.
          Istr=FC_GetRankItems("dayslogin");
          Jstr=""+SystemDays+" "+LanguageData[8];
          FC_SetBonusPanel("show",Jstr,Istr);
          SystemDaysBounusFlug=0;
        }
        else if(LWC[0]==60)
        {
          FC_SetBonusPanel("hide","","");
          // The login bonus uses the same pattern. A value of 1 lets the counter reach 62;
          // anything else jumps to 120, so only the hide at 122 and the save at 130 follow.
          if(SystemLoginBonus==1)
          {
            
          }else
          {
            LWC[0]=120;
          }
        }
        else if(LWC[0]==62)
        {
          FC_SetTitleScreen("hide","","");
          FC_SeSoundPlay(14,0.7f);
          Istr=FC_GetRankItems("login");
          Jstr=LanguageData[9];
          FC_SetBonusPanel("show",Jstr,Istr);
          // When the login bonus is shown, the back date is reset to now, in the same string
          // format and with the same long copy as at load.
          SystemBackDate=System.DateTime.Now.ToString("yyMMddHHmm");
          SystemBackDateInt=long.Parse(SystemBackDate);
          SystemLoginBonus=0;
        }
        else if(LWC[0]==122)
        {
          FC_SetBonusPanel("hide","","");
        }
        else if(LWC[0]==130)
        {
          // Saves system, login and item data after the bonuses may have changed them, before step
          // 140 enters scene 3.
          FC_SystemData("save");
          FC_SystemLoginData("save");
          FC_ItemListData("save");
        }
        else if(LWC[0]==140)
        {
          TOMSystemLoading=0;
          TOMSystemScene=3;
          LWC[0]=0;
        }
      }
    }
    else if(TOMSystemScene==2)
    {
      // Scene 2 builds and plays one tower floor. Loading phase 0 sets up the camera, HUD, map
      // chips, maze, models and placements, and step 92 starts play.
      if(TOMSystemLoading==0)
      { 
        if(LWC[0]==0)
        {
          FC_FPS("HighSpeed");
          // Resources.UnloadUnusedAssets releases assets that no longer have references, freeing
          // what the previous scene left loaded.
          Resources.UnloadUnusedAssets();
          FC_SetLoadPanel("show",LanguageData[2]);
          FC_SetCameraConSysTarget("TowerMap/Players/Player/PlayerLockPos");
          FC_SetCameraPointCorrect(0,25,0);
          FC_HpGauge("hide");
          FC_FloorScrollPanel("hide");
          FC_SetTitleScreen("hide","","");
          FC_TowerFloorItemUsePanel("show");
          LWC[0]=1;
        }
        else if(LWC[0]==2)
        {
          Jv3=TowerMapCanvasTransform.localPosition;
          Jv3.y=0;
          TowerMapCanvasTransform.localPosition=Jv3;
          FC_HpGauge("update");
          FC_MonsterHpGauge("hide",0);
          FC_FloorParts("delete");
          FC_UsePotion("set",0);
        }
        else if(LWC[0]==3)
        {
          MovePosParticle.Play();
        }
        else if(LWC[0]==4)
        {
          ///ChipsData Load
          for(I=0;I<=30;I++)
          {
          // Chip data sets 0 through 30, 31 in total, are loaded and copied into arrays in a
          // single step.
          FC_LoadFileFloorChipData (I);
            FC_ArraySetFloorChipData(I);
          }
        }      
        else if(LWC[0]==5)
        {
          FC_TowerDataSet(NowFloor);
        }
        else if(LWC[0]==7)
        {
          // Chooses the music. Boss floors use track 0. Floors above 40 whose number ends in 4,
          // such as 44 or 104, use track 7. All other floors use track 1.
          if(BossFloor==1)
          {
            FC_BgMusicSwichFadePlay(0,0.40f,0.2f);
          }else
          {
            Jstr=""+NowFloor;
            if(NowFloor>40 && Jstr.EndsWith("4"))
            {
              FC_BgMusicSwichFadePlay(7,0.40f,0.2f);
            }else
            {
              FC_BgMusicSwichFadePlay(1,0.40f,0.2f);
            }
          }
        }
        else if(LWC[0]==10)
        {
          FC_MazeCreate();
          FC_FloorTime("set");
        }
        else if(LWC[0]==11)
        {
          FC_PlayerModel("load");
          if(CompanionAccompanying>0)
          {
            FC_CompanionModel("load","tower");
          }
        }
        else if(LWC[0]==12)
        {
          // Models are loaded only for monsters 1 to MonsterFloorMax, while status is set for
          // every registered monster up to MonsterRegistMax.
          for(I=1;I<=MonsterFloorMax;I++)
          {
            FC_MonsterModel("load",I);
          }
          for(I=1;I<=MonsterRegistMax;I++)
          {
            FC_MonsterStatus(I);
          }
        }else if(LWC[0]==13)
        {

        }
        else if(LWC[0]==15)
        {
          FC_TowerFloorObjectPut();
        }
        else if(LWC[0]==16)
        {
          // Placements 0 to 11 run together here. Placements 12 and 13 wait until step 20, after
          // the camera-only steps 17 to 19.
          for(I=0;I<12;I++)
          {
            FC_TowerFloorPlacement(I);
          }
        }
        else if(LWC[0]==20)
        {
          FC_TowerFloorPlacement(12);
          FC_TowerFloorPlacement(13);
        }
        else if(LWC[0]==21)
        {
          FC_TowerFloorMinimapSet();
          // 1.57 is the angle the camera button uses for types 0 and 2, so every floor starts from
          // that view.
          FloorCameraAngle=1.57f;
        }
        else if(LWC[0]>0 && LWC[0]<50)
        {
          // Catch-all for steps 1 to 49 not matched above. A matched step leaves the else-if chain
          // earlier, so the camera moves only on the unlisted steps.
          FC_CameraConSysA(600,FloorCameraAngle,0.75f);
        }
        else if(LWC[0]==50)
        {
          FC_FPS("LowSpeed");
          FC_SetLoadPanel("hide","");
          FC_PlayAnimation2("player",0,"idle",0.5f);
          MonsterTowerKill=0;
          FC_PlayAnimation2("companion",0,"idle",0.4f);
          for(I=1;I<=MonsterFloorMax;I++)
          {
            FC_PlayAnimation2("monster",I,"walk",0.5f);
          }
        }
        else if(LWC[0]==55)
        {          
          // Floor banner. Jstr is set to the last digit of the floor number: the whole number
          // below 10, Substring(1,1) for two-digit floors and Substring(2,1) for three-digit
          // floors.
          FC_SetDQText(0.03f,0,0.35f,2);
          if(NowFloor<10)
          {
            Jstr=""+NowFloor;
          }
          else if(NowFloor>=10 && NowFloor<100)
          {
            Istr=""+NowFloor;
           Jstr=Istr.Substring(1,1);
          }
          else
          {
            Istr=""+NowFloor;
            Jstr=Istr.Substring(2,1);
          }
          // Picks the banner text. The top floor uses LanguageData[121]. Otherwise, floors above
          // 40 ending in 4 use [122], floors ending in 5 or above 120 ending in 9 use [123],
          // floors ending in 0 use [124], and the rest use [11]. For example, 44 gives [122], 129
          // gives [123], 30 gives [124] and 29 gives [11].
          Kstr="♖."+LanguageData[10]+" "+NowFloor+" ";
          if(NowFloor==MaxFloor)
          {
            FC_DQText2(1,Kstr+LanguageData[121],7);
          }else
          {
            if(NowFloor>40 && Jstr=="4")
            {
              FC_DQText2(1,Kstr+LanguageData[122],7);
            }else if(Jstr=="5" || (NowFloor>120 && Jstr=="9"))
            {
              FC_DQText2(1,Kstr+LanguageData[123],7);
            }else if(Jstr=="0")
            {
              FC_DQText2(1,Kstr+LanguageData[124],7);
            }else 
            {
              FC_DQText2(1,Kstr+LanguageData[11],7);
            }
          }
        }
        else if(LWC[0]==90)
        {
          FC_FloorTime("set");
          FC_TowerFloorGiveUpBtn("show");
          FC_TowerFloorCameraAngleBtn("show");
          FC_HpGauge("show");
          // FloorEndFlag must be 0 before step 92, because that value selects the play branch of
          // phase 1.
          FloorEndFlag=0;
          FloorMapMouseRayFlug=0;
        }
        else if(LWC[0]==92)
        {
          TOMSystemLoading=1;
          LWC[0]=0;
        }
      }else if(TOMSystemLoading==1)
      {
        // In phase 1, FloorEndFlag selects the branch: 0 is play, 1 is cleared, 2 or 3 is
        // defeated. Play runs on every call whatever LWC[0] holds, which is why defeat sets the
        // counter to 1 to start its own sequence.
        if(FloorEndFlag==0)
        {
          FC_CameraConSysA(460,FloorCameraAngle,0.75f);
          if(FloorMapMouseRayFlug<2)
          {
            // Map touches are processed only while FloorMapMouseRayFlug is below 2.
            FC_MapTouch(10);
          }
          // Monsters 1, 2 and 3 start moving only after FloorTime falls below -10, -20 and -30 in
          // turn, which staggers their starts. Monsters from 4 upward move from the first play
          // call.
          if(FloorTime<-10)
          {
            FC_MonsterMove(1);
          }
          if(FloorTime<-20)
          {
            FC_MonsterMove(2);
          }
          if(FloorTime<-30)
          {
            FC_MonsterMove(3);
          }
          for(I=4;I<=MonsterFloorMax;I++)
          {
            FC_MonsterMove(I);
          }
          if(LWC[0]==0 && UIbtnNo>0)
          {
            UIbtnClickName=UIbtnName[UIbtnNo];
            // Each click advances FloorCameraType. Type 1 gives 1.87, 2 gives 1.57, 3 gives 1.27,
            // and 4 falls to the last case, which wraps to type 0 with 1.57. The views therefore
            // cycle 1.87, 1.57, 1.27, 1.57.
            if(UIbtnClickName=="CameraAngleClick")
            {
              FloorCameraType++;
              FC_SeSoundPlay(15,0.4f);
              if(FloorCameraType==0 || FloorCameraType==2)
              {
                FloorCameraAngle=1.57f;
              }else if(FloorCameraType==1)
              {
                FloorCameraAngle=1.87f;
              }else if(FloorCameraType==3)
              {
                FloorCameraAngle=1.27f;
              }else 
              {
                FloorCameraType=0;
                FloorCameraAngle=1.57f;
              }
              UIbtnNo=0;
            }
            // Potions can be used only while TowerItemUseFlug is 1. The S-Pot, M-Pot and L-Pot
            // buttons pass item numbers 56, 57 and 58, the same numbers whose quantities the shop
            // reads.
            if(TowerItemUseFlug==1)
            {
              if(UIbtnClickName=="S-PotClick")
              {
                FC_UsePotion("use",56);
                UIbtnNo=0;
              }else if(UIbtnClickName=="M-PotClick")
              {
                FC_UsePotion("use",57);
                UIbtnNo=0;
              }else if(UIbtnClickName=="L-PotClick")
              {
                FC_UsePotion("use",58);
                UIbtnNo=0;
              }
            }
          }
          FC_FloorTime("update");
          FC_TowerFloorCanvas();
          FC_GetObjectCollisions();
          FC_DamageScreen();
          FC_TowerTrapMove();
          FC_MonsterDeath();
          FC_ExpGauge("on");
          // HP is checked after all of this call's updates. HP from 0 down to -1999 sets
          // FloorEndFlag 2, and -2000 or less sets 3. For example, HP -15 gives 2 and HP -2000
          // gives 3. Either way the counter is set to 1, and the defeat sequence begins on the
          // next call.
          if(PlayerHp<=0 && PlayerHp>-2000)
          {
            FloorEndFlag=2;
            LWC[0]=1;
          }
          if(PlayerHp<=-2000)
          {
            FloorEndFlag=3;
            LWC[0]=1;
          }
        }else if(FloorEndFlag==2 || FloorEndFlag==3)
        {
          // Defeat sequence. The camera updates on every call, while the numbered steps stop play,
          // clear the HUD and show the three defeat messages before the affiliate decision at step
          // 190.
          FC_CameraConSysA(200,1.75f,0.55f);
          if(LWC[0]==2)
          {
            FC_SeSoundPlay(32,0.7f);
            FC_DamageScreenReset();
            DamageScreen.enabled=true;
            FC_BgMusicStop();
            MovePosParticle.Stop();
            MovePosParticle.Clear();
            FC_FloorTime("hide");
            FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbCompass");
            FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbCompass/bbCompassField");
            textCompass.text="";
            FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbDoor");
            FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbDoor/bbDoorField");
            textDoor.text="";
            FC_TowerFloorGiveUpBtn("hide");
            FC_TowerFloorCameraAngleBtn("hide");
            FC_TowerFloorItemUsePanel("hide");
          }
          else if(LWC[0]==3)
          {
            FC_SeSoundPlay(0,0.5f);
            PlayerHp=0;
            FC_HpGauge("hide");
            FC_ExpGauge("off");
            FC_MonsterHpGauge("hide",0);
            FC_PlayAnimation2("player",0,"idle",0.5f);
            FC_PlayAnimation2("companion",0,"idle",0.4f);
            for(I=1;I<=MonsterFloorMax;I++)
            {
              FC_PlayAnimation2("monster",I,"idle",0.5f);
            }
            // Sets the message text to y -100 for the defeat messages. Steps 302 and 342 put it
            // back at y 100.
            Jv3=textMessageRectTransform.localPosition;
            Jv3.y=-100;
            textMessageRectTransform.localPosition=Jv3;
          }
          else if(LWC[0]==15)
          {
            FC_PlayAnimation2("player",0,"fall",0.45f);
            FC_PlayAnimation2("companion",0,"fall",0.33f);
          }
          else if(LWC[0]==55)
          {
            FC_SetDQText(0.03f,0,0.25f,2);
            FC_DQText2(1,LanguageData[12],7.00f);
            
          }
          else if(LWC[0]==90)
          {
            FC_SetDQText(0.085f,1,0.300f,4);
            FC_DQText2(1,LanguageData[13],8);
          }
          else if(LWC[0]==145)
          {
            FC_SetDQText(0.03f,0,0.25f,2);
            FC_DQText2(1,LanguageData[14],6);
          }
          else if(LWC[0]==185)
          {
          }
          else if(LWC[0]==190)
          {
            // Affiliate offer after a defeat. With flag 2, a roll from 1 to 100 is drawn
            // (Random.Range excludes its upper int bound), and the rate is raised by 25 before the
            // comparison. Flag 3 uses 101, which is above any rate of 100 or less. The screen
            // shows when the roll does not exceed the rate, so with a rate of 20 a flag-2 defeat
            // compares against 45, a 45 in 100 chance. In both cases phase 2 takes over at step 1.
            if(FloorEndFlag==2)
            {
              I=Random.Range(1,101);
              SystemAffiliateBtnRate+=25;
            }else if(FloorEndFlag==3)
            {
              I=101;
            }
            if(I>SystemAffiliateBtnRate)
            {
              FC_SetAffiliateScreen("notshow","","♖."+LanguageData[15]);
              LWC[0]=1;
              TOMSystemLoading=2;
            }else
            {
              FC_SetAffiliateScreen("show",LanguageData[16],"♖."+LanguageData[15]);
              LWC[0]=1;
              TOMSystemLoading=2;
            }
          }  
          else if(LWC[0]==275)
          {
            // Phase 2 or the ad phases set the counter to 270 to come back here, so the affiliate
            // screen is hidden first.
            FC_SetAffiliateScreen("hide","","");
          }
          else if(LWC[0]==280)
          {
            FC_SeSoundPlay(9,0.4f);
          }
          else if(LWC[0]==300)
          {
            FC_FPS("HighSpeed"); 
            FC_SetLoadPanel("show",LanguageData[2]);
            FC_DamageScreenReset();
            
          }
          else if(LWC[0]==302)
          {
            // FC_TowerMapClearObjects runs while the loading panel from step 300 is showing, and
            // the map chip object is loaded again under TowerMap/CreateFloor at step 305.
            FC_TowerMapClearObjects();
            Jv3=textMessageRectTransform.localPosition;
            Jv3.y=100;
            textMessageRectTransform.localPosition=Jv3;
          }
          else if(LWC[0]==305)
          {
            // A defeat restores full HP before saving player and item data, then returns to the
            // shop home in scene 3. FloorEndFlag is left at 2 or 3 so the shop can choose its
            // greeting.
            FC_LoadObjectCNX("MapchipsObject","Mapchips",0f,0f,0f,0f,0f,0f);
            FC_NestleObject("Mapchips", "TowerMap/CreateFloor");
            PlayerHp=PlayerHpMax;
            FC_PlayerData("save");
            FC_ItemListData("save");
            LWC[0]=0;
            TOMSystemLoading=0;
            TOMSystemScene=3;
          }
        }else if(FloorEndFlag==1)
        {
          // Floor clear sequence. Step 0 also sets the second counter LWC[1] to 1, which drives
          // the door sound at the end of this branch until step 35 clears it.
          FC_CameraConSysA(220,1.75f,0.21f);
          if(LWC[0]==0)
          {
            LWC[0]=1;
            LWC[1]=1;
            FC_HpGauge("hide");
            FC_ExpGauge("off");
            FC_MonsterHpGauge("hide",0);
            FC_PlayAnimation2("player",0,"idle",0.5f);
            FC_PlayAnimation2("companion",0,"stop",0);
            FC_FloorTime("hide");
            FC_DamageScreenReset();
            FC_SophieSoldGoodsList("salling");
            FC_TowerFloorItemUsePanel("hide");
            // The camera targets the ClearCamTarget of goal-door2 on boss floors and of goal-door1
            // otherwise.
            if(BossFloor==1) {
            FC_SetCameraConSysTarget("TowerMap/CreateFloor/goal-door2/ClearCamTarget");
            }else{
            FC_SetCameraConSysTarget("TowerMap/CreateFloor/goal-door1/ClearCamTarget");}
            for(I=1;I<=MonsterFloorMax;I++)
            {
              FC_PlayAnimation2("monster",I,"idle",0.5f);
            }
          }else if(LWC[0]==2)
          {
            textDoor.text="";
            FC_PlayAnimation2("companion",0,"sophie glad",0.51f);
            MovePosParticle.Stop();
            MovePosParticle.Clear();
            FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbDoor");
            FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbDoor/bbDoorField");
            FC_TowerFloorGiveUpBtn("hide");
            FC_TowerFloorCameraAngleBtn("hide");
          }else if(LWC[0]>=1 && LWC[0]<30)
          {
            // Steps 1 to 29 other than 2 raise both goal doors by 4 units each, 28 steps and 112
            // units in total. Step 2 is matched earlier in the chain and does its own work
            // instead.
            Jv3=GoalDoor1Pos.transform.localPosition;
            Jv3.y=Jv3.y+4;
            GoalDoor1Pos.transform.localPosition=Jv3;
            Jv3=GoalDoor2Pos.transform.localPosition;
            Jv3.y=Jv3.y+4;
            GoalDoor2Pos.transform.localPosition=Jv3;
          }else if(LWC[0]==35)
          {
            LWC[1]=0;
            FC_SeSoundPlay(0,0.5f);
          }
          else if(LWC[0]==45)
          {
            FC_BgMusicSwichFadePlay(3,0.6f,0.2f);
          }
          else if(LWC[0]==55)
          {
            // Resets the player's yaw to 0 and syncs its position before the result messages begin
            // at step 60.
            Jv3=PlayerPos.transform.eulerAngles;
            Jv3.y=0;
            PlayerPos.transform.eulerAngles=Jv3;
            FC_PlayerPositionSync();
          }
          else if(LWC[0]==60)
          {
            FC_SetDQText(0.03f,0,0.25f,2);
            FC_DQText2(1,LanguageData[17],8f);
            FC_SetCameraConSysTarget("TowerMap/Players/Player/PlayerLockPos/ClearCamTarget");
            
          }
          else if(LWC[0]==62)
          {
            FC_TowerMapGetItemList();
          }
          else if(LWC[0]>=100 && LWC[0]<150)
          {
            // Steps 100 to 149 move the message text down 4 units each, 50 steps and 200 units in
            // all.
            Jv3=textMessageRectTransform.localPosition;
            Jv3.y=Jv3.y-4;
            textMessageRectTransform.localPosition=Jv3;
          }
          else if(LWC[0]==150)
          {
            FC_SetDQText(0.03f,0,0.25f,2);
            FC_DQText2(1,"☠."+LanguageData[18]+" x "+MonsterTowerKill,6);
          }
          else if(LWC[0]==190)
          {
            FC_SetDQText(0.03f,0,0.25f,2);
            FC_DQText2(1,"☫."+LanguageData[19]+" "+FloorTime,6);
          }
          else if(LWC[0]==230)
          {
            //Bonus Qt Decide
            I=MonsterTowerKill*2;
            // Bonus Qt is the sum of four terms: kills times 2 in I, FloorTime/3 floored at 0 in
            // J, 100 plus the floor number on a first clear in L, and 10 + 10 × (floor/5) with
            // integer division in M. For example, a first clear of floor 12 with 3 kills and
            // FloorTime 45 gives 6 + 15 + 112 + 30 = 163. K must keep this value until step 270.
            J=FloorTime/3;
            if(J<0) J=0;
            if(CompleteFloor[NowFloor]==0)
            {
              L=100+NowFloor;
            }else L=0;
            M=10+10*(NowFloor/5);
            K=M+I+J+L;
            FC_SetDQText(0.03f,0,0.25f,2);
            FC_DQText2(1,"♖."+LanguageData[20]+" "+K+" Qt!!",6);
          }
          else if(LWC[0]==232)
          {
            // The clear count is incremented after step 230, so the first-clear term still sees 0
            // for a new floor. This count also opens the next floor in floor selection.
            CompleteFloor[NowFloor]=CompleteFloor[NowFloor]+1;
            FC_CompleteFloorData("save");
          }
          else if(LWC[0]==270)
          {
            // Step 270 pays the bonus, runs FC_PlayerStatusMax, then saves player and item data.
            PlayerQt+=K;
            FC_PlayerStatusMax();
            FC_PlayerData("save");
            FC_ItemListData("save");
            FC_SeSoundPlay(17,0.7f);
          }
          else if(LWC[0]==280)
          {
            // Affiliate offer after a clear. A roll from 1 to 100 shows the screen when it does
            // not exceed the rate. Only a roll above the rate raises the rate by 25, which affects
            // the next offer. With rate 20, a roll of 57 skips the screen and the rate becomes 45.
            I=Random.Range(1,101);
            if(I>SystemAffiliateBtnRate)
            {
              SystemAffiliateBtnRate+=25;
              FC_SetAffiliateScreen("notshow","","♖."+LanguageData[15]);
              LWC[0]=1;
              TOMSystemLoading=2;
            }else
            {
              FC_SetAffiliateScreen("show",LanguageData[16],"♖."+LanguageData[15]);
              LWC[0]=1;
              TOMSystemLoading=2;
            }
          }
          else if(LWC[0]==320)
          {
            FC_SetAffiliateScreen("hide","","");
          }
          else if(LWC[0]==325)
          {
            FC_SeSoundPlay(9,0.4f);
          }
          else if(LWC[0]==340)
          {
            FC_FPS("HighSpeed");
            FC_SetLoadPanel("show",LanguageData[2]);
          }
          else if(LWC[0]==342)
          {
            FC_TowerMapClearObjects();
            Jv3=textMessageRectTransform.localPosition;
            Jv3.y=100;
            textMessageRectTransform.localPosition=Jv3;
          }
          else if(LWC[0]==345)
          {
            FC_LoadObjectCNX("MapchipsObject","Mapchips",0f,0f,0f,0f,0f,0f);
            FC_NestleObject("Mapchips", "TowerMap/CreateFloor");
            FC_PlayerData("save");
            FC_ItemListData("save");          
            FloorEndFlag=0;
            LWC[0]=0;
            TOMSystemLoading=0;
            // A clear returns to floor selection in scene 4, unlike a defeat, which goes to the
            // shop.
            TOMSystemScene=4;
            UIbtnNo=0;
          }
          // The door sound plays whenever the second counter equals 2, 7, 13, 18, 23 or 28. Once
          // step 35 sets LWC[1] to 0, none of these match.
          if(LWC[1]==2 || LWC[1]==7 || LWC[1]==13 || LWC[1]==18 || LWC[1]==23 || LWC[1]==28)
          {
            FC_SeSoundPlay(10,0.5f);
          }
        }
      }else if(TOMSystemLoading==2)
      {
        // Phase 2 waits on the affiliate screen. Step 2 hides the damage overlay, and step 5
        // returns the counter to 0 so buttons are accepted.
        if(LWC[0]==2)
        {
          DamageScreen.enabled=false;
        }else if(LWC[0]==5)
        {
          UIbtnNo=0;
          LWC[0]=0;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo];
          if(UIbtnClickName=="AffiliateBonusClick")
          {
            FC_SeSoundPlay(15,0.5f);
            print("Affiliate Script Run");
            LWC[0]=1;
            TOMSystemLoading=3;
            UIbtnNo=0;
          }else if(UIbtnClickName=="FloorExitClick")
          {
            FC_SeSoundPlay(15,0.5f);
            TOMSystemLoading=1;
            // Exit returns to phase 1 just before the affiliate screen is hidden: 315 for a clear,
            // hidden at 320, and 270 for a defeat, hidden at 275.
            if(FloorEndFlag==1) LWC[0]=315;
            else if(FloorEndFlag==2 || FloorEndFlag==3) LWC[0]=270;
            
          }
        }
      }else if(TOMSystemLoading==3)
      {
        // Ad phase. Step 2 switches FC_FPS to "DullSpeed" and mutes the music after a clear or
        // stops it after a defeat. Step 5 sets ADSvalue to 1 and sends it to ADSobject through
        // SendMessage with the method name "ADSreseive".
        if(LWC[0]==2)
        {
          FC_FPS("DullSpeed");
          if(FloorEndFlag==1)
          {
            FC_BgMusicVolume(0);
          }else
          {
            FC_BgMusicStop();
          }
        }else if(LWC[0]==5)
        {
          LWC[0]=0;
          ADSvalue=1;
          ADSobject.SendMessage("ADSreseive",ADSvalue);
        }
        // ADSvalue is checked on every call of this phase, whatever the step. A value of 2 leads
        // to reward phase 4. A value of 3 resumes the exit steps with the rate reset to 20 and,
        // after a clear, the music volume restored.
        if(ADSvalue==2)
        {
          ADSvalue=0;
          FC_FPS("LowSpeed");
          LWC[0]=1;
          TOMSystemLoading=4;
        }else if(ADSvalue==3)
        {
          ADSvalue=0;
          FC_FPS("LowSpeed");
          TOMSystemLoading=1;
          SystemAffiliateBtnRate=20;
          if(FloorEndFlag==1)
          {
            FC_BgMusicVolume(0.6f);
            LWC[0]=315;
          }
          else if(FloorEndFlag==2 || FloorEndFlag==3) LWC[0]=270;
        }
      }else if(TOMSystemLoading==4)
      {
        // Reward phase. It shows the affiliate reward text from FC_GetRankItems and saves the item
        // list. From step 60 on it hides the panel and resumes the exit steps exactly as a plain
        // exit does, with the rate reset to 20.
        if(LWC[0]==2)
        {
          if(FloorEndFlag==1)
          {
            FC_BgMusicVolume(0.6f);
          }
        }else if(LWC[0]==5)
        {

          FC_SeSoundPlay(14,0.7f);
          FC_SetAffiliateScreen("hide","","");
          Istr=FC_GetRankItems("affiliate");
          Jstr=LanguageData[21];
          FC_SetBonusPanel("show",Jstr,Istr);

        }else if(LWC[0]==7)
        {
          FC_ItemListData("save");
        }else if(LWC[0]>=60)
        {
          FC_SetBonusPanel("hide","","");
          TOMSystemLoading=1;
          SystemAffiliateBtnRate=20;
          if(FloorEndFlag==1) LWC[0]=315;
          else if(FloorEndFlag==2 || FloorEndFlag==3) LWC[0]=270;
        }
      }
    }
      else if(TOMSystemScene==3)
    {
      // Scene 3 is the shop home. Loading phase 0 moves the shop into place, loads its models and
      // greets the player, with a different greeting after a defeat.
      if(TOMSystemLoading==0)
      {
        if(LWC[0]==0)
        {
          FC_FPS("HighSpeed");
          FC_BgMusicSwichFadePlay(2,0.25f,0.2f);
          Resources.UnloadUnusedAssets();
          FC_SetCameraConSysTarget("TowerMap/SophieShop/SophieShopPos");
          FC_SetCameraPointCorrect(0,0,0);
          FC_SetLoadPanel("show",LanguageData[2]);
          FC_SophieShopButton("hide");
          FC_FloorScrollPanel("hide");
          FC_TowerFloorGiveUpBtn("hide");
          FC_TowerFloorCameraAngleBtn("hide");
          FC_SophieShopCompanionMenuPanel("hide",0);
          FC_SetTitleScreen("hide","","");
          LWC[0]=1;
        }else if(LWC[0]==2)
        {
        }else if(LWC[0]==3)
        {
          Jv3=SophieShopTransform.localPosition;
          Jv3.y=0;
          SophieShopTransform.localPosition=Jv3;
          Jv3=TowerMapCanvasTransform.localPosition;
          Jv3.y=-500;
          TowerMapCanvasTransform.localPosition=Jv3;
          Jv3=FloorSelectCanvasTransform.localPosition;
          Jv3.x=-700;
          FloorSelectCanvasTransform.localPosition=Jv3;
        }else
        {
          // Any step other than 0, 2 and 3 shows the etc panel again, so it is shown on every
          // later call of this phase.
          FC_SophieShopEtcPanel("show");
        }
          // Runs on every call of this loading phase, including step 0, independent of the chains
          // above and below.
          FC_SophieConditionSet(SystemSophieCondition);        
        if(LWC[0]==5)
        {
          FC_SophieModel("load");
          if(CompanionAccompanying>0)
          {
            FC_CompanionModel("load","sophieshop");
          }
        }
        else if(LWC[0]==6)
        {
          FC_SophieRoomLoadSet();
        }
        else if(LWC[0]>0 && LWC[0]<40)
        {
          // The camera moves only on steps 1 to 39 other than 5 and 6, which are matched earlier
          // in this chain.
          FC_CameraConSysA(310,1.15f,0.38f);
        }
        else if(LWC[0]==40)
        {
          FC_FPS("LowSpeed");
          FC_SetLoadPanel("hide","");
          FC_PlayAnimation2("sophie",0,"sophie wait",0.51f);
          FC_PlayAnimation2("SScompanion",0,"sit wait",0.32f);
          if(CompanionAccompanying>0)
          {
            SScompanionMotionTimer=60;
            Jv3=SScompanion.transform.eulerAngles;
            Jv3.y=0;
            SScompanion.transform.eulerAngles=Jv3;
          }
          // After a defeat the counter jumps to 99, so the greeting comes from steps 100, 130 and
          // 165, and step 175 clears FloorEndFlag. Otherwise steps 41 to 70 greet normally.
          if(FloorEndFlag==2 || FloorEndFlag==3) LWC[0]=99;
        }
        else if(LWC[0]==41)
        {
          FC_PlayAnimation2("sophie",0,"sophie glad",0.51f);
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[22],3);
        }else if(LWC[0]==60)
        {
          // Random.Range(1,3) returns 1 or 2, choosing between two greetings with equal chance.
          I=Random.Range(1,3);
          if(I==1)
          {
            FC_SetDQText(0.085f,1,0.4f,4);
            FC_DQText2(2,LanguageData[23],8);
          }else
          {
            FC_SetDQText(0.085f,1,0.4f,4);
            FC_DQText2(2,LanguageData[129],8);
          }          
        }else if(LWC[0]==70)
        {
          FC_PlayAnimation2("sophie",0,"sophie wait",0.51f);
          FC_SophieShopButton("show");
          UIbtnNo=0;
          TOMSystemLoading=1;
          LWC[0]=0;
        }
        else if(LWC[0]==100)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[24],5);
        }
        else if(LWC[0]==130)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[25],5);
        }
        else if(LWC[0]==165)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[26],8);
        }
        else if(LWC[0]==175)
        {
          FC_SophieShopButton("show");
          UIbtnNo=0;
          TOMSystemLoading=1;
          FloorEndFlag=0;
          LWC[0]=0;
        }
      }else if(TOMSystemLoading==1)
      {
        // Phase 1 is the idle shop menu. The heart mark follows SystemSophieBonus on every call.
        FC_CameraConSysA(310,1.15f,0.38f);
        if(SystemSophieBonus==1)
        {
          if(textSophieConditionMark.text=="")
          {
            textSophieConditionMark.text="♥";
          }
        }else
        {
          textSophieConditionMark.text="";
        }
        if(LWC[0]==0)
        {
          
          if(CompanionAccompanying>0)
          {
            // Companion idle motion. When the timer drops below 0, it picks one of three motions
            // with Random.Range(1,4) and a yaw J from 0 to 359. The first motion lasts 20 calls
            // and the other two last 100 + J calls, so a yaw of 200 holds the pose for 300 calls.
            // Otherwise the timer counts down by one per call.
            if (SScompanionMotionTimer<0)
              {
                I=Random.Range(1,4);
                J=Random.Range(0,360);
                if (I==1)
                {
                  FC_PlayAnimation2("SScompanion",0,"sophie glad",0.65f);
                  SScompanionMotionTimer=20;
                  Jv3=SScompanion.transform.eulerAngles;
                  Jv3.y=J;
                  SScompanion.transform.eulerAngles=Jv3;
                }else if(I==2)
                {
                  FC_PlayAnimation2("SScompanion",0,"sit wait",0.32f);
                  SScompanionMotionTimer=100+J;
                  Jv3=SScompanion.transform.eulerAngles;
                  Jv3.y=J;
                  SScompanion.transform.eulerAngles=Jv3;
                }else
                {
                  FC_PlayAnimation2("SScompanion",0,"sophie wait",0.51f);
                  SScompanionMotionTimer=100+J;
                  Jv3=SScompanion.transform.eulerAngles;
                  Jv3.y=J;
                  SScompanion.transform.eulerAngles=Jv3;
                }
              }
              else SScompanionMotionTimer--;  
          }
        }
          if(LWC[0]==0 && UIbtnNo>0)
          {
            UIbtnClickName=UIbtnName[UIbtnNo]; 
            if(UIbtnClickName=="GotoTowerClick")
            {
              textSophieConditionMark.text="";
              I=1;
              FC_SeSoundPlay(15,0.5f);
              CompanionAccompanying=0;
              LWC[0]=1;
              UIbtnNo=0;
            }
            else if(UIbtnClickName=="CompanionSeeClick")
            {
              textSophieConditionMark.text="";
              FC_SeSoundPlay(15,0.5f);
              TOMSystemLoading=14;
              LWC[0]=1;
            }
            else if(UIbtnClickName=="BedroomClick")
            {
              FC_SeSoundPlay(15,0.5f);
              UIbtnNo=0;
              TOMSystemLoading=7;
              LWC[0]=1;
            }
            else if(UIbtnClickName=="StorageClick")
            {
              textSophieConditionMark.text="";
              FC_SeSoundPlay(15,0.5f);
              UIbtnNo=0;
              TOMSystemLoading=5;              
              LWC[0]=1;
            }
            else if(UIbtnClickName=="SophieTalkClick")
            {
              FC_SeSoundPlay(15,0.5f);
              UIbtnNo=0;
              TOMSystemLoading=9;              
              LWC[0]=1;
            }
            else if(UIbtnClickName=="OpenBoxClick")
            {
              textSophieConditionMark.text="";
              FC_SeSoundPlay(15,0.5f);
              UIbtnNo=0;
              TOMSystemLoading=3;              
              LWC[0]=1;
            }else if(UIbtnClickName=="BackToTitleClick")
            {
              textSophieConditionMark.text="";
              I=6;
              FC_SeSoundPlay(13,0.5f);
              LWC[0]=6;
              UIbtnNo=0;
            }
          }else if(LWC[0]==5)
          {
            FC_SetDQText(0.085f,1,0.4f,4);
            FC_DQText2(2,LanguageData[27],5);
            LWC[0]=25;
          }else if(LWC[0]==10)
          {
            FC_SetDQText(0.085f,1,0.4f,4);
            FC_DQText2(2,LanguageData[28],5);
            LWC[0]=25;
          }else if(LWC[0]==55)
          {
            // Steps 55 to 70 form the shared exit: save the player, show the loading panel, move
            // the shop to y 400, delete the room, shop and companion models, then enter phase 2 at
            // step 70.
            FC_SeSoundPlay(28,0.65f);
            FC_PlayerData("save");
          }else if(LWC[0]==64)
          {
            FC_FPS("HighSpeed"); 
            FC_SetLoadPanel("show",LanguageData[2]);
          }else if(LWC[0]==65)
          {
            Jv3=SophieShopTransform.localPosition;
            Jv3.y=400;
            SophieShopTransform.localPosition=Jv3;
            FC_SophieShopButton("hide");
          }else if(LWC[0]==66)
          {
            FC_ObjectDelete("TowerMap/SophieShop/RoomModels",0);
          }else if(LWC[0]==67)
          {
            FC_SophieModel("delete");
            if(CompanionAccompanying>0)
            {
              FC_CompanionModel("delete","sophieshop");
            }
          }
          else if(LWC[0]==70)
          {
            LWC[0]=0;
            TOMSystemLoading=2;
          }
      }else if(TOMSystemLoading==2)
      {
        FC_SophieShopEtcPanel("hide");
        if (I==1)
        {
          TOMSystemLoading=0;
          TOMSystemScene=4;
        }
        else if(I==6)
        {
          TOMSystemLoading=0;
          TOMSystemScene=1;
        }
      }else if(TOMSystemLoading==14)
      {
        // Companion offer. The camera follows every call, step 2 turns the companion to yaw 0, and
        // step 3 shows the first line. Step 50 opens the menu and enables buttons.
        FC_CameraConSysA(250,1.9f,0.32f);
        if(LWC[0]==2)
        {
          FC_SophieShopButton("hide");
          FC_SetCameraConSysTarget("TowerMap/SophieShop/SophieShopPos2");          
          FC_PlayAnimation2("SScompanion",0,"sophie glad",0.65f);
          Jv3=SScompanion.transform.eulerAngles;
          Jv3.y=0;
          SScompanion.transform.eulerAngles=Jv3;          
          SScompanionMotionTimer=100;
        }else if(LWC[0]==3)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[130],6);
        }else if(LWC[0]==50)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[131],8);
          FC_PlayAnimation2("SScompanion",0,"sit wait",0.32f);
          // The fee J is PlayerLv × 7, for example 84 Qt at level 12. J must stay unchanged until
          // the confirm click compares PlayerQt with it.
          J=PlayerLv*7;
          FC_SophieShopCompanionMenuPanel("show",J);
          Jv3=SScompanion.transform.eulerAngles;
          Jv3.y=0;
          SScompanion.transform.eulerAngles=Jv3;
          SScompanionMotionTimer=200;
          LWC[0]=0;
          UIbtnNo=0;
        }else if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo];
          if(UIbtnClickName=="LetsGotoTowerClick")
          {
            textSophieConditionMark.text="";
            if(PlayerQt>=J)
            {
              FC_SophieShopCompanionMenuPanel("hide",0);
              PlayerQt-=J;
              FC_PlayerStatusMax();
              textQutie.text=FC_StringValueComma(PlayerQt)+" Qt";
              I=1;
              FC_SeSoundPlay(22,0.7f);
              CompanionAccompanying=1;
              FC_SetCameraConSysTarget("TowerMap/SophieShop/SophieShopPos");
              TOMSystemLoading=1;
              LWC[0]=1;
              UIbtnNo=0;
            }else
            {
              FC_SeSoundPlay(16,0.7f);
              FC_SetDQText(0.085f,1,0.4f,4);
              FC_DQText2(2,LanguageData[37],5);
              LWC[0]=0;
              UIbtnNo=0;
            }           
          }else if(UIbtnClickName=="CompanionMenuCloseClick")
          {
            textSophieConditionMark.text="";
            FC_SeSoundPlay(15,0.5f);
            LWC[0]=100;
            UIbtnNo=0;
          }
        }
        else if(LWC[0]==102)
        {
          
        }
        else if(LWC[0]==105)
        {
          FC_SetCameraConSysTarget("TowerMap/SophieShop/SophieShopPos");
          FC_SophieShopButton("show");
          FC_SophieShopCompanionMenuPanel("hide",0);
          TOMSystemLoading=1;
          LWC[0]=0;
          UIbtnNo=0;
        }
      }else if(TOMSystemLoading==3)
      {
        // Chest phase. Each chest button needs positive quantities at entry 7 for two item
        // numbers: 1 and 4 for copper, 2 and 5 for silver, 3 and 6 for golden. Otherwise the click
        // does nothing. On success, Istr holds the FC_GetRankItems text until step 125 shows it.
        FC_CameraConSysA(250,1.05f,0.35f);
        if(LWC[0]==2)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[29]+"♪",5);
        }else if(LWC[0]==3)
        {
          FC_ChestOpenMenuColor();
          FC_TresureMenuPanel("show");
        }
        else if(LWC[0]==6)
        {
          FC_SophieShopButton("hide");
          Jv3=TresureOpenMenuTransform.localPosition;
          Jv3.y=10;
          TresureOpenMenuTransform.localPosition=Jv3;
        }
        else if(LWC[0]==7)
        {
          LWC[0]=0;
          UIbtnNo=0;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo]; 
          if(UIbtnClickName=="OpenChestCopperClick")
          {
            // int.Parse throws on text that is not a number, so entry 7 of these items must always
            // hold digits.
            I=int.Parse(ADItemListData(1,7));
            J=int.Parse(ADItemListData(4,7));
            if(I>0 && J>0)
            {
              Istr=FC_GetRankItems("copper");
              FC_SeSoundPlay(15,0.5f);
              LWC[0]=50;
            }
          }
          else if(UIbtnClickName=="OpenChestSilverClick")
          {
            I=int.Parse(ADItemListData(2,7));
            J=int.Parse(ADItemListData(5,7));
            if(I>0 && J>0)
            {
              Istr=FC_GetRankItems("silver");
              FC_SeSoundPlay(15,0.5f);
              LWC[0]=50;
            }
          }
          else if(UIbtnClickName=="OpenChestGoldenClick")
          {
            I=int.Parse(ADItemListData(3,7));
            J=int.Parse(ADItemListData(6,7));
            if(I>0 && J>0)
            {
              Istr=FC_GetRankItems("golden");
              FC_SeSoundPlay(15,0.5f);
              LWC[0]=50;
            }
          }
          else if(UIbtnClickName=="OpenChestCloseClick")
          {
            FC_SeSoundPlay(13,0.5f);
            FC_SophieShopButton("show");
            FC_TresureMenuPanel("hide");
            Jv3=TresureOpenMenuTransform.localPosition;
            Jv3.y=500;
            TresureOpenMenuTransform.localPosition=Jv3;
            TOMSystemLoading=1;
            UIbtnNo=0;
          }
        }
       if(LWC[0]==59)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[30],4);
        }else if(LWC[0]==78)
        {
          FC_SeSoundPlay(10,0.5f);
        }else if(LWC[0]==95)
        {
          FC_PlayAnimation2("sophie",0,"sophie glad",0.51f);
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[31],5);
        }else  if(LWC[0]==120)
        {

          FC_SeSoundPlay(14,0.7f);
          FC_ItemListData("save");
        }else if(LWC[0]==125)
        {
          FC_PlayAnimation2("sophie",0,"sophie wait",0.51f);
          // Japanese puts the item text before LanguageData[32]; other languages put it after and
          // add "!!".
          if(AppLanguage=="jpn")
          {
            Jstr=Istr+" "+LanguageData[32];
          }else
          {
            Jstr=LanguageData[32]+" "+Istr+"!!";
          }
          FC_SetDQText(0.03f,0,0.25f,2);
          FC_DQText2(2,Jstr,7);
        }else if(LWC[0]==128)
        {
          LWC[0]=0;
          UIbtnNo=0;
        }
      }else if(TOMSystemLoading==9)
      {
        FC_CameraConSysA(290,1.65f,0.35f);
        // Talk menu phase. Steps 3 and 4 open the menu by moving it to y 10, and step 5 enables
        // buttons. The close button moves it back to y 500 and returns to phase 1.
        if(LWC[0]==3)
        {
          FC_SophieShopStatusMiniPanel("hide");
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[33],6);
        }else if(LWC[0]==4)
        {
          FC_SophieShopButton("hide");
          FC_SophieTalkMenuPanel("show");
          Jv3=SophieTalkMenuTransform.localPosition;
          Jv3.y=10;
          SophieTalkMenuTransform.localPosition=Jv3;
        }else if(LWC[0]==5)
        {
          LWC[0]=0;
          UIbtnNo=0;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo]; 
          if(UIbtnClickName=="SophieMenuConditionClick")
          {
            FC_SeSoundPlay(15,0.5f);
            TOMSystemLoading=4;
            LWC[0]=1;
          }else if(UIbtnClickName=="SophieMenuBuyClick")
          {
            FC_SeSoundPlay(15,0.5f);
            Jv3=SophieTalkBuyListTransform.localPosition;
            Jv3.y=45;
            SophieTalkBuyListTransform.localPosition=Jv3;
            TOMSystemLoading=10;
            LWC[0]=1;
          }else if(UIbtnClickName=="SophieMenuSalesClick")
          {
            FC_SeSoundPlay(15,0.5f);
            // The sold-goods list starts at page 7 and advances 7 at a time.
            SophieSoldGoodsPage=7;
            TOMSystemLoading=11;
            LWC[0]=1;
          }else if(UIbtnClickName=="SophieMenuStatusClick")
          {
            FC_SeSoundPlay(15,0.5f);
            TOMSystemLoading=13;
            LWC[0]=1;
          }else if(UIbtnClickName=="SophieMenuCloseClick")
          {
            FC_SeSoundPlay(13,0.5f);
            FC_SophieShopButton("show");
            FC_SophieShopStatusMiniPanel("show");
            FC_SophieTalkMenuPanel("hide");
            Jv3=SophieTalkMenuTransform.localPosition;
            Jv3.y=500;
            SophieTalkMenuTransform.localPosition=Jv3;
            TOMSystemLoading=1;
            UIbtnNo=0;
          }
        }
      }else if(TOMSystemLoading==13)
      {
        // Status panel. It is shown at step 2, placed at y 0 at step 4, and accepts buttons from
        // step 7. Closing jumps to 500, so step 505 hides it and returns to the talk menu at step
        // 1.
        if(LWC[0]==2)
        {
          FC_PlayerStatus("show");
        }else if(LWC[0]==4)
        {
          Jv3=PlayerStatusPanelTransform.localPosition;
          Jv3.y=0;
          PlayerStatusPanelTransform.localPosition=Jv3;
        }
        else if(LWC[0]==7)
        {
          UIbtnNo=0;
          LWC[0]=0;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo];
          if(UIbtnClickName=="PlayerStatusCloselClick")
          {
            FC_SeSoundPlay(13,0.5f);
            LWC[0]=500;
          }
        }else if(LWC[0]==502)
        {
        
        }
        else if(LWC[0]==505)
        {
          FC_PlayerStatus("hide");
          Jv3=PlayerStatusPanelTransform.localPosition;
          Jv3.y=500;
          PlayerStatusPanelTransform.localPosition=Jv3;
          TOMSystemLoading=9;
          UIbtnNo=0;
          LWC[0]=1;
        }
        
      }else if(TOMSystemLoading==10)
      {
        // Buy list phase. Step 2 loads the sale list, and step 3 decides the ten-pack entries for
        // items 56, 57 and 58 before opening the panel.
        if(LWC[0]==2)
        {
          FC_SophieSaleItemList("load");
        }
        else if(LWC[0]==3)
        {
          J=int.Parse(ADItemListData(56,7));
          print("Spot:x"+J);
          // Each ten-pack entry appears at x 391 only while the held quantity is below 90.
          // Otherwise it is moved to x 700 with no text. For example, 85 held shows the offer and
          // 90 hides it.
          if(J<90)
          {
            SophieMenuBuyPotPiecesImage[1].enabled=true;
            Jv3=SophieMenuBuyPotPiecesTransForm[1].localPosition;
            Jv3.x=391;
            SophieMenuBuyPotPiecesTransForm[1].localPosition=Jv3;
            textSophieMenuBuyPotPieces[1].text="x10 1500 Qt";
          }else
          {
            SophieMenuBuyPotPiecesImage[1].enabled=false;
            textSophieMenuBuyPotPieces[1].text="";
            Jv3=SophieMenuBuyPotPiecesTransForm[1].localPosition;
            Jv3.x=700;
            SophieMenuBuyPotPiecesTransForm[1].localPosition=Jv3;
          }
          J=int.Parse(ADItemListData(57,7));
          print("Mpot:x"+J);
          if(J<90)
          {
            SophieMenuBuyPotPiecesImage[2].enabled=true;
            Jv3=SophieMenuBuyPotPiecesTransForm[2].localPosition;
            Jv3.x=391;
            SophieMenuBuyPotPiecesTransForm[2].localPosition=Jv3;
            textSophieMenuBuyPotPieces[2].text="x10 6000 Qt";
          }else
          {
            SophieMenuBuyPotPiecesImage[2].enabled=false;
            textSophieMenuBuyPotPieces[2].text="";
            Jv3=SophieMenuBuyPotPiecesTransForm[2].localPosition;
            Jv3.x=700;
            SophieMenuBuyPotPiecesTransForm[2].localPosition=Jv3;
          }
          J=int.Parse(ADItemListData(58,7));
          print("Lpot:x"+J);
          if(J<90)
          {
            SophieMenuBuyPotPiecesImage[3].enabled=true;
            Jv3=SophieMenuBuyPotPiecesTransForm[3].localPosition;
            Jv3.x=391;
            SophieMenuBuyPotPiecesTransForm[3].localPosition=Jv3;
            textSophieMenuBuyPotPieces[3].text="x10 24000 Qt";
          }else
          {
            SophieMenuBuyPotPiecesImage[3].enabled=false;
            textSophieMenuBuyPotPieces[3].text="";
            Jv3=SophieMenuBuyPotPiecesTransForm[3].localPosition;
            Jv3.x=700;
            SophieMenuBuyPotPiecesTransForm[3].localPosition=Jv3;
          }
          Jv3=QutiePanelTransform.localPosition;
          Jv3.y=-163;
          QutiePanelTransform.localPosition=Jv3;
          FC_SophieTalkBuySoldMenuPanel("show");
          
        }
        else if(LWC[0]==5)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[34],6);
        }else if(LWC[0]==7)
        {
          UIbtnNo=0;
          LWC[0]=0;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo];
          if(UIbtnClickName=="SophieMenuListClick")
          {
            FC_SeSoundPlay(15,0.5f);
            Jv3=SophieMenuBuyDecideBoxTransform.localPosition;
            Jv3.y=-170;
            SophieMenuBuyDecideBoxTransform.localPosition=Jv3;
            // The chosen item number from UIbtnSubNo goes to SophieSelectBuyNo, and the pack size
            // goes to M (1 or 10). Purchase phase 12 reads both.
            SophieSelectBuyNo=UIbtnSubNo;
            FC_SophieSaleItemList("buy");
            M=1;
            TOMSystemLoading=12;
            LWC[0]=1;
          }else if(UIbtnClickName=="SophieMenuListx10Click")
          {
            FC_SeSoundPlay(15,0.5f);
            Jv3=SophieMenuBuyDecideBoxTransform.localPosition;
            Jv3.y=-170;
            SophieMenuBuyDecideBoxTransform.localPosition=Jv3;
            SophieSelectBuyNo=UIbtnSubNo;
            FC_SophieSaleItemList("buy");
            M=10;
            TOMSystemLoading=12;
            LWC[0]=1;
          }else if(UIbtnClickName=="SophieMenuListCloseClick")
          {
            FC_SeSoundPlay(13,0.5f);
            LWC[0]=500;
          }
        }else if(LWC[0]==502)
        {
          // Leaving the list hides all three ten-pack entries, so the next visit decides them
          // again at step 3.
          for(I=1;I<=3;I++)
          {
            SophieMenuBuyPotPiecesImage[I].enabled=false;
            Jv3=SophieMenuBuyPotPiecesTransForm[I].localPosition;
            Jv3.x=700;
            SophieMenuBuyPotPiecesTransForm[I].localPosition=Jv3;
            textSophieMenuBuyPotPieces[I].text="";
          }
        }
        else if(LWC[0]==505)
        {
          Jv3=SophieTalkBuyListTransform.localPosition;
          Jv3.y=500;
          SophieTalkBuyListTransform.localPosition=Jv3;
          Jv3=QutiePanelTransform.localPosition;
          Jv3.y=163;
          QutiePanelTransform.localPosition=Jv3;
          FC_SophieTalkBuySoldMenuPanel("hide");
          TOMSystemLoading=9;
          UIbtnNo=0;
          LWC[0]=1;
        }
        
      }else if(TOMSystemLoading==12)
      {
        if(LWC[0]==2)
        {
          
        }else if(LWC[0]==3)
        {
         
        }
        else if(LWC[0]==7)
        {
          UIbtnNo=0;
          UIbtnSubNo=0;
          LWC[0]=0;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo];
          if(UIbtnClickName=="SophieItemBuyClick")
          {
            FC_SeSoundPlay(15,0.5f);
            Kstr=ADItemListData(SophieSelectBuyNo,2);
            Lstr=FC_GetItemTypeCode(Kstr,SophieSelectBuyNo);
            Istr=""+ADItemListData(SophieSelectBuyNo,1)+" x"+M+"p";
            I=int.Parse(ADItemListData(SophieSelectBuyNo,4))*3;
            J=int.Parse(ADItemListData(SophieSelectBuyNo,7));
            if(PlayerQt < (I*M))
            {
              LWC[0]=600;
            }else
            {
              LWC[0]=400;
            }
          }else if(UIbtnClickName=="SophieItemCancelClick")
          {
            FC_SeSoundPlay(13,0.5f);
            LWC[0]=500;
          }
        }
        else if(LWC[0]==405)
        {
          Jv3=SophieMenuBuyDecideBoxTransform.localPosition;
          Jv3.y=500;
          SophieMenuBuyDecideBoxTransform.localPosition=Jv3;
          
        }
        else if(LWC[0]==410)
        {
          FC_PlayAnimation2("sophie",0,"sophie glad",0.51f);
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[35],6);
        }
        else if(LWC[0]==430)
        {
          FC_SeSoundPlay(14,0.7f);
        }
        else if(LWC[0]==452)
        {
          FC_PlayAnimation2("sophie",0,"sophie wait",0.51f);
          if(AppLanguage=="jpn"){
            Mstr=Lstr+"."+Istr+" "+LanguageData[36];
          }else
          {
            Mstr=LanguageData[36]+" "+Lstr+"."+Istr;
          }
          FC_SetDQText(0.03f,0,0.25f,2);
          FC_DQText2(2,Mstr,6);
          // The purchase takes effect only here at step 452: J grows by M and is written back to
          // entry 7 as text, then the cost leaves PlayerQt, and step 455 saves both. I, J, M, Lstr
          // and Istr must keep their click-time values until this step.
          J+=M;
          Jstr=""+J;
          ADItemListDataAdd(SophieSelectBuyNo,7,Jstr);
          PlayerQt-=(I*M);
          FC_PlayerStatusMax();
          textQutie.text=FC_StringValueComma(PlayerQt)+" Qt";
          SophieSelectBuyNo=0;
        }
        else if(LWC[0]==455)
        {
          FC_PlayerData("save");
          FC_ItemListData("save");
        }else if(LWC[0]==502)
        {
          
        }else if(LWC[0]==505)
        {
          Jv3=SophieMenuBuyDecideBoxTransform.localPosition;
          Jv3.y=500;
          SophieMenuBuyDecideBoxTransform.localPosition=Jv3;
          TOMSystemLoading=10;
          UIbtnNo=0;
          LWC[0]=1;
        }
        else if(LWC[0]==608)
        {
          // Short-funds path: a sound at 608, a message at 622, then a jump to 500 at 662, so step
          // 505 returns to the buy list.
          FC_SeSoundPlay(16,0.7f);
        }
        else if(LWC[0]==622)
        {
          Jv3=SophieMenuBuyDecideBoxTransform.localPosition;
          Jv3.y=500;
          SophieMenuBuyDecideBoxTransform.localPosition=Jv3;
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[37],5);
        }
        else if(LWC[0]==662)
        {
          LWC[0]=500;
        }
        
      }else if(TOMSystemLoading==11)
      {
        if(LWC[0]==2)
        {
          FC_SophieSoldGoodsList("load");
        }else if(LWC[0]==4)
        {
          // With nothing sold (SophieSoldGoodsMax 0 or less), the counter jumps to 650 and shows a
          // message. Step 685 clears the page and returns through 500. Otherwise the list panel
          // opens.
          if(SophieSoldGoodsMax<=0)
          {
            LWC[0]=650;
            FC_SetDQText(0.085f,1,0.4f,4);
            FC_DQText2(2,LanguageData[38],6);
          }else
          {
            Jv3=SophieTalkBuyListTransform.localPosition;
            Jv3.y=45;
            SophieTalkBuyListTransform.localPosition=Jv3;
            Jv3=QutiePanelTransform.localPosition;
            Jv3.y=-163;
            QutiePanelTransform.localPosition=Jv3;
            FC_SophieTalkBuySoldMenuPanel("show");
          }
        }else if(LWC[0]==5)
        {
          // The label shows "page / total" while the page is below the total, and the total Qt
          // once the page reaches it.
          if(SophieSoldGoodsPage<SophieSoldGoodsMax)
          {
            SophieSoldGoodsPageInfo.text=LanguageData[39]+" "+SophieSoldGoodsPage+" / "+SophieSoldGoodsMax;
          }else
          {
            SophieSoldGoodsPageInfo.text=LanguageData[40]+" "+SophieSoldGoodsTotalQutie+" Qt";
          }
        }else if(LWC[0]==6)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[41],4);
        }else if(LWC[0]==7)
        {
          UIbtnNo=0;
          LWC[0]=0;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo];
          if(UIbtnClickName=="SophieMenuListClick")
          {
            FC_SeSoundPlay(15,0.5f);
            UIbtnNo=0;
          }else if(UIbtnClickName=="SophieMenuListCloseClick")
          {
            // The close button pages first. Each press adds 7 and reloads while the page is below
            // the total; once it is not, the next press collects. With 17 goods, the page goes 7,
            // 14, 21 (showing the total), and the press after that collects.
            if(SophieSoldGoodsPage<SophieSoldGoodsMax)
            {
              FC_SeSoundPlay(15,0.5f);
              UIbtnNo=0;
              SophieSoldGoodsPage+=7;
              FC_SophieSoldGoodsList("load");
              if(SophieSoldGoodsPage<SophieSoldGoodsMax)
              {
            SophieSoldGoodsPageInfo.text=LanguageData[39]+" "+SophieSoldGoodsPage+" / "+SophieSoldGoodsMax;
          }else
          {
            SophieSoldGoodsPageInfo.text=LanguageData[40]+" "+SophieSoldGoodsTotalQutie+" Qt";
          }
            }else
            {
              FC_SeSoundPlay(15,0.5f);
              // Collecting jumps to 550 and resets the sold list and counters. Steps 552 to 592
              // show the message, add SophieSoldGoodsTotalQutie to PlayerQt, zero it and save.
              // Step 630 then leads back through 500.
              LWC[0]=550;
              SophieSoldGoodsPageInfo.text=LanguageData[42];
              FC_SophieSoldGoodsList("new");
              SophieSoldGoodsMax=0;
              SophieSoldGoodsPage=0;
            }

          }
        }else if(LWC[0]==502)
        {
          
        }else if(LWC[0]==505)
        {
          Jv3=SophieTalkBuyListTransform.localPosition;
          Jv3.y=500;
          SophieTalkBuyListTransform.localPosition=Jv3;
          Jv3=QutiePanelTransform.localPosition;
          Jv3.y=163;
          QutiePanelTransform.localPosition=Jv3;
          FC_SophieTalkBuySoldMenuPanel("hide");
          TOMSystemLoading=9;
          LWC[0]=1;
        }
        if(LWC[0]==552)
        {
          FC_PlayAnimation2("sophie",0,"sophie glad",0.51f);
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[43],5);
        }else if(LWC[0]==580)
        {
          FC_SeSoundPlay(17,0.7f);
        }else if(LWC[0]==590)
        {
          FC_PlayAnimation2("sophie",0,"sophie wait",0.51f);
          if(AppLanguage=="jpn")
          {
            Istr=""+SophieSoldGoodsTotalQutie+" Qt "+LanguageData[44];
          }else
          {
            Istr=LanguageData[44]+" "+SophieSoldGoodsTotalQutie+" Qt.";
          }
          FC_SetDQText(0.03f,0,0.25f,2);
          FC_DQText2(2,Istr,7);
          PlayerQt+=SophieSoldGoodsTotalQutie;
          SophieSoldGoodsTotalQutie=0;
          FC_PlayerStatusMax();
          textQutie.text=FC_StringValueComma(PlayerQt)+" Qt";
        }else if(LWC[0]==592)
        {
          FC_PlayerData("save");
        }else if(LWC[0]==630){
          LWC[0]=500;
        }else if(LWC[0]==685){
          SophieSoldGoodsPage=0;
          LWC[0]=500;
        }
        
      }else if(TOMSystemLoading==4)
      {
        if(LWC[0]==2)
        {
          // With the bonus flag set, step 2 draws a roll from 1 to 100. A roll of 20 or less, a 20
          // in 100 chance, gives items and jumps to 99. Higher rolls jump to 299 for a Qt gift.
          // Without the flag, the counter runs on to the condition talk at 5.
          if(SystemSophieBonus==1)
          {
            I=Random.Range(1,101);
            if(I<=20)
            {
              Istr=FC_GetRankItems("sophie-keyget");
              LWC[0]=99;
            }else{
              LWC[0]=299;
            }
          }
        }else if(LWC[0]==5)
        {
          FC_SophieConditionSet(SystemSophieCondition);
        }else if(LWC[0]==8)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,SophieConditionTalk,6);
        }else if(LWC[0]==20)
        {
          if(SystemSophieCondition<3)
          {
            FC_PlayAnimation2("sophie",0,"sophie glad",0.51f);
          }
        }else if(LWC[0]==43)
        {
          if(SystemSophieCondition<3)
          {
            FC_PlayAnimation2("sophie",0,"sophie wait",0.51f);
          }
          // The sound number is the condition value plus 22, so condition 2 plays sound 24.
          FC_SeSoundPlay(SystemSophieCondition+22,0.7f);
        }else if(LWC[0]==50)
        {
          TOMSystemLoading=9;
          LWC[0]=0;
          UIbtnNo=0;
        }else if(LWC[0]==100)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[45],3);
        }else if(LWC[0]==130)
        {
          FC_PlayAnimation2("sophie",0,"sophie glad",0.51f);
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[46],6);
        }else if(LWC[0]==180)
        {
          FC_PlayAnimation2("sophie",0,"sophie wait",0.51f);
          FC_SeSoundPlay(18,0.7f);
        }
        else if(LWC[0]==205)
        {
          if(AppLanguage=="jpn")
          {
            Jstr=Istr+" "+LanguageData[32];
          }else
          {
            Jstr=LanguageData[32]+" "+Istr+"!!";
          }
          FC_SetDQText(0.03f,0,0.25f,2);
          FC_DQText2(2,Jstr,7);
        }
        else if(LWC[0]==230)
        {
          // Step 230 clears the bonus, records the talk time as a string and a long, and saves.
          // Step 245 then jumps back to 4, so both bonus paths end with the ordinary condition
          // talk at 5 to 50.
          SystemSophieBonus=0;
          textSophieConditionMark.text="";
          SystemSophieTalkDate = System.DateTime.Now.ToString("yyMMddHHmm");
          SystemSophieTalkDateInt=long.Parse(SystemSophieTalkDate);
          FC_SystemData("save");
          FC_ItemListData("save");
        }
        else if(LWC[0]==245)
        {
          LWC[0]=4;
        }
        // This is a separate if, not part of the chain above, so its steps run regardless of what
        // that chain matched. Step 390 jumps to 228, so the Qt path also passes the save at 230.
        if(LWC[0]==300)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[47],3);
        }else if(LWC[0]==325)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[48],5);
          FC_PlayAnimation2("sophie",0,"sophie glad",0.51f);
        }else if(LWC[0]==365)
        {
          FC_SeSoundPlay(17,0.7f);
        }else if(LWC[0]==375)
        {
          FC_PlayAnimation2("sophie",0,"sophie wait",0.51f);
          if(AppLanguage=="jpn")
          {
            Istr=""+I+" Qt "+LanguageData[44];
          }else
          {
            Istr=LanguageData[44]+" "+I+" Qt.";
          }
          FC_SetDQText(0.03f,0,0.25f,2);
          FC_DQText2(2,Istr,7);
          PlayerQt+=I;
          FC_PlayerStatusMax();
          textQutie.text=FC_StringValueComma(PlayerQt)+" Qt";
        }else if(LWC[0]==377)
        {
          FC_PlayerData("save");
        }else if(LWC[0]==390)
        {
          LWC[0]=228;
        }
      }else if(TOMSystemLoading==7)
      {
        // Bedroom. HP is restored to PlayerHpMax at 80 and saved at 90 while the loading panel
        // shown at 65 is up. Step 140 returns to the menu.
        FC_CameraConSysA(200,1,0.22f);
        if(LWC[0]==5)
        {
          FC_SophieShopButton("hide");
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[49],6);
        }else if(LWC[0]==65)
        {
          FC_SetLoadPanel("show",LanguageData[50]);
          FC_SophieShopStatusMiniPanel("hide");
        }else if (LWC[0]==80)
        {
          FC_SeSoundPlay(29,0.7f);
          PlayerHp=PlayerHpMax;
        }else if(LWC[0]==90)
        {
          FC_SeSoundPlay(23,0.7f);
          FC_PlayerData("save");
        }else if(LWC[0]==120)
        {
          FC_PlayAnimation2("sophie",0,"sophie glad",0.51f);
          FC_SetLoadPanel("hide","");
          FC_SophieShopStatusMiniPanel("show");
        }else if(LWC[0]==130)
        {
          FC_SetDQText(0.085f,1,0.4f,4);
          FC_DQText2(2,LanguageData[51]+"(*'-')/",6);
        }else if(LWC[0]==140)
        {
          FC_PlayAnimation2("sophie",0,"sophie wait",0.51f);
          FC_SophieShopButton("show");
          LWC[0]=0;
          TOMSystemLoading=1;
          UIbtnNo=0;
        }
      }else if(TOMSystemLoading==8)
      {
          // Phase 8 closes storage by moving the list to x 700, then returns to the menu.
          if(LWC[0]==5)
          {
            Jv3=StorageListTransform.localPosition;
            Jv3.x=700;
            StorageListTransform.localPosition=Jv3;
            FC_SophieShopButton("show");
          }else if(LWC[0]==6)
          {
            TOMSystemLoading=1;
            LWC[0]=0;
            UIbtnNo=0;
          }
      }else if(TOMSystemLoading==5)
      {
        // Storage phase. Step 3 selects storage 1, resets the scroll base and sorts items; step 4
        // moves the list to x 0; step 7 enables buttons.
        FC_CameraConSysA(200,1,0.22f);
        if(LWC[0]==3)
        {
          NowStorage=1;
          Jv3=StorageScrBasePos.transform.localPosition;
          Jv3.y=0;
          StorageScrBasePos.transform.localPosition=Jv3;
          FC_StorageScrollPanel("show");
          FC_SophieShopButton("hide");
          FC_StorageItemSortOut();
        }else if(LWC[0]==4)
        {
          Jv3=StorageListTransform.localPosition;
          Jv3.x=0;
          StorageListTransform.localPosition=Jv3;
        }else if(LWC[0]==5)
        {
          FC_EquipedText();
        }else if(LWC[0]==7)
        {
          LWC[0]=0;
          UIbtnNo=0;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo];
          if(UIbtnClickName=="StorageScroolOn")
          {
            FC_SeSoundPlay(15,0.5f);
            TOMSystemLoading=6;
          }else if(UIbtnClickName=="CloseStorageListClick")
          {
            FC_SeSoundPlay(13,0.5f);
            TOMSystemLoading=8;
            FC_StorageScrollPanel("hide");
            LWC[0]=1;
          }else if(UIbtnClickName=="EquipClick")
          {
            // Equipping reads the item type from entry 2. Type "2" sets the left slot and defense
            // from entry 3. Type "3" sets the right slot and attack. Type "4" sets the boots and a
            // float speed. Any other type plays an error sound and jumps to 40, and the message
            // follows at 50.
            I=(int)ScrSelectStorageNo;
            Istr=""+ADstorageItemList(I,2);
            if(Istr=="2")
            {
              FC_SeSoundPlay(30,0.7f);
              EqWeponNoL=int.Parse(ADstorageItemList(I,0));
              WeponDefense=int.Parse(ADstorageItemList(I,3));
              FC_EquipedText();
              Kstr=FC_GetItemTypeCode(Istr,EqWeponNoL);
              Jstr=Kstr+"."+ADstorageItemList(I,1);
              LWC[0]=10;
            }else if(Istr=="3")
            {
              FC_SeSoundPlay(30,0.7f);
              EqWeponNoR=int.Parse(ADstorageItemList(I,0));
              WeponAttack=int.Parse(ADstorageItemList(I,3));
              FC_EquipedText();
              Kstr=FC_GetItemTypeCode(Istr,EqWeponNoR);
              Jstr=Kstr+"."+ADstorageItemList(I,1);
              LWC[0]=10;
            }else if(Istr=="4")
            {
              FC_SeSoundPlay(30,0.7f);
              EqWeponNoB=(int)float.Parse(ADstorageItemList(I,0));
              BootsSpeed=float.Parse(ADstorageItemList(I,3));
              FC_EquipedText();
              Kstr=FC_GetItemTypeCode(Istr,EqWeponNoB);
              Jstr=Kstr+"."+ADstorageItemList(I,1);
              LWC[0]=10;
            }else
            {
              FC_SeSoundPlay(16,0.7f);
              LWC[0]=40;
            }
          }else if(UIbtnClickName=="ItemUseClick")
          {
            Istr=FC_UseStorageItems((int)ScrSelectStorageNo);
            LWC[0]=60;
          }
        }
        // Equip success jumps to 10, saves at 28, shows the equip text at 30 and accepts buttons
        // again at 35. Item use jumps to 60, saves at 75 and shows the result Istr at 77 before
        // 85.
        if(LWC[0]==28)
        {
         FC_PlayerData("save"); 
        }
        else if(LWC[0]==30)
        {
          if(AppLanguage=="jpn")
          {
            Mstr=Jstr+" "+LanguageData[52];
          }else
          {
            Mstr=LanguageData[52]+" "+Jstr;
          }
          FC_SetDQText(0.03f,0,0.25f,2);
          FC_DQText2(3,Mstr,5);
        }else if(LWC[0]==35)
        {
          LWC[0]=0;
          UIbtnNo=0;
        }else if(LWC[0]==50)
        {
          FC_SetDQText(0.03f,0,0.25f,2);
          FC_DQText2(3,LanguageData[53],3.5f);
        }
        // A separate if, so the reset at 55 still runs after the message at 50 whatever the chain
        // above matched.
        if(LWC[0]==55)
        {
          LWC[0]=0;
          UIbtnNo=0;
        }else if(LWC[0]==75)
        {
          FC_ItemListData("save");
          FC_PlayerData("save");
        }else if(LWC[0]==77)
        {
          FC_SetDQText(0.03f,0,0.25f,2);
          FC_DQText2(3,Istr,7);
        }else if(LWC[0]==85)
        {
          LWC[0]=0;
          UIbtnNo=0;
        }
      }else if(TOMSystemLoading==6)
      {
        // Drag-scroll phase for storage. The click timer stops at 3.
        if(ScrStorageClickTime<3)
        {
          ScrStorageClickTime++;
        }
        // The pointer y is clamped to 0..359 and later taken relative to 180, which gives -180 to
        // 179.
        ScrSrgMousePositionY=(int)FC_MsInfo("y");
        if(ScrSrgMousePositionY<0)
        {
          ScrSrgMousePositionY=0;
        }else if(ScrSrgMousePositionY>359)
        {
          ScrSrgMousePositionY=359;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo]; 
          if(UIbtnClickName=="StorageScroolOn")
          {
            if(UIbtnSubNo>=0 && UIbtnSubNo<=10)
            {
              // On the first drag call, ScrSrgMouseYonFc stores the gap between the pointer and
              // the list, so the list follows the pointer without jumping. ScrSrgMouseYon keeps
              // the current position in slot 0 and the previous one in slot 1.
              if(ScrSrgMouseYonFc==0)
              {
                ScrSrgMouseYonFc=(int)(ScrSrgMousePositionY-180-StorageScr.transform.localPosition.y);
                ScrSrgMouseYonSPos=(ScrSrgMousePositionY-180)+ScrSrgMouseYonFc;
              }
              ScrSrgMouseYon[1]=ScrSrgMouseYon[0];
              ScrSrgMouseYon[0]=(ScrSrgMousePositionY-180)-ScrSrgMouseYonFc;
              ScrSrgMouseDistanceY=FC_DistanceCalculation(0,ScrSrgMouseYonSPos,0,ScrSrgMouseYon[0]);
              ScrSrgMouseDistanceDirection=0;
              StorageScrollerOn=0;
              FC_StorageScrollPointMove();
            }

            // Buttons 11 and 12 step the list by 20 units within 0 to (MaxStorage-1) × 40, since
            // rows are 40 units apart.
            if(UIbtnSubNo==11)
            {
              if(StorageScr.transform.localPosition.y>0)
              {
                Jv3=StorageScr.transform.localPosition;
                Jv3.y=Jv3.y-20;
                StorageScr.transform.localPosition=Jv3;
              }
            }
            if(UIbtnSubNo==12)
            {
              if(StorageScr.transform.localPosition.y<((MaxStorage-1)*40))
              {
                Jv3=StorageScr.transform.localPosition;
                Jv3.y=Jv3.y+20;
                StorageScr.transform.localPosition=Jv3;
              }
            }
          }else if(UIbtnClickName=="StorageScroolOff")
          {
            if(UIbtnSubNo>=0 && UIbtnSubNo<=10)
            {
              // On release over node 0 to 10, the offset is the node number minus ceil((y+21)/40).
              // The selection formula below adds the same term back, so the selection equals that
              // node number while the list stays put. For example, at y 100 the term is
              // ceil(3.025) = 4, so node 9 gives offset 5 and selects storage 9.
              ScrStorageUIbtnSelect=(int)(StorageNodeNo[UIbtnSubNo]-(Mathf.Ceil((StorageScr.transform.localPosition.y+21)/40)*1));
              TOMSystemLoading=5;
              ScrSrgMouseYonFc=0;
              ScrSrgMouseYonSPos=0;
              UIbtnNo=0;
              ScrStorageClickTime=0;
              UIbtnSubNo=0;
            }

            if(UIbtnSubNo==11 || UIbtnSubNo==12)
            {
              TOMSystemLoading=5;
              ScrSrgMouseYonFc=0;
              ScrSrgMouseYonSPos=0;
              UIbtnNo=0;
              ScrStorageClickTime=0;
              UIbtnSubNo=0;
            }
          }
        }
        // The list is past its range when base minus list is above 0 or below -40 ×
        // (MaxStorage-1). The excess is added to the tracked pointer position, and the auto
        // scroller flag is set.
        if(StorageScrPosition>0)
        {
          StorageScrollerOn=1;
          ScrSrgMouseYon[0]+=StorageScrPosition;
          ScrSrgMouseDistanceDirection=0;
        }else if(StorageScrPosition<(-40*(MaxStorage-1)))
        {
          StorageScrollerOn=1;
          ScrSrgMouseYon[0]+=(StorageScrPosition-(-40*(MaxStorage-1)));
          ScrSrgMouseDistanceDirection=0;
        }

      }
        // Runs on every call of scene 3 in any phase. It recomputes the selected storage, clamped
        // to 1..MaxStorage, then updates the list nodes and auto-positioning.
        ScrSelectStorageNo=Mathf.Ceil((StorageScr.transform.localPosition.y+21)/40)*1+ScrStorageUIbtnSelect;
        if(ScrSelectStorageNo<1)
        {
          ScrSelectStorageNo=1;
        }else if(ScrSelectStorageNo>MaxStorage)
        {
          ScrSelectStorageNo=MaxStorage;
        }
        StorageScrPosition=(int)(StorageScrBasePos.transform.localPosition.y-StorageScr.transform.localPosition.y);  
        FC_StorageNodeMoveY();
        FC_StorageNodeMoveX();
        FC_StorageNodeColorChange();
        FC_StorageScrollAutoPositionMove();
    }
    else if(TOMSystemScene==4)
    {
      // Scene 4 is floor selection. Its loading phase shows the floor list and tower over steps 0
      // to 45, then step 45 enters phase 1.
      if(TOMSystemLoading==0)
      {
        if(LWC[0]==0)
        {
          FC_FPS("HighSpeed");
          FC_BgMusicSwichFadePlay(4,0.5f,0.2f);
          Resources.UnloadUnusedAssets();
          FC_SetCameraConSysTarget("TowerMap/TowerOfMevius/TowerPos");
          FC_SetCameraPointCorrect(0,0,0);
          FC_FloorScrollPanel("show");
          FC_TowerFloorGiveUpBtn("hide");
          FC_TowerFloorCameraAngleBtn("hide");
          FC_SetLoadPanel("show",LanguageData[2]);
          LWC[0]=1;
        }else if(LWC[0]==2)
        {
        }else if(LWC[0]==3)
        {
          FC_FloorParts("create");
          Jv3=SophieShopTransform.localPosition;
          Jv3.y=400;
          SophieShopTransform.localPosition=Jv3;
          Jv3=TowerMapCanvasTransform.localPosition;
          Jv3.y=-500;
          TowerMapCanvasTransform.localPosition=Jv3;
          Jv3=FloorSelectCanvasTransform.localPosition;
          Jv3.x=0;
          FloorSelectCanvasTransform.localPosition=Jv3;          
        }else
        {
          // The tower background renderer is enabled on every loading step other than 0, 2 and 3.
          TowerBackTransform.renderer.enabled=true;
        }
        if(LWC[0]>0 && LWC[0]<40)
        {
          FC_CameraConSysA(450,1.15f,0.25f);
        }else if(LWC[0]==40)
        {
          FC_FPS("LowSpeed");
          FC_SetLoadPanel("hide","");
        }else if(LWC[0]==45)
        {
          LWC[0]=0;
          TOMSystemLoading=1;
        }
      }else if(TOMSystemLoading==1)
      {
        FC_CameraConSysA(450,1.15f,0.25f);
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo]; 
          if(UIbtnClickName=="GoHomeClick")
          {
            I=2;
            FC_SeSoundPlay(28,0.65f);
            LWC[0]=1;
            UIbtnNo=0;
            
          }else if(UIbtnClickName=="GotoFloorClick")
          {
            if(CompleteFloor[(int)ScrSelectFloorNo]>0 || CompleteFloor[(int)(ScrSelectFloorNo-1)]>0)
            {
              I=1;
              FC_SeSoundPlay(9,0.5f);
              NowFloor=(int)ScrSelectFloorNo;
              LWC[0]=1;
              UIbtnNo=0;
            }else
            {
              FC_SeSoundPlay(16,0.7f);
              UIbtnNo=0;
            }
          }else if(UIbtnClickName=="FloorScroolOn")
          {
            FC_SeSoundPlay(15,0.5f);
            TOMSystemLoading=3;
          }
        }else if(LWC[0]==10)
        {
          FC_FPS("HighSpeed");
          FC_SetLoadPanel("show",LanguageData[2]);
        }else if(LWC[0]==11)
        {
          TowerBackTransform.renderer.enabled=false;
          // Saves the list's scroll position as a float under "FloorScrY" and flushes PlayerPrefs
          // to disk.
          Iflo=FloorScr.transform.localPosition.y;
          Jstr=""+Iflo;
          FC_DataSave("float","FloorScrY",Jstr);
          PlayerPrefs.Save();
        }else if(LWC[0]==12)
        {
          Jv3=FloorSelectCanvasTransform.localPosition;
          Jv3.x=-700;
          FloorSelectCanvasTransform.localPosition=Jv3;
        }
        else if(LWC[0]==14)
        {
        }
        else if(LWC[0]==20)
        {
          LWC[0]=0;
          TOMSystemLoading=2;
        }
      
      }else if(TOMSystemLoading==2)
      {
        FC_FloorParts("delete");
        if(I==1)
        {
          TOMSystemLoading=0;
          TOMSystemScene=2;
        }else if(I==2)
        {
          TOMSystemLoading=0;
          TOMSystemScene=3;
        }
      }else if(TOMSystemLoading==3)
      {
        // Floor drag phase. It uses the same scheme as storage, but rows are 60 units apart, nodes
        // run 0 to 7, and the list's y is negative.
        if(ScrFloorClickTime<3)
        {
          ScrFloorClickTime++;
        }
        ScrMousePositionY=(int)FC_MsInfo("y");
        if(ScrMousePositionY<0)
        {
          ScrMousePositionY=0;
        }else if(ScrMousePositionY>359)
        {
          ScrMousePositionY=359;
        }
        if(LWC[0]==0 && UIbtnNo>0)
        {
          UIbtnClickName=UIbtnName[UIbtnNo]; 
          if(UIbtnClickName=="FloorScroolOn")
          {
            if(UIbtnSubNo>=0 && UIbtnSubNo<=7)
            {
              if(ScrMouseYonFc==0)
              {
                ScrMouseYonFc=(int)(ScrMousePositionY-180-FloorScr.transform.localPosition.y);
                ScrMouseYonSPos=(ScrMousePositionY-180)+ScrMouseYonFc;
              }
              ScrMouseYon[1]=ScrMouseYon[0];
              ScrMouseYon[0]=(ScrMousePositionY-180)-ScrMouseYonFc;
              ScrMouseDistanceY=FC_DistanceCalculation(0,ScrMouseYonSPos,0,ScrMouseYon[0]);
              ScrMouseDistanceDirection=0;
              FloorScrollerOn=0;
              FC_FloorScrollPointMove();
            }

            // Button 8 moves the list down 30 while y is above -15200, and button 9 moves it up 30
            // while y is below -1.
            if(UIbtnSubNo==8)
            {
              if(FloorScr.transform.localPosition.y>-15200)
              {
                Jv3=FloorScr.transform.localPosition;
                Jv3.y=Jv3.y-30;
                FloorScr.transform.localPosition=Jv3;
              }
            }
            if(UIbtnSubNo==9)
            {
              if(FloorScr.transform.localPosition.y<-1)
              {
                Jv3=FloorScr.transform.localPosition;
                Jv3.y=Jv3.y+30;
                FloorScr.transform.localPosition=Jv3;
              }
            }
          }else if(UIbtnClickName=="FloorScroolOff")
          {
            if(UIbtnSubNo>=0 && UIbtnSubNo<=7)
            {
              // The offset is FloorNodeNo minus (-ceil((y+20)/60)) minus 2. The selection formula
              // adds -ceil(...) + 2 back, so the selection equals the node number. At y -620 the
              // base is 12, so node 15 gives offset 3.
              ScrFloorUIbtnSelect=(int)(FloorNodeNo[UIbtnSubNo]-Mathf.Ceil((FloorScr.transform.localPosition.y+20)/60)*-1-2);
              TOMSystemLoading=1;
              ScrMouseYonFc=0;
              ScrMouseYonSPos=0;
              UIbtnNo=0;
              ScrFloorClickTime=0;
              UIbtnSubNo=0;
            }

            if(UIbtnSubNo==8 || UIbtnSubNo==9)
            {
              TOMSystemLoading=1;
              ScrMouseYonFc=0;
              ScrMouseYonSPos=0;
              UIbtnNo=0;
              ScrFloorClickTime=0;
              UIbtnSubNo=0;
            }
          }
        }
        // The floor list's overscroll bounds are 0 and 60 × (MaxFloor-1).
        if(FloorScrPosition<0)
        {
          FloorScrollerOn=1;
          ScrMouseYon[0]+=FloorScrPosition;
          ScrMouseDistanceDirection=0;
        }else if(FloorScrPosition>(60*(MaxFloor-1)))
        {
          FloorScrollerOn=1;
          ScrMouseYon[0]+=(FloorScrPosition-(60*(MaxFloor-1)));
          ScrMouseDistanceDirection=0;
        }
        FC_TowerBackScreenMove();
        FC_TowerObjectFloorPartsMove();
      }
        // Runs on every call of scene 4. At y -620, (y+20)/60 is -10, and negated plus 2 gives
        // floor 12 before the offset. The result is clamped to 1..MaxFloor and shown with
        // LanguageData[10], then the list nodes update.
        ScrSelectFloorNo=Mathf.Ceil((FloorScr.transform.localPosition.y+20)/60)*-1+2+ScrFloorUIbtnSelect;
        if(ScrSelectFloorNo<1)
        {
          ScrSelectFloorNo=1;
        }else if(ScrSelectFloorNo>MaxFloor)
        {
          ScrSelectFloorNo=MaxFloor;
        }        
        textFloorNoButton.text=LanguageData[10]+" "+ScrSelectFloorNo;
        FloorScrPosition=(int)(FloorScrBasePos.transform.localPosition.y-FloorScr.transform.localPosition.y);  
        FC_FloorNodeMoveY();
        FC_FloorNodeMoveX();
        FC_FloorNodeColorChange();
        FC_FloorScrollAutoPositionMove();
    }  
  }
}
