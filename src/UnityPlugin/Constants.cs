/*
 * Names of the local and server update-info and file-list XML files, plus a download failure limit
 * of three, as public mutable static fields.
 */
using System;

namespace UnityPlugin
{
	class Constants
	{
        public static String LocalUpdateInfoFileName = "localupdateinfo.xml";
        public static String UpdateInfoFileName = "updateinfo.xml";
        public static String FileListFileName = "filelist.xml";
        public static String ServerFileListFileName = "serverfilelist.xml";

        public static int MaxHttpDownLoadFailCount = 3;
        
	}
}
