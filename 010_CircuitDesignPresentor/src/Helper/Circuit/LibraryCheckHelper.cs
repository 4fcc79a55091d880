/*
 * Decides whether circuit objects are bound to a library part and whether more pins fit on one.
 * Every IsConnectedLibrary overload resolves its input to a schematic connection entry and ends in
 * the SchmConn version. That version follows the connectivity to an entity and tests for a
 * non-empty LibraryId. Inline connectors are also checked through their first matched partner.
 * CanCreatePin compares the number of numbered pins with the library's cavity count, and
 * CanCreateMatchConnectorPin applies that test to an inline connector's partner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Style;
using Lemonade;
using ZenbeNex;
using LocalizationPackage;
// using Lemonade.Geometry; (no file declares this namespace)

namespace CircuitDesignPresentor.Helper.Circuit
{
    public static class LibraryCheckHelper
    {
        /// <summary>
        /// Connectivity의 parantId의 cvty를 구하여 라이브러리에 있는지를 체크
        /// </summary>
        public static bool IsConnectedLibrary(ICircuitDesign design, IFigure fig)
        {
            if (fig == null) return false;

            SchmConn schm = FindQueries.Schm(design, fig.UniqueName);
            if (schm == null) return false;

            return IsConnectedLibrary(design, schm);
        }
        /// <summary>
        /// An empty id returns false without any lookup.
        /// </summary>
        public static bool IsConnectedLibrary(ICircuitDesign design, string schmId)
        {
            if (string.IsNullOrEmpty(schmId)) return false;

            SchmConn schm = FindQueries.Schm(design, schmId);
            if (schm == null) return false;

            return IsConnectedLibrary(design, schm);
        }
        /// <summary>
        /// Returns true when either the inline partner's entity or the entry's own entity has a
        /// library id. A failed partner lookup returns false at once, even if the entry's own
        /// entity is linked.
        /// </summary>
        public static bool IsConnectedLibrary(ICircuitDesign design, SchmConn schm)
        {
            bool isCheck = false;
            if (schm == null) return isCheck;

            // For entries of type 5003 the check moves to the parent entry when one is found.
            // Otherwise the entry itself is used.
            if (schm.Type == 5003)
            {
                SchmConn parent = FindQueries.Schm(design, schm.ParentId);
                if (parent != null)
                    schm = parent;
            }
            if (schm.Inline)
            {
                if (schm.ExistMatchs)
                {
                    SchmConn matchSchm = FindQueries.Schm(design, schm.MatchIds.First().Key);
                    if (matchSchm == null) return isCheck;
                    EntityConn matchCvty = FindQueries.Cvty(design, matchSchm);
                    if (matchCvty == null) return isCheck;
                    EntityPack matchEnty = FindQueries.EntityByCvty<EntityPack>(design, matchCvty);
                    if (matchEnty == null) return isCheck;

                    if (string.IsNullOrEmpty(matchEnty.LibraryId) == false) isCheck = true;
                }

            }

            // A missing connectivity returns false, even if the inline partner set isCheck true
            // above.
            EntityConn cvty = FindQueries.Cvty(design, schm);
            if (cvty == null) return false;
            EntityPack enty = FindQueries.EntityByCvty<EntityPack>(design, cvty);

            if (enty != null && string.IsNullOrEmpty(enty.LibraryId) == false) isCheck = true;

            return isCheck;
        }
        /// <summary>
        /// Uses only the first match id. matchEnty is still set when its LibraryId is empty and the
        /// method returns false. cvty must not be null.
        /// </summary>
        public static bool IsMatchObjConnectedLibrary(ICircuitDesign design, EntityConn cvty, out EntityPack matchEnty)
        {
            matchEnty = null;
            if (cvty.ExistMatchs == false) return false;

            string mId = cvty.MatchIds.First().Key;
            EntityConn matchCvty = FindQueries.Cvty(design, mId);
            if (matchCvty == null) return false;
            matchEnty = FindQueries.EntityByCvty<EntityPack>(design, matchCvty);
            if (matchEnty == null) return false;

            if (string.IsNullOrEmpty(matchEnty.LibraryId)) return false;

            return true;
        }
        /// <summary>
        /// Returns a new list without null figures and without library-bound figures. The input
        /// list is not changed.
        /// </summary>
        public static List<IFigure> ExceptLibraryObject(ICircuitDesign design, List<IFigure> figs)
        {
            List<IFigure> exceptedFigs = new List<IFigure>();

            foreach (IFigure fig in figs)
            {
                if (fig == null)
                    continue;

                if (IsConnectedLibrary(design, fig.UniqueName))
                    continue;

                exceptedFigs.Add(fig);
            }

            return exceptedFigs;
        }
        /// <summary>
        /// Pin을 Create 시킬수 있는지를 확인한다.
        /// </summary>
        public static Pair<EntityPack, bool> CanCreateMatchConnectorPin(ICircuitDesign design, EntityPack ent, EntityConn cvty)
        {
            Pair<EntityPack, bool> result = new Pair<EntityPack, bool>(null, false);

            // Returns null, not a pair, when there is no match, the connector is not inline, or
            // the partner cannot be resolved. Otherwise it returns the partner entity and whether
            // a pin can be created on it.
            if (cvty.ExistMatchs == false) return null;
            if (BoolQueries.InlineConnector(ent, cvty) == false) return null;

            EntityConn matcheCvty = FindQueries.Cvty(design, cvty.MatchIds.First().Key);
            if (matcheCvty == null) return null;
            EntityPack matchEnt = FindQueries.EntityByCvty<EntityPack>(design, matcheCvty);
            if (matchEnt == null) return null;

            bool canPinCreate = CanCreatePin(design, matchEnt, matcheCvty);

            result.FirstItem = matchEnt;
            result.SecondItem = canPinCreate;

            return result;
        }

        public static bool CanCreatePin(ICircuitDesign design, EntityPack ent, EntityConn cvty)
        {
            if (ent == null || cvty == null) return false;

            EntityManager mgr = design.Project.ShareEntityMgrFromMemory;

            // An entity without a library id has no cavity limit, so a pin can always be created.
            if (string.IsNullOrEmpty(ent.LibraryId)) return true;

            var lst = MemCachedPartLib.LstDtDr(ent.LibraryId);

            // A library id that is missing from the cached part library writes an error to the
            // output and blocks creation.
            if (MemCachedPartLib.Exists(lst) == false)
            {
                design.App.AppendOutputTxt(MenuStrings.E_INCORRECT_LIBRARYID);
                return false;
            }

            int cavity = MemCachedPartLib.CellValue<int>(lst, CommonCol.CavityCount);
            int count = 0;

            List<PinEntity> pins = FindQueries.AllDesignChildPinEntities<PinEntity>(design, mgr, cvty);
            if (pins == null) return false;

            foreach (PinEntity po in pins)
            {
                // Only pins with a number other than -1 use a cavity. For example, with 4
                // cavities, three numbered pins allow one more, and four numbered pins block it.
                if (po.Number != -1) count++;
            }

            if (count >= cavity)
                return false;

            return true;
        }
    }
}
