/*
 * Holds the game's shared state for sound, UI panels, floors, monsters, the player, storage and
 * timers, mostly as plain fields that many routines read and write. Start forces the screen
 * resolution, and FC_LoadLanguage fills LanguageData and AppVersion from a text resource chosen by
 * a language code. Update runs one fixed chain of per-frame routines, with ApplicationClose last.
 * ApplicationClose uses TOMSystemScene and the third LWC slot as a small state machine. An Android
 * Home or Escape key moves the scene to -1, which plays a sound once and quits when that slot
 * reaches 14 or more.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[System.Serializable]
public partial class TowerOfMevius : MonoBehaviour {

 /// <summary>
 /// Set only by ADSreseiveJS, which stores the passed value as given, with no range check.
 /// </summary>
 int ADSvalue;
 public GameObject ADSobject;//online広告用
 public Font TowerOfMeviusFont;//Font
 /// <summary>
 /// Only the non-Japanese branch of FC_LoadLanguage assigns this, setting "eng"; the "jpn" branch
 /// leaves it at its previous value, which is null before any call.
 /// </summary>
 string AppLanguage;//日本語かそれ以外か
 /// <summary>
 /// The 150-slot array here is a starting value only. FC_LoadLanguage replaces it with the array
 /// returned by Split, so its length follows the line count of the loaded resource rather than 150.
 /// </summary>
 string[] LanguageData = new string[150];//言語は jpn eng
 public string TowerOfMeviusVersion;//アプリのバージョンを定義する
 /// <summary>
 /// Built by FC_LoadLanguage as the Inspector's TowerOfMeviusVersion plus a one-letter suffix, "J"
 /// for Japanese and "E" for anything else.
 /// </summary>
 string AppVersion;

 /// <summary>
 /// Starts at 0 as an int field default, which ApplicationClose treats as a running scene. Any
 /// value of 0 or more lets the Android keys begin quitting, -1 runs the quit sequence, and other
 /// negative values do neither.
 /// </summary>
 int TOMSystemScene;//シーン切り替え　－1 は終了　100 はタイトル前ローディング
 int  TOMSystemLoading; //ローディングの管理を行う

  //スクリーン（デバイスに置換してもいいかも）
 int ScrSizeX;
 int ScrSizeY; 

 //共用
 int I;string Istr;float Iflo;
 int J;string Jstr;
 int K;string Kstr;
 int L;string Lstr;
 int M;string Mstr;
 int N;string Nstr;
 int X;string Xstr;
 int Y;string Ystr;
 int Z;string Zstr;


 //CMVS
GameObject FNF_CameraConSys_MainCamera;
GameObject FNF_CameraConSys_CameraArrow;
GameObject FNF_CameraConSys_CameraPoint;
GameObject FNF_CameraConSys_Target;
 
float FN_CameraPointCorrectX;//X座標補正
float FN_CameraPointCorrectY;
float FN_CameraPointCorrectZ;

float FN_CameraZoom;       //カメラの移動速度
float FN_CameraZoomSpeed; //カメラの球座標　X回転
float FN_CameraZoomPos;   //カメラの球座標　Y回転　ここを値を与えればカメラがそちらに向く

//FPSカウンター 1秒ごとのフレーム数の表示
int FPScount;
float FPStime;
Text DevelopmentFPS;
string FPSmode;

//TIMEカウンター 1秒ごとの計測時間の表示
int TIMEcount;//桁数計測
 float PLAYtime; //FPS計測
Text DevelopmentTIME;

//Days
 int SystemDays;//プレイA日数
 string SystemDaysDate;
 string[] SystemDaysLoginData = new string[101];
 int SystemDaysBounusFlug;
 string SystemBackDate;//back
 string SystemNowDate; //now
 string SystemSophieTalkDate;//お話
 string SystemLoginDate;//login
 int SystemDaysDateInt;//プレイA日数
 long SystemBackDateInt;//back
 long SystemNowDateInt; //now
 long SystemSophieTalkDateInt;//お話
 long SystemLoginDateInt;//login
 int SystemLoginBonus;
 int SystemPlayTimeBonus;
 int SystemSophieBonus;
 long SystemTimeLag;

 int SystemSophieCondition;//ソフィーのコンディション

 int SystemAffiliateBtnRate;//アフィエイトボタンの抽選処理

 int SystemFirstLoginFlug;//初回起動フラグ
 //sound
//BGM
 public AudioSource FN_BgMusicSource;
 [System.NonSerialized]
 public static int BgMusicListCount = 10;//BGMファイルの総数を入力
 [System.NonSerialized]
 public static AudioClip[] BgMusicList = new AudioClip[BgMusicListCount];
 [HideInInspector]
 public AudioClip FN_BgMusicSelectSource;
 [HideInInspector]
 public AudioClip FN_BgMusicSwichSource; //次の音楽
  float FN_BgMusicVolume=0.7f;//音楽の音量を決める、aud.volumeの簡易代理
  float FN_BgMusicVolumeMax=1.0f;
//フェイドインアウトの制御
 int FN_BgMusicFadeFlug;//フェードを使うか　0なら使わない  1がイン　2がアウトだよ
 float FN_BgMusicVolFade=0.5f; 
 int FN_BgMusicPlaying;//プレイしたerか
 float FN_BgMusicTimer;//MP3プレイ時計
//NA
 public AudioSource FN_NaMusicSource;
 [System.NonSerialized]
 public static int NaMusicListCount = 3;//BGMファイルの総数を入力
 [System.NonSerialized]
 public static AudioClip[] NaMusicList = new AudioClip[NaMusicListCount];
 [HideInInspector]
 public AudioClip FN_NaMusicSelectSource;
 [HideInInspector]
 public AudioClip FN_NaMusicSwichSource; //次の音楽
  float FN_NaMusicVolume=0.7f;//音楽の音量を決める、aud.volumeの簡易代理
  float FN_NaMusicVolumeMax =1.0f;
//フェイドインアウトの制御
 int FN_NaMusicFadeFlug;//フェードを使うか　0なら使わない  1がイン　2がアウトだよ
 float FN_NaMusicVolFade = 0.5f; 
 int FN_NaMusicPlaying;//プレイしたerか
 float FN_NaMusicTimer;//MP3プレイ時計
//SE
 public AudioSource FN_SeSoundSource;
 [System.NonSerialized]
 public static int SeSoundListCount = 40;//SEファイルの総数を入力
 [System.NonSerialized]
 public static AudioClip[] SeSoundList = new AudioClip[SeSoundListCount];
 int SeSoundLoopTime;//ループカウンター
 int SeSoundLoopTimeA;//ループカウンター
//Voice
 public AudioSource FN_SeVoiceSource;


 //テキストメッセージウインドウの制御
 [HideInInspector]
 public GameObject FNDQTextObj;
 [HideInInspector]
 public Text FN_DQTextString;
  //文字制御用データ
 int FNDQTextShowNo;//デフォルト０:back　1:top　2:DownRight　Tutorial:チュートリアル用
 string FNDQTextBase;
 int FNDQTextFlug;
 int FNDQTextCount; ////テキスト配列のまわす回数を決める。英語と日本語は同じ回数だが
 /// <summary>
 /// This is UnityScript's dynamic Array type, which comes from the UnityScript.Lang import, not a
 /// C# System.Array.
 /// </summary>
 Array FNDQStr = new Array();
 int FNDQTextOut;
 string FNDQTextShow;
 float FNDQTextTimer;
 float FNDQTextSpeed;
 int FNDQTextSE;
 float FNDQTextVolume;
 int FNDQTextSEbyte;
 int FNDQTextSEbyteTimeLoop;
 float FNDQTextCloseTime;


//システムロードパネル
//システムロードパネル
int SBLP_LoadPanelShow;
Image SBLP_LoadPanelImage;
Transform SBLP_LoadPanelTransform;
Image SBLP_PasteImage;

Text SBLP_LoadText;

//Bonusパネル
int SBBP_BonusPanelShow;
Image SBBP_BonusPanelImage;
Transform SBBP_BonusPanelTransform;
Image SBBP_PasteBonusImage;

Image SBBP_BackTitleImage;

Text SBBP_BonusTitleText;

Image SBBP_BackPanelImage;

Text SBBP_BonusItemText;

//Affiliateパネル
int SBAP_AffiliatePanelShow;
Image SBAP_AffiliatePanelImage;
Transform SBAP_AffiliatePanelTransform;
Transform SBAP_GetBonusBtnTransform;
Image SBAP_GetBonusBtnImage;
Text SBAP_GetBonusText;
Image SBAP_AffiliateBonusImage;
Transform SBAP_GotoReturnBtnTransform;
Image SBAP_GotoReturnBtnImage;
Text SBAP_GotoReturnText;


//タイトルスクリーン
int SBTS_TitleScreenShow;
Image SBTS_TitleScreenImage;
Transform SBTS_TitleScreenTransform;
Text  SBTS_textTomLogo;
Text  SBTS_textPresented;
Text  SBTS_textVersion;

Image SBTS_TitleScreenStartBtn;
Image SBTS_TitleScreenEraseBtn;
Image SBTS_TitleScreenQuitBtn;

Text  SBTS_TitleScreenStartText;
Text  SBTS_TitleScreenEraseText;
Text  SBTS_TitleScreenQuitText;

//小部屋
 Transform TowerMapCanvasTransform;

 Transform SophieShopTransform;

 Transform StorageListTransform;

 Transform SophieTalkMenuTransform;
 Transform PlayerStatusPanelTransform;
 Image PlayerStatusChrImage;
 Image PlayerStatusChrOutlineImage;
 

 int SophieSelectBuyNo;
 Transform SophieTalkBuyListTransform;
 Transform SophieMenuBuyDecideBoxTransform;
 
 string[] SophieSaleItemList = new string[8];

 int SophieSoldGoodsMax;
 int SophieSoldGoodsPage;
 int SophieSoldGoodsTotalQutie;
 string[] SophieSoldGoodsList = new string[22];
 Text SophieSoldGoodsPageInfo;


 Text[] textSophieBuyListName = new Text[8];
 Text[] textSophieBuyListQtPieces = new Text[8];

 Transform[] SophieMenuBuyPotPiecesTransForm = new Transform[4];
 Image[] SophieMenuBuyPotPiecesImage = new Image[4];
 Text[] textSophieMenuBuyPotPieces = new Text[4];
 

 Transform TresureOpenMenuTransform;

 Image TresureOpenMenuBtnCopper;
 Image TresureOpenMenuBtnSilver;
 Image TresureOpenMenuBtnGolden;

 Text textTresureOpenMenuCopper;
 Text textTresureOpenMenuSilver;
 Text textTresureOpenMenuGolden;


//フロアー用
 Transform FloorSelectCanvasTransform;

 //PDamge
[System.NonSerialized]
public static int DamageScreenOn; //0でオフ 1がMFアタック　2が敵からの攻撃
[System.NonSerialized]
public static int FreezeDamageScreenOn;
[System.NonSerialized]
public static int FireDamageScreenOn;
[System.NonSerialized]
public static int PoisonDamageScreenOn;

 Image DamageScreen;
 Image FreezeDamageScreen;
 int FreezeDamageScreenTimer;
 Image FireDamageScreen;
 int FireDamageScreenTimer;
 Image PoisonDamageScreen;
 int PoisonDamageScreenTimer;

//Tower
//作成マニュアル　TowerOfMevius.cs内の  作成途中のFloor制作座標xxxxxを参照
 // FloorPartsTransform[0]ベース　[TowerFloor]  
//FloorPartsTransform[1]フロアのパーツ　[FloorPartsHolderN]
 // FloorPartsTransform[2]床[ベース]    [FloorBaseHolder]
 // FloorPartsTransform[3]壁[棒倒し法]  [FloorWallHolder]
 // FloorPartsTransform[4]壁[上消し法]  [FloorUpperWallHolder]
//FloorPartsTransform[5]扉[ドア装飾]  [FloorDoor]
//FloorPartsTransform[6]オブジェクト[アイテムと宝箱]が入ります。つまり変数NO２と3のdatafloorFxx.xml 
// オブジェクト[モンスターもここよ！ NO3を参照]
// FloorPartsTransform[7]召喚ゴール[ゴール]    [GoalHolder]
 // data.xmlを参照するぜ

int TowerDataListMax;
/// <summary>
/// Has 256 slots, the same size as CompleteFloor, so an index that is valid in one array is also in
/// range for the other.
/// </summary>
string[] TowerDataList = new string[256];

int FloorCount;
int FloorTime;
int FloorTimeLimit;
 
int FloorChipDataSX;
int FloorChipDataSY;
string[] FloorChipData = new string[8];


int fnSelectRootMap;
string fnMazeSize;
/// <summary>
/// Holds thirty-one string grids of 8 by 8. The last two indexes run from 0 to 7, the same bounds
/// as MazeBlockData and LastPutBlockData, so one pair of loops bounded by 8 fits all three.
/// </summary>
string[,,] ArrayFloorChipData = new string[31,8,8];
int[,] MazeBlockData = new int[8,8];

//オブジェクトデータ　０が床 1が壁　2が箱　9が宝箱
int[,] TowerFloorGridObjData = new int[48,48];

[HideInInspector]
public FloorMinimap JS_Minimap;
int[,] LastPutBlockData = new int[8,8];

int FloorCameraType;
float FloorCameraAngle;
  GameObject RayFloorObj;
  GameObject RayMaskObj;

 [System.NonSerialized]
 public static int PlayerCollisionOn;
 [System.NonSerialized]
 public static int ObjectPlayerCollisionOn;

 GameObject GoalDoor1Pos;
 GameObject GoalDoor2Pos;
 GameObject GoalDoorMapChipPos;
 ParticleSystem GoalDoorParticle;

 GameObject ClearCamTarget1;
 GameObject ClearCamTarget2;
 int GoalDoorGridX;
 int GoalDoorGridY;

 GameObject FloorKeyPos; //新聖なる鍵
 int FloorKeyGridX;
 int FloorKeyGridY;
 int DoorGridX;
 int DoorGridY;

 int FloorEndFlag;

 //モンスター配置用
 int MonsterRegistMax;
 int MonsterFloorMax;

 //宝箱配置用
[System.NonSerialized]
public static int CrystalCollisionNo;

 //アニメーション
 
 //--Player
 Animator AnimatorPlayer;
 int PlayerPlayngAnimation;
 int PlayerAttackMotion;//待機の振り攻撃モーションフラグ
 //--Companion
 Animator AnimatorCompanion;
 int CompanionPlayngAnimation;
 int CompanionAttackMotion;
 //--Monster
 Animator[] AnimatorMonster = new Animator[16];
 int[] MonsterPlayngAnimation = new int[16];

 //--Sophie
 Animator  AnimatorSophie;
 int SophiePlayngAnimation;
 //--SScompanion
 Animator  AnimatorSScompanion;
 int SScompanionPlayngAnimation;

 string PlayerName;
 int PlayerLv;
 int PlayerQt;
 int PlayerExp;
 int PlayerExpMax;
 int PlayerHpMax;
 int PlayerHp;
 int PlayerAttack;
 int PlayerDefense;
 float PlayerSpeed;
 int EqWeponNoR;
 int EqWeponNoL;
 int EqWeponNoB;
 
 int WeponAttack;
 int WeponDefense;
 float BootsSpeed;
 float PlayerSpeedDown;
 //プレイヤー攻撃用
 Ray FNray;
int PlayerAttackFlug;//プレイヤー攻撃を行うかのフラグ
int PlayerAttackTime;//プレイヤー攻撃中フラグ
/*  0　プレイヤー攻撃で敵を検索し ２で放射し始める　１は８フレーム後に攻撃判定を出す
   待機中は０ 攻撃までは1 死亡は-１ 解除は＃
   */
