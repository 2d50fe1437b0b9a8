/*
 * Holds the build configuration, bundle identifier and bundle version in static fields.
 * GetSysInfos fills them, fixing the configuration to "release" and asking the PluginTool
 * singleton for the other two. The Set methods overwrite them, and the getters return null until
 * either has run.
 */
using UnityEngine;

public class PlatformSysInfo
{
	private const string _platformUnknownInfo = "Platform_Fix_Error";
	private static string _buildConfiguration;
	private static string _bundleIdentifier;
	private static string _bundleVersion;

	/// <summary>
	/// Returns the first character, e.g. 'r' for "release", or 'E' when the value is null or empty.
	/// </summary>
	public static char GetBuildConfCode()
	{
		if(string.IsNullOrEmpty(_buildConfiguration))
			return 'E';
		else
			return _buildConfiguration[0];
	}

	public static string GetBuildConfiguration()
	{
		return _buildConfiguration;
	}

	public static string GetBundleIdentifier()
	{
		return _bundleIdentifier;
	}

	public static string GetBundleVersion()
	{
		return _bundleVersion;
	}

	/// <summary>
	/// Run after PluginTool.Init, or the identifier and version come back as empty strings.
	/// </summary>
	public static void GetSysInfos()
	{
		_buildConfiguration = "release";

		_bundleIdentifier = UnityPlugin.Export.PluginTool.Singleton.GetBundleId();
		UnityPlugin.Logger.Debug("_bundleIdentifier:" + _bundleIdentifier);

		_bundleVersion = UnityPlugin.Export.PluginTool.Singleton.GetBundleVersion();
		UnityPlugin.Logger.Debug("_bundleVersion:" + _bundleVersion);
	}

	public static void SetBuildConfiguration(string bc)
	{
		_buildConfiguration = bc;
	}

	public static void SetBundleIdentifier(string bi)
	{
		_bundleIdentifier = bi;
	}

	public static void SetBundleVersion(string bv)
	{
		_bundleVersion = bv;
	}
}
