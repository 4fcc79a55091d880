/*
 * Adds off-page symbols where deleting wire segments cuts an off-page cable. Update walks each
 * deleted wire in the side-segment map and keeps only those whose connectivity record is of the
 * OFFPAGE kind. For each such wire it asks Updates which surviving segment near each end of the
 * aligned path should carry the symbol. For each answer it builds the symbol figure and its
 * schematic record (AddOffPageSchm), links the symbol id into the segment's record held by the
 * UpdateInfo (UpdateSegSchm), and fills in the info's Topology. Create actions go into the
 * caller's action list, and the per-wire results stay in OffPageUpdateInfos.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex;
using Lemonade.Mathmatics;
using Lemonade;
using CircuitDesignPresentor.Create;
using CircuitDesignPackage.Schematic;
using ZenbeNex.Command;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Document;

using ECH = CircuitDesignPackage.EntityCharacter;

namespace CircuitDesignPresentor.Delete
{
    public class WireOffPageUpdator
    {
        #region Constructor
        /// <summary>
        /// The actions list is appended to rather than copied, so after Update returns the caller
        /// holds every create action.
        /// </summary>
        public WireOffPageUpdator(ICircuitDesign design, Dictionary<string, SchmConn> delSchmMap, Dictionary<string, Dictionary<string, int>> sideSegmentDelWireSchmMap, UpdateInfo upti, List<AbstractAction> actions)
        {
            _design = design;
            _cad = _design.Presentor;
            _sideSegmentDelWireSchmMap = sideSegmentDelWireSchmMap;
            _delSchmMap = delSchmMap;
            _upti = upti;
            _actions = actions;
            _offPageUptInfos = new Dictionary<string, List<WireUptOffPageInfo>>();
        }
        #endregion

        readonly ICircuitDesign _design;
        readonly ICadPresentor _cad;
        readonly Dictionary<string, SchmConn> _delSchmMap;
        /// <summary>
        /// Key: schematic id of a deleted wire. Value: its deleted segment ids, which this class
        /// only tests with ContainsKey.
        /// </summary>
        readonly Dictionary<string, Dictionary<string, int>> _sideSegmentDelWireSchmMap;
        readonly UpdateInfo _upti;
        readonly List<AbstractAction> _actions;

        Dictionary<string, List<WireUptOffPageInfo>> _offPageUptInfos;
        /// <summary>
        /// Exposes the same dictionary instance; entries are added only while Update runs.
        /// </summary>
        public Dictionary<string, List<WireUptOffPageInfo>> OffPageUpdateInfos { get { return _offPageUptInfos; } }

        /// <summary>
        /// 1.根据删除的Wire找到当前Cable, 这个Cable可能由多段组成
        /// </summary>
        public void Update()
        {
            //提取所需使用层图
            var schLayerName = CircuitLayerCategory.Virtual_SchematicComponent.ToString();
            ILayer schLyr = _cad.FigureContainer.GetLayer(schLayerName);
            var symLayerName = CircuitLayerCategory.Graph_Symbol.ToString();
            ILayer symLyr = _cad.FigureContainer.GetLayer(symLayerName);
            var annotLayerName = CircuitLayerCategory.Annotation_Text.ToString();
            ILayer annoLyr = _cad.FigureContainer.GetLayer(annotLayerName);

            #region 找到要新增的OffPage & 线段的资讯
            //判断那一个线段会删除OffPage & 新增
            foreach (var item in _sideSegmentDelWireSchmMap)
            {
                string dltWireSchmId = item.Key;
                SchmConn dltWireSchm = FindQueries.Schm(_design, dltWireSchmId);
                // Wires whose schematic or connectivity record cannot be found, or that are not
                // off-page, get no entry in the result map.
                if (dltWireSchm == null) continue;

                EntityConn dltWireCvty = FindQueries.Cvty(_design, dltWireSchm);
                if (dltWireCvty == null) continue;
                if (dltWireCvty.EntityChar != ECH.OFFPAGE) continue;

                //若本Wire有跨层连线, 且跨层层数影响到最外层连接线时, 必须删除原Wire的OffPage
                List<WireUptOffPageInfo> wuos = Updates(dltWireSchm, item.Value, annoLyr);
                                
                //缓存计算过程, 供界面画修改线段.
                _offPageUptInfos.Add(dltWireSchmId, wuos);

                // The id returned by AddOffPageSchm links the symbol into the segment record, and
                // the returned box and direction become the info's Topology.
                foreach (WireUptOffPageInfo wuo in wuos)
                {
                    //更新OffPage至新线段
                    var offPageResult = AddOffPageSchm(wuo, symLyr);

                    //find seg
                    UpdateSegSchm(wuo, offPageResult.FirstItem);

                    //更新new seg's of topology
                    wuo.Topology = offPageResult.SecondItem;
                }
            }
            #endregion
        }

        /// <summary>
        /// Only the first and last segments of the aligned path are candidates. When an end segment
        /// is among the deleted ones, the walk starts at that segment and moves inward, forward
        /// from the head or backward from the tail, until GetGlueElement finds a glue to a
        /// surviving segment. Example: for path [A,B,C] with A deleted, A is checked first; if one
        /// of its glue points holds B's element, B becomes the new attach segment and A's cross-ref
        /// text id is kept.
        /// </summary>
        private List<WireUptOffPageInfo> Updates(SchmConn wireSchm, Dictionary<string, int> delSegmentMap, ILayer annoLyr)
        {
            #region 寻找新增OffPage的Segment
            //new segment - list of pair<segment, pair<cableId, SchemText>>
            List<Pair<GlueElement, Pair<string, string>>> newSegInfo = new List<Pair<GlueElement, Pair<string, string>>>();
            List<WireUptOffPageInfo> wuo = new List<WireUptOffPageInfo>();

            #region 跨层电线(Wire)列表, dlt, textid for offpage
            List<Pair<SchmConn, string>> wireCrossSchmNText = FindQueries.CrossRefTxtAttachedSegments(_design, wireSchm);
            #endregion
            // An empty path makes segmentPath[0] throw. A one-segment path keeps a single entry,
            // so its segment is checked once.
            var segmentPath = FindQueries.AlignPath(_design, wireSchm);
            int segSize = segmentPath.Count;
            int lastIdx = segmentPath.Count - 1;
            var grabSegIndexMap = new List<Pair<SchmConn, int>>()
            {
                new Pair<SchmConn, int>(segmentPath[0], 0),
                new Pair<SchmConn, int>(segmentPath[lastIdx], lastIdx),
            };
            if (lastIdx == 0) grabSegIndexMap.RemoveAt(1);

            foreach (Pair<SchmConn, int> item in grabSegIndexMap)
            {
                var seg = item.FirstItem;
                if (!delSegmentMap.ContainsKey(seg.Id)) continue;

                int segIdx = item.SecondItem;
                // Stays empty when the end segment has no attached cross-ref text, and the info
                // then carries an empty CrossRefString.
                string textId = "";
                foreach (Pair<SchmConn, string> item2 in wireCrossSchmNText)
                {
                    if (item2.FirstItem.Id.Equals(seg.Id))
                    {
                        textId = item2.SecondItem;
                        break;
                    }
                }

                if (segIdx == 0)
                {
                    // Only the first match per end is recorded, so each wire yields at most two
                    // infos.
                    for (int i = segIdx; i < segSize; i++)
                    {
                        var glueElement = GetGlueElement(delSegmentMap, segmentPath[i]);
                        if (glueElement == null) continue;
                        var cableIdAndTextId = new Pair<string, string>(seg.Id, textId);
                        newSegInfo.Add(new Pair<GlueElement, Pair<string, string>>(glueElement, cableIdAndTextId));
                        break;
                    }
                }
                else
                {
                    for (int i = segIdx; i >= 0; i--)
                    {
                        var glueElement = GetGlueElement(delSegmentMap, segmentPath[i]);
                        if (glueElement == null) continue;
                        var cableIdAndTextId = new Pair<string, string>(seg.Id, textId);
                        newSegInfo.Add(new Pair<GlueElement, Pair<string, string>>(glueElement, cableIdAndTextId));
                        break;
                    }
                }
            }

            //新增OffPage
            foreach (Pair<GlueElement, Pair<string, string>> item in newSegInfo)
            {
                // The glue element names the surviving segment and the point type where the symbol
                // attaches.
                string schemSegId = item.FirstItem.SchemSegmentId;
                PointType pType = item.FirstItem.GluePointType;
                string oldSegId = item.SecondItem.FirstItem;
                string oldTextId = item.SecondItem.SecondItem;

                //query crossref text for pintype
                string refStr = "";
                if (!string.IsNullOrEmpty(oldTextId))
                {
                    // A figure that is missing or is not a text leaves refStr empty.
                    var text = annoLyr.FindFigure(oldTextId) as ZenbeNex.Kernel.IText;
                    if (text != null) { refStr = text.Text; }
                }
                wuo.Add(new WireUptOffPageInfo { SymbolAttachPos = pType, CrossRefString = refStr, OldAttachSegmentSchmId = oldSegId, NewAttachSegmentSchmId = schemSegId });
            }
            #endregion

            return wuo;
        }

        /// <summary>
        /// Expects at least two glue points. Checks the gluers of point 0 before those of point 1
        /// and returns the first whose segment is not in the deleted set, or null when every gluer
        /// belongs to a deleted segment.
        /// </summary>
        private GlueElement GetGlueElement(Dictionary<string, int> delSegmentMap, SchmConn ss)
        {
            var gp1 = ss.GluePoints[0]; var gp2 = ss.GluePoints[1];
            foreach (var gp in gp1.Glueiers)
            { //若该线段有DltWire才算数
                if (!delSegmentMap.ContainsKey(gp.SchemSegmentId)) { return gp; }
            }
            foreach (var gp in gp2.Glueiers)
            {
                if (!delSegmentMap.ContainsKey(gp.SchemSegmentId)) { return gp; }
            }
            return null;
        }    

        /// <summary>
        /// Creates the symbol from the new segment's figure and attach point, copies the segment's
        /// style onto it, and gives the figure category and the record type the same -3000 value.
        /// The record gets one glue point gluing it to the new segment at the attach position.
        /// Returns the record id with the symbol's fit box and a direction that ReDirection
        /// recomputes from the creator's direction and the attach position.
        /// </summary>
        Pair<string, Pair<IRectangle2D, Direction>> AddOffPageSchm(WireUptOffPageInfo wuo, ILayer symLyr)
        {
            IFigure childFig = _cad.FigureContainer.FindFigure(wuo.NewAttachSegmentSchmId);
            Pair<Pair<PointD, Direction>, CompoundFigure> result = new OffPageSymbolCreator(_design).CreateOffPageSymbol(childFig, wuo.SymbolAttachPos);
            CompoundFigure offPageFig = result.SecondItem;
            offPageFig.Category = -3000;
            GraphicsUtil.SetStyle(childFig, offPageFig);

            //新增Schm
            SchmConn offPageSchm = new SchmConn(offPageFig.UniqueName) { Type = -3000 };
            GluePoint gp = new GluePoint();
            GlueElement ge = new GlueElement(wuo.NewAttachSegmentSchmId, wuo.SymbolAttachPos);
            gp.AddGlue(ge);
            offPageSchm.GluePoints.Add(gp);

            //新增actions
            _actions.Add(new CreateFigureOnLayerAction(offPageFig, symLyr, _cad.SelectionService));
            _actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, offPageSchm));
            Direction dir = FindQueries.ReDirection(result.FirstItem.SecondItem, wuo.SymbolAttachPos);
            Pair<IRectangle2D, Direction> topo = new Pair<IRectangle2D, Direction> { FirstItem = offPageFig.FitBox, SecondItem = dir };
            return new Pair<string, Pair<IRectangle2D, Direction>>(offPageSchm.Id, topo);
        }


        /// <summary>
        /// Registers the symbol id in the segment record's FollowSchms, under a key taken from
        /// OneUnusedOffPageSchmAttrId; nothing is added when the id is empty.
        /// </summary>
        void UpdateSegSchm(WireUptOffPageInfo wuo, string offPageSymbolId)
        {
            var schms = _upti.SchmInfo(wuo.NewAttachSegmentSchmId);
            if (!string.IsNullOrEmpty(offPageSymbolId))
            {
                string newOffPageIdKey = schms.SecondItem.OneUnusedOffPageSchmAttrId;
                schms.SecondItem.FollowSchms.Add(newOffPageIdKey, offPageSymbolId);
            }
        }
    }
}
