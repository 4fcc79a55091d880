/*
 * Joins the end of a linking wire segment to an existing segment at a conflict point, recording
 * the figure and connection changes in a WireUpdateInfo instead of editing the design's
 * connections in place. Join classifies the point as start, end or neither on both segments. When
 * the point falls inside the existing segment, SplitSegment cuts it in two and
 * SegmentConnectivityTransfer moves the end-side glues, match ids, follow schematics and follow
 * texts onto the new second half. UnifyLink then glues the link to the target end and to every
 * segment already glued there, editing the update copies handed out by the WireUpdateInfo.
 */
using System;
using System.Collections.Generic;
using Lemonade;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Schematic;
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using ZenbeNex.Model;
// using Lemonade.Utility.Numerics; (no file declares this namespace)
// using CircuitDesignPackage.Utility; (no file declares this namespace)


namespace CircuitDesignPresentor.Create
{
    public class MergeSegmentCreator
    {
        protected CircuitDesignPackage.Document.ICircuitDesign _design;
        /// <summary>
        /// Tolerance for matching a point to a segment end, a tenth of the grid step; a GridStepX
        /// of 10 gives 1.0.
        /// </summary>
        protected double _tor;
        /// <summary>
        /// Collects the changes made by Join and is returned from each call, so successive joins on
        /// one creator build on the same update info.
        /// </summary>
        private WireUpdateInfo _wui;
        public MergeSegmentCreator(CircuitDesignPackage.Document.ICircuitDesign design, WireUpdateInfo wui) 
        {
            _design = design;
            _tor = design.Sheet.GridStepX * 0.1;
            _wui = wui;
        }

        public WireUpdateInfo Join(Pair<IFigure, PointD> conflicts, SchmConn linkSegmentSchm, IFigure linkSegment)
        {
            if (_wui == null) _wui = new WireUpdateInfo();
            // When any input is missing, the update info is returned unchanged; the same happens
            // for the early returns below.
            if (conflicts == null || linkSegmentSchm == null || linkSegment == null) return _wui;

            PointType originPT = PT(conflicts.FirstItem, conflicts.SecondItem);
            PointType linkPT = PT(linkSegment, conflicts.SecondItem);
            // The link must meet the conflict point at one of its own ends; a point in its middle
            // is not joined.
            if (linkPT.Equals(PointType.nonePoint)) return _wui;

            SchmConn originSchm = CircuitDesignPackage.FindQueries.Schm(_design, conflicts.FirstItem);
            if (originSchm == null) return _wui;

            // The point lies inside the existing segment. After the split, the original id keeps
            // the part from its start to the point, so the point becomes that segment's end.
            if (originPT.Equals(PointType.nonePoint))
            {
                bool isSplited = SplitSegment(conflicts);
                if (!isSplited) return _wui;

                originPT = PointType.EndPoint;
            }

            // Glues are written to the update copy of the origin connection, not to the connection
            // held by the design.
            SchmConn crtOriginSchm = _wui.SegmentSchmUpdator(originSchm);
            UnifyLink(crtOriginSchm, originPT, linkSegmentSchm, linkPT);

            return _wui;            
        }

