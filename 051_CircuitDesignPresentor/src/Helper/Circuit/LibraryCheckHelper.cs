/*
 * Decides whether circuit objects are tied to a part library entry by following a schematic or
 * connectivity record to its entity and testing that the entity's LibraryId is non-empty. The
 * figure and id overloads of IsConnectedLibrary resolve to a SchmConn and defer to the SchmConn
 * overload, and ExceptLibraryObject filters figure lists with it. Wherever matches are consulted,
 * only the first MatchIds key is followed. CanCreatePin compares the numbered pins under a
 * connector with the library row's cavity count, and CanCreateMatchConnectorPin applies that test
 * to the first match of an inline connector.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using LocalizationPackage;
using Lemonade;
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CircuitDesignPresentor.Helper.Circuit
{
    public static class LibraryCheckHelper
    {
        /// <summary>
        /// 라이브러리와 연결 되어 있는 객체 인지를 체크해 주는 method이다.
        /// </summary>
        /// <param name="fig"></param>
        /// <returns></returns>
        public static bool IsConnectedLibrary(ICircuitDesign design, IFigure fig)
        {
            if (fig == null)
                return false;

            // The figure is resolved to its schematic record by UniqueName, so a figure with no
            // record counts as not connected.
            SchmConn schm = FindQueries.Schm(design, fig.UniqueName);
            if (schm == null)
                return false;

            return IsConnectedLibrary(design, schm);
        }

        /// <summary>
        /// 라이브러리와 연결 되어 있는 객체 인지를 체크해 주는 method이다.
        /// </summary>
        /// <param name="schmId"></param>
        /// <returns></returns>
        public static bool IsConnectedLibrary(ICircuitDesign design, string schmId)
        {
            if (string.IsNullOrEmpty(schmId))
                return false;

            SchmConn schm = FindQueries.Schm(design, schmId);
            if (schm == null)
                return false;

            return IsConnectedLibrary(design, schm);
        }

        /// <summary>
        /// 라이브러리와 연결 되어 있는 객체 인지를 체크해 주는 method이다.
        /// </summary>
        /// <param name="schm"></param>
        /// <returns></returns>
        public static bool IsConnectedLibrary(ICircuitDesign design, SchmConn schm)
        {
            bool isConnect = false;

            if (schm == null)
                return isConnect;

            // A record of Type 5003 is checked through its parent instead, if the parent can be
            // found; otherwise the record itself is used.
            if (schm.Type == 5003)
            {
                SchmConn parent = FindQueries.Schm(design, schm.ParentId);
                if (parent != null)
                    schm = parent;
            }


            // An inline record with matches counts as connected when the entity of its first match
            // has a LibraryId. Any missing link in that chain returns false at once and skips the
            // record's own entity check.
            if (schm.Inline)
            {
                if (schm.ExistMatchs)
                {
                    var matchSchm = FindQueries.Schm(design, schm.MatchIds.First().Key);

                    if (matchSchm == null)
                        return isConnect;

                    var matchCvty = FindQueries.Cvty(design, matchSchm);
                    if (matchCvty == null)
                        return isConnect;

                    var matchEnty = FindQueries.EntityByCvty<EntityPack>(design, matchCvty);

                    if (matchEnty == null)
                        return isConnect;
                    else
                    {
                        if (!string.IsNullOrEmpty(matchEnty.LibraryId))
                            isConnect = true;
                    }
                }
            }

            // A missing connectivity record for the record itself returns false even if the match
            // already set isConnect, while a missing own entity returns the match result.
            var cvty = FindQueries.Cvty(design, schm);
            if (cvty == null)
                return false;


            var enty = FindQueries.EntityByCvty<EntityPack>(design, cvty);
            if (enty == null)
                return isConnect;

            // The record's own entity can only raise the result to true, so the answer is true
            // when either the first match or the record itself has a LibraryId.
            if (!string.IsNullOrEmpty(enty.LibraryId))
                isConnect = true;

            return isConnect;
        }

        /// <summary>
        /// 일치객체가 라이브러리와 연결되어 있는지를 체크해 주는 method이다.
        /// </summary>
        /// <param name="cvty"></param>
        /// <returns></returns>
        public static bool IsMatchObjConnectedLibrary(ICircuitDesign design, EntityConn cvty, out EntityPack matchEnty)
        {
            // matchEnty is cleared first so callers see null on the early returns. It stays set
            // when the matched entity exists but has no LibraryId.
            matchEnty = null;

            if (!cvty.ExistMatchs)
                return false;

            // The first MatchIds key is looked up directly as a connectivity id.
            var scnuId = cvty.MatchIds.First().Key;
            var matchCvty = FindQueries.Cvty(design, scnuId);
            if (matchCvty == null)
                return false;

            matchEnty = FindQueries.EntityByCvty<EntityPack>(design, matchCvty);
            if (matchEnty == null)
                return false;

            if (string.IsNullOrEmpty(matchEnty.LibraryId))
                return false;

            return true;
        }

        /// <summary>
        /// 라이브러리와 연결된 객체를 제외한다.
        /// </summary>
        /// <param name="figs"></param>
        /// <returns></returns>
        public static List<IFigure> ExceptLibraryObject(ICircuitDesign design, List<IFigure> figs)
        {
            List<IFigure> exceptFigs = new List<IFigure>();

            foreach (var fig in figs)
            {
                if (fig == null)
                    continue;

                // A figure is kept only when its UniqueName does not resolve to a
                // library-connected record, so figures with no record are kept and null entries
                // are dropped.
                if (IsConnectedLibrary(design, fig.UniqueName))
                    continue;
                
                exceptFigs.Add(fig);
            }

            return exceptFigs;
        }


        /// <summary>
        /// <para>생성한 객체가</para>
        /// <para>일치객체와 직접이면서 라이브러리 객체인지</para>
        /// <para>일치객체와 직접이면서 라이브러리 객체가 아니지만 비어있는 라이브러리 커넥터 이면 true</para>
        /// <para>라이브러를 가지고 있는 커넥터인지를 판단해주는 함수이다.</para>
        /// </summary>
        /// <param name="cvty"></param>
        /// <returns></returns>
        public static Pair<EntityPack, bool> CanCreateMatchConnectorPin(ICircuitDesign design, EntityPack ent, EntityConn cvty)
        {
            //라이브러리 체크
            Pair<EntityPack, bool> result = new Pair<EntityPack, bool>(null, false);

            // Every failure path returns null rather than the prepared (null, false) pair, so
            // callers must test for null before reading FirstItem or SecondItem.
            if (!cvty.ExistMatchs)
                return null;

            if (!BoolQueries.InlineConnector(ent, cvty))
                return null;

            string matchCvtyId = cvty.MatchIds.First().Key;
            var matchCvty = FindQueries.Cvty(design, matchCvtyId);
            if (matchCvty == null)
                return null;

            EntityPack matchEnty = FindQueries.EntityByCvty<EntityPack>(design, matchCvty);
            if (matchEnty == null)
                return null;

            // The pin-capacity test runs on the matched entity and its connectivity, not on ent,
            // and the pair carries that entity with the answer.
            bool createPin = CanCreatePin(design, matchEnty, matchCvty);

            result.FirstItem = matchEnty;
            result.SecondItem = createPin;
            return result;
        }


        public static bool CanCreatePin(ICircuitDesign design, EntityPack ent, EntityConn cvty)
        {
            if (ent == null || cvty == null)
                return false;

            EntityManager entityManager = design.Project.ShareEntityMgrFromMemory;

            //비어있는 라이브러리 커넥터 이면 true
            if (string.IsNullOrEmpty(ent.LibraryId))
                return true;
            
            // An entity whose library row cannot be found writes a scan message to the output
            // console and refuses pin creation.
            var lib = MemCachedPartLib.LstDtDr(ent.LibraryId);
            
            if (!MemCachedPartLib.Exists(lib))
            {
                design.App.AppendOutputTxt(MenuStrings.Consol_TerminalDB_Scan_Exception);
                return false;
            }

            //라이브러리 pin count
            int cavityCount = MemCachedPartLib.CellValue<int>(lib, CommonCol.CavityCount);
            // Pins numbered -1 are not counted. Example: cavity count 4 with pins numbered 1, 2, 3
            // and -1 gives pinCount 3, so a pin may be created; one more numbered pin makes 4 and
            // the answer false.
            int pinCount = 0;

            var pins = FindQueries.AllDesignChildPinEntities<PinEntity>(design, entityManager, cvty);
            // A null pin list refuses creation, whereas an empty list counts as zero pins and
            // allows it whenever the cavity count is above zero.
            if (pins == null)
                return false;

            foreach (var pin in pins)
            {
                if (pin.Number != -1)
                    pinCount++;
            }

            if (pinCount >= cavityCount)
                return false;
            else
                return true;
        }
    }
}
