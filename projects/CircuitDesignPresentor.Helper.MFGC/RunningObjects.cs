// Written for the V5 routing helpers' lookup of the running CATIA session (CatiaObjToIXF.SyncCataiaID,
// ElecBodyRouteInfo): CATIA registers its application object as "CATIA.Application" when it starts.
// On Windows that is the COM running object table, read with Marshal.GetActiveObject as before. A
// runtime without that table (Mono, whose GetActiveObject is not implemented) keeps the registration
// in the application domain's data under the same name. Nothing registered: the same
// "operation unavailable" COM error that GetActiveObject gives when CATIA is not running.
using System;
using System.Runtime.InteropServices;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    internal static class RunningObjects
    {
        private const int MK_E_UNAVAILABLE = unchecked((int)0x800401E3);

        internal static object GetActiveObject(string progID)
        {
            try
            {
                return Marshal.GetActiveObject(progID);
            }
            catch (NotImplementedException)
            {
                return AppDomain.CurrentDomain.GetData(progID) ?? throw new COMException("Operation unavailable", MK_E_UNAVAILABLE);
            }
        }
    }
}
