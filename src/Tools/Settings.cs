/*
 * Builds the add-in's folders on every read from the current user's desktop and roaming
 * application-data folders. The resource cache and the update folder are sibling sub-folders of
 * FireRecord, and neither is created here.
 */
using System;
using System.IO;

namespace FireRecord.Tools
{
    public static class Settings
    {
        public static string Desktop
        { get { return Environment.GetFolderPath(Environment.SpecialFolder.Desktop); } }

        public static string ResourceCache
        { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FireRecord", "Resources"); } }

        public static string UpdateDirectory
        { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FireRecord", "Update"); } }
    }
}