        private void UnifyLink(SchmConn targetSchm, PointType targetPointType, SchmConn linkSchm, PointType linkPointType)
        {
            // Start maps to glue point 0 and end to 1; any other point type leaves the link
            // unglued.
            int gpTargetIdx = -1;
            if (targetPointType.Equals(PointType.startPoint)) gpTargetIdx = 0;
            if (targetPointType.Equals(PointType.EndPoint)) gpTargetIdx = 1;
            if (gpTargetIdx.Equals(-1)) return;
            // Any point type other than EndPoint counts as the link's start.
            int gpLinkIdx = linkPointType.Equals(PointType.EndPoint) ? 1 : 0;
            // With nothing glued at that end only the target and the link are glued to each other.
            if (!targetSchm.ExistGluierAt(gpTargetIdx))
            {
                targetSchm.AddGlueElement(new GlueElement(linkSchm.Id, linkPointType), gpTargetIdx);
                linkSchm.AddGlueElement(new GlueElement(targetSchm.Id, targetPointType), gpLinkIdx);
                return;
            }

            GluePoint gpTarget = targetSchm.GluePoints[gpTargetIdx];
            // Every segment already glued at the target end also gets the link glued at its own
            // matching glue point, so all of them share the junction. For example, with segments A
            // and B at the target end, the link ends up glued to A, B and the target.
            foreach (GlueElement glueElem in gpTarget.Glueiers)
            {
                SchmConn crtOther = CrtGluedSchm(glueElem.SchemSegmentId);
                if (crtOther == null) continue;

                Pair<int, PointType> gmI2PTresult = crtOther.GetGluePointIndexToPointType(targetSchm.Id);
                // A glued segment with no glue back to the target is skipped.
                if (gmI2PTresult == null)
                {
                    continue;
                }

                int glueIdx = gmI2PTresult.FirstItem;
                crtOther.AddGlueElement(new GlueElement(linkSchm.Id, linkPointType), glueIdx);
                // The link side uses the glue point of the link end that meets the target.
                linkSchm.AddGlueElement(new GlueElement(crtOther.Id, glueElem.GluePointType), gpLinkIdx);                            
            }

            targetSchm.AddGlueElement(new GlueElement(linkSchm.Id, linkPointType), gpTargetIdx);
            linkSchm.AddGlueElement(new GlueElement(targetSchm.Id, targetPointType), gpLinkIdx);        
        }

        /// <summary>
        /// The update copy of a glued segment. A segment not yet in the design may have been
        /// created earlier in this update, so it is looked up among the created connections
        /// instead; null when it is in neither.
        /// </summary>
        private SchmConn CrtGluedSchm(string schmId)
        {
            SchmConn schm = CircuitDesignPackage.FindQueries.Schm(_design, schmId);
            if (schm != null) return _wui.SegmentSchmUpdator(schm);
            if (_wui.CrtSegmentSchmMap.ContainsKey(schmId)) return _wui.CrtSegmentSchmMap[schmId];
            return null;
        }

        /// <summary>
        /// Cuts the segment at the point into two figures: the first keeps the original id, the
        /// second is new. For example, (0,0)-(10,0) cut at (4,0) becomes (0,0)-(4,0) under the old
        /// id and a new (4,0)-(10,0). Returns false only for a figure that is not a line segment.
        /// </summary>
        private bool SplitSegment(Pair<IFigure, PointD> conflicts)
        {
            IFigure segment = conflicts.FirstItem;
            PointD wireEndPt = conflicts.SecondItem;

            ILineSegment lineSeg = segment as ILineSegment;
            if (lineSeg == null) return false;

            PointD segStartPt = new PointD(lineSeg.X1, lineSeg.Y1);
            PointD segEndPt = new PointD(lineSeg.X2, lineSeg.Y2);

            IFigure firstNetF = NetSegment(segStartPt, wireEndPt, null, segment.UniqueName);
            CopyStyle(segment, firstNetF);
            _wui.SegmentFigureUpdator(segment.UniqueName, firstNetF);

            SchmConn segSchm = CircuitDesignPackage.FindQueries.Schm(_design, segment.UniqueName);
            SchmConn crtSegSchm = _wui.SegmentSchmUpdator(segSchm);

            IFigure mergeNetF = NetSegment(wireEndPt, segEndPt, null);
            CopyStyle(segment, mergeNetF);
            _wui.SegmentFigureCreator(mergeNetF);

            // The new half gets its own connection with two empty glue points, start and end.
            // SegmentConnectivityTransfer then fills its end.
            SchmConn mergeSchm = new SchmConn { Id = mergeNetF.UniqueName, Type = 5001 };
            mergeSchm.GluePoints.Add(new GluePoint());
            mergeSchm.GluePoints.Add(new GluePoint());
            _wui.SegmentSchmCreator(mergeSchm);

            SegmentConnectivityTransfer(crtSegSchm, mergeSchm);

            // Both sides of the cut are cleared and then glued only to each other: the first
            // half's end to the new half's start, and back.
            crtSegSchm.GluePoints[1].Glueiers.Clear();
            mergeSchm.GluePoints[0].Glueiers.Clear();
            crtSegSchm.AddGlueElement(new GlueElement(mergeSchm.Id, PointType.startPoint), 1);
            mergeSchm.AddGlueElement(new GlueElement(crtSegSchm.Id, PointType.EndPoint), 0);                                                            

            return true;
        }

