/*
 * Reports which CATIA generation is running by attaching to the running instance registered as
 * "CATIA.Application": it returns "V6" only when that attach and the ActiveEditor read both
 * succeed, and "V5" otherwise.
 */
using System;
using System.Runtime.InteropServices;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV6
{
    public static class DetectVersion
    {
        public static string getVersion()
        {
            INFITF.Application app = null;
            INFITF.Editor catEditor = null;

            // Default result, kept when GetActiveObject throws because no instance is registered,
            // or when ActiveEditor throws.
            String rtnString = "V5";
            try
            {
                app = (INFITF.Application)Marshal.GetActiveObject("CATIA.Application");
                catEditor = app.ActiveEditor;
                rtnString = "V6";
            }
            catch
            {
                if ((catEditor == null) && (app != null)) rtnString = "V5";
            }

            catEditor = null;
            app = null;

            return rtnString;
        }

    }
}
