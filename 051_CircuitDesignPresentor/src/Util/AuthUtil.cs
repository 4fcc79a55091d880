/*
 * Maps an application id to the permission name that guards project editing, drawing editing or
 * reports, by comparing it with Apps enum names; SchematicGP maps both edit rights to
 * symbol-library editing.
 */
using CommPackage;

namespace CircuitDesignPresentor.Util
{
    public static class AuthUtil
    {
        public static string GetEditProjectAuth(string appId)
        {
            if (appId == Apps.ElecMfgDoc.ToString() || appId == Apps.Installconfiguration.ToString()) return "Edit Project";
            else if (appId == Apps.SchematicGP.ToString()) return "Edit Symbol Library";
            else return "Edit Project";
        }

        /// <summary>
        /// Ids that match no case fall back to the general drawing right, just as
        /// GetEditProjectAuth falls back to the project right.
        /// </summary>
        public static string GetEditDrawingAuth(string appId)
        {
            if (appId == Apps.ElecMfgDoc.ToString() || appId == Apps.Installconfiguration.ToString()) return "Edit Drawing";
            else if (appId == Apps.SchematicGP.ToString()) return "Edit Symbol Library";
            else return "Edit Drawing";
        }


        /// <summary>
        /// Returns an empty string for any id without a report right, including ElecMfgDoc and
        /// SchematicGP.
        /// </summary>
        public static string GetReportAuth(string appId)
        {
               if (appId == Apps.Logic.ToString()) return "Logic Report";
               else if (appId == Apps.Installconfiguration.ToString()) return "MFG Report";
               else if (appId == Apps.MfgGP.ToString()) return "MFG Report";
               else return string.Empty;
        }



    }
}
