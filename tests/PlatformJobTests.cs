using System;
using System.Collections.Generic;
using System.IO;
using UnityPlugin.Export;
using Xunit;

/// <summary>
/// The platform jobs, through PluginTool.Singleton with the stand-in platform installed.
/// </summary>
public class PlatformJobTests : IDisposable
{
    string m_resPath;
    PluginTool m_tool;

    public PlatformJobTests()
    {
        // xUnit builds one instance per test, so each test gets its own new folder and no file
        // state is shared between tests.
        m_resPath = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(m_resPath, "a.txt"), "hello");
        // Clears the singleton left by earlier tests so their platform and queued events do not
        // leak in; the returned log is not kept here.
        PluginToolTests.Reset();
        m_tool = PluginTool.Singleton;
        Assert.True(m_tool.Init(new StandInPluginTool(m_resPath, "com.example.game", "1.2.0")));
    }

    public void Dispose()
    {
        // Recursive, so a.txt and anything else written under the folder go too.
        Directory.Delete(m_resPath, true);
    }

    /// <summary>
    /// Pops until PopEvent returns false and keeps only the types in pop order, so tests can
    /// compare whole sequences; the queue is left empty.
    /// </summary>
    List<EnumPluginEventType> Drain()
    {
        List<EnumPluginEventType> types = new List<EnumPluginEventType>();
        PluginEvent pluginEvent;
        while (m_tool.PopEvent(out pluginEvent))
        {
            types.Add(pluginEvent.Type);
        }
        return types;
    }

    [Fact]
    public void InitKeepsWhatWasInstalled()
    {
        Assert.False(m_tool.Init(null));
        Assert.Equal(m_resPath, m_tool.GetResPath());

        Assert.False(m_tool.Init(new StandInPluginTool(Path.Combine(m_resPath, "none"), "com.other", "2.0")));
        Assert.Equal("com.other", m_tool.GetBundleId());
    }

    [Fact]
    public void FilesAreReadUnderResPath()
    {
        Assert.True(m_tool.FileExist("a.txt"));
        Assert.Equal("hello", System.Text.Encoding.ASCII.GetString(m_tool.OpenFile("a.txt")));
        Assert.False(m_tool.FileExist("missing.txt"));
        Assert.Null(m_tool.OpenFile("missing.txt"));
    }

    [Fact]
    public void GetSysInfosTakesThePlatformValues()
    {
        PlatformSysInfo.GetSysInfos();

        Assert.Equal("com.example.game", PlatformSysInfo.GetBundleIdentifier());
        Assert.Equal("1.2.0", PlatformSysInfo.GetBundleVersion());
    }

    [Fact]
    public void AdsAreUsedUpWhenShown()
    {
        m_tool.PreloadInterstitial();
        Assert.True(m_tool.HasPreloadedInterstitial());
        m_tool.ShowInterstitial();
        Assert.False(m_tool.HasPreloadedInterstitial());

        m_tool.LoadRewardedInterstitial();
        Assert.True(m_tool.IsIncentInterstitialReady());
        m_tool.ShowRewardedInterstitial();
        // The first show cleared the loaded flag, so this second show pushes ViewRewardAdFail,
        // giving Success then Fail in the drained list.
        m_tool.ShowRewardedInterstitial();

        m_tool.HeyzapSDK_Init("publisher-1");
        m_tool.HeyzapSDK_LoadRewardVideoAd();
        Assert.True(m_tool.HeyzapSDK_IsRewardVideoAdReady());
        // Readiness came from the non-empty publisher id given before the load; the show pushes
        // three events (show, reward success, hide) and clears readiness.
        m_tool.HeyzapSDK_ShowRewardVideoAd();
        Assert.False(m_tool.HeyzapSDK_IsRewardVideoAdReady());

        // The plain interstitial pushes no event, so the list starts with the rewarded results.
        Assert.Equal(new[]
        {
            EnumPluginEventType.ePluginEventType_ViewRewardAdSuccess,
            EnumPluginEventType.ePluginEventType_ViewRewardAdFail,
            EnumPluginEventType.ePluginEventType_HeyzapSDKShowAd,
            EnumPluginEventType.ePluginEventType_HeyzapSDKWatchRewardAdSuccess,
            EnumPluginEventType.ePluginEventType_HeyzapSDKHideAd,
        }, Drain());
    }

    [Fact]
    public void ShareInviteAndLoginPushEvents()
    {
        m_tool.ShowSharePlatformList(Path.Combine(m_resPath, "a.txt"));
        m_tool.ShowSharePlatformList(Path.Combine(m_resPath, "missing.png"));
        m_tool.ShowFacebookInvite();
        m_tool.IntouchSDK_Login();

        Assert.Equal(new[]
        {
            EnumPluginEventType.ePluginEventType_ShareSuccess,
            EnumPluginEventType.ePluginEventType_ShareFail,
            EnumPluginEventType.ePluginEventType_FBInviteSuccess,
            EnumPluginEventType.ePluginEventType_Login_Success,
        }, Drain());
    }

    [Fact]
    public void WriteOnlyCallsReachThePlatformWithTheirArguments()
    {
        TextWriter stdout = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            m_tool.LogBehaviour(5);
            m_tool.ToggleUMEvent("level_up");
            m_tool.ToggleUMEvent("coins", 30);
            m_tool.ShowCrosssAdPage();
            m_tool.IntouchSDK_Exit();
            m_tool.ReplayKit_StartRecord();
            m_tool.ReplayKit_StopRecord();
            m_tool.ReplayKit_ShowAndShareRecord();
        }
        finally
        {
            Console.SetOut(stdout);
        }

        Assert.Equal(new[]
        {
            "LogBehaviour(5)", "ToggleUMEvent(level_up)", "ToggleUMEvent(coins, 30)", "ShowCrosssAdPage()",
            "IntouchSDK_Exit()", "ReplayKit_StartRecord()", "ReplayKit_StopRecord()", "ReplayKit_ShowAndShareRecord()",
        }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        Assert.True(m_tool.IsCrossAdPrepared());
        Assert.True(m_tool.ReplayKit_IsSupport());
    }
}