        /// <summary>
        /// Moves what is attached at the first segment's end onto the next segment, since after a
        /// split that end belongs to the next one. Each glue at the end is copied to the next
        /// segment's end, and the glued neighbor's update copy swaps its reference from the first
        /// segment to the next at the same glue point index.
        /// </summary>
        private void SegmentConnectivityTransfer(SchmConn firstSchm, SchmConn nextSchm)
        {
            // next gluePoint transfer
            if (firstSchm.ExistGluierAt(1))
            {
                foreach (GlueElement elem in firstSchm.GluePoints[1].Glueiers)
                {
                    string otherSchmId = elem.SchemSegmentId;
                    PointType otherPT = elem.GluePointType;

                    nextSchm.AddGlueElement(new GlueElement(otherSchmId, otherPT), 1);
                    SchmConn crtOther = CrtGluedSchm(otherSchmId);
                    if (crtOther == null) continue;

                    Pair<int, PointType> gpIdxPointTypePair = crtOther.GetGluePointIndexToPointType(firstSchm.Id);
                    if (gpIdxPointTypePair == null)
                    {
                        continue;
                    }

                    int gpIdx = gpIdxPointTypePair.FirstItem;
                    PointType o_gpPT = gpIdxPointTypePair.SecondItem;

                    crtOther.RmvGlueElement(firstSchm.Id, true);
                    crtOther.AddGlueElement(new GlueElement(nextSchm.Id, o_gpPT), gpIdx);
                }
            }

            MatchRelationTransfer(firstSchm, nextSchm, PointType.EndPoint);

            // Ids to move are gathered first and removed after the loop, because FollowSchms
            // cannot be changed while it is being enumerated.
            Dictionary<string, string> overPowerMatchIdPairs = new Dictionary<string, string>();
            foreach (var kvp in firstSchm.FollowSchms)
            {
                SchmConn matchOne = CircuitDesignPackage.FindQueries.Schm(_design, kvp.Value);
                if (matchOne == null)
                {
                    continue;
                }

                if (SwapGlueElement(matchOne, firstSchm, nextSchm, PointType.EndPoint))
                    overPowerMatchIdPairs.Add(kvp.Key, kvp.Value);
            }

            // A moved follow schematic is re-keyed under an unused off-page attribute id of the
            // next segment, since its old key belonged to the first segment.
            foreach (var kvp in overPowerMatchIdPairs)
            {
                firstSchm.FollowSchms.Remove(kvp.Key);
                string crtAttrId = nextSchm.OneUnusedOffPageSchmAttrId;
                if (string.IsNullOrEmpty(crtAttrId))
                {
                    continue;
                }

                nextSchm.FollowSchms.Add(crtAttrId, kvp.Value);
            }

            // Follow texts that share an attribute id with a moved follow schematic move too, and
            // their parent becomes the next segment. For example, moving FollowSchms key a1 also
            // moves FollowTexts a1 if it exists.
            Dictionary<string, string> swappedMatchIds = new Dictionary<string, string>();
            foreach (var attrId in overPowerMatchIdPairs.Keys)
            {
                if (firstSchm.FollowTexts.ContainsKey(attrId) == false)
                {
                    continue;
                }

                string subText = firstSchm.FollowTexts[attrId];
                SchmConn matchOne = CircuitDesignPackage.FindQueries.Schm(_design, subText);
                if (matchOne == null)
                {
                    continue;
                }

                SchmConn crtMatchOne = _wui.EtcSchmUpdator(matchOne);
                crtMatchOne.ParentId = nextSchm.Id;

                swappedMatchIds.Add(attrId, subText);
            }

            foreach (var kvp in swappedMatchIds)
            {
                firstSchm.FollowTexts.Remove(kvp.Key);
                string crtAttrId = nextSchm.OneUnusedOffPageTextAttrId;
                if (string.IsNullOrEmpty(crtAttrId))
                {
                    continue;
                }

                nextSchm.FollowTexts.Add(crtAttrId, kvp.Value);
            }                       
        }

