/*
 * Shows a Unity ad on request: ADSreseive sets checkADS to 1, Update shows an ad once one is
 * ready, and resAds sends the outcome to GameConsSysObj.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsScript : MonoBehaviour
{
	public int checkADS;
	public GameObject GameConsSysObj;
	//GameControllerSystemを格納するための変数

	//UnityAdsのゲームID登録
	void Start () {
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		//広告表示機能
		if (checkADS == 1) {
			// While checkADS stays 1, this is checked every frame until an ad becomes ready.
			if (Advertisement.isReady ())
			{
				//広告表示オプション設定
				ShowOptions options = new ShowOptions();
				options.pause = true;
				options.resultCallback = resAds;

				//一番最初の広告を出す
				Advertisement.Show (null,options);
			}
		}
		//表示機能終わり
	}

	//広告表示要求の受信
	public void ADSreseive()
	{
		Debug.Log ("MessageReceive");
		checkADS = 1;
	}

	//リザルトの状態パターン
	public void resAds(UnityEngine.Advertisements.ShowResult res)
	{
		if (res == ShowResult.Failed) {
			checkADS = 3;
			Debug.Log ("再生失敗");
		} else if (res == ShowResult.Skipped) { 
			checkADS = 3;
			Debug.Log ("途中でスキップした");
		} else if (res == ShowResult.Finished) {
			checkADS = 2;
			Debug.Log ("最後まで再生した");
		} else {
			checkADS = 3;
		}	
		// The receiver gets 2 for a finished ad and 3 otherwise; resetting to 0 then stops Update
		// from showing again.
		GameConsSysObj.SendMessage ("ADSreseiveJS", checkADS);
		checkADS = 0;
	}
}