int fnPlayerAtk;
   int fnAttackMonsters;
   int fnTargetNo;
 //　配列命　回転速度 XYZ軸 ほんとはyだけでいいけど
//コンパニオン
int CompanionAttackTime;

int MonsterDataListMax;
int MonsterTowerKill;
string[] MonsterDataList =new string[150];//Xmlデータの総当り
string[] MonsterNameListJpn =new string[150];//日本語データ　このものので主要メッセージは読み込む

string[] MonsterName = new string[16];
 [System.NonSerialized]
 public static int[] MonsterCollisionOn = new int[16];
 [System.NonSerialized]
 public static int[] ObjectMonsterCollisionOn = new int[16];
 [System.NonSerialized]
 public static int[] MonsEyeSightCollisionOn = new int[16];

 int[] MonsterHpMax = new int[16];
 int[] MonsterHp = new int[16];
 int[] MonsterAttack = new int[16];
 int[] MonsterDefense = new int[16];
 float[] MonsterSpeed = new float[16];
 float[] MonsterExp = new float[16];
 string[] MonsterType = new string[16];
 float[] MonsterSize = new float[16];
 int[] MonsterBulletType = new int[16];
 int[] MonsterShard = new int[16];//Shard
 int[] MonsterRespornTimeMax = new int[16];
 int[] MonsterRespornTime = new int[16];

 //MS
