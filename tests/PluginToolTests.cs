/*
 * Checks PluginTool with no platform installed: the fallbacks expected before Init, the order of
 * the event queue and the build configuration code in PlatformSysInfo. Reset is shared with
 * PlatformJobTests so every test can start from a new singleton. RecordingLog keeps messages in
 * lists so that tests can assert on what was logged.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityPlugin.Export;
using Utility.Export;
using Xunit;

// PluginTool is a process-wide singleton and Logger's IXLog is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Fatal messages go into Errors along with Error ones, so counts of Errors cover both levels.
/// </summary>
public class RecordingLog : IXLog
{
    public List<string> Debugs = new List<string>();
    public List<string> Errors = new List<string>();

    public void Debug(object message)
    {
        Debugs.Add(message.ToString());
    }

    public void Error(object message)
    {
        Errors.Add(message.ToString());
    }

    public void Fatal(object message)
    {
        Errors.Add(message.ToString());
    }
}

public class PluginToolTests
{
    /// <summary>
    /// Drops the singleton so the next PluginTool.Singleton has nothing installed and an empty queue.
    /// </summary>
    public static RecordingLog Reset()
    {
        // Sets the private static mInst field to null through reflection so the next Singleton
        // access builds a new instance; renaming that field or making it non-static breaks every
        // test that resets.
        typeof(PluginTool).GetField("mInst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        RecordingLog log = new RecordingLog();
        // Each reset installs a fresh log, so the returned lists hold nothing from earlier tests.
        PluginTool.Singleton.SetLog(log);
        return log;
    }

    [Fact]
    public void BeforeInitCallsGiveFallbacks()
    {
        RecordingLog log = Reset();
        PluginTool tool = PluginTool.Singleton;

        Assert.Equal("", tool.GetResPath());
        Assert.Equal("", tool.GetBundleId());
        Assert.Equal("", tool.GetBundleVersion());
        Assert.Equal("", tool.GetDeviceId());
        Assert.Null(tool.OpenFile("a.txt"));
        Assert.False(tool.FileExist("a.txt"));
        Assert.False(tool.HasPreloadedInterstitial());
        Assert.False(tool.IsIncentInterstitialReady());
        Assert.False(tool.IsCrossAdPrepared());
        Assert.False(tool.HeyzapSDK_IsRewardVideoAdReady());
        Assert.False(tool.ReplayKit_IsSupport());

        // Earlier calls in this test may have logged, so Errors is cleared first; ShowInterstitial
        // with nothing installed is expected to log exactly one error.
        log.Errors.Clear();
        tool.ShowInterstitial();
        Assert.Single(log.Errors);

        log.Errors.Clear();
        // LogBehaviour with nothing installed is expected to log no error.
        tool.LogBehaviour(1);
        Assert.Empty(log.Errors);
    }

    [Fact]
    public void EventsComeOutInPushOrder()
    {
        RecordingLog log = Reset();
        PluginTool tool = PluginTool.Singleton;

        tool.PushEvent(EnumPluginEventType.ePluginEventType_ShareFail);
        // PushEvent returns the queued event, so a Param set after queuing is still seen when it
        // is popped.
        tool.PushEvent(EnumPluginEventType.ePluginEventType_Pay_Success).Param = "order-7";
        Assert.Contains("PushEvent:ePluginEventType_ShareFail", log.Debugs);

        PluginEvent pluginEvent;
        Assert.True(tool.PopEvent(out pluginEvent));
        Assert.Equal(EnumPluginEventType.ePluginEventType_ShareFail, pluginEvent.Type);
        Assert.True(tool.PopEvent(out pluginEvent));
        Assert.Equal(EnumPluginEventType.ePluginEventType_Pay_Success, pluginEvent.Type);
        Assert.Equal("order-7", pluginEvent.Param);
        // Once the queue is empty, PopEvent is expected to return false and set the out value to
        // null.
        Assert.False(tool.PopEvent(out pluginEvent));
        Assert.Null(pluginEvent);
    }

    [Fact]
    public void BuildConfCodeIsFirstCharacterOrE()
    {
        // Expected rule: the first character of the configuration, or 'E' for null or empty; for
        // example "debug" gives 'd'.
        PlatformSysInfo.SetBuildConfiguration(null);
        Assert.Equal('E', PlatformSysInfo.GetBuildConfCode());
        PlatformSysInfo.SetBuildConfiguration("");
        Assert.Equal('E', PlatformSysInfo.GetBuildConfCode());
        PlatformSysInfo.SetBuildConfiguration("debug");
        Assert.Equal('d', PlatformSysInfo.GetBuildConfCode());
    }

    [Fact]
    public void GetSysInfosWithNothingInstalled()
    {
        Reset();
        // Setting "debug" first means the expected "release" afterwards shows that GetSysInfos
        // overwrites the configuration even with nothing installed, and the code then follows it
        // as 'r'.
        PlatformSysInfo.SetBuildConfiguration("debug");

        PlatformSysInfo.GetSysInfos();

        Assert.Equal("", PlatformSysInfo.GetBundleIdentifier());
        Assert.Equal("", PlatformSysInfo.GetBundleVersion());
        Assert.Equal("release", PlatformSysInfo.GetBuildConfiguration());
        Assert.Equal('r', PlatformSysInfo.GetBuildConfCode());
    }
}
