// Written from its callers (010 PropertyTreeData, PropertyProcessor, PropertyInfo; 008 ucNew, ucRevision) because no
// file of the tree declares it. A library's revision record (DBCommand.GetRevisionDatasByIds) lists its histories; each
// history's BackupId names the stored copy of the library records in the revision database, which
// DBCommand.GetLibraryInfosByIds reads for any app but DataViewer (as MemCachedPartLib's revision rows do).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CircuitDesignPackage.Data;
using CommPackage;
using NetDataPkg;

namespace CircuitDesignPresentor.Helper.Library
{
    public static class DBFindHelper
    {
        /// <summary>
        /// Library id -> revision number -> the library records as they stood at that revision.
        /// Without cavities and pins only the basis, physical, electrical and ETC records are read.
        /// </summary>
        public static Dictionary<string, Dictionary<int, LibraryInfo>> GetLibraryInfoFromRevisionDB(List<string> ids, bool withCavitiesAndPins = true)
        {
            return GetLibraryInfoFromRevisionDB(DBCommand.GetRevisionDatasByIds(ids), withCavitiesAndPins);
        }

        public static Dictionary<string, Dictionary<int, LibraryInfo>> GetLibraryInfoFromRevisionDB(List<Revision> revs, bool withCavitiesAndPins = true)
        {
            if (withCavitiesAndPins) return ByRevision(revs, backupIds => DBCommand.GetLibraryInfosByIds(backupIds, Apps.Library));
            return ByRevision(revs, backupIds => DBCommand.GetLibraryInfosThatWantToBringByIds(backupIds, Apps.Library, true, true, true, true, false));
        }

        /// <summary>As GetLibraryInfoFromRevisionDB, reading only the records the flags ask for.</summary>
        public static Dictionary<string, Dictionary<int, LibraryInfo>> GetLibraryInfosThatWantToBringFromRevisionDB(List<string> ids, bool libraryBasis, bool physical, bool electrical, bool etc, bool relation)
        {
            return ByRevision(DBCommand.GetRevisionDatasByIds(ids), backupIds => DBCommand.GetLibraryInfosThatWantToBringByIds(backupIds, Apps.Library, libraryBasis, physical, electrical, etc, relation));
        }

        /// <summary>Library id -> revision number as text -> the library records of that revision.</summary>
        public static Dictionary<string, Dictionary<string, LibraryInfo>> GetLibraryInfoFromRevsionDB(List<string> ids)
        {
            return GetLibraryInfoFromRevisionDB(ids).ToDictionary(p => p.Key, p => p.Value.ToDictionary(r => r.Key.ToString(), r => r.Value));
        }

        /// <summary>Library id -> the library records of its last history entry.</summary>
        public static Dictionary<string, LibraryInfo> GetLastHistoryLibraryInfoFromRevisionDB(List<string> ids)
        {
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            foreach (var pair in GetLibraryInfoFromRevisionDB(ids))
                if (pair.Value.Count != 0) retVal[pair.Key] = pair.Value[pair.Value.Keys.Max()];
            return retVal;
        }

        /// <summary>
        /// One row per library of the type (and sub type, when given): id, part, customer and serial number,
        /// manufacturer, description and revision, under the column names the callers read (LibCol.PartNo ...).
        /// </summary>
        public static DataTable GetFromDb(DataTable tbl, string type, string subType)
        {
            if (tbl == null)
            {
                tbl = new DataTable();
                foreach (string col in new[] { "Id", "PartNo", "CustomerNo", "SerialNo", "Manufacturer", "Description", "Rev" })
                    tbl.Columns.Add(col, typeof(string));
            }
            foreach (LibraryInfo li in DBCommand.GetLibraryInfosByType(type).Values)
            {
                if (li?.LibBase == null) continue;
                if (!string.IsNullOrEmpty(subType) && li.LibBase.SubType != subType) continue;
                LibraryBasisRow(tbl, li.LibBase);
            }
            return tbl;
        }

        static void LibraryBasisRow(DataTable tbl, NetDataPkg.LibBaseData.LibraryBasis lb)
        {
            tbl.Rows.Add(lb.Id, lb.PARTNo, lb.CustomerNo, lb.SerialNo, lb.Manufacturer, lb.Description, lb.Rev);
        }

        static Dictionary<string, Dictionary<int, LibraryInfo>> ByRevision(List<Revision> revs, System.Func<List<string>, Dictionary<string, LibraryInfo>> read)
        {
            var retVal = new Dictionary<string, Dictionary<int, LibraryInfo>>();
            if (revs == null) return retVal;
            var histories = revs.Where(r => r?.Histories != null).SelectMany(r => r.Histories.Where(h => !string.IsNullOrEmpty(h.BackupId)).Select(h => new { r.Id, h })).ToList();
            if (histories.Count == 0) return retVal;
            Dictionary<string, LibraryInfo> backups = read(histories.Select(x => x.h.BackupId).Distinct().ToList());
            foreach (var x in histories)
            {
                if (!backups.ContainsKey(x.h.BackupId)) continue;
                if (!retVal.ContainsKey(x.Id)) retVal.Add(x.Id, new Dictionary<int, LibraryInfo>());
                retVal[x.Id][x.h.RevisionNumber] = backups[x.h.BackupId];
            }
            return retVal;
        }
    }
}