int fnEyeSightMax;
int fnEyeSightLost;
int fnMonsCool;
int fnAttackLineMin;
int fnAttackLineMax;
int fnRunLine;
string fnMonsterType;
float fnMoveSpeed;

 int BulletType;
 float fnMonsMDposX;
 float fnMonsMDposZ;
 /// この辺からランダム無視発動させる
 Vector3 fnMMDpos;
 [System.NonSerialized]
 public static int[] AttackMonsterNo = new int[16];

 //SYS
 GameObject PlayerPos;
 NavMeshAgent PlayerNavigator;
 GameObject PlayerNavigatePos;
 int NavigateSystemOn;
 int MouseNaviGridX;
 int MouseNaviGridY;
 int MouseGridObjectCheck;
 GameObject PlayerLockPos;
 GameObject PlayerShadowCircle;
 GameObject PlayerObj;

 int PlayerGridX;
 int PlayerGridY;
 
 int CompanionAccompanying;
 GameObject CompanionPos;
 NavMeshAgent CompanionNavigator;
 GameObject CompanionNavigatePos;
 GameObject CompanionLockPos;
 GameObject CompanionArrow;
 GameObject CompanionShadowCircle;
 GameObject CompanionObj;
 GameObject[] MonsterPos = new GameObject[16];
 GameObject[] MonsMoveAngler = new GameObject[16];
 GameObject[] MonsterLockPos = new GameObject[16];
 GameObject[] MonsterShadowCircle = new GameObject[16];
 GameObject[] MonsterObj = new GameObject[16];
 int[] MonsterSetAngle = new int[16];
 float[] MonsterWaitTimer = new float[16];

 int[] MonsterGridX = new int[16];
 int[] MonsterGridY = new int[16];

 float[] fnMPDistance = new float[16];
 //弾
 GameObject[] MonsBullet = new GameObject[16];
 /// <summary>
 /// Holds five GameObject slots for each of the 16 monster slots, indexed as [monster slot, 0 to
 /// 4].
 /// </summary>
 GameObject[,] MonsterbulletObj = new GameObject[16,5];
 int[] MonsBulletCoolTime = new int[16];
 [System.NonSerialized]
 public static int[] MonsBulletLaunch = new int[16];


