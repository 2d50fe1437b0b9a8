/*
 * Exposes one process-wide facade that forwards device, file, ad, sharing, analytics and
 * screen-recording calls to a platform-specific IPluginTool installed by Init. Until a non-null
 * implementation is installed, each wrapper skips the call and returns a neutral value (empty
 * string, null or false), and many wrappers also log an error. Alongside this it keeps a first-in
 * first-out queue of PluginEvent records: PushEvent enqueues an event and returns it for the
 * caller to complete, and PopEvent drains them one at a time. Log output goes through Logger,
 * whose sink SetLog replaces.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Utility.Export;

namespace UnityPlugin.Export
{
    /// <summary>
    /// Outcome kinds for queued PluginEvent records; each names an SDK action (login, pay, share,
    /// invite, rewarded ad, Heyzap ad display) and its result.
    /// </summary>
    public enum EnumPluginEventType
    {
        ePluginEventType_Login_Success,
        ePluginEventType_Login_Fail,

        ePluginEventType_Pay_Success,
        ePluginEventType_Pay_Fail,
        ePluginEventType_Pay_Cancel,

        ePluginEventType_ShareSuccess,
        ePluginEventType_ShareFail,
        ePluginEventType_ShareCancel,

        ePluginEventType_FBInviteSuccess,
        ePluginEventType_FBInviteFail,

        ePluginEventType_ViewRewardAdSuccess,
        ePluginEventType_ViewRewardAdFail,

        ePluginEventType_HeyzapSDKWatchRewardAdSuccess,
        ePluginEventType_HeyzapSDKShowAd,
        ePluginEventType_HeyzapSDKHideAd,
    }

	/// <summary>
	/// Contract a platform back end implements; PluginTool calls each member only after confirming
	/// an implementation is installed, and this Init's return value becomes the result of
	/// PluginTool.Init.
	/// </summary>
	public interface IPluginTool
	{
		bool Init();
        bool FileExist(string srcPath);
        byte[] OpenFile(string srcPath);
        string GetDeviceId();
        string GetResPath();
        string GetBundleId();
        string GetBundleVersion();

        void PreloadInterstitial();
        bool HasPreloadedInterstitial();
        void ShowInterstitial();

        void LoadRewardedInterstitial();
        bool IsIncentInterstitialReady();
        void ShowRewardedInterstitial();

        void ShowSharePlatformList(string strImagePath);

        void LogBehaviour(int nStepId);

        bool IsCrossAdPrepared();
        void ShowCrosssAdPage();

        void ShowFacebookInvite();

        void ToggleUMEvent(string event_id);

        void ToggleUMEvent(string event_id, int value);

        //intouch SDK
        void IntouchSDK_Login();
        void IntouchSDK_Exit();


        //heyzap SDK
        void HeyzapSDK_Init(string publisher_id);
        void HeyzapSDK_LoadRewardVideoAd();
        bool HeyzapSDK_IsRewardVideoAdReady();
        void HeyzapSDK_ShowRewardVideoAd();

        bool ReplayKit_IsSupport();
        void ReplayKit_StartRecord();
        void ReplayKit_StopRecord();
        void ReplayKit_ShowAndShareRecord();
    }

    /// <summary>
    /// Queued event record: PushEvent sets only Type, leaving Param and CallBack null until the
    /// caller assigns them on the returned reference, which is the same object the queue holds.
    /// </summary>
    public class PluginEvent
	{
		EnumPluginEventType _enumPluginEventType;
		string _strParam;
		System.Action _callBack;

		public EnumPluginEventType Type
		{
			set
			{ 
				_enumPluginEventType = value;
			}
			get
			{ 
				return _enumPluginEventType;
			}
		}

		public string Param
		{
			set
			{ 
				_strParam = value;
			}
			get
			{ 
				return _strParam;
			}
		}

		public System.Action CallBack
		{
			set
			{ 
				_callBack = value;
			}
			get
			{ 
				return _callBack;
			}
		}
	}

    /// <summary>
    /// Supplies an IPluginTool instance; PluginTool does not reference this interface itself.
    /// </summary>
    public interface IPluginToolImplManager
    {
        IPluginTool GetPluginTool();
    }

	public class PluginTool
	{
        /// <summary>
        /// Installed back end; null until Init receives a non-null argument, and every forwarding
        /// method checks it before use.
        /// </summary>
        IPluginTool m_pluginToolImpl = null;
		static PluginTool mInst = null;
		/// <summary>
		/// Pending events in push order; only PushEvent adds to it and only PopEvent removes from
		/// it.
		/// </summary>
		Queue<PluginEvent> m_queuePluginEvent = new Queue<PluginEvent>();

		/// <summary>
		/// Creates the single instance on first access and returns the same one afterwards; the
		/// private constructor leaves this as the only way to obtain it.
		/// </summary>
		public static PluginTool Singleton
		{
			get
			{
				if (mInst == null)
				{
					mInst = new PluginTool();
				}

				return mInst;
			}
		}

		private string mOutputInfo;
		public string OutputInfo
		{
			get
			{
				return mOutputInfo;
			}
			set
			{
				mOutputInfo = value;
			}
		}

		private PluginTool()
		{

		}

		/// <summary>
		/// Replaces the sink Logger uses for every caller, not just this class; passing null sends
		/// output back to the Unity console.
		/// </summary>
		public void SetLog(IXLog log)
		{
			Logger.Init(log);
		}

        /// <summary>
        /// A null argument returns false and leaves any earlier implementation in place; otherwise
        /// the implementation is stored before its own Init runs, so it stays installed and
        /// receives forwarded calls even when that Init reports false.
        /// </summary>
        public bool Init(IPluginTool pluginTool)
		{
            if (null == pluginTool)
                return false;

            m_pluginToolImpl = pluginTool;
            return m_pluginToolImpl.Init();
		}

		public void UnInit()
		{
		}

		public void Update()
		{
			try
			{
                
			}
			catch (System.Exception ex)
			{
				Logger.Fatal(ex.ToString());
			}
		}

		/// <summary>
		/// Try-style dequeue: yields the oldest event and true, or null and false when the queue is
		/// empty, so a consumer can loop until it returns false.
		/// </summary>
		public bool PopEvent(out PluginEvent pluginEvent)
		{
			if (m_queuePluginEvent.Count > 0)
			{
				pluginEvent = m_queuePluginEvent.Dequeue();

				return true;
			}
			else
			{
				pluginEvent = null;

				return false;
			}
		}

		/// <summary>
		/// Logs the type, enqueues a new event and returns it; because the queue holds this same
		/// object, Param and CallBack set afterwards are seen by whoever pops it, as long as they
		/// are set before the pop.
		/// </summary>
		public PluginEvent PushEvent(EnumPluginEventType ePluginEventType)
		{
			Logger.Debug(string.Format("PushEvent:{0}", ePluginEventType));

			PluginEvent pluginEvent = new PluginEvent();
			pluginEvent.Type = ePluginEventType;
			m_queuePluginEvent.Enqueue(pluginEvent);

			return pluginEvent;
		}

		/// <summary>
		/// The string getters return string.Empty rather than null when no implementation is
		/// installed, so an empty result can mean either no back end or an empty value from it.
		/// </summary>
		public  string  GetResPath()
		{
            if (null == m_pluginToolImpl)
                return string.Empty;

            return m_pluginToolImpl.GetResPath();
		}

        public string GetBundleId()
        {
            if (null == m_pluginToolImpl)
                return string.Empty;

            return m_pluginToolImpl.GetBundleId();
        }

        public string GetBundleVersion()
        {
            if (null == m_pluginToolImpl)
                return string.Empty;

            return m_pluginToolImpl.GetBundleVersion();
        }

		/// <summary>
		/// Returns null without an implementation; callers must check before reading the bytes.
		/// </summary>
		public byte[] OpenFile(string strPath)
		{
            if (null == m_pluginToolImpl)
                return null;

            return m_pluginToolImpl.OpenFile(strPath);
		}

		/// <summary>
		/// False without an implementation, the same answer as for a missing file.
		/// </summary>
		public bool FileExist(string srcPath)
		{
            if (null == m_pluginToolImpl)
                return false;

            return m_pluginToolImpl.FileExist(srcPath);
		}

        public string GetDeviceId()
        {
            if (null == m_pluginToolImpl)
                return string.Empty;

            return m_pluginToolImpl.GetDeviceId();
        }

        /// <summary>
        /// This and the following interstitial wrappers log an error when no implementation is
        /// installed, then return without forwarding.
        /// </summary>
        public void PreloadInterstitial()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null = m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.PreloadInterstitial();
        }

        /// <summary>
        /// False both when no ad is preloaded and when no implementation exists; the error log is
        /// the only sign of the latter.
        /// </summary>
        public bool HasPreloadedInterstitial()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null = m_pluginToolImpl");
                return false;
            }

            return m_pluginToolImpl.HasPreloadedInterstitial();
        }

        public void ShowInterstitial()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null = m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.ShowInterstitial();
        }

        public void LoadRewardedInterstitial()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null = m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.LoadRewardedInterstitial();
        }

        public bool IsIncentInterstitialReady()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null = m_pluginToolImpl");
                return false;
            }

            return m_pluginToolImpl.IsIncentInterstitialReady();
        }

        public void ShowRewardedInterstitial()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null = m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.ShowRewardedInterstitial();
        }

        public void ShowSharePlatformList(string strImagePath)
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.ShowSharePlatformList(strImagePath);
        }

        /// <summary>
        /// Unlike the ad wrappers, this one and the cross-ad and Intouch wrappers return silently
        /// without an implementation.
        /// </summary>
        public void LogBehaviour(int nStepId)
        {
            if (null == m_pluginToolImpl)
                return;

            m_pluginToolImpl.LogBehaviour(nStepId);
        }

        public bool IsCrossAdPrepared()
        {
            if (null == m_pluginToolImpl)
                return false;

            return m_pluginToolImpl.IsCrossAdPrepared();
        }

        public void ShowCrosssAdPage()
        {
            if (null == m_pluginToolImpl)
                return;

            m_pluginToolImpl.ShowCrosssAdPage();
        }

        public void ShowFacebookInvite()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.ShowFacebookInvite();
        }

        public void IntouchSDK_Login()
        {
            if (null == m_pluginToolImpl)
                return;

            m_pluginToolImpl.IntouchSDK_Login();
        }

        public void IntouchSDK_Exit()
        {
            if (null == m_pluginToolImpl)
                return;

            m_pluginToolImpl.IntouchSDK_Exit();
        }

        /// <summary>
        /// The two overloads forward the event id alone or with an integer value to the matching
        /// implementation overload.
        /// </summary>
        public void ToggleUMEvent(string event_id)
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.ToggleUMEvent(event_id);
        }

        public void ToggleUMEvent(string event_id, int value)
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.ToggleUMEvent(event_id, value);
        }

        /// <summary>
        /// heyzap  sdk api
        /// </summary>
        public void HeyzapSDK_Init(string publisher_id)
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.HeyzapSDK_Init(publisher_id);
        }

        public void HeyzapSDK_LoadRewardVideoAd()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.HeyzapSDK_LoadRewardVideoAd();
        }

        /// <summary>
        /// Reports false without an implementation, so callers see the same answer as for an ad
        /// that is not yet loaded.
        /// </summary>
        public bool HeyzapSDK_IsRewardVideoAdReady()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return false;
            }

            return m_pluginToolImpl.HeyzapSDK_IsRewardVideoAdReady();
        }

        public void HeyzapSDK_ShowRewardVideoAd()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.HeyzapSDK_ShowRewardVideoAd();
        }



        /// <summary>
        /// replay kit sdk api
        /// </summary>
        public bool ReplayKit_IsSupport()
        {
            // Without an implementation this reports false, the same as a platform without
            // support.
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return false;
            }

            return m_pluginToolImpl.ReplayKit_IsSupport();
        }

        /// <summary>
        /// Start, stop and show-and-share are forwarded as separate calls; this class keeps no
        /// recording state, so it does not check their order.
        /// </summary>
        public void ReplayKit_StartRecord()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.ReplayKit_StartRecord();
        }

        public void ReplayKit_StopRecord()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.ReplayKit_StopRecord();
        }

        public void ReplayKit_ShowAndShareRecord()
        {
            if (null == m_pluginToolImpl)
            {
                Logger.Error("null == m_pluginToolImpl");
                return;
            }

            m_pluginToolImpl.ReplayKit_ShowAndShareRecord();
        }


    }
}
