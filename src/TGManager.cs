/*
 * Wraps the ad SDK as a singleton. Awake initialises TGSDK, binds its callbacks to the handlers
 * below, and preloads ads. ShowAds plays an ad for a scene code and can also store one action.
 * When an ad closes, the scene code is written to the text field and compared with three codes:
 * the barrage scene grants goods and restarts the barrage, the running scene restarts running, and
 * the cut-price scene runs the stored action once. A failed show of the barrage scene also
 * restarts the barrage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Together;
using UnityEngine;
using UnityEngine.UI;

//广告管理器

public class TGManager : MonoSingleton<TGManager> {
    public Text text;

    //存储action,一个场景有多个触发点,用于区分
    Action action;

    void Awake() {
        TGSDK.Initialize("YOUR_TGSDK_APP_ID", "YOUR_TGSDK_CHANNEL_ID");

        //各类call back赋值
        TGSDK.PreloadAdSuccessCallback = AdsLoadSuccess;
        TGSDK.PreloadAdFailedCallback = FailAds;

        TGSDK.AdShowFailedCallback = FailShowAds;
        TGSDK.AdShowSuccessCallback = SuccessShowAds;
        TGSDK.AdClickCallback = ClickAds;
        TGSDK.AdCloseCallback = CloseAds;


        //广告预加载
        TGSDK.PreloadAd();
    }

    IEnumerator AdsTestCor() {
        yield return new WaitForSeconds(10f);
        TGSDK.ShowTestView("YOUR_TEST_SCENE_ID");
    }


    //------------以下都是回调函数，可以在其中创建特有的逻辑------------//
    //设置可更换的广告场景code
    static string barrageReScene = "YOUR_BARRAGE_SCENE_ID";
    static string CutPriceScene = "YOUR_CUT_PRICE_SCENE_ID";
    static string runingReScene = "YOUR_RUNNING_SCENE_ID";
    //预加载成功
    public void AdsLoadSuccess(string s) {

    }

    //个性化修改的接口，
    //为了发推送时，一次性设置所有panel的触发场景code
    public void ShowAds(string sceneCode) {
        TGSDK.ShowAd(sceneCode);
    }

    //不同场景触发点，设置，如看视频领钻石后，下载了应用增加的钻石数量
    public void ShowAds(string sceneCode, Action action) {
        // Only one action is held at a time; a second call before the ad closes replaces the
        // first.
        this.action = action;
        TGSDK.ShowAd(sceneCode);
    }

    //预加载失败
    private void FailAds(string s) {
    }

    //展示失败，有时重复展示会失败,如确保场景之内视频只加载一次，可以避免很多不必要的情况
    void FailShowAds(string scene, string name, string error) {
        if (scene == barrageReScene) {
            MonoSingleton<BarrageRootActive>.Instance.Restart();
        }
    }

    //展示成功
    private void SuccessShowAds(string scene, string name) {
    }

    private void ClickAds(string scene, string name) {

    }

    //广告关闭
    private void CloseAds(string scene, string name, bool award) {

        text.text = scene;
        if (scene == barrageReScene) {
            MonoSingleton<GoodsGetRootActive>.Instance.AddGoods(0, 1);
            MonoSingleton<BarrageRootActive>.Instance.Restart();
        }
        if (scene == runingReScene) {
            MonoSingleton<RuningRootActive>.Instance.Restart();
        }

        //目前用到CutPrice上
        if (scene == CutPriceScene) {
            if (action != null) {
                action();
                // Cleared after running, so a later close of the same scene does not repeat the
                // action.
                action = null;
            }
        }

    }
}