//--Monster Death time

/*
Sphere:モンスターが入ります。ライフ０から見つかってなければ消え。発見できたら５が入る。
Companion:ダンサー
Cylinder: Playerが入ります。
ここからはPlayerがはせいいます　コンテナに入れたオブジェなら分かるんだけど
Capsule:宝箱
Cube:装置や罠
Plane:床
*/

//Trap
 int TowerTrapMax;
 GameObject[] TowerTrapObj = new GameObject[10];
 Image[] TowerTrapObjImage = new Image[10];
 int[] TrapPosY = new int[10];
 int[] TrapGridX = new int[10];
 int[] TrapGridY = new int[10];

 int[] TrapMoveY = new int[10];
 int[] TrapZeroStopCount = new int[10];
 int[] TowerTrapMoveFlug = new int[10];
 int[] TrapZeroStopCountMax = new int[10];
 int[] TrapDownYmax = new int[10];
 int[] TrapMoveSpeed = new int[10];

 int TrapDamageCount;
 int fnTraps;
 float fnTrapDis;
 int TrapDamage;
 
 GameObject SophieShopPos;
  GameObject Sophie;
 string SophieModel;
 int SophieSoldRate;

 GameObject SScompanion; //ソフィーのコンパニオン エリスちゃんなんよ
 int SScompanionMotionTimer;

 GameObject TowerPos;
 Transform TowerBackTransform;
 Transform[] FloorPartsTransform = new Transform[8];

 float fnCamDis;

 int TowerItemUseFlug;

 //アイテムホルダーアイコン
 Image FloorKeyIcon;
 Image PortionSIcon;
 Image PortionMIcon;
 Image PortionLIcon;
 Image ShardIcon;
 int[] HoldFloorItem = new int[20];

 Image QutiePanel;
 Transform QutiePanelTransform;

 Text textQutie;

 GameObject MouseP;
 GameObject MouseNaviP;
 GameObject TouchPosParticle;
 ParticleSystem MovePosParticle;

 int FloorMapMouseRayFlug;
 int P2Distance; //プレイヤーとpad用
 
 GameObject fnSelectedObject; //UGUIが前面にいるときにレイを打たないよ
 string fnSelectedObjectName;
 int fnSelectedObjectNo;

 int NowStorage;
 int MaxStorage;
 Text[] textStorageNodeType = new Text[11];
 Text[] textStorageNode = new Text[11];
 Text[] textStorageNodeStatus = new Text[11];
 Text[] textStorageNodeQutie = new Text[11];
 Text[] textStorageNodePieces =new Text[11];
 Text textStorageNoButton;
 float ScrSelectStorageNo;
 
 GameObject StorageScr;
 GameObject StorageScrBasePos;
 int StorageScrPosition;
 GameObject[] StorageNode = new GameObject[11] ;
 Image [] StorageNodeImage= new Image[11] ;
 int[] StorageNodeNo = new int[11] ;
 int[] StorageNodePosY = new int[11] ;

 
   int ScrSrgMousePositionY;
   int ScrSrgMouseYonFc;
   int ScrSrgMouseYonSPos;
   int[] ScrSrgMouseYon= new int[2] ;
   int ScrSrgMouseYoff;
   int ScrSrgMouseDistanceY;
   int ScrSrgMouseDistanceDirection;

   int StorageScrollerOn;
   float ScrSrgMouseSpeedPos;
   int ScrStorageClickTime;
   int ScrStorageUIbtnSelect;

