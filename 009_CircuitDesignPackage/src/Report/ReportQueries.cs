/*
 * Thin static access to the list managers of a circuit design's document. The Find methods return
 * a manager's values as T, and the Update methods hand entities to a manager and return its
 * result. A null design or null CDocument gives an empty list, an empty dictionary or false in
 * place of the call.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
    public static class ReportQueries
    {
        /// <summary>
        /// The empty fallback is a new List&lt;T&gt;, so callers can enumerate the result without
        /// checking for null.
        /// </summary>
        public static IEnumerable<T> FindWireList<T>(Document.ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new List<T>();
            return icd.CDocument.WireListMgr.Values<T>();
        }
        public static IEnumerable<T> FindConnectorList<T>(Document.ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new List<T>();
            return icd.CDocument.ConnectorListMgr.Values<T>();
        }
        public static IEnumerable<T> FindOptionList<T>(Document.ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new List<T>();
            return icd.CDocument.OptionListMgr.Values<T>();
        }
        public static IEnumerable<T> FindPartList<T>(Document.ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new List<T>();
            return icd.CDocument.PartnumberListMgr.Values<T>();
        }
        /// <summary>
        /// The fallback is a new dictionary with no tie to any document, so adding entries to it
        /// changes nothing else.
        /// </summary>
        public static Dictionary<string, IEnumerable<ZenbeNex.IFigure>> FindSymbolFirgureMap(Document.ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return new Dictionary<string, IEnumerable<ZenbeNex.IFigure>>();
            return icd.CDocument.SymbolListMgr.FigureMap;
        }

        /// <summary>
        /// False means either that the design or document is missing or that the wire manager's
        /// Update returned false; the return value alone does not show which.
        /// </summary>
        public static bool UpdateWireList(Document.ICircuitDesign icd, IEnumerable<Document.ICircuitEntity> ces)
        {
            if (icd == null || icd.CDocument == null) return false;
            return icd.CDocument.WireListMgr.Update(ces);
        }

        public static bool UpdateConnectorList(Document.ICircuitDesign icd, IEnumerable<Document.ICircuitEntity> ces)
        {
            if (icd == null || icd.CDocument == null) return false;
            return icd.CDocument.ConnectorListMgr.Update(ces);
        }

        public static bool UpdateOptionList(Document.ICircuitDesign icd, IEnumerable<Document.ICircuitEntity> ces)
        {
            if (icd == null || icd.CDocument == null) return false;
            return icd.CDocument.OptionListMgr.Update(ces);
        }

        public static bool UpdatePartList(Document.ICircuitDesign icd, IEnumerable<Document.ICircuitEntity> ces)
        {
            if (icd == null || icd.CDocument == null) return false;
            return icd.CDocument.PartnumberListMgr.Update(ces);
        }
    }

}
