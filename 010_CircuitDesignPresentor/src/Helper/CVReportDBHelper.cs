/*
 * Loads stored MFG report revisions from the server and caches them on a project as a
 * ReportFactory. FindReport fetches one relation report document by relation id, report type name
 * and app id, unzips its Content and deserializes it into the requested dictionary type. The five
 * typed Find methods only fix the type argument and the report type. SetReportFactoryToMFG calls
 * all five with the MFG app id, takes the name and revision from the report tag, and replaces
 * project.CacheReportFactory. The private Cvt methods then turn each per-item dictionary into
 * ReportManager or ReportFigureManager maps keyed by the same item code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
// using Lemonade.Utility; (no file declares this namespace)
using NetDataPkg;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.IO;
using CircuitDesignPackage.Report;
using ZenbeNex;
using ZenbeNex.View;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.CLogic; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Helper.MFG;
using CommPackage;

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// Report Revision을 관리하는 DB 헬퍼. NetDataPkg의 Report 문서에 접근한다.
    /// Report 내용은 압축된 버퍼로 저장되어 있으므로 압축 해제 후 역직렬화하여 사용한다.
    /// </summary>
    public class CVReportDBHelper
    {
        /// <summary>
        /// FindWireReport, FindConnectorReport, FindPartNumberReport, FindOptionReport, FindSymbolReport에서 사용.
        /// </summary>        
        public static T FindReport<T>(string relationId, string reportType, string appId, out string tag)
        {
            // The lookup key is the relation id plus the report type's enum name and the app id,
            // all passed through unchanged.
            var doc = NetObjGetter.FindRelationReportDocument<SzReportDoc>(Tables.RelationReport, relationId, reportType, appId);
            if (doc == null)
            {
                // When no report is stored, the tag becomes an empty string and the result is
                // default(T), which is null for the dictionary types used by the callers.
                tag = "";
                return default(T); ;
            }
            tag = doc.Tag;

            // The output buffer is sized to the compressed length and handed to IOHelper.UnzipByte
            // together with the compressed bytes. The unzipped bytes come back as bufArray.
            int imgBufLength = (int)doc.Content.Length;
            byte[] deflate = new byte[imgBufLength];
            byte[] compressedByte = doc.Content;
            //파일의 바이트 내용들을 압축산출 bufArray에 압축해제 후 담아오기  
            byte[] bufArray = IOHelper.UnzipByte(ref compressedByte, ref deflate, imgBufLength);
            // The unzipped bytes are deserialized into T, so the report type string and T must
            // match, as the typed wrappers below pair them.
            return IOHelper.DszJsonFromBytes<T>(null, ref bufArray, string.Empty);                             
        }
        /// <summary>
        /// Report List 중 Wire List를 구하는 헬퍼 함수.
        /// </summary>
        public static Dictionary<string, List<WireData>> FindWireReport(string relationId, string appId, out string tag)
        {
            return FindReport<Dictionary<string, List<WireData>>>(relationId, ReportType.WireList.ToString(), appId,out tag);
        }
        /// <summary>
        /// Report List 중 Connector List를 구하는 헬퍼 함수.
        /// </summary>
        public static Dictionary<string, List<ConnectorData>> FindConnectorReport(string relationId, string appId, out string tag)
        {
            return FindReport<Dictionary<string, List<ConnectorData>>>(relationId, ReportType.ConnectorList.ToString(), appId,out tag);
        }
        /// <summary>
        /// Report List 중 Partnumber List를 구하는 헬퍼 함수.
        /// </summary>
        public static Dictionary<string, List<MFGPartNumberData>> FindPartNumberReport(string relationId, string appId, out string tag)
        {
            return FindReport<Dictionary<string, List<MFGPartNumberData>>>(relationId, ReportType.PartNumberList.ToString(), appId,out tag);
        }
        /// <summary>
        /// Report List 중 Option을 구하는 헬퍼 함수.
        /// </summary>
        public static Dictionary<string, List<OptionData>> FindOptionReport(string relationId, string appId, out string tag)
        {
            return FindReport<Dictionary<string, List<OptionData>>>(relationId, ReportType.OptionList.ToString(), appId,out tag);
        }
        /// <summary>
        /// Report List 중 Symbol List를 구하는 헬퍼 함수.
        /// </summary>
        public static Dictionary<string, Dictionary<string, BasicFigureContainer>> FindSymbolReport(string relationId, string appId, out string tag)
        {
            return FindReport<Dictionary<string, Dictionary<string, BasicFigureContainer>>>(relationId, ReportType.SymbolDrawing.ToString(), appId,out tag);
        }
        /// <summary>
        /// Project내 기존 Report를 MFG 타입으로 생성하기 위한 주 함수. Project의 RelationId로 Report를 가져온다.
        /// </summary>
        public static bool SetReportFactoryToMFG(IProject project)
        {
            // A null or empty RelationId on the project's PDB returns false without touching
            // CacheReportFactory.
            string _relationId = project.PDB.RelationId;

            if (string.IsNullOrEmpty(_relationId))
                return false;
            return SetReportFactoryToMFG(project, _relationId);
        }
        /// <summary>
        /// Project내 기존 Report를 MFG 타입으로 생성하기 위한 주 함수. 서버에서 Report를 가져와 ReportFactory를 구성한다.
        /// </summary>
        public static bool SetReportFactoryToMFG(IProject project, string relationId)
        {
            if (string.IsNullOrEmpty(relationId))
                return false;

            string _tag = "";
            string _string;
            // The five lookups run in this order, and each overwrites _tag when its own tag is
            // non-empty, so the last report that has a tag wins. Example: wire tag "W/3" and
            // symbol tag "S/4" give _tag "S/4". If only the wire report exists, _tag stays "W/3".
            Dictionary<string, List<WireData>> _DicWireList = FindWireReport(relationId, Apps.MFG.ToString(), out _string);
            if (!string.IsNullOrEmpty(_string)) _tag = _string;
            Dictionary<string, List<ConnectorData>> _DicConnectorList = FindConnectorReport(relationId, Apps.MFG.ToString(), out _string);
            if (!string.IsNullOrEmpty(_string)) _tag = _string;
            Dictionary<string, List<MFGPartNumberData>> _DicPartNumberList = FindPartNumberReport(relationId, Apps.MFG.ToString(), out _string);
            if (!string.IsNullOrEmpty(_string)) _tag = _string;
            Dictionary<string, List<OptionData>> _DicOptionList = FindOptionReport(relationId, Apps.MFG.ToString(), out _string);
            if (!string.IsNullOrEmpty(_string)) _tag = _string;
            Dictionary<string, Dictionary<string, BasicFigureContainer>> _DicSymbolList = FindSymbolReport(relationId, Apps.MFG.ToString(), out _string);
            if (!string.IsNullOrEmpty(_string)) _tag = _string;

            // A new factory replaces any cached one even when none of the five reports was found.
            // In that case all lists come out empty and the method still returns true.
            project.CacheReportFactory = new ReportFactory();
            project.CacheReportFactory.RelationId = relationId;

            // The tag is read as name/revision. "S/4" sets Name "S" and Revision "4", and "S/4/x"
            // ignores the third part. A tag without '/', including the empty one, leaves Name and
            // Revision unset.
            string[] _splitTag = _tag.Split('/');
            if (_splitTag.Length >= 2)
            {
                project.CacheReportFactory.Name = _splitTag[0];
                project.CacheReportFactory.Revision = _splitTag[1];
            }

            // Each converter returns an empty dictionary for a null input, so a missing report
            // yields an empty list, never null.
            project.CacheReportFactory.WireList = CvtWireReportMgr(_DicWireList);
            project.CacheReportFactory.ConnectorList = CvtConnectorReportMgr(_DicConnectorList);
            project.CacheReportFactory.PartNumberList = CvtPartNumberReportMgr(_DicPartNumberList);
            project.CacheReportFactory.OptionList = CvtOptionReportMgr(_DicOptionList);
            project.CacheReportFactory.SymbolList = CvtSymbolReportMgr(_DicSymbolList);

            return true;
        }
        /// <summary>
        /// Report Manager 형식으로 변환하는 함수 Wire List.
        /// </summary>
        private static Dictionary<string, ReportManager> CvtWireReportMgr(Dictionary<string, List<WireData>> reportMap)
        {

            // Builds one ReportManager per item key. Every WireData under the key is wrapped in an
            // MFGWireData tagged with that key, and the manager's ItemCode is set to the key. A
            // null list under a key throws when it is enumerated.
            Dictionary<string, ReportManager> retMgr = new Dictionary<string, ReportManager>();
            if (reportMap == null)
                return retMgr;
            ReportManager _tempMgr;            
            MFGWireData _tempData;
            string _appCode;

            foreach (var map in reportMap)
            {
                _tempMgr = new ReportManager();
                foreach (WireData w in map.Value)
                {
                    _tempData = new MFGWireData(w);
                    _tempData.Item = map.Key;
                    //Wire APPCODE 옵션 수식 변환
                    if (!string.IsNullOrEmpty(_tempData.APPCODE))
                    {
                        // A non-empty APPCODE option expression is rewritten in two OptHelper
                        // steps, ChangeOptionExpressionDigitByTalrimex and then
                        // DeleteTotalBracket, before the wire is added. Empty codes are kept as
                        // they are.
                        _appCode = OptHelper.ChangeOptionExpressionDigitByTalrimex(_tempData.APPCODE);
                        _appCode = OptHelper.DeleteTotalBracket(_appCode, false);
                        _tempData.APPCODE = _appCode;
                    }
                    _tempMgr.Add(_tempData);
                }
                if (retMgr.ContainsKey(map.Key))
                    continue;                            
                
                _tempMgr.ItemCode = map.Key;
                retMgr.Add(map.Key, _tempMgr);
            }            
            return retMgr;
        }
        /// <summary>
        /// Report Manager 형식으로 변환하는 함수 Connector List.
        /// </summary>
        private static Dictionary<string, ReportManager> CvtConnectorReportMgr(Dictionary<string, List<ConnectorData>> reportMap)
        {

            // Same shape as the wire conversion, without any APPCODE rewrite.
            Dictionary<string, ReportManager> retMgr = new Dictionary<string, ReportManager>();
            if (reportMap == null)
                return retMgr;
            ReportManager _tempMgr;
            MFGConnectorData _tempData;

            foreach (var map in reportMap)
            {
                _tempMgr = new ReportManager();
                foreach (ConnectorData w in map.Value)
                {
                    _tempData = new MFGConnectorData( w);
                    _tempData.Item = map.Key;
                    _tempMgr.Add(_tempData);
                }
                if (retMgr.ContainsKey(map.Key))
                    continue;

                _tempMgr.ItemCode = map.Key;
                retMgr.Add(map.Key, _tempMgr);
            }
            return retMgr;
        }
        /// <summary>
        /// Report Manager 형식으로 변환하는 함수 PartNumber List.
        /// </summary>
        private static Dictionary<string, ReportManager> CvtPartNumberReportMgr(Dictionary<string, List<MFGPartNumberData>> reportMap)
        {

            // Builds a new MFGPartNumberData from each stored entry and sets its Item to the key.
            Dictionary<string, ReportManager> retMgr = new Dictionary<string, ReportManager>();
            if (reportMap == null)
                return retMgr;
            ReportManager _tempMgr;
            MFGPartNumberData _tempData;

            foreach (var map in reportMap)
            {
                _tempMgr = new ReportManager();
                foreach (MFGPartNumberData w in map.Value)
                {
                    _tempData = new MFGPartNumberData(w);
                    _tempData.Item = map.Key;
                    _tempMgr.Add(_tempData);
                }
                if (retMgr.ContainsKey(map.Key))
                    continue;

                _tempMgr.ItemCode = map.Key;
                retMgr.Add(map.Key, _tempMgr);
            }
            return retMgr;
        }
        /// <summary>
        /// Report Manager 형식으로 변환하는 함수 Option List.
        /// </summary>
        private static Dictionary<string, ReportManager> CvtOptionReportMgr(Dictionary<string, List<OptionData>> reportMap)
        {

            Dictionary<string, ReportManager> retMgr = new Dictionary<string, ReportManager>();
            if (reportMap == null)
                return retMgr;
            ReportManager _tempMgr;
            foreach (var map in reportMap)
            {
                _tempMgr = new ReportManager();
                foreach (OptionData w in map.Value)
                {
                    // Option entries are added as stored, with no wrapping and no Item assignment,
                    // unlike the other lists.
                    _tempMgr.Add(w);
                }
                if (retMgr.ContainsKey(map.Key))
                    continue;

                _tempMgr.ItemCode = map.Key;
                retMgr.Add(map.Key, _tempMgr);
            }
            return retMgr;
        }
        /// <summary>
        /// Report Manager 형식으로 변환하는 함수 Symbol List.
        /// </summary>
        private static Dictionary<string, ReportFigureManager> CvtSymbolReportMgr(Dictionary<string, Dictionary<string, BasicFigureContainer>> reportMap)
        {
            Dictionary<string, ReportFigureManager> retMgr = new Dictionary<string, ReportFigureManager>();
            if (reportMap == null)
                return retMgr;
            // A single ViewHandler, constructed with 500, is created once and shared by every
            // figure of every item.
            ViewHandler _handler = new ViewHandler(Math.Max(500, 500));
            ReportFigureManager _tempMgr;

            foreach (var map in reportMap)
            {
                _tempMgr = new ReportFigureManager();
                foreach (var dic in map.Value)
                {
                    foreach (var fig in dic.Value.AllFigures)
                    {
                        // Each top-level figure in the container is passed to
                        // MFGHelper.SetBoundbox_Recusive before the container's figures are
                        // stored, so the stored figures have already been through that call.
                        MFGHelper.SetBoundbox_Recusive(_handler, fig);
                    }
                    // The figure manager is keyed on two levels. The outer item key becomes its
                    // ItemCode, and each inner key names one figure collection.
                    _tempMgr.Add(dic.Key, dic.Value.AllFigures);
                }
                if (retMgr.ContainsKey(map.Key))
                    continue;

                _tempMgr.ItemCode = map.Key;
                retMgr.Add(map.Key, _tempMgr);
            }
            return retMgr;
        }
    }
}