//Storage
 int ItemRegistMax;
 string[] ItemListData = new string[101];
 string[] ItemNameListJpn= new string[101];
 int ItemListDataMax;
 string[] StorageItemList = new string[101];
 int StorageItemListMax;

    Text textItemType;
    Text textItemName;
    Text textItemRank;
    Text textItemInfo;
    Text textItemParam;
    Text textItemEqParam;
    Text textItemWepR;
    Text textItemWepL;
    Text textItemWepB;

int NowFloor;
int MaxFloor;
int[] CompleteFloor = new int[256];

int BossFloor;

Text[] textFloorNode = new Text[8];
Text textFloorNoButton;
float ScrSelectFloorNo;
//Floor 構造は上と一緒

 GameObject FloorScr;
 GameObject FloorScrBasePos;
 int FloorScrPosition;
 GameObject[] FloorNode = new GameObject[8] ;
 Image [] FloorNodeImage= new Image[8] ;
 int[] FloorNodeNo = new int[8] ;
 int[] FloorNodePosY = new int[8] ;

 
   int ScrMousePositionY;
   int ScrMouseYonFc;
   int ScrMouseYonSPos;
   int[] ScrMouseYon= new int[2] ;
   int ScrMouseYoff;
   int ScrMouseDistanceY;
   int ScrMouseDistanceDirection;

   int FloorScrollerOn;
   float ScrMouseSpeedPos;
   int ScrFloorClickTime;
   int ScrFloorUIbtnSelect;

