/*
 * Connects one end of a wire segment to another segment at the point where they meet, recording
 * every figure and wire change in a shared WireUpdateInfo rather than editing the design directly.
 * Join checks, within a tolerance of a tenth of the sheet's horizontal grid step, which end of
 * each segment the meeting point is. If the point lies inside the target segment, SplitSegment
 * first cuts the target in two and moves the far end's glue, match and follow relations onto the
 * new second piece. LinkSegment then glues the two ends to each other and to whatever was already
 * glued at the target end. Join creates the WireUpdateInfo itself when the constructor was given
 * none.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.ExtendFigure;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create
{
    public class MergeSegmentCreator
    {
        protected ICircuitDesign _design;
        /// <summary>
        /// Matching tolerance for PT. With a grid step of 10 it is 1.0, so a point within 1.0 of a
        /// segment end counts as that end.
        /// </summary>
        protected double _tor;

        /// <summary>
        /// Collects all figure and wire changes. It may start null, in which case Join creates it
        /// on first use.
        /// </summary>
        private WireUpdateInfo _wui;

        public MergeSegmentCreator(ICircuitDesign design, WireUpdateInfo wui)
        {
            _design = design;
            _tor = design.Sheet.GridStepX * 0.1;
            _wui = wui;
        }

        /// <summary>
        /// Returns the shared update info in every case. It is left unchanged when an argument is
        /// null, when the link segment has no end at the contact point, or when the design has no
        /// wire for the hit figure. conflicts pairs the figure being hit with the contact point.
        /// </summary>
        public WireUpdateInfo Join(Pair<IFigure, PointD> conflicts, SchmConn linkSegmentSchm, IFigure linkSegment)
        {
            if (_wui == null) _wui = new WireUpdateInfo();
            if (conflicts == null || linkSegmentSchm == null || linkSegment == null) return _wui;
            PointType conflictPointType = PT(conflicts.FirstItem, conflicts.SecondItem);
            PointType segPointType = PT(linkSegment, conflicts.SecondItem);
            // These checks run before any split, so a join that fails here leaves the target
            // uncut.
            if (segPointType == PointType.None) return _wui;
            SchmConn targetSchm = FindQueries.Schm(_design, conflicts.FirstItem);
            if (targetSchm == null) return _wui;

            if (conflictPointType == PointType.None) // 如果衝突点在分线中间，將中間斷開
            {
                bool isSuccessful = SplitSegment(conflicts);
                if (isSuccessful == false) return _wui;
                // After the split the target keeps its name but now ends at the contact point,
                // which is its P2 end. For example, cutting (0,0)-(10,0) at (4,0) leaves
                // (0,0)-(4,0) as the target.
                conflictPointType = PointType.P2;
            }
            // The wire found in the design is passed through SegmentSchmUpdator, so the glue
            // changes are made on the wire the update returns for it.
            SchmConn updatedTargetSchm = _wui.SegmentSchmUpdator(targetSchm);
            LinkSegment(updatedTargetSchm, conflictPointType, linkSegmentSchm, segPointType);

            return _wui;
        }

        /// <summary>
        /// Glues end targetPointType of the target to end linkPointType of the new piece. A target
        /// type of None leaves both wires untouched, and any link type other than P1 counts as P2.
        /// </summary>
        private void LinkSegment(SchmConn targetSchm, PointType targetPointType, SchmConn linkSchm, PointType linkPointType)
        {
            int point = -1;
            if (targetPointType == PointType.P1) point = 0;
            if (targetPointType == PointType.P2) point = 1;
            if (point == -1) return;
            int linkPoint = linkPointType == PointType.P1 ? 0 : 1;
            // 原本已經接線的連接器關連要改成連到新的tSchm
            // An end with nothing glued to it yet is only linked to the new piece directly, below.
            if (targetSchm.ExistGluierAt(point))
            {
                GluePoint gluePoint = targetSchm.GluePoints[point];
                foreach (GlueElement ge in gluePoint.Glueiers)
                {
                    // Each wire already glued at this end gets the new piece added at the same
                    // glue point where it refers to the target, so it ends up glued to both.
                    SchmConn updatedOtherSchm = UpdatedGluedSchm(ge.SchemSegmentId);
                    if (updatedOtherSchm == null) continue;
                    Pair<int, PointType> pair = updatedOtherSchm.GetGluePointIndexToPointType(targetSchm.Id);
                    if (pair == null) continue;

                    int index = pair.FirstItem;
                    updatedOtherSchm.AddGlueElement(new GlueElement(linkSchm.Id, linkPointType), index); // 替換串接線
                    // The new piece gathers everything at the glue point of the end segPointType
                    // named.
                    linkSchm.AddGlueElement(new GlueElement(updatedOtherSchm.Id, ge.GluePointType), linkPoint);
                }
            }

            // The target and the new piece record each other last, each storing the end type of
            // the other side.
            targetSchm.AddGlueElement(new GlueElement(linkSchm.Id, linkPointType), point);
            linkSchm.AddGlueElement(new GlueElement(targetSchm.Id, targetPointType), linkPoint);
        }

        /// <summary>
        /// The updated copy of a glued wire. A glued wire may exist only among this update's
        /// created wires, so it is looked up there when the design does not have it; null when
        /// it is in neither.
        /// </summary>
        private SchmConn UpdatedGluedSchm(string schmId)
        {
            SchmConn schm = FindQueries.Schm(_design, schmId);
            // A wire that exists in the design goes through SegmentSchmUpdator so that edits land
            // on the update's wire.
            if (schm != null) return _wui.SegmentSchmUpdator(schm);
            if (_wui.CrtSegmentSchmMap.ContainsKey(schmId)) return _wui.CrtSegmentSchmMap[schmId];
            return null;
        }


        /// <summary>
        /// Cuts a line segment at the contact point into two pieces. The start-to-contact piece
        /// keeps the original name; the contact-to-end piece is created new. Returns false only
        /// when the figure is not a line segment.
        /// </summary>
        private bool SplitSegment(Pair<IFigure, PointD> conflicts)
        {
            IFigure tFigure = conflicts.FirstItem;
            PointD cp = conflicts.SecondItem;
            ILineSegment seg = tFigure as ILineSegment;
            if (seg == null) return false;

            PointD sp = new PointD(seg.X1, seg.Y1);
            PointD ep = new PointD(seg.X2, seg.Y2);

            IFigure firstFigure = NetSegment(sp, cp, null, tFigure.UniqueName);
            CopyStyle(tFigure, firstFigure);
            // The first piece is registered as an update of the original figure because it keeps
            // the original UniqueName.
            _wui.SegmentFigureUpdator(tFigure.UniqueName, firstFigure);
            SchmConn tSchm = FindQueries.Schm(_design, tFigure.UniqueName); // 原斷開線
            SchmConn uFirstSchm = _wui.SegmentSchmUpdator(tSchm);

            // An empty name leaves the figure's own UniqueName, which becomes the new wire's Id
            // below.
            IFigure nextFigure = NetSegment(cp, ep, null, "");
            CopyStyle(tFigure, nextFigure);
            _wui.SegmentFigureCreator(nextFigure);
            SchmConn nextSchm = new SchmConn { Id = nextFigure.UniqueName, Type = 5001 };
            // Index 0 is the P1 end at the contact point; index 1 is the P2 end at the old end
            // point.
            nextSchm.GluePoints.Add(new GluePoint());
            nextSchm.GluePoints.Add(new GluePoint());
            _wui.SegmentSchmCreator(nextSchm);

            // Hands what belonged to the original's P2 end over to the new piece, whose P2 end
            // lies at the same spot.
            SegmentConnectivityTransfer(uFirstSchm, nextSchm);

            // 因為SegmentConnectivityTransfer的轉移只針對p1，所以這邊p2要再做一次連結
            uFirstSchm.GluePoints[1].Glueiers.Clear();
            // Both inner ends are cleared and then glued only to each other, first's P2 to next's
            // P1, since they meet at the contact point.
            nextSchm.GluePoints[0].Glueiers.Clear();
            uFirstSchm.AddGlueElement(new GlueElement(nextSchm.Id, PointType.P1), 1);
            nextSchm.AddGlueElement(new GlueElement(uFirstSchm.Id, PointType.P2), 0);

            return true;
        }

        /// <summary> 將兩segment兩段的關連轉移 </summary>
        private void SegmentConnectivityTransfer(SchmConn firstSchm, SchmConn nextSchm)
        {
            // Each wire at the old P2 end is added to the new piece's P2 end. In that other wire,
            // the reference to the old piece is replaced by one to the new piece, at the same glue
            // point index and with the same end type.
            if (firstSchm.ExistGluierAt(1))
            {
                foreach (GlueElement ie in firstSchm.GluePoints[1].Glueiers)
                {
                    string glueSchmId = ie.SchemSegmentId;
                    PointType myPointType = ie.GluePointType;
                    nextSchm.AddGlueElement(new GlueElement(glueSchmId, myPointType), 1);

                    // 背包被動機制
                    SchmConn updatedOtherSchm = UpdatedGluedSchm(glueSchmId);
                    if (updatedOtherSchm == null) continue;
                    Pair<int, PointType> pair = updatedOtherSchm.GetGluePointIndexToPointType(firstSchm.Id);
                    if (pair == null) continue;
                    int index = pair.FirstItem;
                    PointType otherPointType = pair.SecondItem;

                    updatedOtherSchm.RmvGlueElement(firstSchm.Id, true);
                    updatedOtherSchm.AddGlueElement(new GlueElement(nextSchm.Id, otherPointType), index); // 替換串接線
                }
            }
            //match
            MatchRelationTransfer(firstSchm, nextSchm, PointType.P2);

            //其他
            Dictionary<string, string> rmvedSchm = new Dictionary<string, string>();
            // A follow relation moves only when the other wire is glued at the old piece's P2 end.
            // Matches are collected first and removed after the loop, so FollowSchms is not
            // changed while it is being enumerated.
            foreach (var pair in firstSchm.FollowSchms)
            {
                SchmConn otherSchm = FindQueries.Schm(_design, pair.Value);
                if (otherSchm == null) continue;
                bool isSwapped = SwapGlueElement(otherSchm, firstSchm, nextSchm, PointType.P2);
                if (isSwapped) rmvedSchm.Add(pair.Key, pair.Value);
            }

            foreach (var pair in rmvedSchm)
            {
                firstSchm.FollowSchms.Remove(pair.Key);
                // A moved entry is filed under an unused off-page attribute id of the new piece.
                // When no id is returned, the entry is only removed from the old piece.
                string cSchmIeAttrNo = nextSchm.OneUnusedOffPageSchmAttrId;
                if (string.IsNullOrEmpty(cSchmIeAttrNo)) continue;
                nextSchm.FollowSchms.Add(cSchmIeAttrNo, pair.Value);
            }

            Dictionary<string, string> rmvedText = new Dictionary<string, string>();
            // Follow texts use the same attribute keys as follow wires, so the texts of moved
            // wires are reparented to the new piece and re-keyed in the same way.
            foreach (var aId in rmvedSchm.Keys)
            {
                if (!firstSchm.FollowTexts.ContainsKey(aId)) continue;
                string bId = firstSchm.FollowTexts[aId];
                SchmConn otherSchm = FindQueries.Schm(_design, bId);
                if (otherSchm == null) continue;
                SchmConn updatedOtherText = _wui.EtcSchmUpdator(otherSchm);
                updatedOtherText.ParentId = nextSchm.Id;
                rmvedText.Add(aId, bId);
            }

            foreach (var pair in rmvedText)
            {
                firstSchm.FollowTexts.Remove(pair.Key);
                string cSchmIeAttrNo = nextSchm.OneUnusedOffPageTextAttrId;
                if (string.IsNullOrEmpty(cSchmIeAttrNo)) continue;
                nextSchm.FollowTexts.Add(cSchmIeAttrNo, pair.Value);
            }
        }

        /// <summary>
        /// Moves to newSchm the match ids whose wire is glued at the given end of oldSchm. The
        /// moved ids are taken from each matched wire's own Id.
        /// </summary>
        private void MatchRelationTransfer(SchmConn oldSchm, SchmConn newSchm, PointType pointType)
        {
            List<string> rmvedSchm = new List<string>();
            foreach (var pair in oldSchm.MatchIds)
            {
                SchmConn otherSchm = FindQueries.Schm(_design, pair.Value);
                if (otherSchm == null) continue;
                bool isSwapped = SwapGlueElement(otherSchm, oldSchm, newSchm, pointType);
                if (isSwapped) rmvedSchm.Add(otherSchm.Id);
            }
            oldSchm.RmvMatchIds(rmvedSchm);
            newSchm.AddMatchIds(rmvedSchm);
        }

        /// <summary>
        /// Replaces glueSchm's reference to oldSchm with one to newSchm, keeping the same glue
        /// point index and end type. It does this only when that reference is for end pointType,
        /// and returns whether it did.
        /// </summary>
        private bool SwapGlueElement(SchmConn glueSchm, SchmConn oldSchm, SchmConn newSchm, PointType pointType)
        {
            Pair<int, PointType> glueSchmIndPointType = glueSchm.GetGluePointIndexToPointType(oldSchm.Id);
            if (glueSchmIndPointType == null) return false;
            int index = glueSchmIndPointType.FirstItem;
            PointType ignore = glueSchmIndPointType.SecondItem;
            if (!ignore.Equals(pointType)) return false;
            SchmConn updatedGlueSchem = _wui.EtcSchmUpdator(glueSchm);
            updatedGlueSchem.RmvGlueElement(oldSchm.Id, true);
            updatedGlueSchem.AddGlueElement(new GlueElement(newSchm.Id, ignore), index);
            return true;
        }

        /// <summary>
        /// Builds a net segment figure between the two points with the given arc. An empty name
        /// leaves the figure's own UniqueName.
        /// </summary>
        private IFigure NetSegment(PointD sp, PointD ep, ArcFigure arcF, string uniqueName = "")
        {
            NetSegmentFigure newFigure = new NetSegmentFigure(new PointD(sp), new PointD(ep), arcF)
            { Category = 5001 };
            if (!string.IsNullOrEmpty(uniqueName)) newFigure.UniqueName = uniqueName;
            return newFigure;
        }

        private void CopyStyle(IFigure originSeg, IFigure copySeg)
        {
            if (originSeg == null || copySeg == null) return;
            // This overwrites the Category set by NetSegment, so both pieces keep the original's
            // category.
            copySeg.Category = originSeg.Category;
            copySeg.StrokeColor = originSeg.StrokeColor;
            copySeg.StrokeThickness = originSeg.StrokeThickness;
            copySeg.StrokeDashStyle = originSeg.StrokeDashStyle;
        }

        /// <summary>
        /// Returns P1 or P2 when p lies within _tor of that end of a line segment. Returns None for
        /// a null figure, an empty point, a non-line figure, or a point away from both ends. P1 is
        /// tested first, so on a segment shorter than the tolerance both ends give P1. For example,
        /// with _tor 1.0 on (0,0)-(10,0), (0.5,0) gives P1 and (5,0) gives None.
        /// </summary>
        private PointType PT(IFigure segment, PointD p)
        {
            if (segment == null) return PointType.None;
            if (p.IsEmpty) return PointType.None;
            ILineSegment seg = segment as ILineSegment;
            if (seg == null) return PointType.None;
            if (GeometryUtil.AreEqual(p, new PointD(seg.X1, seg.Y1), _tor)) return PointType.P1;
            if (GeometryUtil.AreEqual(p, new PointD(seg.X2, seg.Y2), _tor)) return PointType.P2;
            return PointType.None;
        }
    }
}
