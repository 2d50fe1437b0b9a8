/*
 * Runs PluginTool from the command line. It installs a StandInPluginTool built from the first
 * three arguments, then prints the build and bundle values from PlatformSysInfo. It reads each
 * further argument as a file, runs the interstitial, rewarded and share calls, and finally pops
 * and prints every queued event. SetLog comes before Init so messages from Init onward reach the
 * console. The queue is drained last so the events pushed by the ad and share calls are all
 * printed.
 */
using System;
using System.IO;
using UnityPlugin.Export;
using Utility.Export;

/// <summary>
/// Plays a game's part: installs the stand-in platform, reads files, shows ads, shares, then drains
/// the events.
/// </summary>
class Program
{
    /// <summary>
    /// Sends the plugin's log messages to standard output with a level prefix; Fatal is printed
    /// like the others and does not end the program.
    /// </summary>
    class ConsoleLog : IXLog
    {
        public void Debug(object message)
        {
            Console.WriteLine("[debug] {0}", message);
        }

        public void Error(object message)
        {
            Console.WriteLine("[error] {0}", message);
        }

        public void Fatal(object message)
        {
            Console.WriteLine("[fatal] {0}", message);
        }
    }

    static int Main(string[] args)
    {
        // The first three arguments go straight into the StandInPluginTool constructor, so fewer
        // than three is a usage error with exit code 1.
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: example <resPath> <bundleId> <bundleVersion> [file...]");
            return 1;
        }

        PluginTool pluginTool = PluginTool.Singleton;
        pluginTool.SetLog(new ConsoleLog());
        // Init's result is only printed, so the rest of the run goes ahead even when it is false.
        Console.WriteLine("Init: {0}", pluginTool.Init(new StandInPluginTool(args[0], args[1], args[2])));

        PlatformSysInfo.GetSysInfos();
        Console.WriteLine("configuration: {0} ({1})", PlatformSysInfo.GetBuildConfiguration(), PlatformSysInfo.GetBuildConfCode());
        Console.WriteLine("bundle: {0} {1}", PlatformSysInfo.GetBundleIdentifier(), PlatformSysInfo.GetBundleVersion());

        // Arguments from index 3 on are names relative to the resource path; a null result is
        // reported as missing instead of being dereferenced.
        for (int i = 3; i < args.Length; ++i)
        {
            byte[] bytes = pluginTool.OpenFile(args[i]);
            if (null == bytes)
                Console.WriteLine("{0}: missing", args[i]);
            else
                Console.WriteLine("{0}: {1} bytes", args[i], bytes.Length);
        }

        pluginTool.PreloadInterstitial();
        pluginTool.ShowInterstitial();
        pluginTool.LoadRewardedInterstitial();
        pluginTool.ShowRewardedInterstitial();
        // The first file argument is also used as the share image, joined onto the resource path
        // because the share call receives the path as given.
        if (args.Length > 3)
            pluginTool.ShowSharePlatformList(Path.Combine(pluginTool.GetResPath(), args[3]));

        PluginEvent pluginEvent;
        // The loop ends when PopEvent returns false.
        while (pluginTool.PopEvent(out pluginEvent))
        {
            Console.WriteLine("event: {0}", pluginEvent.Type);
        }

        return 0;
    }
}
