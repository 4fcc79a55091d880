/*
 * Builds a folder path under a fixed root from the project name, revision and report label,
 * creates the directory, and returns the path, which ends in a separator.
 */
using System.IO;


namespace CircuitDesignPresentor.Helper
{
    public class DirectoryHelper
    {
        public static string CreateReportFolder(string projectName, string projectRev, string reportStr)
        {
            string PrePath = "C:\\Circuit";
            string lastName = projectName + "-" + projectRev + "\\" + reportStr + "\\";

            string p = Path.Combine(PrePath, lastName);
            if (!File.Exists(p))
            {
                Directory.CreateDirectory(p);
            }

            return p;
        }
    }
}
