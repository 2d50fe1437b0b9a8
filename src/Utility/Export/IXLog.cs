namespace Utility.Export
{
    /// <summary>
    /// The game's logger. UnityPlugin.Logger sends every message here once PluginTool.SetLog gives one.
    /// </summary>
    public interface IXLog
    {
        void Debug(object message);
        void Error(object message);
        void Fatal(object message);
    }
}
