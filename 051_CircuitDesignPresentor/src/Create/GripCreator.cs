/*
 * Splits a wire or bus segment in two at a grip point, or joins a segment with its single
 * neighbour when the grip lies on one of its ends, and turns the result into an
 * EntityOperationInfo. Each public operation first runs AddGrip or DelGrip. These record every
 * new, changed and removed figure and connectivity record in the shared WireUpdateInfo _wui, and
 * Actions then copies those maps into the operation lists. The connectivity helpers move glue
 * points, match links, follow records and follow texts from the segment that loses an end onto the
 * one that gains it.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Create
{
    public class GripCreator
    {
        private ICircuitDesign _design;        
        /// <summary>
        /// Pairs the segment figure under the grip with the grip location; when it is null, both
        /// operations return null.
        /// </summary>
        private Pair<IFigure, PointD> _conflictInfo;
        /// <summary>
        /// Distance tolerance for matching the grip to a segment end: a tenth of the horizontal
        /// grid step, so with a grid step of 10, points within 1.0 on both axes count as the same.
        /// </summary>
        private double _tor;
        /// <summary>
        /// Collects every change made by AddGrip or DelGrip and the helpers they call; Actions
        /// reads it afterwards.
        /// </summary>
        private WireUpdateInfo _wui;

        
        public GripCreator(ICircuitDesign design, Pair<IFigure, PointD> conflicts)
        {
            _design = design;
            _conflictInfo = conflicts;   
            _tor = design.Sheet.GridStepX * 0.1;
            _wui = new WireUpdateInfo();
        }

        /// <summary>
        /// Returns null when the grip can't split the segment (no conflict info, or the grip sits
        /// on an end); otherwise returns the operation built from the recorded changes.
        /// </summary>
        public EntityOperationInfo AdditionOperate()
        {
            if (!AddGrip())
                return null;
            return Actions(_wui);
        }

        /// <summary>
        /// Returns null when no join applies: the grip is on neither end of the segment, or that
        /// end isn't glued to exactly one segment.
        /// </summary>
        public EntityOperationInfo DeletionOperate()
        {
            if (!DelGrip())
                return null;
            return Actions(_wui);
        }

        /// <summary>
        /// Changed figures become ChangeGeometryAction on the figure currently in the 布线层 layer,
        /// and changed records become old/new pairs with the old record looked up by its key.
        /// Created and deleted figures are tagged with the 布线层 layer name; for creations and
        /// deletions only the dictionary values are used.
        /// </summary>
        public EntityOperationInfo Actions(WireUpdateInfo wui)
        {
            if (wui == null)
                return null;
            EntityOperationInfo operInfo = new EntityOperationInfo();

            #region 保存修改量
            foreach (var entry in wui.UptSegmentFigs)
            {
                var fig = CircuitFindHelper.FindFigure(_design, entry.Key, CircuitLayerCategory.布线层);
                operInfo.UpdateFigureActions.Add(new ChangeGeometryAction(fig, entry.Value));
            }
            foreach (var entry in wui.UptSegmentSchmMap)
            {
                var oldSchm = FindQueries.Schm(_design, entry.Key);
                operInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oldSchm, entry.Value));
            }
            foreach (var entry in wui.UptWireSchmMap)
            {
                var oldSchm = FindQueries.Schm(_design, entry.Key);
                operInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oldSchm, entry.Value));
            }
            foreach (var entry in wui.UptEtcSchmMap)
            {
                var oldSchm = FindQueries.Schm(_design, entry.Key);
                operInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oldSchm, entry.Value));
            }
            foreach (var entry in wui.CrtSegmentFigs)
            {
                operInfo.CreateFigures.Add(new Pair<IFigure, string>(entry.Value, CircuitLayerCategory.布线层.ToString()));
            }
            foreach (var entry in wui.CrtSegmentSchmMap)
            {
                operInfo.CreateSchemCvties.Add(entry.Value);
            }
            foreach (var entry in wui.DelSegmentFigs)
            {
                operInfo.DeleteFigures.Add(new Pair<IFigure, string>(entry.Value, CircuitLayerCategory.布线层.ToString()));
            }
            foreach (var entry in wui.DelSegmentSchmMap)
            {
                operInfo.DeleteSchemCvties.Add(entry.Value);
            }
            #endregion

            return operInfo;
        }        
        

        /// <summary>
        /// Example: segment (0,0)-(10,0) with grip (4,0) keeps its name and becomes (0,0)-(4,0),
        /// and a new segment (4,0)-(10,0) of the same type and style is created. Whatever was glued
        /// to the old end moves to the new segment, the two halves are glued to each other, and the
        /// new one becomes a child of the same parent wire.
        /// </summary>
        private bool AddGrip()
        {
            if (_conflictInfo == null)
                return false;

            var oldSegment = _conflictInfo.FirstItem;
            var gripPnt = _conflictInfo.SecondItem;
            var lineFigure = oldSegment as ILineSegment;
            var oldSp = new PointD(lineFigure.X1, lineFigure.Y1);
            var oldEp = new PointD(lineFigure.X2, lineFigure.Y2);
            
            // A grip on either end, within _tor, would give a zero-length half, so nothing is
            // split.
            if (EqualPoint(oldSp, gripPnt))
                return false;
            if (EqualPoint(oldEp, gripPnt))
                return false;

            var oldSchm = FindQueries.Schm(_design, oldSegment.UniqueName);
            // Passing the old UniqueName makes the first half an update of the existing figure
            // instead of a new one.
            var firstSegment = NewSegment(oldSp, gripPnt, oldSchm.Type, oldSegment.UniqueName);
            CopyStyle(oldSegment, firstSegment);
            _wui.SegmentFigureUpdator(oldSegment.UniqueName, firstSegment);

            // firstSchm is the record returned by the updator; all later glue changes for the
            // first half are made on it, not on oldSchm.
            var firstSchm = _wui.SegmentSchmUpdator(oldSchm);

            var nextSegment = NewSegment(gripPnt, oldEp, oldSchm.Type);
            CopyStyle(oldSegment, nextSegment);
            _wui.SegmentFigureCreator(nextSegment);

            // The new record uses the figure's UniqueName as its Id and gets two glue points,
            // index 0 for the start and 1 for the end, which the helpers index directly.
            var nextSchm = new SchmConn() { Id = nextSegment.UniqueName, Type = oldSchm.Type };
            nextSchm.GluePoints.Add(new GluePoint());
            nextSchm.GluePoints.Add(new GluePoint());
            _wui.SegmentSchmCreator(nextSchm);

            // Transfer has to come first: it reads firstSchm's end glue point, which the reconnect
            // step then clears and points at nextSchm.
            SegmentConnectivityTransfer(firstSchm, nextSchm);
            ReconnectSegmentConnectivity(firstSchm, nextSchm, true);

            // The parent wire record's child list gains the new segment, and the new segment
            // points back at that parent.
            var oldParentSchm = FindQueries.Schm(_design, oldSchm.ParentId);
            var updateParentSchm = _wui.WireSchmUpdator(oldParentSchm);
            updateParentSchm.AddChildId(nextSchm.Id);
            nextSchm.ParentId = updateParentSchm.Id;
            return true;
        }

        /// <summary>
        /// With the grip on the start, the previous segment is stretched to this segment's end
        /// point and this segment is deleted. With the grip on the end, this segment is stretched
        /// to the next segment's end point and the next one is deleted. In both cases lastSchm is
        /// the surviving record and nextSchm stands for the removed one.
        /// </summary>
        private bool DelGrip()
        {
            if (_conflictInfo == null)
                return false;

            var firstSegment = _conflictInfo.FirstItem;
            var gripPnt = _conflictInfo.SecondItem;
            var lineFigure = firstSegment as ILineSegment;
            var firstSp = new PointD(lineFigure.X1, lineFigure.Y1);
            var firstEp = new PointD(lineFigure.X2, lineFigure.Y2);

            var firstSchm = FindQueries.Schm(_design, firstSegment.UniqueName);
            SchmConn lastSchm = null;
            SchmConn nextSchm = null;

            if (EqualPoint(firstSp, gripPnt))
            {
                // A join needs exactly one segment glued here; an unglued end or a junction of
                // several leaves everything unchanged.
                if (firstSchm.GluePoints[0].Glueiers.Count != 1)
                    return false;

                string lastSegId = firstSchm.GluePoints[0].Glueiers.First().SchemSegmentId;
                var oldLastSchm = FindQueries.Schm(_design, lastSegId);
                lastSchm = _wui.SegmentSchmUpdator(oldLastSchm);
                nextSchm = new SchmConn(firstSchm);

                var oldLast = CircuitFindHelper.FindFigure(_design, lastSegId, CircuitLayerCategory.布线层) as SegmentFigure;
                // Example: previous (0,0)-(4,0) and this (4,0)-(10,0) with grip (4,0): the
                // previous segment keeps its id and becomes (0,0)-(10,0).
                var lastSegment = NewSegment(new PointD(oldLast.X1, oldLast.Y1), firstEp, firstSchm.Type, lastSegId);
                CopyStyle(oldLast, lastSegment);
                _wui.SegmentFigureUpdator(oldLast.UniqueName, lastSegment);

                _wui.SegmentSchmDeletor(firstSchm);
                _wui.SegmentFigureDeletor(firstSegment);

            }
            else if (EqualPoint(firstEp, gripPnt))
            {
                if (firstSchm.GluePoints[1].Glueiers.Count != 1)
                    return false;

                string nextSegId = firstSchm.GluePoints[1].Glueiers.First().SchemSegmentId;
                var oldNextSchm = FindQueries.Schm(_design, nextSegId);
                lastSchm = _wui.SegmentSchmUpdator(firstSchm);
                nextSchm = new SchmConn(oldNextSchm);

                var oldNext = CircuitFindHelper.FindFigure(_design, nextSegId, CircuitLayerCategory.布线层) as SegmentFigure;
                // Example: this (0,0)-(4,0) and next (4,0)-(10,0) with grip (4,0): this segment
                // keeps its name and becomes (0,0)-(10,0).
                var nextSegment = NewSegment(firstSp, new PointD(oldNext.X2, oldNext.Y2), firstSchm.Type, firstSegment.UniqueName);
                CopyStyle(firstSegment, nextSegment);
                _wui.SegmentFigureUpdator(firstSegment.UniqueName, nextSegment);

                _wui.SegmentSchmDeletor(oldNextSchm);
                _wui.SegmentFigureDeletor(oldNext);
            }
            else
            {
                return false;
            }

            if (lastSchm == null || nextSchm == null)
                return false;

            // Moves what was glued at the removed segment's end onto the surviving record, then
            // drops the glue between the two, which still referenced the removed record.
            SegmentConnectivityTransfer(nextSchm, lastSchm);
            ReconnectSegmentConnectivity(lastSchm, nextSchm, false);

            // The parent is found through the grip segment's record, and the removed segment's id
            // is taken off its child list.
            var oldParentSchm = FindQueries.Schm(_design, firstSchm.ParentId);
            var updateParentSchm = _wui.WireSchmUpdator(oldParentSchm);
            updateParentSchm.RmvChildId(nextSchm.Id);
            return true;
        }

        /// <summary>
        /// Every glue element at firstSchm's end point is added to nextSchm's end. Each glued
        /// record then has its reference to firstSchm replaced by one to nextSchm, at the same glue
        /// point index and with the same type. Match links, follow records and follow texts tied to
        /// firstSchm's end move as well.
        /// </summary>
        private void SegmentConnectivityTransfer(SchmConn firstSchm, SchmConn nextSchm)
        {
            if (firstSchm.ExistGluierAt(1))
            {
                foreach (var gluier in firstSchm.GluePoints[1].Glueiers)
                {
                    var tempSchemId = gluier.SchemSegmentId;
                    var gluePointType = gluier.GluePointType;

                    nextSchm.AddGlueElement(new GlueElement(tempSchemId, gluePointType), 1);

                    var tempSchm = FindQueries.Schm(_design, tempSchemId);
                    var updtSchm = _wui.SegmentSchmUpdator(tempSchm);

                    // A glued record that doesn't reference firstSchm gives null here and is left
                    // unchanged, although nextSchm has already received its glue element above.
                    var gpTypeIndex = updtSchm.GetGluePointIndexToPointType(firstSchm.Id);
                    if (gpTypeIndex == null)
                        continue;

                    int gpIndex = gpTypeIndex.FirstItem;
                    PointType gpType = gpTypeIndex.SecondItem;

                    updtSchm.RmvGlueElement(firstSchm.Id, true);
                    updtSchm.AddGlueElement(new GlueElement(nextSchm.Id, gpType), gpIndex);
                }
            }

            MatchRelationTransfer(firstSchm, nextSchm, PointType.End);

            // FollowSchms maps an attribute id to a record id. Matching entries are collected
            // first because a Dictionary can't be changed while it is being enumerated.
            var updtNextSchmMap = new Dictionary<string, string>();
            foreach (var tn in firstSchm.FollowSchms)
            {
                var tnSchm = FindQueries.Schm(_design, tn.Value);
                if (tnSchm == null)
                    continue;

                if (SwapGlueElement(tnSchm, firstSchm, nextSchm, PointType.End))
                    updtNextSchmMap.Add(tn.Key, tn.Value);
            }

            foreach (var entry in updtNextSchmMap)
            {                
                firstSchm.FollowSchms.Remove(entry.Key);
                // The entry is stored under a free off-page attribute id of nextSchm; when none is
                // free, it is only removed from firstSchm.
                var unUsedAttrId = nextSchm.OneUnusedOffPageSchmAttrId;
                if (string.IsNullOrEmpty(unUsedAttrId))
                    continue;
                nextSchm.FollowSchms.Add(unUsedAttrId, entry.Value);
            }

            var updtSchmMapNextText = new Dictionary<string, string>();
            // Follow texts share attribute ids with the moved follow records; each matching text
            // record is re-parented to nextSchm.
            foreach (var entry in updtNextSchmMap.Keys)
            {
                if (!firstSchm.FollowTexts.ContainsKey(entry))
                    continue;
                
                var nextTextId = firstSchm.FollowTexts[entry];
                var nextTextSchm = FindQueries.Schm(_design, nextTextId);
                if (nextTextSchm == null)
                    continue;
                
                var updtTextSchm = _wui.EtcSchmUpdator(nextTextSchm);
                updtTextSchm.ParentId = nextSchm.Id;
                updtSchmMapNextText.Add(entry, nextTextId);
            }

            foreach (var entry in updtSchmMapNextText)
            {
                firstSchm.FollowTexts.Remove(entry.Key);
                // As with the follow records, each text moves under a free off-page text attribute
                // id, or is only removed from firstSchm when none is left.
                var unUsedAttrId = nextSchm.OneUnusedOffPageTextAttrId;
                if (string.IsNullOrEmpty(unUsedAttrId))
                    continue;
                nextSchm.FollowTexts.Add(unUsedAttrId, entry.Value);
            }
        }

        /// <summary>
        /// With link, firstSchm's end and nextSchm's start are cleared and glued only to each
        /// other, each element naming which end of the other segment it touches. Without link, only
        /// those two mutual references are removed and any other gluers stay.
        /// </summary>
        private void ReconnectSegmentConnectivity(SchmConn firstSchm, SchmConn nextSchm, bool link = true)
        {
            if(link)
            {
                firstSchm.GluePoints[1].Glueiers.Clear();
                nextSchm.GluePoints[0].Glueiers.Clear();
                firstSchm.AddGlueElement(new GlueElement(nextSchm.Id, PointType.Start), 1);
                nextSchm.AddGlueElement(new GlueElement(firstSchm.Id, PointType.End), 0);
            }
            else
            {
                firstSchm.GluePoints[1].RmvGluer(nextSchm.Id);
                nextSchm.GluePoints[0].RmvGluer(firstSchm.Id);
            }
        }

        /// <summary>
        /// Only matched records glued to oldSchm at pointType move to newSchm; any other match
        /// stays with oldSchm.
        /// </summary>
        private void MatchRelationTransfer(SchmConn oldSchm, SchmConn newSchm, PointType pointType)
        {
            List<string> updtMatchMap = new List<string>();
            foreach (var mc in oldSchm.MatchIds)
            {
                var mcSchm = FindQueries.Schm(_design, mc.Value);
                if (mcSchm == null)
                    continue;
                if (SwapGlueElement(mcSchm, oldSchm, newSchm, pointType))
                    updtMatchMap.Add(mcSchm.Id);
            }
            oldSchm.RmvMatchIds(updtMatchMap);
            newSchm.AddMatchIds(updtMatchMap);
        }

        /// <summary>
        /// Stops at the first glue element naming oldSchm with the given point type. It removes
        /// oldSchm's element from the record returned by EtcSchmUpdator, adds one naming newSchm at
        /// glue point 0, and returns true. It returns false and changes nothing when no element
        /// matches.
        /// </summary>
        private bool SwapGlueElement(SchmConn glueSchm, SchmConn oldSchm, SchmConn newSchm, PointType pointType)
        {
            foreach (var gluePnt in glueSchm.GluePoints)
            {
                foreach (var gluier in gluePnt.Glueiers)
                {
                    if (gluier.SchemSegmentId.Equals(oldSchm.Id) && gluier.GluePointType == pointType)
                    {                        
                        var updtGlueSchm = _wui.EtcSchmUpdator(glueSchm);
                        updtGlueSchm.RmvGlueElement(oldSchm.Id, true);
                        updtGlueSchm.AddGlueElement(new GlueElement(newSchm, pointType), 0);
                        return true;
                    }
                }
            }
            return false;
        }        
        
        /// <summary>
        /// Builds a NetSegmentFigure for 电线 or a SegmentFigure for 总线, with new PointD instances
        /// for both ends; any other type gives null. The UniqueName is set only for a non-empty
        /// name; otherwise the name the figure was built with is kept.
        /// </summary>
        private IFigure NewSegment(PointD sp, PointD ep, int entType, string uniqueName = null)
        {
            IFigure seg = null;
            if ((EntityType)entType == EntityType.电线)
                seg = new NetSegmentFigure(new PointD(sp), new PointD(ep), null)
                { Category = entType,};
            if ((EntityType)entType == EntityType.总线)
                seg = new SegmentFigure(new PointD(sp), new PointD(ep))
                { Category = entType,};
            if(seg == null)
                return null;

            if (!string.IsNullOrEmpty(uniqueName))
                seg.UniqueName = uniqueName;
            return seg;
        }

        /// <summary>
        /// Copies category, tag and stroke settings so a new or reshaped segment looks like its
        /// source; if either argument is null, nothing is copied.
        /// </summary>
        private void CopyStyle(IFigure originSeg, IFigure copySeg)
        {
            if (originSeg == null || copySeg == null)
                return;

            copySeg.Category = originSeg.Category;
            copySeg.Tag = originSeg.Tag;
            copySeg.StrokeColor = originSeg.StrokeColor;
            copySeg.StrokeThickness = originSeg.StrokeThickness;
            copySeg.StrokeDashStyle = originSeg.StrokeDashStyle;
        }

        /// <summary>
        /// Both X and Y must agree within _tor, so a grip close to an end, not only exactly on it,
        /// counts as on that end.
        /// </summary>
        private bool EqualPoint(PointD p1, PointD p2)
        {
            if (GeometryUtil.AreEqual(p1.X, p2.X, _tor) && GeometryUtil.AreEqual(p1.Y, p2.Y, _tor))
                return true;
            return false;
        }
    }
}
