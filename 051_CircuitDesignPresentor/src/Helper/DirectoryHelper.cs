/*
 * Builds the path C:\Circuit\<name>-<rev>\<report>\, creates it along with any missing parent
 * folders, and returns it with its trailing separator.
 */
using System.IO;

namespace CircuitDesignPresentor.Helper
{
    public class DirectoryHelper
    {
        public static string CreateReportFolder(string projectName, string projectRev, string reportStr)
        {
            string strFolderFormat = "C:\\Circuit";
            string strFolderName = projectName + "-" + projectRev + "\\" + reportStr + "\\";

            string retFolder = Path.Combine(strFolderFormat, strFolderName);

            // 폴더를 생성한다.
            if (!File.Exists(retFolder))
                Directory.CreateDirectory(retFolder);

            return retFolder;
        }

    }
}
