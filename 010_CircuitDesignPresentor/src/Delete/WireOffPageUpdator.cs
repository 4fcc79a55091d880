/*
 * Replaces deleted end segments of linear wires with off-page symbols attached to the nearest
 * surviving segment. Update walks the side-segment delete map and calls Updates to find, at each
 * end of a wire's aligned path, the surviving segment glued next to the deleted part, together
 * with the cross-reference text of the deleted end. For each such info, AddOffPageSchm builds the
 * symbol figure and its schematic entity and queues their creation actions on the shared action
 * list. UpdateSegSchm then records the symbol in the surviving segment's follow list in
 * UpdateInfo. The results stay available per wire id through OffPageUpdateInfos after Update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using GuiLabs.Undo;
using CircuitDesignPackage.Data;

namespace CircuitDesignPresentor.Delete
{
    public class WireOffPageUpdator
    {
        private readonly ICircuitDesign _design;
        private readonly ICadPresentor _cad;
        private readonly Dictionary<string, SchmConn> _delSchmMap;
        /// <summary>
        /// Keyed by wire schematic id; the inner keys are the ids of that wire's segments being
        /// deleted.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> _sideSegmentDelWireSchmMap;
        private readonly UpdateInfo _upti;
        /// <summary>
        /// Shared with the caller: creation actions are appended here in order and not executed by
        /// this class.
        /// </summary>
        private readonly List<AbstractAction> _actions;
        /// <summary>
        /// Filled by Update with one entry per processed wire id; each wire's list holds at most
        /// two infos, one per path end.
        /// </summary>
        private Dictionary<string, List<WireUptOffPageInfo>> _offPageUptInfos;

        public WireOffPageUpdator(ICircuitDesign design,
                                  Dictionary<string, SchmConn> delSchmMap,
                                  Dictionary<string, Dictionary<string, int>> sideSegmentDelWireSchmMap,
                                  UpdateInfo upti,
                                  List<AbstractAction> actions)
        {
            _design = design;
            _cad = _design.Presentor;
            _sideSegmentDelWireSchmMap = sideSegmentDelWireSchmMap;
            _delSchmMap = delSchmMap;
            _upti = upti;
            _actions = actions;
            _offPageUptInfos = new Dictionary<string, List<WireUptOffPageInfo>>();
        }

        public void Update()
        {
            var harnessCategory = CircuitLayerCategory.Harness.ToString();
            var harnessLyr = _cad.FigureContainer.GetLayer(harnessCategory);

            var offPageSymCategory = CircuitLayerCategory.OffPageSymbol.ToString();
            var offPageSymLyr = _cad.FigureContainer.GetLayer(offPageSymCategory);

            var offPageTxtCategory = CircuitLayerCategory.OffPageText.ToString();
            var offPageTxtLyr = _cad.FigureContainer.GetLayer(offPageTxtCategory);
            
            foreach (var pair in _sideSegmentDelWireSchmMap)
            {
                var schmId = pair.Key;
                var wireSchm = FindQueries.Schm(_design, schmId);
                if (wireSchm == null)
                    continue;
                var cvty = FindQueries.Cvty(_design, wireSchm);
                if (cvty == null)
                    continue;
                // Only linear wires have a single aligned path with two ends, which is what
                // Updates relies on; other kinds are skipped.
                if (cvty.EntityChar != EntityCharacter.Linear)
                    continue;

                var infos = Updates(wireSchm, pair.Value, offPageTxtLyr);
                // Keys come from a dictionary, so each wire id is added once. A second Update call
                // on the same instance would throw on the existing keys.
                _offPageUptInfos.Add(schmId, infos);

                foreach (var info in infos)
                {
                    var pair3 = AddOffPageSchm(info, offPageSymLyr);
                    UpdateSegSchm(info, pair3.FirstItem);

                    // Topology is filled only here, after the symbol exists, because it needs the
                    // symbol's fit box and direction.
                    info.Topology = pair3.SecondItem;
                }
            }
        }

        public Dictionary<string, List<WireUptOffPageInfo>> OffPageUpdateInfos
        {
            get { return _offPageUptInfos; }
        }

        private List<WireUptOffPageInfo> Updates(SchmConn wireSchm, Dictionary<string, int> delSegmentMap, ILayer annoLyr)
        {
            var sideGlues = new List<Pair<GlueElement, Pair<string, string>>>();
            var wuos = new List<WireUptOffPageInfo>();

            var attachedSegmentRefPairs = FindQueries.CrossRefTxtAttachedSegments(_design, wireSchm);

            var alignPath = FindQueries.AlignPath(_design, wireSchm);
            // Assumes a non-empty path; with one segment a single check pair is kept.
            var totalSegment = alignPath.Count;
            // Example: a 5-segment path yields check pairs at indices 0 and 4; a 1-segment path
            // yields only index 0, so a single end is never processed twice.
            var delIndex = alignPath.Count - 1;

            var checkPairs = new List<Pair<SchmConn, int>> { new Pair<SchmConn, int>(alignPath[0], 0) };
            if (delIndex > 0) checkPairs.Add(new Pair<SchmConn, int>(alignPath[delIndex], delIndex));

            foreach (var pair in checkPairs)
            {
                var segment = pair.FirstItem;
                // An end produces an off-page symbol only when its own end segment is in the
                // delete map.
                if (!delSegmentMap.ContainsKey(segment.Id))
                    continue;

                int index = pair.SecondItem;
                string refStr = "";
                // Takes the cross-reference text id of the deleted end segment, if any, so that
                // the symbol can carry the same text; it stays empty when none is attached.
                foreach (var pair2 in attachedSegmentRefPairs)
                {
                    if (pair2.FirstItem.Id.Equals(segment.Id))
                    {
                        refStr = pair2.SecondItem;
                        break;
                    }
                }

                if (index == 0)// 순방향 삭제
                {
                    // Walks inward from the start. The first segment with a glue element on a
                    // non-deleted segment decides where the symbol attaches. If none is found,
                    // this end adds nothing.
                    for (var i = index; i < totalSegment; i++)
                    {
                        var glue = GetGlueElement(delSegmentMap, alignPath[i]);
                        if (glue != null)
                        {
                            var pair3 = new Pair<string, string>(segment.Id, refStr);
                            sideGlues.Add(new Pair<GlueElement, Pair<string, string>>(glue, pair3));
                            break;
                        }
                    }
                }
                else// 역방향 삭제
                {
                    // Mirror of the forward walk: it starts at the last index and moves toward
                    // index 0.
                    for (var i = index; i >= 0; i--)
                    {
                        var glue = GetGlueElement(delSegmentMap, alignPath[i]);
                        if (glue != null)
                        {
                            var pair3 = new Pair<string, string>(segment.Id, refStr);
                            sideGlues.Add(new Pair<GlueElement, Pair<string, string>>(glue, pair3));
                            break;
                        }
                    }
                }
            }

            foreach (var pair in sideGlues)
            {
                // The glue element names the surviving segment and which of its points the deleted
                // part was glued to; that point becomes the symbol's attach position.
                var id = pair.FirstItem.SchemSegmentId;
                var pt = pair.FirstItem.GluePointType;

                var wirId = pair.SecondItem.FirstItem;
                var refStr = pair.SecondItem.SecondItem;
                var txtStr = "";
                if (!string.IsNullOrEmpty(refStr))
                {
                    // Looks up the cross-reference figure on the off-page text layer; a missing
                    // figure or a non-text figure leaves the string empty.
                    var fig = annoLyr.FindFigure(refStr);
                    var txt = fig as IText;
                    if (txt != null)
                    {
                        txtStr = txt.Text;
                    }
                }
                
                wuos.Add(new WireUptOffPageInfo
                {
                    SymbolAttachPos = pt,
                    CrossRefString = txtStr,
                    OldAttachSegmentSchmId = wirId,
                    NewAttachSegmentSchmId = id
                });
            }

            return wuos;
        }

        private GlueElement GetGlueElement(Dictionary<string, int> delSegmentMap, SchmConn ss)
        {
            // Reads glue points 0 and 1, so the segment must have at least two. Point 0 is
            // searched before point 1.
            var gp0 = ss.GluePoints[0];
            var gp1 = ss.GluePoints[1];

            foreach (var ge in gp0.Glueiers)
            {
                if (!delSegmentMap.ContainsKey(ge.SchemSegmentId))
                    return ge;
            }

            foreach (var ge in gp1.Glueiers)
            {
                if (!delSegmentMap.ContainsKey(ge.SchemSegmentId))
                    return ge;
            }

            return null;
        }

        private Pair<string, Pair<IRectangle2D, Direction>> AddOffPageSchm(WireUptOffPageInfo wuo, ILayer symLyr)
        {
            var attachSegFig = _cad.FigureContainer.FindFigure(wuo.NewAttachSegmentSchmId);
            var pair2 = new OffPageSymbolCreator(_design)
                .CreateOffPageSymbol(attachSegFig, wuo.SymbolAttachPos);
            var gr = pair2.SecondItem;
            // The graphic is tagged with the off-page entity type and takes its style from the
            // segment it attaches to.
            gr.Category = (int)EntityType.OffPageSymbol;

            GraphicsUtil.SetStyle(attachSegFig, gr);

            // The entity shares the graphic's unique name as its id, which links figure and
            // entity. Its single glue point ties it to the surviving segment at the attach
            // position.
            var offpageSchm = new SchmConn(gr.UniqueName)
            {
                Type = (int)EntityType.OffPageSymbol
            };
            var gp = new GluePoint();
            var ge = new GlueElement(wuo.NewAttachSegmentSchmId, wuo.SymbolAttachPos);
            gp.AddGlue(ge);
            offpageSchm.GluePoints.Add(gp);

            // The figure creation is queued before the entity creation, in that order, on the
            // shared list.
            _actions.Add(new CreateFigureOnLayerAction(gr, symLyr, _cad.SelectionService));
            _actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, offpageSchm));

            var diretion = FindQueries.ReDirection(pair2.FirstItem.SecondItem, wuo.SymbolAttachPos);
            var originSchm = new Pair<IRectangle2D, Direction>
            {
                FirstItem = gr.FitBox,
                SecondItem = diretion
            };
            // Returns the new symbol's schematic id with its fit box and the direction recomputed
            // for the attach position.
            var pair3 = new Pair<string, Pair<IRectangle2D, Direction>>(offpageSchm.Id, originSchm);
            return pair3;
        }
        
        private void UpdateSegSchm(WireUptOffPageInfo wuo, string offPageSymbolId)
        {            
            var pair = _upti.SchmInfo(wuo.NewAttachSegmentSchmId);
            
            // A symbol is recorded only when an id was produced. It is stored under an unused
            // off-page attribute id taken from the surviving segment's update info.
            if (!string.IsNullOrEmpty(offPageSymbolId))
            {
                string unusedAttrId = pair.SecondItem.OneUnusedOffPageSchmAttrId;
                pair.SecondItem.FollowSchms.Add(unusedAttrId, offPageSymbolId);
            }
        }
    }

    public class WireUptOffPageInfo
    {
        /// <summary>
        /// Set after the symbol is created: the symbol's fit box and facing direction.
        /// </summary>
        public Pair<IRectangle2D, Direction> Topology { get; set; }

        public PointType SymbolAttachPos { get; set; }
        /// <summary>
        /// The deleted end segment that the walk started from.
        /// </summary>
        public string OldAttachSegmentSchmId { get; set; }
        /// <summary>
        /// The surviving segment that receives the off-page symbol.
        /// </summary>
        public string NewAttachSegmentSchmId { get; set; }
        public string CrossRefString { get; set; }    
    }
}
