/*
 * Keeps references to the screen-effect components on the same GameObject and exposes methods that
 * trigger them. Most references are cached in Start. The white and gray stretch effects are looked
 * up on first use, then enabled, and receive the callback passed to Show. Bloom is turned on and
 * off only through its enabled flag.
 */
using UnityEngine;

public class MainCameraManager : MonoSingleton<MainCameraManager>
{
    WarpSceneEffect warpSceneEffect;//扭曲效果
    StretchSceneEffect stretchSceneEffect;//上下闭合效果                                
    StrechWhiteSceneEffect strechWhiteSceneEffect;//时间变白效果
    SubsideSceneEffect subsideSceneEffect;//渐隐效果
    StrechGraySceneEffect strechGraySceneEffect;//灰度滤镜效果
    RGBSeparateSceneEffect rgbSeparateSceneEffect;//彩色滤镜效果
    FaultSceneEffect faultSceneEffect;//"故障"效果

    public BloomEffect bloomEffect;//炫光

    // Use this for initialization
    void Start()
    {
        warpSceneEffect = GetComponent<WarpSceneEffect>();
        stretchSceneEffect = GetComponent<StretchSceneEffect>();
        subsideSceneEffect = GetComponent<SubsideSceneEffect>();
        rgbSeparateSceneEffect = GetComponent<RGBSeparateSceneEffect>();
        faultSceneEffect = GetComponent<FaultSceneEffect>();
        bloomEffect = GetComponent<BloomEffect>();
    }

    public void ShowStretchWhiteEffect(System.Action action)
    {
        // The lazy lookup lets this work even if Start has not run yet.
        if (strechWhiteSceneEffect == null) strechWhiteSceneEffect = GetComponent<StrechWhiteSceneEffect>();
        strechWhiteSceneEffect.enabled = true;
        strechWhiteSceneEffect.Show(action);
    }

    public void ShowStretchGrayEffect(System.Action action)
    {
        if (strechGraySceneEffect == null) strechGraySceneEffect = GetComponent<StrechGraySceneEffect>();
        strechGraySceneEffect.enabled = true;
        strechGraySceneEffect.Show(action);
    }

    /// <summary>
    /// Needs Start to have run, since that is where this reference is cached.
    /// </summary>
    public void ShowSubsideEffect()
    {
        subsideSceneEffect.Show();
    }
    public void StopSubSideEffect()
    {
        subsideSceneEffect.Close();
    }
    public void ShowRGBSeparate(int level)
    {
        rgbSeparateSceneEffect.Show(level);
    }
    public void ShowFault()
    {
        // The component is enabled before Show so that it renders while the effect plays.
        faultSceneEffect.enabled = true;
        faultSceneEffect.Show();
    }
    public void ShowBloom()
    {
        bloomEffect.enabled = true;
    }
    public void DisShowBloom()
    {
        bloomEffect.enabled = false;
    }

}