//UI  
   Color SetTextColor;
   Text textCompass;
   Text textDoor;
   Text textMessage;
   RectTransform textMessageRectTransform;
   Text textPlayerPos;
   Text textNowFloorNo;
   Image FloorTimePanel;
   Text textFloorTime;

   //ゲージ用変数
   //---MaxHp   １０で分割するので、Max２００なら２０を表示してゲージ描画は２になる 1HpGauge;
   float fnPlayerGaugeHpScale;
   float fnPlayerGaugeHp;
   float fnPlayerGaugeHpMax;
   Image PlayerHpGaugePanelImage;
   Image MaxHpGaugeImage;
   GameObject HpGauge;
   Image HpGaugeImage;
   Text textMarkHart;
   Text textMarkLv;
   Text textGaugeLevel;
   GameObject ExpGaugeBase;
   Text textGaugeExp;
   int ExpGaugeTimer;
   GameObject ExpGauge;

float fnMonsterGaugeHpScale;
float fnMonsterGaugeHp;
float fnMonsterGaugeHpMax;
Image MobHpGaugePanelImage;
Image MobMaxHpGaugeImage;
GameObject MobHpGauge;
Image MobHpGaugeImage;

Text textMarkDokuro;
Text textMonster;

   GameObject ItemUsePanel;
   Text textGetKey;
   Text textPotS;
   Text textPotM;
   Text textPotL;
   Text textGetShard;
   int PotionUseNo;
   int PotionUseHealingMax;
   int PotionUsingTimer;

   string SophieConditionTalk;
   Text textSophieShopMessage;
   Text textSophieConditionMark;
   Text textStorageMessage;


   GameObject SSminiHpPanel;
   Text textSSminiPlayerLv;
   Text textSSminiPlayerMarkLv;
   Text textSSminiPlayerMarkHart;
   GameObject SSminiMaxHpGauge;
   GameObject SSminiHpGauge;


   Text textStatusPlayerName;
   Text textStatusPlayerLv;
   Text textStatusPlayerExp;
   Text textStatusPlayerHp;
   Text textStatusPlayerHpValue;
   GameObject StatusMaxHpGauge;
   GameObject StatusHpGauge;
   Text textStatusPlayerAt;
   Text textStatusPlayerAtValue;
   GameObject StatusEquipAtGauge;
   GameObject StatusAtGauge;
   Text textStatusPlayerDf;
   Text textStatusPlayerDfValue;
   GameObject StatusEquipDfGauge;
   GameObject StatusDfGauge;
   Text textStatusPlayerSp;
   Text textStatusPlayerSpValue;
   GameObject StatusEquipSpGauge;
   GameObject StatusSpGauge;

   string[] UIbtnName = new string[90];
   int UIbtnNo;
   int UIbtnSubNo;
   string UIbtnClickName;

   Text DevelopmentText;

