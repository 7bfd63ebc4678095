using System;
using System.IO;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.Ext
{
    /// <summary>
    /// Some utility methods
    /// </summary>
    public static class ExternalPluginUtils
    {
        /// <summary>
        /// Expand env. variables in string
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ExpandEnvironmentVariables(string s)
        {
            // Null, or text without '%', is returned as is, so a null File stays null.
            if (!string.IsNullOrEmpty(s) && s.IndexOf('%') >= 0)
                return System.Environment.ExpandEnvironmentVariables(s);
            else
                return s;
        }
        
        /// <summary>
        /// Get full file name
        /// </summary>
        /// <param name="baseDir">Base directory - may be null or empty, then path will not be transformed</param>
        /// <param name="file">File - can be relational</param>
        /// <returns>Full file path</returns>
        public static string GetFullFileName(string baseDir, string file)
        {
            baseDir = ExpandEnvironmentVariables(baseDir);
            file = ExpandEnvironmentVariables(file);
            // Path.Combine returns file unchanged when it is already rooted, so absolute names
            // pass through.
            if (!string.IsNullOrEmpty(baseDir))
                return Path.Combine(baseDir, file);
            else
                return file;
        }
        
        /// <summary>
        /// Make relative file name (to use in plugin configuration)
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string GetRelationFileName(string baseDir, string file)
        {
            if (!string.IsNullOrEmpty(baseDir))
            {
                // The trailing separator keeps "C:\App" from matching "C:\Apple\x.exe" and leaves
                // no leading separator in the result.
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseDir = baseDir + Path.DirectorySeparatorChar;
                // The match is case-insensitive, as Windows paths are: base "C:\App" and file
                // "c:\app\tools\chk.exe" give "tools\chk.exe".
                if (file.StartsWith(baseDir, StringComparison.CurrentCultureIgnoreCase))
                    return file.Substring(baseDir.Length);
            }
            return file;
        }
    }
}
