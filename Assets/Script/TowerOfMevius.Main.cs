/*
 * Performs the one-time start-up wiring for the TowerOfMevius object. Main first loads or creates
 * language data, then sets the frame rate and camera control. It then finds scene objects by
 * hierarchy path with GameObject.Find and caches their Image, Text, Transform, Animator,
 * NavMeshAgent, AudioSource and ParticleSystem components in fields of this partial class. Along
 * the way it moves panels to their starting local positions, switches off renderers and images,
 * and seeds player, monster, maze, storage and floor-list state with fixed starting values. These
 * fields stay null or at their defaults until Main assigns them, so other parts of the class can
 * only use them afterwards. Most lookups chain straight into GetComponent or a member access, so a
 * missing or inactive object at any such path throws and leaves every later field unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class TowerOfMevius : MonoBehaviour
{
	/// <summary>
	/// Main is not a name Unity calls by itself, so this runs only when something invokes it, and
	/// each call repeats the whole sequence in the same order.
	/// </summary>
	public void Main()
	{
		// Scratch vector reused throughout. localPosition and localScale return Vector3 structs,
		// so each edit is made on vec and the whole vector is written back; changing the
		// property's copy directly would be lost.
		Vector3 vec;
		// Unlike most lookups below, nothing is dereferenced here, so a missing UnityAdsObject
		// just leaves ADSobject null instead of throwing.
		ADSobject = GameObject.Find("UnityAdsObject");
		Application.targetFrameRate = 60;
		// Screen size is captured once, so later resolution or window changes are not reflected in
		// ScrSizeX and ScrSizeY.
		ScrSizeX = Screen.width;
		ScrSizeY = Screen.height;
		// Existing language data is loaded only when FC_DataExist reports exactly 1 for
		// "Language"; any other result takes the "new" path.
		if (FC_DataExist("Language") == 1) {FC_LanguageData("load");} else { FC_LanguageData("new");}
		// Runs after the load/new branch, so it receives whatever AppLanguage holds once that
		// branch finishes; the "save" call then follows whichever branch ran.
		FC_LoadLanguage(AppLanguage);
		FC_LanguageData("save");
		// Scene and loading state both start at 0.
		TOMSystemScene = 0;
		TOMSystemLoading = 0;
		// Camera control gets the camera, arrow and point object names first, then the target
		// path, then a (0, 25, 0) correction, in that order.
		FC_SetCameraConSys("Camera_A","CameraArrow","CameraPoint");
		FC_SetCameraConSysTarget("TowerMap/Players/PlayerLockPos");
		FC_SetCameraPointCorrect(0f,25f,0f);
		DevelopmentFPS = GameObject.Find("Canvas/DevelopmentFPS").GetComponent<Text>();
		FPSmode = "LowSpeed";
		DevelopmentTIME = GameObject.Find("Canvas/DevelopmentTime").GetComponent<Text>();
		// The raw numeric result of FC_DataExist for "firstlogin" is kept, not a bool, so later
		// checks must compare it as a number.
		SystemFirstLoginFlug = FC_DataExist("firstlogin");
		// Each audio channel under BGM_List is cast from the untyped GetComponent result; a
		// missing child throws before the cast is reached.
		FN_BgMusicSource = (AudioSource) GameObject.Find("BGM_List/BgMusicList").GetComponent(typeof(AudioSource));
		FN_NaMusicSource = (AudioSource) GameObject.Find("BGM_List/NaMusicList").GetComponent(typeof(AudioSource));
		FN_SeSoundSource = (AudioSource) GameObject.Find("BGM_List/SeSoundList").GetComponent(typeof(AudioSource));
		SeSoundLoopTime = 0;
		SeSoundLoopTimeA = 0;
		FN_SeVoiceSource = (AudioSource) GameObject.Find("BGM_List/SeVoiceList").GetComponent(typeof(AudioSource));
		// Every FNDQText counter, flag and timer starts at 0 and both strings empty, except
		// FNDQTextSEbyte, which starts at 1.
		FNDQTextShowNo = 0;
		FNDQTextBase = "";
		FNDQTextFlug = 0;
		FNDQTextCount = 0;
		FNDQTextOut = 0;
		FNDQTextShow = "";
		FNDQTextTimer = 0;
		FNDQTextSpeed = 0;
		FNDQTextSE = 0;
		FNDQTextVolume = 0;
		FNDQTextSEbyte = 1;
		FNDQTextSEbyteTimeLoop = 0;
		FNDQTextCloseTime= 0;
		// Load, bonus and affiliate panels start with their show flags at 0; only the title screen
		// below starts at 1.
		SBLP_LoadPanelShow = 0;
		// Istr is the current hierarchy prefix; each block reassigns it before its lookups and
		// builds child paths by appending "/Name" to it.
		Istr = "Canvas/ScreenBoard/LoadPanel";
		SBLP_LoadPanelImage = GameObject.Find(Istr).GetComponent<Image>();
		// The same path is found a second time to fetch its Transform, separately from the Image
		// lookup above.
		SBLP_LoadPanelTransform = (Transform) GameObject.Find(Istr).GetComponent(typeof(Transform));
		SBLP_PasteImage = GameObject.Find(Istr + "/PasteImage").GetComponent<Image>();
		SBLP_LoadText = GameObject.Find(Istr + "/textLoadingNow").GetComponent<Text>();
		SBBP_BonusPanelShow = 0;
		Istr = "Canvas/ScreenBoard/BonusPanel";
		SBBP_BonusPanelImage = GameObject.Find(Istr).GetComponent<Image>();
		SBBP_BonusPanelTransform = (Transform) GameObject.Find(Istr).GetComponent(typeof(Transform));
		SBBP_PasteBonusImage = GameObject.Find(Istr + "/PasteBonusImage").GetComponent<Image>();
		SBBP_BackTitleImage = GameObject.Find(Istr + "/BackTitleImage").GetComponent<Image>();
		SBBP_BonusTitleText = GameObject.Find(Istr + "/BackTitleImage/textBonusTitle").GetComponent<Text>();
		SBBP_BackPanelImage = GameObject.Find(Istr + "/BackPanelImage").GetComponent<Image>();
		SBBP_BonusItemText = GameObject.Find(Istr + "/BackPanelImage/textBonusItem").GetComponent<Text>();
		
		SBAP_AffiliatePanelShow = 0;
		Istr = "Canvas/ScreenBoard/AffiliatePanel";
		SBAP_AffiliatePanelImage = GameObject.Find(Istr).GetComponent<Image>();
		SBAP_AffiliatePanelTransform = (Transform) GameObject.Find(Istr).GetComponent(typeof(Transform));
		SBAP_GetBonusBtnTransform = (Transform) GameObject.Find(Istr + "/GetBonusBtn").GetComponent(typeof(Transform));
		SBAP_GetBonusBtnImage = GameObject.Find(Istr + "/GetBonusBtn").GetComponent<Image>();
		SBAP_GetBonusText = GameObject.Find(Istr + "/GetBonusBtn/textGetBonus").GetComponent<Text>();
		SBAP_AffiliateBonusImage = GameObject.Find(Istr + "/GetBonusBtn/ImageBonus").GetComponent<Image>();
		SBAP_GotoReturnBtnTransform = (Transform) GameObject.Find(Istr + "/GotoReturnBtn").GetComponent(typeof(Transform));
		SBAP_GotoReturnBtnImage = GameObject.Find(Istr + "/GotoReturnBtn").GetComponent<Image>();
		SBAP_GotoReturnText = GameObject.Find(Istr + "/GotoReturnBtn/textGotoReturn").GetComponent<Text>();
		
		// Title screen starts flagged as shown, with its logo, presenter and version texts and
		// three buttons with their labels cached.
		SBTS_TitleScreenShow = 1;
		Istr = "Canvas/ScreenBoard/TitleScreen";
		SBTS_TitleScreenImage = GameObject.Find(Istr).GetComponent<Image>();
		SBTS_TitleScreenTransform = (Transform) GameObject.Find(Istr).GetComponent(typeof(Transform));
		SBTS_textTomLogo = GameObject.Find(Istr + "/textTomLogo").GetComponent<Text>();
		SBTS_textPresented =  GameObject.Find(Istr + "/textPresented").GetComponent<Text>();
		SBTS_textVersion =  GameObject.Find(Istr + "/textVersion").GetComponent<Text>();
		SBTS_TitleScreenStartBtn = GameObject.Find(Istr + "/StartButton").GetComponent<Image>();
		SBTS_TitleScreenEraseBtn = GameObject.Find(Istr + "/EraseButton").GetComponent<Image>();
		SBTS_TitleScreenQuitBtn = GameObject.Find(Istr + "/QuitButton").GetComponent<Image>();
		SBTS_TitleScreenStartText = GameObject.Find(Istr + "/StartButton/textButton").GetComponent<Text>();
		SBTS_TitleScreenEraseText = GameObject.Find(Istr + "/EraseButton/textButton").GetComponent<Text>();
		SBTS_TitleScreenQuitText = GameObject.Find(Istr + "/QuitButton/textButton").GetComponent<Text>();
		
//Canvasゲームボード
		TowerMapCanvasTransform = (Transform)GameObject.Find("Canvas/TowerMap").GetComponent(typeof(Transform));
		// Only y changes, so the tower map canvas starts at local y = -500 while x and z keep
		// their scene values.
		vec = TowerMapCanvasTransform.localPosition; vec.y = -500; TowerMapCanvasTransform.localPosition = vec;
		Istr = "Canvas/SophieShop";
		SophieShopTransform = (Transform)GameObject.Find(Istr).GetComponent(typeof(Transform));
		StorageListTransform = (Transform)GameObject.Find(Istr + "/StorageList").GetComponent(typeof(Transform));
		// StorageList starts at local x = 700 and SophieTalkMenu at local y = 500.
		vec = StorageListTransform.localPosition; vec.x = 700; StorageListTransform.localPosition = vec;
		SophieTalkMenuTransform = (Transform)GameObject.Find(Istr + "/SophieTalkMenu").GetComponent(typeof(Transform));
		vec = SophieTalkMenuTransform.localPosition; vec.y = 500; SophieTalkMenuTransform.localPosition = vec;
		Istr = "Canvas/SophieShop/PlayerStatusPanel";
		PlayerStatusPanelTransform = (Transform)GameObject.Find(Istr).GetComponent(typeof(Transform));
		// The status panel is moved in two separate read-modify-write steps, ending at local x =
		// 72, y = 500.
		vec = PlayerStatusPanelTransform.localPosition; vec.x = 72; PlayerStatusPanelTransform.localPosition = vec;
		vec = PlayerStatusPanelTransform.localPosition; vec.y = 500; PlayerStatusPanelTransform.localPosition = vec;
		PlayerStatusChrImage = GameObject.Find(Istr + "/PlayerImage").GetComponent<Image>();
		PlayerStatusChrOutlineImage = GameObject.Find(Istr + "/PlayerImageOutline").GetComponent<Image>();
		// Both player portrait images start disabled.
		PlayerStatusChrImage.enabled = false;
		PlayerStatusChrOutlineImage.enabled = false;
		
		// Istr stays on this BuyList path through the page-info lookup and both loops below, so
		// all those paths are BuyList children.
		Istr = "Canvas/SophieShop/SophieTalkMenu/BuyList";
		SophieTalkBuyListTransform = (Transform)GameObject.Find(Istr).GetComponent(typeof(Transform));
		vec = SophieTalkBuyListTransform.localPosition; vec.y = 500; SophieTalkBuyListTransform.localPosition = vec;
		SophieMenuBuyDecideBoxTransform = (Transform)GameObject.Find(Istr + "/MenuBuyDecideBox").GetComponent(typeof(Transform));
		vec = SophieMenuBuyDecideBoxTransform.localPosition; vec.y = 500; SophieMenuBuyDecideBoxTransform.localPosition = vec;
		//販売リスト
		for(I=1;I<=7;I++){SophieSaleItemList[I] = "000000";}
		SophieSoldGoodsMax = 0;
		for(I=1;I<=21;I++){SophieSoldGoodsList[I] = "000000";}
		SophieSoldGoodsPageInfo = GameObject.Find(Istr + "/MenuCloseBuyList/textCloseBuyListBtn").GetComponent<Text>();
		// Nodes menuBuyNode1 to menuBuyNode7 each supply their textItemName and textItemQutie Text
		// into slots 1 to 7.
		for(I=1;I<=7;I++){
			Jstr = Istr + "/menuBuyNode" + I + "/textItemName";
			textSophieBuyListName[I] = GameObject.Find(Jstr).GetComponent<Text>();
			Jstr = Istr + "/menuBuyNode" + I + "/textItemQutie";
			textSophieBuyListQtPieces[I] = GameObject.Find(Jstr).GetComponent<Text>();
		}
		//ポットポジション
		for(I=1;I<=3;I++){
			Jstr = Istr + "/BuyPieces" + I + "x10";
			SophieMenuBuyPotPiecesTransForm[I] = (Transform) GameObject.Find(Jstr).GetComponent(typeof(Transform));
			vec = SophieMenuBuyPotPiecesTransForm[I].localPosition; vec.x = 700; SophieMenuBuyPotPiecesTransForm[I].localPosition = vec;
			SophieMenuBuyPotPiecesImage[I] = (Image) GameObject.Find(Jstr).GetComponent(typeof(Image));
			SophieMenuBuyPotPiecesImage[I].enabled = false;
			textSophieMenuBuyPotPieces[I] = GameObject.Find(Jstr + "/textBuyPieces").GetComponent<Text>();
			textSophieMenuBuyPotPieces[I].text = "";
		}
		Istr = "Canvas/SophieShop/TresureOpenMenu";
		TresureOpenMenuTransform = (Transform)GameObject.Find(Istr).GetComponent(typeof(Transform));
		// The treasure-open menu starts at local y = 500; its three chest buttons and labels are
		// cached without moving.
		vec = TresureOpenMenuTransform.localPosition; vec.y = 500; TresureOpenMenuTransform.localPosition = vec;
		//ボタンポジション
		TresureOpenMenuBtnCopper = GameObject.Find(Istr + "/btnCopperChest").GetComponent<Image>();
		TresureOpenMenuBtnSilver = GameObject.Find(Istr + "/btnSilverChest").GetComponent<Image>();
		TresureOpenMenuBtnGolden = GameObject.Find(Istr + "/btnGoldenChest").GetComponent<Image>();
		textTresureOpenMenuCopper = GameObject.Find(Istr + "/btnCopperChest/textCopperButton").GetComponent<Text>();
		textTresureOpenMenuSilver = GameObject.Find(Istr + "/btnSilverChest/textSilverButton").GetComponent<Text>();
		textTresureOpenMenuGolden = GameObject.Find(Istr + "/btnGoldenChest/textGoldenButton").GetComponent<Text>();
		
		FloorSelectCanvasTransform  = (Transform)GameObject.Find("Canvas/FloorSelect").GetComponent(typeof(Transform));
		// Floor selection canvas starts at local x = -700.
		vec = FloorSelectCanvasTransform.localPosition; vec.x = -700; FloorSelectCanvasTransform.localPosition = vec;
		
		// These four counters are decremented rather than assigned, so after Main each holds one
		// less than its value before the call.
		DamageScreenOn--;
		FreezeDamageScreenOn--;
		FireDamageScreenOn--;
		PoisonDamageScreenOn--;
		// All four damage overlays start with their Image disabled.
		DamageScreen = GameObject.Find("Canvas/DamageBoard/DamagePanel").GetComponent<Image>();
		DamageScreen.enabled = false;
		FreezeDamageScreen = GameObject.Find("Canvas/DamageBoard/FreezeDamagePanel").GetComponent<Image>();
		FreezeDamageScreen.enabled = false;
		FireDamageScreen = GameObject.Find("Canvas/DamageBoard/FireDamagePanel").GetComponent<Image>();
		FireDamageScreen.enabled = false;
		PoisonDamageScreen = GameObject.Find("Canvas/DamageBoard/PoisonDamagePanel").GetComponent<Image>();
		PoisonDamageScreen.enabled = false;
		//設定外部変数
		TowerDataListMax = 18;
		FloorCount = 0;//探索階数記録
		FloorTime = 0;//階クリア時間
		FloorTimeLimit = 15;//タイムリミット
		// The 8 by 8 chip size matches the maze loops below, which cover X and Y from 0 to 7.
		FloorChipDataSX = 8;//8
		FloorChipDataSY = 8;//8
		fnSelectRootMap = 1;//階のマップ選択
		fnMazeSize = "3x3";//階の大きさ
		// Cells on the outer ring get 99 and the rest 0: [0,3] and [7,7] become 99, [3,4] stays 0,
		// giving 28 border cells and 36 interior cells.
		for(Y=0;Y<8;Y++){
			for(X=0;X<8;X++){
				MazeBlockData[X,Y] = 0;
				if(Y==0||X==0||Y==7||X==7){MazeBlockData[X,Y]=99;}
			}
		}
		//ミニマップクラスをキャッシュ
		JS_Minimap = (FloorMinimap) GameObject.Find("Canvas/TowerMap/FloorMinimap").GetComponent("FloorMinimap");
		FloorCameraType = 0;
		FloorCameraAngle = 1.57f;
		RayFloorObj = GameObject.Find("TowerMap/RayFloor");
		RayMaskObj = GameObject.Find("Camera_A/ray-mask1");
		// Only x changes, placing the ray mask at local x = 186.
		vec = RayMaskObj.transform.localPosition; vec.x = 186; RayMaskObj.transform.localPosition = vec;
		PlayerCollisionOn = 0;
		ObjectPlayerCollisionOn = 0;
		// Goal doors, the door map chip and the floor key have their renderers switched off; the
		// ClearCamTarget objects and GoalDoorParticle are cached unchanged.
		GoalDoor1Pos = GameObject.Find ("TowerMap/CreateFloor/goal-door1");
		GoalDoor1Pos.renderer.enabled = false;
		GoalDoor2Pos = GameObject.Find ("TowerMap/CreateFloor/goal-door2");
		GoalDoor2Pos.renderer.enabled = false;
		GoalDoorMapChipPos = GameObject.Find ("TowerMap/CreateFloor/floorwalldoor");
		GoalDoorMapChipPos.renderer.enabled = false;
		GoalDoorParticle = (ParticleSystem) GameObject.Find ("TowerMap/CreateFloor/floorwalldoor/GoalDoorParticle").GetComponent(typeof(ParticleSystem));
		ClearCamTarget1 = GameObject.Find ("TowerMap/CreateFloor/goal-door1/ClearCamTarget");
		ClearCamTarget2 = GameObject.Find ("TowerMap/CreateFloor/goal-door2/ClearCamTarget");
		FloorKeyPos = GameObject.Find ("TowerMap/CreateFloor/floor-key");
		FloorKeyPos.renderer.enabled = false;
		FloorEndFlag = 0;
		// MonsterRegistMax bounds every monster loop below, so monster-indexed arrays need at
		// least 16 entries.
		MonsterRegistMax = 15;
		MonsterFloorMax = 15;//フロアモンスター登録数
		// Collision, object-collision and eye-sight flags for monster slots 1 to 15 all start at
		// 0.
		for(I=1;I<=MonsterRegistMax;I++) {MonsterCollisionOn[I] = 0 ;ObjectMonsterCollisionOn[I] = 0;MonsEyeSightCollisionOn[I] = 0;}
		// These Animator paths hard-code the character object names Noah and Lily; renaming those
		// objects breaks the lookups.
		AnimatorPlayer = (Animator) GameObject.Find("TowerMap/Players/Player/PlayerObj/Noah").GetComponent(typeof(Animator));
		PlayerPlayngAnimation = 0;
		PlayerAttackMotion = 0;
		AnimatorCompanion = (Animator) GameObject.Find("TowerMap/Companions/Companion/CompanionObj/Lily").GetComponent(typeof(Animator));
		CompanionPlayngAnimation = 0;
		CompanionAttackMotion = 0;
		for(I=1;I<=MonsterRegistMax;I++) {
			Istr = FC_StringValueZero(I,2);
			Jstr = "TowerMap/Monsters/Monster" + Istr + "/MonsterObj/Mons" + Istr;
			AnimatorMonster[I] = (Animator) GameObject.Find(Jstr).GetComponent(typeof(Animator));
			MonsterPlayngAnimation[I] = 0;
		}
		AnimatorSophie = (Animator) GameObject.Find("TowerMap/SophieShop/Sophie").GetComponent(typeof(Animator));
		SophiePlayngAnimation = 0;
		AnimatorSScompanion = (Animator) GameObject.Find("TowerMap/SophieShop/Companion").GetComponent(typeof(Animator));
		SScompanionPlayngAnimation = 0;
		//プレイヤーステータス
		PlayerName = "Noah";
		PlayerLv =1;
		PlayerQt = 500;
		PlayerExp = 0;
		// Computed from PlayerLv as it stands here: 1 * 10 = 10. PlayerHp below then starts equal
		// to PlayerHpMax at 500.
		PlayerExpMax = PlayerLv * 10;
		PlayerHpMax = 500 ;//プレイヤーヒットポイント
		PlayerHp = PlayerHpMax ;
		PlayerAttack = 20 ;//プレイヤー攻撃力
		PlayerDefense = 5 ;//プレイヤー防御力
		PlayerSpeed = 15.0f ;//プレイヤー移動スピード
		// Equipment slots and bonuses start at 0 and the speed-down multiplier at 1.0, so no
		// modifier applies at start.
		EqWeponNoR = 0;//装備武器R
		EqWeponNoL = 0;//装備武器L
		EqWeponNoB = 0;//装備武器B
		WeponAttack = 0; //プレイヤー武器攻撃力
		WeponDefense = 0 ;//プレイヤー武器防御力
		BootsSpeed = 0 ;//プレイヤー靴スピードアップ力
		PlayerSpeedDown = 1.0f;//プレイヤースピードダウン力
		PlayerAttackFlug = 0;//プレイヤー攻撃フラグ
		PlayerAttackTime = 0;//プレイヤー攻撃時間
		CompanionAttackTime = 0;//コンパニオン攻撃時間
		MonsterDataListMax = 12;//外部変数のモンスターNo範囲
		MonsterTowerKill = 0;//撃破モンスター記録
		// Starts at 0, unlike the other monster loops, so slot 0 also receives defaults: 100 HP at
		// full health, attack 15, defense 3, speed 10, exp 1, respawn limit 20, and a name such as
		// "monster3" for I = 3.
		for(I=0;I<=MonsterRegistMax;I++) {
			MonsterHpMax[I] = 100;
			MonsterHp[I] = MonsterHpMax[I];
			MonsterAttack[I] = 15;
			MonsterDefense[I] = 3;
			MonsterSpeed[I] = 10.0f;
			MonsterExp[I] = 1.0f;
			AttackMonsterNo[I] = 0;
			MonsterRespornTimeMax[I] = 20; //リスポーンタイム
			MonsterRespornTime[I] = 0; //リスポーンタイム
			MonsterName[I] = "monster" + I;
		}
		// Player and companion each get a position object, a NavMeshAgent on a navigator child, a
		// lock position and a shadow circle whose renderer starts off.
		PlayerPos = GameObject.Find("TowerMap/Players/Player/PlayerPos");
		PlayerNavigator = (NavMeshAgent) GameObject.Find("TowerMap/Players/Player/PlayerNavigator").GetComponent(typeof(NavMeshAgent));
		PlayerNavigatePos = GameObject.Find("TowerMap/Players/Player/PlayerNavigator");
		PlayerLockPos = GameObject.Find("TowerMap/Players/Player/PlayerLockPos");
		PlayerShadowCircle = GameObject.Find("TowerMap/Players/Player/PlayerLockPos/ShadowCircle");
		PlayerShadowCircle.renderer.enabled = false;
		PlayerObj = GameObject.Find("TowerMap/Players/Player/PlayerObj");
		// The companion starts with CompanionAccompanying set to 1.
		CompanionAccompanying = 1;
		CompanionPos = GameObject.Find("TowerMap/Companions/Companion/CompanionPos");
		CompanionNavigator = (NavMeshAgent) GameObject.Find("TowerMap/Companions/Companion/CompanionNavigator").GetComponent(typeof(NavMeshAgent));
		CompanionNavigatePos = GameObject.Find("TowerMap/Companions/Companion/CompanionNavigator");
		CompanionLockPos = GameObject.Find("TowerMap/Companions/Companion/CompanionLockPos");
		CompanionShadowCircle = GameObject.Find("TowerMap/Companions/Companion/CompanionLockPos/ShadowCircle");
		CompanionShadowCircle.renderer.enabled = false;
		CompanionObj = GameObject.Find("TowerMap/Companions/Companion/CompanionObj");
		for(I=1;I<=MonsterRegistMax;I++) {
			Istr = FC_StringValueZero(I,2);
			// Each monster slot caches its position, move angler, lock position, model and bullet
			// container; its shadow renderer starts off.
			MonsterPos[I] = GameObject.Find("TowerMap/Monsters/Monster" + Istr + "/MonsterPos");
			MonsMoveAngler[I] = GameObject.Find("TowerMap/Monsters/Monster" + Istr + "/MonsterLockPos/MoveAngler");
			MonsterLockPos[I] = GameObject.Find("TowerMap/Monsters/Monster" + Istr + "/MonsterLockPos");
			MonsterShadowCircle[I] = GameObject.Find("TowerMap/Monsters/Monster" + Istr + "/MonsterLockPos/ShadowCircle");
			MonsterShadowCircle[I].renderer.enabled = false;
			MonsterObj[I] = GameObject.Find("TowerMap/Monsters/Monster" + Istr + "/MonsterObj");
			MonsBullet[I] = GameObject.Find("TowerMap/Monsters/Monster" + Istr + "/MonsBullet" + Istr);
			// "bullet0" + J gives bullet01 to bullet04, so the naming holds only while J stays
			// single-digit; each bullet starts with collider and renderer disabled.
			for(J=1;J<=4;J++){//出現数分ループ
				MonsterbulletObj[I,J] = GameObject.Find("TowerMap/Monsters/Monster" + Istr + "/MonsBullet" + Istr + "/bullet0" + J);
				MonsterbulletObj[I,J].collider.enabled = false;
				MonsterbulletObj[I,J].renderer.enabled = false;
			}
			// Launch and cool-down state start at 0 for every monster slot.
			MonsBulletLaunch[I] = 0;
			MonsBulletCoolTime[I] = 0;
		}
		TowerTrapMax = 9;
		SophieShopPos = GameObject.Find("TowerMap/SophieShop/SophieShopPos");
		Sophie = GameObject.Find("TowerMap/SophieShop/Sophie");
		SophieModel = "01";
		SScompanion = GameObject.Find("TowerMap/SophieShop/Companion");
		SScompanionMotionTimer = 0;
		TowerPos = GameObject.Find("TowerMap/TowerOfMevius/TowerPos");
		TowerBackTransform = (Transform)GameObject.Find("TowerMap/TowerOfMevius/TowerBack").GetComponent(typeof(Transform));
		// Switches off the renderer on the GameObject that owns TowerBackTransform.
		TowerBackTransform.renderer.enabled = false;
		// Caches FloorParts0 to FloorParts7 at indices 0 to 7.
		for(I=0;I<=7;I++){
			Istr = "TowerMap/TowerOfMevius/TowerObject/FloorParts" + I;
			FloorPartsTransform[I] = (Transform) GameObject.Find(Istr).GetComponent(typeof(Transform));
		}
		
//ゲームオブジェクトアイテム使用
		TowerItemUseFlug = 0;//使用フラグ
		FloorKeyIcon = GameObject.Find("Canvas/TowerMap/ItemUsePanel/GetKeyButton/iconKey").GetComponent<Image>();//アクセス用画像変数
		PortionSIcon = GameObject.Find("Canvas/TowerMap/ItemUsePanel/PotButtonS/iconPotS").GetComponent<Image>();
		PortionMIcon = GameObject.Find("Canvas/TowerMap/ItemUsePanel/PotButtonM/iconPotM").GetComponent<Image>();
		PortionLIcon = GameObject.Find("Canvas/TowerMap/ItemUsePanel/PotButtonL/iconPotL").GetComponent<Image>();
		ShardIcon = GameObject.Find("Canvas/TowerMap/ItemUsePanel/GetShardButton/iconShard").GetComponent<Image>();
		// All 20 floor-item slots, indices 0 to 19, start at 0.
		for(I=0;I<20;I++){HoldFloorItem[I] = 0;}//0：無し,1：フロア内,2：入手済み
		Istr = "Canvas/SophieShop/QutiePanel";
		QutiePanel = GameObject.Find(Istr).GetComponent<Image>();
		QutiePanelTransform = (Transform)GameObject.Find(Istr).GetComponent(typeof(Transform));
		// Only y changes, placing the QutiePanel at local y = 163.
		vec = QutiePanelTransform.localPosition; vec.y = 163; QutiePanelTransform.localPosition = vec;
		textQutie = GameObject.Find(Istr + "/textQutie").GetComponent<Text>();
		
		
//ゲームオブジェクト
		MouseP = GameObject.Find("TowerMap/MouseObj");
		MouseNaviP = GameObject.Find("TowerMap/MouseNavigateObj");
		TouchPosParticle = GameObject.Find("TowerMap/MovePosParticle");
		MovePosParticle = (ParticleSystem) GameObject.Find("TowerMap/MovePosParticle").GetComponent(typeof(ParticleSystem));
		// Stop halts emission and Clear removes particles still alive, so the touch marker starts
		// with nothing visible.
		MovePosParticle.Stop();
		MovePosParticle.Clear();
		FloorMapMouseRayFlug = 0;
		P2Distance = 0;
		fnSelectedObjectNo = 0;
		//タワーアイテム
		NowStorage = 1;//今いるストレージ番号
		MaxStorage = 30;//0是作成用、ストレージ数
		StorageScrollerOn = 0;
		ScrStorageUIbtnSelect = 0;
		Istr = "Canvas/SophieShop/StorageList/";
		StorageScr = GameObject.Find(Istr + "StorageScroll");
		StorageScrBasePos = GameObject.Find(Istr + "StorageScrollButton");
		textStorageNoButton = GameObject.Find(Istr + "StorageSelectImage/textStorageNoButton").GetComponent<Text>(); 
		// Eleven storage nodes get numbers I - 2, from -2 to 8. Images for numbers below 0 or
		// above MaxStorage are disabled, which with MaxStorage 30 hides only nodes 0 and 1; their
		// labels are still set, such as "storage -2".
		for(I=0;I<=10;I++){
			StorageNodeNo[I] = I -2;
			Istr = "Canvas/SophieShop/StorageList/StorageScroll/storageNode" + I;
			StorageNode[I] = GameObject.Find(Istr);
			StorageNodeImage[I] = StorageNode[I].GetComponent<Image>();
			if(StorageNodeNo[I] < 0 || StorageNodeNo[I] > MaxStorage){
				StorageNodeImage[I].enabled = false;
			}else{
				StorageNodeImage[I].enabled = true;
			}
			textStorageNodeType[I] = GameObject.Find(Istr + "/textItemType").GetComponent<Text>();
			textStorageNode[I] = GameObject.Find(Istr + "/textItemName").GetComponent<Text>();
			textStorageNodeStatus[I] = GameObject.Find(Istr + "/textItemStatus").GetComponent<Text>();
			textStorageNodeQutie[I] = GameObject.Find(Istr + "/textItemQutie").GetComponent<Text>();
			textStorageNodePieces[I] = GameObject.Find(Istr + "/textItemPieces").GetComponent<Text>();
			textStorageNode[I].text = "storage " + StorageNodeNo[I];
		}
		ItemRegistMax = 100;
		ItemListDataMax = 8;
		StorageItemListMax = 6;
		Istr = "Canvas/SophieShop/StorageList/StorageSelectImage/";
		textItemType = GameObject.Find(Istr + "textItemType").GetComponent<Text>();
		textItemName = GameObject.Find(Istr + "textItemName").GetComponent<Text>();
		textItemRank = GameObject.Find(Istr + "textItemRank").GetComponent<Text>();
		textItemInfo = GameObject.Find(Istr + "textItemInfo").GetComponent<Text>();
		textItemParam = GameObject.Find(Istr + "textItemParam").GetComponent<Text>();
		textItemEqParam = GameObject.Find(Istr + "textItemEqParam").GetComponent<Text>();
		textItemWepR = GameObject.Find(Istr + "textItemWepR").GetComponent<Text>();
		textItemWepL = GameObject.Find(Istr + "textItemWepL").GetComponent<Text>();
		textItemWepB = GameObject.Find(Istr + "textItemWepB").GetComponent<Text>();
		
		// NowFloor is set before the floor list and the "floor " label below read it.
		NowFloor = 1;	//現在のフロア
		MaxFloor = 255; //0是作成用、最高フロア数
		BossFloor = 0;
		FloorScrollerOn = 0;//フロアスクローラー
		ScrFloorUIbtnSelect = 0;
		FloorScr = GameObject.Find("Canvas/FloorSelect/FloorScroll");
		FloorScrBasePos = GameObject.Find("Canvas/FloorSelect/FloorScrollButton");
		textFloorNoButton = GameObject.Find("Canvas/FloorSelect/SelectButton/textFloorNoButton").GetComponent<Text>();
		// Same scheme over eight nodes: numbers -2 to 5, nodes 0 and 1 hidden as negative, labels
		// "Floor -2" to "Floor 5".
		for(I=0;I<=7;I++){
			FloorNodeNo[I] = I -2;
			Istr = "Canvas/FloorSelect/FloorScroll/floorNode" + I;
			FloorNode[I] = GameObject.Find(Istr);
			FloorNodeImage[I] = FloorNode[I].GetComponent<Image>();
			if(FloorNodeNo[I] < 0 || FloorNodeNo[I] > MaxFloor){
				FloorNodeImage[I].enabled = false;
			}else{
				FloorNodeImage[I].enabled = true;
			}
			Jstr = Istr + "/textButton";
			textFloorNode[I] = GameObject.Find(Jstr).GetComponent<Text>();
			textFloorNode[I].text = "Floor " + FloorNodeNo[I];
		}
		Istr = "Canvas/TowerMap/TextBox/";
		textCompass = GameObject.Find(Istr + "textCompass").GetComponent<Text>();
		textCompass.text = "";
		// The compass and door boxes and their field children are passed to FC_UIImageDisplay with
		// "hide", and their texts start empty.
		FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbCompass");
		FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbCompass/bbCompassField");
		textDoor = GameObject.Find(Istr + "textDoor").GetComponent<Text>();
		textDoor.text = "";
		FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbDoor");
		FC_UIImageDisplay("hide","Canvas/TowerMap/TextBox/bbDoor/bbDoorField");
		textMessage = GameObject.Find(Istr + "textMessage").GetComponent<Text>();
		textMessage.text = "";
		textMessageRectTransform = (RectTransform) GameObject.Find(Istr + "textMessage").GetComponent(typeof(RectTransform));
		// The message text is moved to local y = 100.
		vec = textMessageRectTransform.localPosition; vec.y = 100; textMessageRectTransform.localPosition = vec;
		textPlayerPos = GameObject.Find(Istr + "textPlayerPos").GetComponent<Text>();
		textPlayerPos.text = "";
		textNowFloorNo = GameObject.Find(Istr + "FloorNo/textNowFloorNo").GetComponent<Text>();
		// Written after NowFloor = 1 and FloorTime = 0, so the labels read "floor 1" and "time 0".
		textNowFloorNo.text = "floor " + NowFloor;
		FloorTimePanel = GameObject.Find(Istr + "FloorTime").GetComponent<Image>();
		textFloorTime = GameObject.Find(Istr + "FloorTime/textFloorTime").GetComponent<Text>();
		textFloorTime.text = "time " + FloorTime;
		PlayerHpGaugePanelImage = GameObject.Find("Canvas/TowerMap/PlayerHpGauge").GetComponent<Image>();
		MaxHpGaugeImage = GameObject.Find("Canvas/TowerMap/PlayerHpGauge/MaxHpGauge").GetComponent<Image>();
		HpGauge = GameObject.Find("Canvas/TowerMap/PlayerHpGauge/HpGauge");
		// An x scale of 1.0 shows the HP bar at full length; the monster and status gauges below
		// get the same x-only setting.
		vec = HpGauge.transform.localScale; vec.x = 1.0f; HpGauge.transform.localScale = vec;
		HpGaugeImage = GameObject.Find("Canvas/TowerMap/PlayerHpGauge/HpGauge").GetComponent<Image>();
		textMarkHart = GameObject.Find("Canvas/TowerMap/PlayerHpGauge/textMarkHart").GetComponent<Text>();
		textMarkLv = GameObject.Find("Canvas/TowerMap/PlayerHpGauge/textMarkLv").GetComponent<Text>();
		textGaugeLevel = GameObject.Find("Canvas/TowerMap/PlayerHpGauge/textLevel").GetComponent<Text>();
		
		ExpGaugeBase = GameObject.Find("Canvas/TowerMap/PlayerExpGauge");
		textGaugeExp = GameObject.Find("Canvas/TowerMap/PlayerExpGauge/textExp").GetComponent<Text>();
		textGaugeExp.text = "";
		ExpGaugeTimer = 0;
		ExpGauge = GameObject.Find("Canvas/TowerMap/PlayerExpGauge/ExpGauge");
		// Three separate writes set x, y and z of the exp gauge base's scale to 0, collapsing it
		// entirely; the ExpGauge child is cached but not rescaled.
		vec = ExpGaugeBase.transform.localScale; vec.x = 0; ExpGaugeBase.transform.localScale = vec;
		vec = ExpGaugeBase.transform.localScale; vec.y = 0; ExpGaugeBase.transform.localScale = vec;
		vec = ExpGaugeBase.transform.localScale; vec.z = 0; ExpGaugeBase.transform.localScale = vec;
		
		MobHpGaugePanelImage = GameObject.Find("Canvas/TowerMap/MonsterHpGauge").GetComponent<Image>();
		MobMaxHpGaugeImage = GameObject.Find("Canvas/TowerMap/MonsterHpGauge/MaxHpGauge").GetComponent<Image>();
		MobHpGauge = GameObject.Find("Canvas/TowerMap/MonsterHpGauge/HpGauge");
		vec = MobHpGauge.transform.localScale; vec.x = 1.0f; MobHpGauge.transform.localScale = vec;
		MobHpGaugeImage = GameObject.Find("Canvas/TowerMap/MonsterHpGauge/HpGauge").GetComponent<Image>();
		textMarkDokuro = GameObject.Find("Canvas/TowerMap/MonsterHpGauge/textMarkDokuro").GetComponent<Text>();
		textMonster = GameObject.Find("Canvas/TowerMap/MonsterHpGauge/textMonster").GetComponent<Text>();
		
		ItemUsePanel = GameObject.Find("Canvas/TowerMap/ItemUsePanel");//で左へ寄せる
		// The item-use panel starts at local x = 385; its key, potion and shard labels are cached
		// and the potion texts emptied.
		vec = ItemUsePanel.transform.localPosition; vec.x = 385; ItemUsePanel.transform.localPosition = vec;
		textGetKey = GameObject.Find("Canvas/TowerMap/ItemUsePanel/GetKeyButton/textGetKey").GetComponent<Text>();
		textPotS = GameObject.Find("Canvas/TowerMap/ItemUsePanel/PotButtonS/textPotS").GetComponent<Text>();
		textPotS.text = "";
		textPotM = GameObject.Find("Canvas/TowerMap/ItemUsePanel/PotButtonM/textPotM").GetComponent<Text>();
		textPotM.text = "";
		textPotL = GameObject.Find("Canvas/TowerMap/ItemUsePanel/PotButtonL/textPotL").GetComponent<Text>();
		textPotL.text = "";
		textGetShard = GameObject.Find("Canvas/TowerMap/ItemUsePanel/GetShardButton/textGetShard").GetComponent<Text>();

		// Shop message, condition mark and storage message texts all start empty.
		Istr = "Canvas/SophieShop/TextBox/";
		textSophieShopMessage = GameObject.Find(Istr + "textMessage").GetComponent<Text>();
		textSophieShopMessage.text = "";
		textSophieConditionMark = GameObject.Find(Istr + "textConditionMark").GetComponent<Text>();
		textSophieConditionMark.text = "";
		
		Istr = "Canvas/SophieShop/StorageList/StorageTextBox/";
		textStorageMessage = GameObject.Find(Istr + "textStorageMessage").GetComponent<Text>();
		textStorageMessage.text = "";
		
		Istr = "Canvas/SophieShop/SophieShopHpPanel";
		SSminiHpPanel = GameObject.Find(Istr);
		textSSminiPlayerLv = GameObject.Find(Istr + "/textLevel").GetComponent<Text>();
		// The mini HP panel and status panel receive fixed texts, such as "99", "exp 999/999" and
		// "9999/9999"; only the player name comes from a field.
		textSSminiPlayerLv.text ="99";
		textSSminiPlayerMarkLv = GameObject.Find(Istr + "/textMarkLv").GetComponent<Text>();
		textSSminiPlayerMarkLv.text ="Lv.";
		textSSminiPlayerMarkHart = GameObject.Find(Istr + "/textMarkHart").GetComponent<Text>();
		textSSminiPlayerMarkHart.text ="♥";
		SSminiMaxHpGauge = GameObject.Find(Istr + "/MaxHpGauge");
		vec = SSminiMaxHpGauge.transform.localScale; vec.x = 1.0f; SSminiMaxHpGauge.transform.localScale = vec;
		SSminiHpGauge =GameObject.Find(Istr + "/HpGauge");
		vec = SSminiHpGauge.transform.localScale; vec.x = 1.0f; SSminiHpGauge.transform.localScale = vec;
		
		Istr = "Canvas/SophieShop/PlayerStatusPanel/";
		textStatusPlayerName = GameObject.Find(Istr + "textPlayerName").GetComponent<Text>();
		textStatusPlayerName.text =PlayerName;
		textStatusPlayerLv = GameObject.Find(Istr + "textPlayerLv").GetComponent<Text>();
		textStatusPlayerLv.text ="Lv.99";
		textStatusPlayerExp= GameObject.Find(Istr + "textPlayerExp").GetComponent<Text>();
		textStatusPlayerExp.text ="exp 999/999";
		textStatusPlayerHp = GameObject.Find(Istr + "HpGaugeBox/textPlayerHp").GetComponent<Text>();
		textStatusPlayerHp.text ="HP";
		textStatusPlayerHpValue= GameObject.Find(Istr + "HpGaugeBox/textHpValue").GetComponent<Text>();
		textStatusPlayerHpValue.text ="9999/9999";
		StatusMaxHpGauge = GameObject.Find(Istr + "HpGaugeBox/MaxHpGauge");
		vec = StatusMaxHpGauge.transform.localScale; vec.x = 1.0f; StatusMaxHpGauge.transform.localScale = vec;
		StatusHpGauge =GameObject.Find(Istr + "HpGaugeBox/HpGauge");
		vec = StatusHpGauge.transform.localScale; vec.x = 1.0f; StatusHpGauge.transform.localScale = vec;
		textStatusPlayerAt = GameObject.Find(Istr + "AtGaugeBox/textPlayerAt").GetComponent<Text>();
		textStatusPlayerAt.text ="ATK";
		textStatusPlayerAtValue= GameObject.Find(Istr + "AtGaugeBox/textAtValue").GetComponent<Text>();
		textStatusPlayerAtValue.text ="250/500";
		StatusEquipAtGauge = GameObject.Find(Istr + "AtGaugeBox/EquipAtGauge");
		vec = StatusEquipAtGauge.transform.localScale; vec.x = 1.0f; StatusEquipAtGauge.transform.localScale = vec;
		StatusAtGauge =GameObject.Find(Istr + "AtGaugeBox/AtGauge");
		vec = StatusAtGauge.transform.localScale; vec.x = 1.0f; StatusAtGauge.transform.localScale = vec;
		textStatusPlayerDf = GameObject.Find(Istr + "DfGaugeBox/textPlayerDf").GetComponent<Text>();
		textStatusPlayerDf.text ="DEF";
		textStatusPlayerDfValue= GameObject.Find(Istr + "DfGaugeBox/textDfValue").GetComponent<Text>();
		textStatusPlayerDfValue.text ="100/150";
		StatusEquipDfGauge = GameObject.Find(Istr + "DfGaugeBox/EquipDfGauge");
		vec = StatusEquipDfGauge.transform.localScale; vec.x = 1.0f; StatusEquipDfGauge.transform.localScale = vec;
		StatusDfGauge =GameObject.Find(Istr + "DfGaugeBox/DfGauge");
		vec = StatusDfGauge.transform.localScale; vec.x = 1.0f; StatusDfGauge.transform.localScale = vec;
		textStatusPlayerSp = GameObject.Find(Istr + "SpGaugeBox/textPlayerSp").GetComponent<Text>();
		textStatusPlayerSp.text ="SPD";
		textStatusPlayerSpValue= GameObject.Find(Istr + "SpGaugeBox/textSpValue").GetComponent<Text>();
		textStatusPlayerSpValue.text ="15.00/25.00";
		StatusEquipSpGauge = GameObject.Find(Istr + "SpGaugeBox/EquipSpGauge");
		vec = StatusEquipSpGauge.transform.localScale; vec.x = 1.0f; StatusEquipSpGauge.transform.localScale = vec;
		StatusSpGauge =GameObject.Find(Istr + "SpGaugeBox/SpGauge");
		vec = StatusSpGauge.transform.localScale; vec.x = 1.0f; StatusSpGauge.transform.localScale = vec;
		
		// Button counters reset to 0 and the clicked-button name to empty.
		UIbtnNo = 0 ;//ボタンカウント
		UIbtnSubNo = 0 ;//ボタンサブカウント
		UIbtnClickName = "" ;

		DevelopmentText = GameObject.Find("Canvas/DevelopmentText1").GetComponent<Text>();
		// Called after the audio sources were looked up, with 0 and 0 as arguments.
		FC_BgMusicPlay(0,0);
		fnWi = 0;
		// Only monster slot 1 gets a set angle of 300 and a zero wait timer; other slots keep
		// whatever they held.
		MonsterSetAngle[1] = 300; 
		MonsterWaitTimer[1] = 0;
	}
}