//カウントダウンローディング用
int[] LWC= new int[3];
/*０のときは再インポートしない
１のとき再インポートするよ
２以上はだめ
最後の変数はアプリ終了のフレームカウントだ
*/
//システム関数

int fnWi;
/// <summary>
/// Gives 45 paired X and Y slots, so the same index must be used on both arrays.
/// </summary>
int[] fnPosX = new int[45];
int[] fnPosY = new int[45];

int fnCrystals;
int TowerCrystalMax;
int fnFloorAccAll ;


 /// <summary>
 /// Requests 640 by 360 in fullscreen, because the third argument is true, once when the component
 /// starts.
 /// </summary>
 public void Start() {
  Screen.SetResolution(640, 360, true);
 }

 /// <summary>
 /// Stores the given value unchanged in ADSvalue.
 /// </summary>
 public void ADSreseiveJS(int checkADS) {
  ADSvalue = checkADS;
 }

 /// <summary>
 /// Any code other than exactly "jpn" selects English, including other casing and null. The
 /// resource must exist under Resources/Language, because if the as-cast yields null, reading .text
 /// throws a NullReferenceException.
 /// </summary>
 public void FC_LoadLanguage(string fnLangType) {
  TextAsset languageAsset = null;
  string languageFile = null;
  // Resetting from the Inspector value on each call keeps the suffixes from piling up. For
  // example, calling first with "eng" and then with "jpn" ends with a single "J" rather than "EJ".
  AppVersion = TowerOfMeviusVersion;
  if (fnLangType == "jpn") {
   languageFile = "JapaneseLT";
   AppVersion = AppVersion + "J";
  } else {
   AppLanguage = "eng";
   languageFile = "EnglishLT";
   AppVersion = AppVersion + "E";
  }
  // The path is relative to a Resources folder and has no file extension, for example
  // "Language/EnglishLT".
  languageAsset = Resources.Load("Language/" + languageFile) as TextAsset;
  // The text is split on '\n' only. A file saved with CRLF endings therefore leaves a '\r' at the
  // end of each entry, and a trailing newline adds a final empty entry.
  LanguageData = languageAsset.text.Split(new char[]{'\n'});
 }

 /// <summary>
 /// The calls run in this fixed order every frame, and ApplicationClose comes last. A scene change
 /// to -1 made by any earlier routine is therefore handled in the same frame.
 /// </summary>
 public void Update() {
  GameMainUpdate();
  FC_BgMusicFade();
  FC_NaMusicFade();
  FC_DQTextShow();
  LoadWaitingCounter();
  FC_FpsCounter();
  ApplicationClose();
 }

 /// <summary>
 /// Example: with the scene at 100 on Android, pressing Escape sets the scene to -1 and LWC[2] to
 /// 0. On the next frame the sound plays and LWC[2] becomes 1. Frames with values from 1 to 13 do
 /// nothing here, and the app quits once the value reaches 14.
 /// </summary>
 public void ApplicationClose() {
  if (TOMSystemScene >= 0) {
   if (Application.platform == RuntimePlatform.Android) {
    // GetKey reports a held key on every frame. Once the scene becomes -1, this branch is no
    // longer entered, so holding the key does not keep resetting the counter.
    if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape)) {
     TOMSystemScene = -1;
     // Zeroing the counter makes the sound stage start cleanly, whatever value the slot held
     // before.
     LWC[2] = 0;
    }
   }
  } else if (TOMSystemScene == -1) {
   if (LWC[2] == 0) {
    // Plays sound index 13 at volume 0.7. The following assignment to 1 makes sure the sound plays
    // only once per quit.
    FC_SeSoundPlay(13, 0.7f);
    LWC[2] = 1;
   } else if (LWC[2] >= 14) {
    // Unity ignores Application.Quit while running inside the Editor, so this takes effect only in
    // a built player.
    Application.Quit();
   }
  }
 }

}