        /// <summary>
        /// Moves match ids whose connection is glued to the old segment at the given point type.
        /// The list is applied after the loop so MatchIds is not changed while it is enumerated.
        /// </summary>
        private void MatchRelationTransfer(SchmConn oldSchm, SchmConn newSchm, PointType pointType)
        {
            List<string> oversLst = new List<string>();
            foreach (var kvp in oldSchm.MatchIds)
            {
                SchmConn matchOne = CircuitDesignPackage.FindQueries.Schm(_design, kvp.Value);
                if (matchOne == null)
                {
                    continue;
                }

                if (SwapGlueElement(matchOne, oldSchm, newSchm, pointType))
                    oversLst.Add(matchOne.Id);
            }

            oldSchm.RmvMatchIds(oversLst);
            newSchm.AddMatchIds(oversLst);
        }

        /// <summary>
        /// Swaps a glue reference only when the point type recorded for the old segment equals
        /// pointType, and it edits the glue segment's update copy. Returns false when there is no
        /// glue to the old segment or the glue sits at the other end.
        /// </summary>
        private bool SwapGlueElement(SchmConn glueSchm, SchmConn oldSchm, SchmConn newSchm, PointType pointType)
        {
            Pair<int, PointType> gpIdxPointTypePair = glueSchm.GetGluePointIndexToPointType(oldSchm.Id);
            if (gpIdxPointTypePair == null)
            {
                return false;
            }

            int gpIdx = gpIdxPointTypePair.FirstItem;
            PointType gpPT = gpIdxPointTypePair.SecondItem;

            if (gpPT.Equals(pointType) == false)
            {
                return false;
            }

            SchmConn crtGlueSchm = _wui.EtcSchmUpdator(glueSchm);
            crtGlueSchm.RmvGlueElement(oldSchm.Id, true);
            crtGlueSchm.AddGlueElement(new GlueElement(newSchm.Id, gpPT), gpIdx);

            return true;         
        }

        /// <summary>
        /// Builds a net figure from copies of both points. The name is set only when one is given,
        /// which lets the first half of a split keep the original id.
        /// </summary>
        private IFigure NetSegment(PointD sp, PointD ep, ArcFigure arcF, string uniqueName = "")
        {
            NetSegmentFigure newNetF = new NetSegmentFigure(new PointD(sp), new PointD(ep), arcF) { Category = 5001 };
            if (!string.IsNullOrEmpty(uniqueName)) newNetF.UniqueName = uniqueName;                 

            return newNetF;           
        }

        /// <summary>
        /// The category is copied too, so it replaces the net category set in NetSegment.
        /// </summary>
        private void CopyStyle(IFigure originSeg, IFigure copySeg)
        {
            if (originSeg == null || copySeg == null) return;

            copySeg.Category = originSeg.Category;
            copySeg.StrokeColor = originSeg.StrokeColor;
            copySeg.StrokeThickness = originSeg.StrokeThickness;
            copySeg.StrokeDashStyle = originSeg.StrokeDashStyle;
        }

        /// <summary>
        /// Classifies a point against a line segment's ends within the tolerance. Because the start
        /// is tested first, a point near both ends counts as the start. A null figure, an empty
        /// point or a figure that is not a line segment gives nonePoint.
        /// </summary>
        private PointType PT(IFigure segment, PointD p)
        {
            if (segment == null || p.IsEmpty) return PointType.nonePoint;

            ILineSegment lineSeg = segment as ILineSegment;
            if (lineSeg == null) return PointType.nonePoint;

            if (GeometryUtil.AreEqual(p, new PointD(lineSeg.X1, lineSeg.Y1), _tor)) return PointType.startPoint;
            else if (GeometryUtil.AreEqual(p, new PointD(lineSeg.X2, lineSeg.Y2), _tor)) return PointType.EndPoint;

            return PointType.nonePoint;
        }
    }
}
