/*
 * Builds a version string from the Info section of Version.ini under the given application start
 * path.
 */
using Lemonade;
using System;
using System.Linq;

namespace CircuitDesignPresentor.Util
{
    public static class AppUtil
    {
        // Read software version from file
        public static string SoftwareVersion(string appStartPath)
        {
            string filePath = appStartPath;
            // The name carries a leading backslash, so the start path is expected without a
            // trailing separator.
            string fileName = "\\Version.ini";
            filePath += fileName;

            IniUtil iu = new IniUtil(filePath);
            string section = "Info";
            string dot = ".";
            
            string major = iu.GetIniValue(section, "Major");
            if (string.IsNullOrEmpty(major))
                return "Unknown";

            string minor = iu.GetIniValue(section, "Minor");
            string small = iu.GetIniValue(section, "Small");
            string option = iu.GetIniValue(section, "Optional");

            string ver = major + dot + minor + dot + small;
            if (!string.IsNullOrEmpty(option))
                ver = ver + dot + option;

            return ver;
        }
    }
}
