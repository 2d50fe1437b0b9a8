// Stands in for the platform implementation, the native code over the device and the ad, share,
// sign-in, analytics and ReplayKit SDKs, none of which runs here. Each answer is worked out from
// the constructor's values and the files under resPath; callbacks go through PluginTool.PushEvent.
using System;
using System.IO;
using UnityPlugin.Export;

public class StandInPluginTool : IPluginTool
{
    string m_resPath;
    string m_bundleId;
    string m_bundleVersion;
    bool m_interstitialPreloaded = false;
    bool m_rewardedLoaded = false;
    string m_heyzapPublisherId = null;
    bool m_heyzapAdReady = false;

    public StandInPluginTool(string resPath, string bundleId, string bundleVersion)
    {
        m_resPath = resPath;
        m_bundleId = bundleId;
        m_bundleVersion = bundleVersion;
    }

    public bool Init()
    {
        return Directory.Exists(m_resPath);
    }

    public bool FileExist(string srcPath)
    {
        return File.Exists(Path.Combine(m_resPath, srcPath));
    }

    public byte[] OpenFile(string srcPath)
    {
        if (!FileExist(srcPath))
            return null;

        return File.ReadAllBytes(Path.Combine(m_resPath, srcPath));
    }

    public string GetDeviceId()
    {
        return Environment.MachineName;
    }

    public string GetResPath()
    {
        return m_resPath;
    }

    public string GetBundleId()
    {
        return m_bundleId;
    }

    public string GetBundleVersion()
    {
        return m_bundleVersion;
    }

    public void PreloadInterstitial()
    {
        m_interstitialPreloaded = true;
    }

    public bool HasPreloadedInterstitial()
    {
        return m_interstitialPreloaded;
    }

    public void ShowInterstitial()
    {
        Console.WriteLine("ShowInterstitial()");
        m_interstitialPreloaded = false;
    }

    public void LoadRewardedInterstitial()
    {
        m_rewardedLoaded = true;
    }

    public bool IsIncentInterstitialReady()
    {
        return m_rewardedLoaded;
    }

    public void ShowRewardedInterstitial()
    {
        PluginTool.Singleton.PushEvent(m_rewardedLoaded
            ? EnumPluginEventType.ePluginEventType_ViewRewardAdSuccess
            : EnumPluginEventType.ePluginEventType_ViewRewardAdFail);
        m_rewardedLoaded = false;
    }

    public void ShowSharePlatformList(string strImagePath)
    {
        PluginTool.Singleton.PushEvent(File.Exists(strImagePath)
            ? EnumPluginEventType.ePluginEventType_ShareSuccess
            : EnumPluginEventType.ePluginEventType_ShareFail);
    }

    public void LogBehaviour(int nStepId)
    {
        Console.WriteLine("LogBehaviour({0})", nStepId);
    }

    public bool IsCrossAdPrepared()
    {
        return true;
    }

    public void ShowCrosssAdPage()
    {
        Console.WriteLine("ShowCrosssAdPage()");
    }

    public void ShowFacebookInvite()
    {
        PluginTool.Singleton.PushEvent(EnumPluginEventType.ePluginEventType_FBInviteSuccess);
    }

    public void ToggleUMEvent(string event_id)
    {
        Console.WriteLine("ToggleUMEvent({0})", event_id);
    }

    public void ToggleUMEvent(string event_id, int value)
    {
        Console.WriteLine("ToggleUMEvent({0}, {1})", event_id, value);
    }

    public void IntouchSDK_Login()
    {
        PluginTool.Singleton.PushEvent(EnumPluginEventType.ePluginEventType_Login_Success);
    }

    public void IntouchSDK_Exit()
    {
        Console.WriteLine("IntouchSDK_Exit()");
    }

    public void HeyzapSDK_Init(string publisher_id)
    {
        m_heyzapPublisherId = publisher_id;
    }

    public void HeyzapSDK_LoadRewardVideoAd()
    {
        m_heyzapAdReady = !string.IsNullOrEmpty(m_heyzapPublisherId);
    }

    public bool HeyzapSDK_IsRewardVideoAdReady()
    {
        return m_heyzapAdReady;
    }

    public void HeyzapSDK_ShowRewardVideoAd()
    {
        if (!m_heyzapAdReady)
            return;

        PluginTool.Singleton.PushEvent(EnumPluginEventType.ePluginEventType_HeyzapSDKShowAd);
        PluginTool.Singleton.PushEvent(EnumPluginEventType.ePluginEventType_HeyzapSDKWatchRewardAdSuccess);
        PluginTool.Singleton.PushEvent(EnumPluginEventType.ePluginEventType_HeyzapSDKHideAd);
        m_heyzapAdReady = false;
    }

    public bool ReplayKit_IsSupport()
    {
        return true;
    }

    public void ReplayKit_StartRecord()
    {
        Console.WriteLine("ReplayKit_StartRecord()");
    }

    public void ReplayKit_StopRecord()
    {
        Console.WriteLine("ReplayKit_StopRecord()");
    }

    public void ReplayKit_ShowAndShareRecord()
    {
        Console.WriteLine("ReplayKit_ShowAndShareRecord()");
    }
}
