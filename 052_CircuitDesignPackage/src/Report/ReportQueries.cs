/*
 * Static helpers that read or update the wire, connector, option and part-number lists held by a
 * circuit design's document. Each one checks only the design and its CDocument: if either is null,
 * the readers return a new empty collection and the updaters return false. Otherwise the call goes
 * straight to the matching list manager, with no extra checks or copying here.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using ZenbeNex;
// using Lemonade.CollectionHelpers; (no file declares this namespace)
using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
    public static class ReportQueries
    {
        /// <summary>
        /// T is passed to the manager's Values call; this method adds no filtering or casting of
        /// its own.
        /// </summary>
        public static IEnumerable<T> FindWireList<T>(ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new List<T>();
            return icd.CDocument.WireListMgr.Values<T>();
        }

        public static IEnumerable<T> FindConnectorList<T>(ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new List<T>();
            return icd.CDocument.ConnectorListMgr.Values<T>();
        }

        public static IEnumerable<T> FindOptionList<T>(ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new List<T>();
            return icd.CDocument.OptionListMgr.Values<T>();
        }

        public static IEnumerable<T> FindPartList<T>(ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new List<T>();
            return icd.CDocument.PartnumberListMgr.Values<T>();
        }

        /// <summary>
        /// Returns the symbol list manager's FigureMap as that property returns it, not a copy made
        /// here.
        /// </summary>
        public static Dictionary<string, IEnumerable<IFigure>> FindSymbolFirgureMap(ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new Dictionary<string, IEnumerable<IFigure>>();
            return icd.CDocument.SymbolListMgr.FigureMap;
        }


        /// <summary>
        /// The result is whatever the wire list manager's Update returns; false here only means the
        /// design or document was null.
        /// </summary>
        public static bool UpdateWireList(ICircuitDesign icd, IEnumerable<ICircuitEntity> ces)
        {
            if (icd == null || icd.CDocument == null) return false;
            return icd.CDocument.WireListMgr.Update(ces);
        }

        public static bool UpdateConnectorList(ICircuitDesign icd, IEnumerable<ICircuitEntity> ces)
        {
            if (icd == null || icd.CDocument == null) return false;
            return icd.CDocument.ConnectorListMgr.Update(ces);
        }

        public static bool UpdateOptionList(ICircuitDesign icd, IEnumerable<ICircuitEntity> ces)
        {
            if (icd == null || icd.CDocument == null) return false;
            return icd.CDocument.OptionListMgr.Update(ces);
        }

        public static bool UpdatePartList(ICircuitDesign icd, IEnumerable<ICircuitEntity> ces)
        {
            if (icd == null || icd.CDocument == null) return false;
            return icd.CDocument.PartnumberListMgr.Update(ces);
        }

    }
}
