/*
 * Routes Debug, Error and Fatal messages to the IXLog sink given to Init, or to Unity's console
 * while no sink is set. Fatal falls back to Debug.LogError, as the console has no separate fatal
 * level.
 */
using UnityEngine;
using Utility.Export;

namespace UnityPlugin
{
    class Logger
    {
        /// <summary>
        /// Shared by all callers; PluginTool.SetLog sets it, and null restores the console
        /// fallback.
        /// </summary>
        static IXLog s_log = null;

        public static void Init(IXLog log)
        {
            s_log = log;
        }

        public static void Debug(object message)
        {
            if (null == s_log)
            {
                UnityEngine.Debug.Log(message);
            }
            else
            {
                s_log.Debug(message);
            }
        }

        public static void Error(object message)
        {
            if (null == s_log)
            {
                UnityEngine.Debug.LogError(message);
            }
            else
            {
                s_log.Error(message);
            }
        }

        public static void Fatal(object message)
        {
            if (null == s_log)
            {
                UnityEngine.Debug.LogError(message);
            }
            else
            {
                s_log.Fatal(message);
            }
        }
    }
}
