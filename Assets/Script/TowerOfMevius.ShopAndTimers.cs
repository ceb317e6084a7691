/*
 * Applies stat items from storage, builds and shows two Sophie line-ups (seven sale slots, and
 * twenty-one sold-goods slots paged seven at a time), tints the three chest-open buttons, and runs
 * the clock-driven game parts: the frame-rate target, a per-second tick, the login streak and the
 * floor countdown. Line-ups are stored as fixed-width digit strings in SophieSaleItemList and
 * SophieSoldGoodsList, with the three-digit item number first and a padded count or price after
 * it. Item data is read from ADItemListData by row and column, and stock counts are written back
 * to column 7 through ADItemListDataAdd. FC_FpsCounter calls FC_OneSecondIntervals once per
 * elapsed second, and that method compares minute values from FC_DateMinutes.
 */
using UnityEngine;
using UnityEngine.UI;

	public partial class TowerOfMevius : MonoBehaviour {
	////////////////////////////////////////////////////////// FC_Diverward[dfp]
	///  

	///  FC_Diverward[dfp]
	///   <Command menu>
	///   
    public virtual string FC_UseStorageItems(int fnStorageNo) {
		// Uses one storage entry and returns the message to show. Only type 6 entries with a count
		// above zero change anything: the name's first three characters pick the stat, the rest is
		// the amount, and one unit is consumed. Type 5 and all other types only play sound 16 and
		// return a refusal text.
		int fnStatus;
		string fnStrQuantity;
		float fnFloatValue;
		int fnIntValue;        
        int fnIntValueCark;
        int fnType;
		string fnID;
		string fnName;
		int fnKind;
		int fnVolume;
		string fnUseResult;
		string fnSv;
		string fnTv;
		string fnCv;
        // Stays empty when the type 6 count is zero or when the name prefix matches none of the
        // five branches; in the second case a unit is still consumed below.
        fnUseResult=string.Empty;
        fnType=int.Parse(ADstorageItemList(fnStorageNo, 2));
        if (fnType==6)
        {
            fnVolume=int.Parse(ADstorageItemList(fnStorageNo, 5));
            if (fnVolume>0)
            {
                fnStatus=int.Parse(ADstorageItemList(fnStorageNo, 0));
                fnID=ADstorageItemList(fnStorageNo, 1);
                fnName=ADstorageItemList(fnStorageNo, 3);
                // Splits the name into a three-character code and the remainder. For the name
                // "hp+25", fnSv is "hp+" and fnCv is "25" (length 5 minus 3 gives 2 characters). A
                // name shorter than three characters makes Substring throw.
                fnSv=fnName.Substring(0, 3);
                fnTv=fnName.Length.ToString();
                fnTv=(int.Parse(fnTv)-3).ToString();
                fnCv=fnName.Substring(3, int.Parse(fnTv));
				//////////////////////////////////////////
                if (fnSv=="hm+")
                {
                    FC_SeSoundPlay(31,0.7f);
                    fnIntValue=int.Parse(fnCv);
                    // Random.Range with int arguments excludes the upper bound, so the jitter is
                    // -1, 0 or +1. An "hm+10" entry raises PlayerHpMax by 9, 10 or 11, and the
                    // message shows the jittered amount.
                    fnIntValueCark=Random.Range(-1,2);
                    fnIntValue=fnIntValue+fnIntValueCark;
                    PlayerHpMax=PlayerHpMax+fnIntValue;
                    FC_PlayerStatusMax();
                    fnUseResult=LanguageData[55]+" ["+fnIntValue.ToString()+"p] "+LanguageData[56];
                }
                else
                if (fnSv=="hp+")
                {
                    FC_SeSoundPlay(29,0.7f);
                    // The remainder is parsed as an int, so it must be digits with an optional
                    // sign or int.Parse throws. The same holds in the hm+, at+ and df+ branches
                    // unless the remainder is "?".
                    fnIntValue=int.Parse(fnCv);
                    PlayerHp=PlayerHp+fnIntValue;
                    FC_PlayerStatusMax();
                    fnUseResult=LanguageData[57]+" ["+fnIntValue.ToString()+"p] "+LanguageData[58];
                }
                else
                if (fnSv=="at+")
                {
                    // A "?" amount is a coin flip: Random.Range(0,2) gives 0 or 1, and 0 takes the
                    // failure branch with sound 16, which still uses up the item.
                    if (fnCv=="?")
                    {
                        fnIntValueCark=Random.Range(0,2);
                        fnIntValue=fnIntValueCark;
                    }
                    else
                    fnIntValue=int.Parse(fnCv);
                    // An explicit amount of 0 also lands in the failure branch.
                    if (fnIntValue==0)
                    {
                        fnUseResult=LanguageData[59]+"( ;o;)";
                        FC_SeSoundPlay(16,0.7f);
                    }
                    else
                    {
                        FC_SeSoundPlay(31,0.7f);
                        PlayerAttack=PlayerAttack+fnIntValue;
                        FC_PlayerStatusMax();
                        fnUseResult=LanguageData[60]+" ["+fnIntValue.ToString()+"p] "+LanguageData[56];
                    }
                }
                else
                if (fnSv=="df+")
                {
                    if (fnCv=="?")
                    {
                        fnIntValueCark=Random.Range(0,2);
                        fnIntValue=fnIntValueCark;
                    }
                    else
                    fnIntValue=int.Parse(fnCv);
                    if (fnIntValue==0)
                    {
                        fnUseResult=LanguageData[59]+"( ;o;)";
                        FC_SeSoundPlay(16,0.7f);
                    }
                    else
                    {
                        FC_SeSoundPlay(31,0.7f);
                        PlayerDefense=PlayerDefense+fnIntValue;
                        FC_PlayerStatusMax();
                        fnUseResult=LanguageData[61]+" ["+fnIntValue.ToString()+"p] "+LanguageData[56];
                    }
                }
                else
                if (fnSv=="sp+")
                {
                    FC_SeSoundPlay(31,0.7f);
                    // Speed is the only float stat. float.Parse uses the current culture, and the
                    // message echoes the raw text fnCv rather than the parsed value.
                    fnFloatValue=float.Parse(fnCv);
                    PlayerSpeed=PlayerSpeed+fnFloatValue;
                    FC_PlayerStatusMax();
                    fnUseResult=LanguageData[62]+" ["+fnCv+"p] "+LanguageData[56];
                }
                fnKind=int.Parse(ADstorageItemList(fnStorageNo, 4));
                // One unit is consumed whatever the prefix. The reduced count is written as text
                // to column 7 of item row fnStatus (the storage entry's column 0), and
                // FC_StorageItemSortOut is called only after that write.
                fnVolume--;
                fnStrQuantity=string.Empty+fnVolume;
                ADItemListDataAdd(fnStatus, 7, fnStrQuantity);
                FC_StorageItemSortOut();
            }
        }
        else
        if (fnType==5)
        {
            FC_SeSoundPlay(16,0.7f);
            fnStatus=int.Parse(ADstorageItemList(fnStorageNo, 0));
            // Item numbers 56, 57 and 58 get LanguageData[63] instead of [64]; these are the same
            // numbers that the "purchase" line-up fixes in sale slots 1 to 3.
            if (fnStatus==56 || fnStatus==57 || fnStatus==58)
                fnUseResult=LanguageData[63];
            else
            fnUseResult=LanguageData[64];
        }
        else
        {
            FC_SeSoundPlay(16,0.7f);
            fnUseResult=LanguageData[64];
		}
        return fnUseResult;
	}
	////////////////////////////////////////////////////////// FC_Src[dfp]
	///  
	///  FC_Diverward[dfp]
	///   <Interest goods line-up>
	///              
    public virtual void FC_SophieSaleItemList(string command) {
        // Dispatches on command: "new" blanks the seven sale slots, "purchase" rolls a fresh
        // line-up, "load" writes it into the seven UI rows, and "buy" turns the selected slot
        // index into an item number. Each slot string holds a three-digit item number followed by
        // a six-digit price read with Substring(3,6). Index 0 of the local arrays is never used.
        int I;
        string wfcItemID;
        string wfcBuyB;
        string wfcStrQuantity;
        int[] SslSPno=new int[8];
		string[] SslSPkey=new string[8];
		string[] SslSPname=new string[8];
		int[] SslSPbuyB=new int[8];
        if (command=="new")
        {
            for (I=1;I<=7;I++)
            {
                SophieSaleItemList[I]="0000000000";//No(3)QP(6)
            }
        }
        else
        if (command=="load")
        {
            for (I=1;I<=7;I++)
            {
                // "load" needs every slot string to be at least nine characters long, which the
                // "new" and "purchase" branches ensure when they write them.
                SslSPno[I]=int.Parse(SophieSaleItemList[I].Substring(0,3));
                SslSPkey[I]=ADItemListData(SslSPno[I],1);
                SslSPname[I]=ADItemListData(SslSPno[I],2);
                SslSPbuyB[I]=int.Parse(SophieSaleItemList[I].Substring(3,6));
                // Each row's text is the type code from FC_GetItemTypeCode, a dot and the item's
                // column 1 text; the price is formatted by FC_StringValueComma with " Qt"
                // appended.
                wfcBuyB=FC_GetItemTypeCode(SslSPname[I],SslSPno[I]);
                textSophieBuyListName[I].text=wfcBuyB+"."+SslSPkey[I];
                textSophieBuyListQtPieces[I].text=string.Empty+FC_StringValueComma(SslSPbuyB[I])+" Qt";
            }
        }
        else
        if (command=="buy")
        {
            // On entry, SophieSelectBuyNo must index SophieSaleItemList as a slot number. It is
            // overwritten with that slot's item number, so a second "buy" without resetting it
            // would treat the item number as a slot index.
            int wsiBuyGdsPno=int.Parse(SophieSaleItemList[SophieSelectBuyNo].Substring(0,3));
            SophieSelectBuyNo=wsiBuyGdsPno;
        }
        else
        if (command=="purchase")
        {
            // Slots 1 to 3 always hold the same three items at fixed prices. Slots 4 to 7 are
            // rolled from separate item-number bands, and each is priced at three times the item's
            // column 4 value.
            for (I=1;I<=7;I++)
            {
                SophieSaleItemList[I]="0000000000";
            }
            SophieSaleItemList[1]="056000150";
            SophieSaleItemList[2]="057000600";
            SophieSaleItemList[3]="058002400";
            //////////////////////////////////////////////////////////////////////////////////////
            int fnDiceNo=Random.Range(59,93);
            I=4;
            SslSPno[I]=fnDiceNo;
            SslSPkey[I]=ADItemListData(SslSPno[I],1);
            // Price example: a column 4 value of 50 gives 150, padded to "000150"; with item 61
            // the slot becomes "061000150". The padding must yield exactly three and six
            // characters for "load" to read the slot back, so prices need to stay below one
            // million.
            SslSPbuyB[I]=(int.Parse(ADItemListData(SslSPno[I],4)))*3;
            wfcItemID=FC_StringValueZero(SslSPno[I],3);
            wfcStrQuantity=FC_StringValueZero(SslSPbuyB[I],6);
            SophieSaleItemList[I]=wfcItemID+wfcStrQuantity;			
            //////////////////////////////////////////////////////////////////////////////////////
            fnDiceNo=Random.Range(7,18);
            I=5;
            SslSPno[I]=fnDiceNo;
            SslSPkey[I]=ADItemListData(SslSPno[I],1);
            SslSPbuyB[I]=(int.Parse(ADItemListData(SslSPno[I],4)))*3;
            wfcItemID=FC_StringValueZero(SslSPno[I],3);
            wfcStrQuantity=FC_StringValueZero(SslSPbuyB[I],6);
            SophieSaleItemList[I]=wfcItemID+wfcStrQuantity;			
            //////////////////////////////////////////////////////////////////////////////////////
            int fnDice=Random.Range(1,3);
            I=6;
            if (fnDice==1)
            fnDiceNo=Random.Range(23,31);
            else
            fnDiceNo=Random.Range(36,41);
            SslSPno[I]=fnDiceNo;
            SslSPkey[I]=ADItemListData(SslSPno[I],1);
            SslSPbuyB[I]=(int.Parse(ADItemListData(SslSPno[I],4)))*3;
            wfcItemID=FC_StringValueZero(SslSPno[I],3);
            wfcStrQuantity=FC_StringValueZero(SslSPbuyB[I],6);
            SophieSaleItemList[I]=wfcItemID+wfcStrQuantity;			
            //////////////////////////////////////////////////////////////////////////////////////
            fnDiceNo=Random.Range(44,56);
            I=7;
            SslSPno[I]=fnDiceNo;
            SslSPkey[I]=ADItemListData(SslSPno[I],1);
            SslSPbuyB[I]=(int.Parse(ADItemListData(SslSPno[I],4)))*3;
            wfcItemID=FC_StringValueZero(SslSPno[I],3);
            wfcStrQuantity=FC_StringValueZero(SslSPbuyB[I],6);
            SophieSaleItemList[I]=wfcItemID+wfcStrQuantity;
        }
    }
	////////////////////////////////////////////////////////// FC_Src[dfp]
	///  
	///  FC_Diverward[dfp]
	///   <Sold goods line-up>
	///              
    public virtual void FC_SophieSoldGoodsList(string command)
    {
        // Manages the 21 sold-goods slots, each a three-digit item number plus a three-digit
        // quantity. "salling" moves randomly chosen items from stock into these slots, "load"
        // totals them and fills seven UI rows for the current page, "new" clears them, and
        // "deverop test" seeds nine entries of quantity one.
        int I;
        string wfcQP;
        int wfxi;
        int[] SslSGPno=new int[22];
        string[] SslSGPkey=new string[22];
		string[] SslSGPname=new string[22];
		int[] SslSGPQP=new int[22];
        int[] SslSGPbuyB=new int[22];
        if (command=="new")
        {
            for (I=1;I<=21;I++)
            {
                SophieSoldGoodsList[I]="000000";//No(3)Q(3)
            }
        }
        else
        if (command=="deverop test")
        {
            SophieSoldGoodsList[1]="063001";
            SophieSoldGoodsList[2]="064001";
            SophieSoldGoodsList[3]="065001";
            SophieSoldGoodsList[4]="066001";
            SophieSoldGoodsList[5]="067001";
            SophieSoldGoodsList[6]="068001";
            SophieSoldGoodsList[7]="069001";
            SophieSoldGoodsList[8]="070001";
            SophieSoldGoodsList[9]="071001";
        }
        else
        if (command=="load")
        {
            // Totals are rebuilt from scratch on each load. SophieSoldGoodsMax counts the
            // non-empty slots, and SophieSoldGoodsTotalQutie sums column 4 times quantity; two of
            // an item with a column 4 value of 40 add 80.
            SophieSoldGoodsMax=0;
            SophieSoldGoodsTotalQutie=0;
            for (I=1;I<=21;I++)
            {
                SslSGPno[I]=int.Parse(SophieSoldGoodsList[I].Substring(0,3));
                if (SslSGPno[I]!=0)
                {
                    SslSGPkey[I]=ADItemListData(SslSGPno[I],1);
                    SslSGPname[I]=ADItemListData(SslSGPno[I],2);
                    SslSGPQP[I]=int.Parse(SophieSoldGoodsList[I].Substring(3,3));
                    SslSGPbuyB[I]=int.Parse(ADItemListData(SslSGPno[I],4));
                    SslSGPbuyB[I]=SslSGPbuyB[I]*SslSGPQP[I];
                    SophieSoldGoodsMax=SophieSoldGoodsMax+1;
                    SophieSoldGoodsTotalQutie=SophieSoldGoodsTotalQutie+SslSGPbuyB[I];
                }
            }
            for (I=1;I<=7;I++)
            {
                // SophieSoldGoodsPage is the last slot shown on the page: 7 shows slots 1 to 7, 14
                // shows 8 to 14, and 21 shows 15 to 21. Values outside 6 to 21 index past the
                // 22-element arrays and throw.
                wfxi=SophieSoldGoodsPage-7+I;
                // Slots with item number 0 are shown as blank rows, and so are any slots the
                // totals loop above skipped.
                if (SslSGPno[wfxi]!=0)
                {
                    wfcQP=FC_GetItemTypeCode(SslSGPname[wfxi],SslSGPno[wfxi]);
                    textSophieBuyListName[I].text=wfcQP+"."+SslSGPkey[wfxi];
                    textSophieBuyListQtPieces[I].text="x "+SslSGPQP[wfxi];
                }
                else
                {
                    textSophieBuyListName[I].text=string.Empty;
                    textSophieBuyListQtPieces[I].text=string.Empty;
                }
            }
        }
        else
        if (command=="salling")
        {
            // Each eligible item number from 1 to 100 gets its own sale roll per call.
            int fnDiceNo;
            int fnCheckDice;
            int fnJudgeA;
            int[] wksiSoldRate=new int[101];
            int[] wksiSoldUnit=new int[101];
            int[] wksiSUnitNew=new int[101];
            string wcfsw;
            for (I=1; I<=100;I++)
            {
                fnCheckDice=0;
                // Items 1 to 6 and 44 to 58 are never sold here.
                if (I >= 1 && I <= 6)
                fnJudgeA = 1;
                else
                if (I >= 44 && I <= 58)
                fnJudgeA = 1;
                else
                fnJudgeA = 0;
                if (fnJudgeA==0)
                {
                    wksiSoldRate[I]=int.Parse(ADItemListData(I,5));
                    wksiSoldUnit[I]=int.Parse(ADItemListData(I,7));
                    // Only items with more than one in stock (column 7) and a positive column 5
                    // rate can sell, so stock never falls below one this way: a count of 2 sells
                    // down to 1 and then stops.
                    if (wksiSoldUnit[I]>1)
                    if (wksiSoldRate[I]>0)
                    {
                        // This is a per-mille chance. A roll from 1 to 1000 that is at or under
                        // column 5 plus SophieSoldRate sells one unit; a rate of 30 with
                        // SophieSoldRate 20 gives 50 in 1000, or 5%.
                        fnDiceNo=Random.Range(1,1001); 
                        if (fnDiceNo<=wksiSoldRate[I]+SophieSoldRate)
                        {
                            // The first pass looks for a slot that already holds this item with
                            // fewer than 99. It adds one there, and setting wfxi to 21 ends the
                            // loop after that pass. Istr and Jstr are class fields and are
                            // overwritten here.
                            for (wfxi=1;wfxi<=21;wfxi++)
                            {
                                SslSGPno[wfxi]=int.Parse(SophieSoldGoodsList[wfxi].Substring(0,3));
                                SslSGPQP[wfxi]=int.Parse(SophieSoldGoodsList[wfxi].Substring(3,3));
                                if (SslSGPno[wfxi]==I)
                                if (SslSGPQP[wfxi]<99)
                                {
                                    SslSGPQP[wfxi]=SslSGPQP[wfxi]+1;
                                    Istr=SophieSoldGoodsList[wfxi].Substring(0,3);
                                    Jstr=FC_StringValueZero(SslSGPQP[wfxi],3);
                                    SophieSoldGoodsList[wfxi]=Istr+Jstr;
                                    wksiSoldUnit[I]=wksiSoldUnit[I]-1;
                                    wcfsw=string.Empty+wksiSoldUnit[I];
                                    ADItemListDataAdd(I,7,wcfsw);
                                    fnJudgeA=1;
                                    wfxi=21;
                                }
                            }
                            // When no slot took the item, the first pass ran over all 21 slots, so
                            // SslSGPQP is fully refreshed and a quantity of 0 marks a free slot;
                            // the item goes there with quantity "001". A slot holding this item at
                            // 99 also leads here and starts a second slot. If all 21 slots are in
                            // use, nothing is sold and stock is unchanged.
                            if (fnJudgeA==0)
                            {
                                for (wfxi=1;wfxi<=21;wfxi++)
                                if (SslSGPQP[wfxi]==0)
                                {
                                    Istr=FC_StringValueZero(I,3);
                                    Jstr="001";
                                    SophieSoldGoodsList[wfxi]=Istr+Jstr;
                                    wksiSoldUnit[I]=wksiSoldUnit[I]-1;
                                    wcfsw=string.Empty+wksiSoldUnit[I];
                                    ADItemListDataAdd(I,7,wcfsw);
                                    fnJudgeA=1;
                                    wfxi=21;
                                }
                            }										
                        }
                    }
                }					
            }
        }				
    }
	////////////////////////////////////////////////////////// FC_Src[dfp]
	///  
	///  FC_Diverward[dfp]
	///   <小宝箱Open command menu>
	///              
    public virtual void FC_ChestOpenMenuColor()
	{
		// Tints the three chest-open buttons, pairing item row 1 with row 4, row 2 with row 5, and
		// row 3 with row 6. A button is coloured and labelled from column 1 of the second row only
		// when both rows' column 7 counts are above zero; otherwise it is greyed and shows
		// LanguageData[65]. All tints use alpha 170.
		int fnStatus;
		int fnVolume;
        fnStatus=int.Parse(ADItemListData(1,7));
        fnVolume=int.Parse(ADItemListData(4,7));
        if (fnStatus>0 && fnVolume>0)
        {
            TresureOpenMenuBtnCopper.color=new Color32(79,255,87,170);
            textTresureOpenMenuCopper.text=ADItemListData(4,1);
        }
        else
        {
            TresureOpenMenuBtnCopper.color=new Color32(90,90,90,170);
            textTresureOpenMenuCopper.text="☥♔."+LanguageData[65];
        }
        fnStatus=int.Parse(ADItemListData(2,7));
        fnVolume=int.Parse(ADItemListData(5,7));
        if (fnStatus>0 && fnVolume>0)
        {
            TresureOpenMenuBtnSilver.color=new Color32(255,84,84,170);
            textTresureOpenMenuSilver.text=ADItemListData(5,1);
        }
        else
        {
            TresureOpenMenuBtnSilver.color=new Color32(90,90,90,170);
            textTresureOpenMenuSilver.text="☥♔."+LanguageData[65];
        }
        fnStatus=int.Parse(ADItemListData(3,7));
        fnVolume=int.Parse(ADItemListData(6,7));
        if (fnStatus>0 && fnVolume>0)
        {
            TresureOpenMenuBtnGolden.color=new Color32(47,57,255,170);
            textTresureOpenMenuGolden.text=ADItemListData(6,1);
        }
        else
        {
            TresureOpenMenuBtnGolden.color=new Color32(90,90,90,170);
            textTresureOpenMenuGolden.text="☥♔."+LanguageData[65];
		}
	}
	////////////////////////////////////////////////////////// FC_Src[dfp]
	///  
	///  FC_Diverward[dfp]
	///   <Waiting Counter>
	///              
	public virtual void LoadWaitingCounter()
    {
		// fnWi is a class field used as the loop index. Each of LWC[0] to LWC[2] advances by one
		// per call only once it is already positive, so a zero counter stays idle until it is set
		// elsewhere, and a running one counts calls until it is reset.
		for (fnWi=0; fnWi<3;fnWi++)
		if (LWC[fnWi]>0)
		LWC[fnWi]=LWC[fnWi]+1;
	}
	////////////////////////////////////////////////////////// FC_Src[dfp]
	///  
	///  FC_Diverward[dfp]
	///   <FPS Counter>
	/// 
    public virtual void FC_FPS(string fnFpsType)
    {
        // Maps a mode name to Application.targetFrameRate: DullSpeed gives 5, LowSpeed 20,
        // HighSpeed 60, and any other string, including null, gives 30.
        int fnFpsSpeed;
        if (fnFpsType=="DullSpeed")
        fnFpsSpeed=5;
        else
        if (fnFpsType=="LowSpeed")
        fnFpsSpeed=20;
        else
        if (fnFpsType=="HighSpeed")
        fnFpsSpeed=60;
        else
        fnFpsSpeed=30;
        Application.targetFrameRate=fnFpsSpeed;
    }
    public virtual void FC_FpsCounter()
    {
        // Sums Time.deltaTime on each call. Once a full second has built up, it shows the frame
        // count, keeps the overshoot by subtracting 1 rather than zeroing, and calls
        // FC_OneSecondIntervals. With a total of 1.02, the extra 0.02 carries into the next
        // second, so the tick does not drift.
        FPStime=FPStime+Time.deltaTime;
        FPScount=FPScount+1;
        if (!(FPStime<1))
        {
            DevelopmentFPS.text="FPS:"+FPScount;
            FPStime=FPStime-1;
            FPScount=0;
            ///////////////////////////////
            FC_OneSecondIntervals();
            ///////////////////////////////
        }
    }
    public virtual void FC_OneSecondIntervals()
	{
		// Gets the current time as a yyMMddHHmm long; the timestamps compared below use the same
		// format and are converted to minutes by FC_DateMinutes.
		SystemNowDate=System.DateTime.Now.ToString("yyMMddHHmm");
		SystemNowDateInt=long.Parse(SystemNowDate);
		// Measures the minutes between SystemBackDateInt and SystemLoginDateInt; a gap of an hour
		// or more sets SystemLoginBonus. This method only ever sets its three bonus flags to 1 and
		// never clears them.
		SystemTimeLag=FC_DateMinutes(SystemLoginDateInt,"yyMMddHHmm")-FC_DateMinutes(SystemBackDateInt,"yyMMddHHmm");
		if (SystemTimeLag>=60)
		{
			SystemLoginBonus=1;
			print ("60m Login Bonus OK");
		}
		// Measures the minutes since SystemLoginDateInt; the same value is shown in
		// DevelopmentTIME with the current seconds appended.
		SystemTimeLag=FC_DateMinutes(SystemNowDateInt,"yyMMddHHmm")-FC_DateMinutes(SystemLoginDateInt,"yyMMddHHmm");
		if (SystemTimeLag>=30)
		{
			SystemPlayTimeBonus=1;
			print ("30m PlayTimeBonus OK");
		}
		DevelopmentTIME.text="login time:"+SystemTimeLag+":"+System.DateTime.Now.ToString("ss");
		// Measures the minutes since SystemSophieTalkDateInt; 20 or more sets SystemSophieBonus.
		SystemTimeLag=FC_DateMinutes(SystemNowDateInt,"yyMMddHHmm")-FC_DateMinutes(SystemSophieTalkDateInt,"yyMMddHHmm");
		if (SystemTimeLag>=20)
		{
			SystemSophieBonus=1;
			print ("20m SophieTalkBonus OK");
		}
		string fLNnumber=null;
		// "mmss" equals "0000" or "3000" only during the first second of each hour and half hour.
		// A per-second call therefore rerolls SystemSophieCondition to a value from 1 to 5 (the
		// upper bound 6 is excluded) about twice an hour.
		fLNnumber=System.DateTime.Now.ToString("mmss");
		if (fLNnumber=="0000" || fLNnumber=="3000")
		{
			SystemSophieCondition=Random.Range(1,6);//1~5!!
			FC_SophieConditionSet(SystemSophieCondition);
			print ("30m Sophie ConditionChange");
		}
	}
	public virtual long FC_DateMinutes(long fnDate,string fnFormat)// 日付の数字(yyMMddHHmm,yyMMdd)を分に直す。読めない日付(0000000000)は最も古い日付
	{
		// TryParseExact with a null provider uses the current culture. If parsing fails, fnTime
		// keeps its default, which equals DateTime.MinValue, so the result is 0. Otherwise the
		// minutes since year one are truncated to a long: two yyMMddHHmm values an hour apart
		// differ by 60, and two yyMMdd values a day apart differ by 1440.
		System.DateTime fnTime;
		System.DateTime.TryParseExact(""+fnDate,fnFormat,null,System.Globalization.DateTimeStyles.None,out fnTime);
		return (long)(fnTime-System.DateTime.MinValue).TotalMinutes;
	}
	////////////////////////////////////////////////////////// FC_Src[dfp]
	///  
	///  FC_Diverward[dfp]
	///   <Login Day Count Reset Check>
	/// 
	public virtual void FC_LoginDaysCheck()
	{
		// Tracks a consecutive-login streak. SystemDays is the day count, SystemDaysLoginData[n]
		// holds the yyMMdd date of day n (indices 0 to 100 are used), and SystemDaysBounusFlug
		// tells which day's bonus is due, with 0 meaning none.
		int fnDaysDateInt;
		int	fnCalcDays;
		int fnAi;
		SystemDaysDate=System.DateTime.Now.ToString("yyMMdd");
		SystemDaysDateInt=int.Parse(SystemDaysDate);
		if (SystemDays==0)// 初めての起動の場合は、SystemDaysが0の状態でスタートになるので、ここに入る。
		{
			for (fnAi=1;fnAi <= 100;fnAi++)
			{
				SystemDaysLoginData[fnAi]="000000";
			}
			// On the first run, slot 0 gets today's date, so the gap below is 0, and the
			// SystemDays == 0 test alone moves the streak to day 1.
			SystemDaysLoginData[0]=SystemDaysDate;
			FC_SystemLoginData("save");
			print ("LOG "+SystemDays+"day 1st Login!!SD["+SystemDaysDate+"]");
		}
		/////////////////////////////////////////////Login日付チェック
		fnDaysDateInt=int.Parse(SystemDaysLoginData[SystemDays]);
		// Computes the whole-day gap between today and the stored date of the current streak day,
		// using integer division by 1440 minutes. An unreadable stored date converts to 0 minutes,
		// which gives a large gap and resets the streak.
		fnCalcDays=(int)((FC_DateMinutes(SystemDaysDateInt,"yyMMdd")-FC_DateMinutes(fnDaysDateInt,"yyMMdd"))/1440);
		// A login on the next day extends the streak and sets the bonus flag to the new day. A gap
		// over one day restarts the streak at 1 and clears the history, and a same-day login gives
		// flag 0. A negative gap matches no branch and leaves SystemDays and the flag unchanged.
		if (fnCalcDays == 1 || SystemDays == 0)
		{
			SystemDays=SystemDays+1;
			SystemDaysBounusFlug=SystemDays;
			SystemDaysLoginData[SystemDays]=SystemDaysDate;
			FC_SystemLoginData("save");
			print ("LOG "+SystemDays+"every day Login!!SD["+SystemDaysDate+"]");
		}
		else if (fnCalcDays > 1 && SystemDays != 100)
		{
			SystemDays = 1;
			SystemDaysBounusFlug=SystemDays;
			for (fnAi=1;fnAi <= 100;fnAi++)
			{
				SystemDaysLoginData[fnAi]="000000";
			}
			SystemDaysLoginData[SystemDays]=SystemDaysDate;
			FC_SystemLoginData("save");
			print ("LOG "+SystemDays+"day Reset Login!!SD["+SystemDaysDate+"]");
		}
		else if (fnCalcDays == 0)
		{
			print ("LOG "+SystemDays+"day today 2ndUp Login");
			SystemDaysBounusFlug=0;
		}
		// Reaching day 100 awards flag 100 and immediately restarts the streak at day 1 with
		// today's date, so SystemDays ends below 100. For example, a login the day after day 99
		// gives 100 here and then 1.
		if (SystemDays >= 100)
		{
			for (fnAi=1;fnAi <= 100;fnAi++)
			{
				SystemDaysLoginData[fnAi]="000000";
			}
			SystemDaysBounusFlug=100;
			print ("LOG Last"+SystemDays+"day Congraturation Reset Login!!SD["+SystemDaysDate+"]");
			SystemDays = 1;
			SystemDaysLoginData[SystemDays]=SystemDaysDate;
			FC_SystemLoginData("save");
		}
	}
	////////////////////////////////////////////////////////// FC_Src[dfp]
	///  
	///  FC_Diverward[dfp]
	///   <FloorTime set,hide,Update>
	/// 
    public virtual void FC_FloorTime(string command)
    {
        // Drives a floor's countdown. "set" starts it from FloorTimeLimit and hides the three
        // monsters at y -300, "hide" clears the panel, and "update", called repeatedly, ticks the
        // timer and potion healing and runs the scripted monster rises once FloorTime goes
        // negative.
        int I;
        int wfi;
        float wFs1;
        if (command=="set")
        {
            FloorTimePanel.enabled = true;
            FloorCount=0;
            FloorTime=FloorTimeLimit;
            textFloorTime.text=LanguageData[81]+" "+FloorTime;
            FloorTimePanel.color=new Color32(0,188,142,255);
            for (I=1;I<=3;I++)
            {
                MonsterHp[I]=0;
                // Monsters 1 to 3 start far below the floor with 0 HP; the update branch brings
                // each one up later.
                wFs1=-300;
                Vector3 pos1=MonsterPos[I].transform.position;
			    pos1.y=wFs1;
			    MonsterPos[I].transform.position=pos1;
                FC_MonsterPositionSync(I);
            }
        }
		else if (command=="hide")
		{
			FloorTimePanel.enabled = false;
			textFloorTime.text=string.Empty;
		}
        else if (command=="update")
        {
            // Only LowSpeed mode counts down. FloorCount goes from 0 to 20, and the tick fires on
            // the call where it is 20, so there is one tick per 21 calls. At the 20 frames per
            // second that FC_FPS sets for LowSpeed, with one call per frame, that is about one
            // second.
            if (FPSmode=="LowSpeed")
            {
                if (FloorCount>=20)
                { 
					// The text is set before the decrement, so it shows the value from the
					// previous tick.
					textFloorTime.text=LanguageData[81]+" "+FloorTime;
					FloorTime=FloorTime-1;
					FloorCount=0;
					for (I=1;I<=MonsterFloorMax;I++)
					if (MonsterRespornTime[I]>1)
					MonsterRespornTime[I]=MonsterRespornTime[I]-1;
					// Plays sound 1 on each tick while FloorTime is between -91 and -100.
					if (FloorTime < -90 && FloorTime > -101)
					FC_SeSoundPlay(1,0.6f);
                    // While a potion is active, each tick heals PotionUseHealingMax and uses up
                    // one unit of PotionUsingTimer. When the timer is at zero or below, the potion
                    // ends and the gauge returns to plain blue.
                    if (PotionUseNo>0)
                    {
                        if (PotionUsingTimer<=0)
                        {
                            PotionUseNo=0;
                            PotionUsingTimer=0;
                            HpGaugeImage.color=new Color32(0,0,255,255);
                        }
                        else
                        {
                            PotionUsingTimer=PotionUsingTimer-1;
                            PlayerHp=PlayerHp+PotionUseHealingMax;
                            FC_PlayerStatusMax();
                            FC_HpGauge("update");
                        }
                    }
				}
				else
				FloorCount=FloorCount+1;
                // The gauge shows the lighter blue for the first six calls of each tick cycle
                // (FloorCount 0 to 5), which makes it blink once per tick while a potion is
                // working.
                if (PotionUseNo>0)
                {
                        if (FloorCount<=5)
                        HpGaugeImage.color=new Color32(0,190,255,255);
                        else
                        HpGaugeImage.color=new Color32(0,0,255,255);
                }
            }
            // The checks from here on run on every update call, not only on ticks. In LowSpeed
            // mode FloorCount is 0 only on the call that made FloorTime -1, so the music switch
            // and the message fire once.
            if (FloorTime == -1 && FloorCount==0)
            {
                FC_BgMusicSwichFadePlay(6,0.6f,0.2f);
                FloorTimePanel.color=new Color32(188,175,0,255);
                FC_SetDQText(0.03f,0,0.25f, 2);
                FC_DQText2(1,LanguageData[66],6f);
            }
            else
			if (FloorTime <= -20 && FloorTime > -25)
			{
				wFs1=3;
				Vector3 pos2=MonsterPos[1].transform.position;
				pos2.y=pos2.y+wFs1;
				MonsterPos[1].transform.position=pos2;
				FC_MonsterPositionSync(1);
			}
			else
			if (FloorTime == -25)
			{
				// Only monster 1's arrival turns the panel red; all three arrivals restore full
				// HP.
				FloorTimePanel.color=new Color32(188,0,12,255);
				wFs1=0;
				Vector3 pos3=MonsterPos[1].transform.position;
				pos3.y=wFs1;
				MonsterPos[1].transform.position=pos3;
				FC_MonsterPositionSync(1);
				MonsterHp[1]=MonsterHpMax[1];
			}
			else
			if (FloorTime <= -40 && FloorTime > -45)
			{
				wFs1=3;
				Vector3 pos4=MonsterPos[2].transform.position;
				pos4.y=pos4.y+wFs1;
				MonsterPos[2].transform.position=pos4;
				FC_MonsterPositionSync(2);
			}
			else
			if (FloorTime == -45)
			{
				wFs1=0;
				Vector3 pos5=MonsterPos[2].transform.position;
				pos5.y=wFs1;
				MonsterPos[2].transform.position=pos5;
				FC_MonsterPositionSync(2);
				MonsterHp[2]=MonsterHpMax[2];
			}
			else
			if (FloorTime <= -60 && FloorTime > -65)
			{
				wFs1=3;
				Vector3 pos6=MonsterPos[3].transform.position;
				pos6.y=pos6.y+wFs1;
				MonsterPos[3].transform.position=pos6;
				FC_MonsterPositionSync(3);
			}
			else
			if (FloorTime == -65)
			{
				wFs1=0;
				Vector3 pos7=MonsterPos[3].transform.position;
				pos7.y=wFs1;
				MonsterPos[3].transform.position=pos7;
				FC_MonsterPositionSync(3);
				MonsterHp[3]=MonsterHpMax[3];
			}
			else
			if (FloorTime <= -101)
			PlayerHp=0;
			////////////////////////////////
			for (I=1;I<=MonsterFloorMax;I++)
			if (MonsterRespornTime[I]==1)
			{
				// Casting to int truncates toward zero, so a y of -0.5 already counts as surfaced.
				wfi=(int)MonsterPos[I].transform.position.y;
				if (wfi<0)
				{
					wFs1=MonsterPos[I].transform.position.y+3;
					Vector3 reapin=MonsterPos[I].transform.position;
					reapin.y=wFs1;
					MonsterPos[I].transform.position=reapin;
					wFs1=MonsterPos[I].transform.eulerAngles.y-25;
					Vector3 dreapin=MonsterPos[I].transform.eulerAngles;
					dreapin.y=wFs1;
					MonsterPos[I].transform.eulerAngles=dreapin;
					FC_MonsterPositionSync(I);
				}
				else
				{
					MonsterRespornTime[I]=0;
					wFs1=0;
					Vector3 aa1=MonsterPos[I].transform.position;
					aa1.y=wFs1;
					MonsterPos[I].transform.position=aa1;
					wFs1=Random.Range(0,360);
					Vector3 aa2=MonsterPos[I].transform.eulerAngles;
					aa2.y=wFs1;
					MonsterPos[I].transform.eulerAngles=aa2;
					FC_MonsterPositionSync(I);
					MonsterHp[I]=MonsterHpMax[I];
				}
			}
        }
    }
}
