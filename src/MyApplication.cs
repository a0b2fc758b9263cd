using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Input;

namespace WinRecorderStore
{
    /// <summary>
    /// State shared by the whole program. WPF-typed members get no initializer, so that using
    /// this class never needs the WPF runtime before a window exists.
    /// </summary>
    public static class MyApplication
    {
        public static FSpashScreen SS { get; set; }
        public static string TextLink { get; set; }
        public static string Link { get; set; }
        public static string CommonFileFolder { get; set; }
        public static string DatabasePath { get; set; }
        public static Cursor MYCursor { get; set; }
        public static bool ApplicationLoad { get; set; }
        public static bool ApplicationShutDown { get; set; }
        public static bool IsEventLogFormActive { get; set; }
        public static bool NewEventLog { get; set; }
        public static int ApplicationPanelTabIndex { get; set; }

        /// <summary>
        /// Grants Everyone full control on a file of the common application data folder, so that
        /// every user of the machine can use it. Failures are swallowed.
        /// </summary>
        public static void SharedFile(string FileName)
        {
            try
            {
                FileInfo Info = new FileInfo(FileName);
                FileSecurity Security = FileSystemAclExtensions.GetAccessControl(Info);
                Security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                    FileSystemRights.FullControl, AccessControlType.Allow));
                FileSystemAclExtensions.SetAccessControl(Info, Security);
            }
            catch
            {
            }
        }
    }
}
