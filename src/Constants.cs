using System;
using System.IO;

namespace MyTV
{
    /// <summary>
    /// Folders and files the program keeps beside itself.
    /// </summary>
    static class Constants
    {
        /// <summary>
        /// Folder of MyTV.log and MyTV.err
        /// </summary>
        public static readonly string Logs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");

        /// <summary>
        /// Folder of the TVDB handler's XML cache
        /// </summary>
        public static readonly string XMLCache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XMLCache");

        /// <summary>
        /// Dune folder settings template, copied to the TV path
        /// </summary>
        public static readonly string DuneFolderTemplate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dune_folder.txt");
    }
}
