/*
 * Adds or removes a grip on a wire or hose segment. Adding a grip splits one segment into two at a
 * point; removing one merges two joined segments into one. AddGrip and DelGrip do not touch the
 * design directly: they record new, changed and deleted figures and schematic connections in a
 * shared WireUpdateInfo. Actions then turns that record into an EntityOperationInfo. Both steps
 * also move glue links, match ids and follow schms and texts from the segment that is going away
 * or being cut to the one that takes over its end, and they update the child list of the parent
 * wire.
 */
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Util;
using M = ZenbeNex.Command;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Create
{
    public class GripCreator
    {
        #region field
        /** 电路设计文结果件. */
        private ICircuitDesign _design;

        /// <summary>
        /// FirstItem is the segment figure, which is read as an ILineSegment. SecondItem is the
        /// point where the grip is added or removed.
        /// </summary>
        private Pair<IFigure, PointD> _conflictInfo;

        /// <summary>
        /// The tolerance for point equality is one tenth of the horizontal grid step. With
        /// GridStepX = 10, for example, points within 1 on each axis count as equal.
        /// </summary>
        private double _tor;

        #region adapter
        /// <summary>
        /// Shared accumulator filled by AddGrip or DelGrip and read by Actions; it is created once,
        /// so each creator holds one operation's changes.
        /// </summary>
        private WireUpdateInfo _wui;
        #endregion
        #endregion

        public GripCreator(ICircuitDesign design, Pair<IFigure, PointD> conflicts)
        {
            _design = design;
            _conflictInfo = conflicts;
            _tor = design.Sheet.GridStepX * 0.1;

            _wui = new WireUpdateInfo();
        }

        public EntityOperationInfo AdditionOperate()
        {
            if (!AddGrip()) return null;
            return Actions(_wui);
        }

        public EntityOperationInfo DeletionOperate()
        {
            if (!DelGrip()) return null;
            return Actions(_wui);
        }

        /// <summary>
        /// Every update pairs the existing object, looked up by key in the design, with the changed
        /// one from wui. Figures become ChangeGeometryAction entries and schms become pairs in
        /// UpdateSchemCvties. Created and deleted segment figures are filed under the Wire layer.
        /// </summary>
        public EntityOperationInfo Actions(WireUpdateInfo wui)
        {
            if (wui == null) return null;

            EntityOperationInfo stackInfo = new EntityOperationInfo();

            #region handle segment figure update actions
            var uptSegFigs = wui.UptSegmentFigs;
            foreach (var item in uptSegFigs)
            {
                IFigure oriFig = CircuitFindHelper.FindFigure(_design, item.Key, CircuitLayerCategory.Wire);
                stackInfo.UpdateFigureActions.Add(new M.ChangeGeometryAction(oriFig, item.Value));
            }
            #endregion

            #region handle segment schmconn and wire schmconn update actions
            var uptSegSchms = wui.UptSegmentSchmMap;
            foreach (var item in uptSegSchms)
            {
                var schm = item.Key;
                var oriSchm = FindQueries.Schm(_design, schm);
                stackInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oriSchm, item.Value));
            }

            var uptWireSchms = wui.UptWireSchmMap;
            foreach (var item in uptWireSchms)
            {
                var oriSchm = FindQueries.Schm(_design, item.Key);
                stackInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oriSchm, item.Value));
            }

            var uptEtcSchms = wui.UptEtcSchmMap;
            foreach (var item in uptEtcSchms)
            {
                var schm = item.Key;
                var oriSchm = FindQueries.Schm(_design, schm);
                stackInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oriSchm, item.Value));
            }
            #endregion

            #region handle segment figure and schmconn creation actions
            var crtSegFigs = wui.CrtSegmentFigs;
            foreach (var item in crtSegFigs)
            {
                stackInfo.CreateFigures.Add(new Pair<IFigure, string>(item.Value, CircuitLayerCategory.Wire.ToString()));
            }

            var crtSegSchms = wui.CrtSegmentSchmMap;
            foreach (var item in crtSegSchms)
            {
                stackInfo.CreateSchemCvties.Add(item.Value);
            }
            #endregion

            #region handle segment figure delete actions
            var delSegFigs = wui.DelSegmentFigs;
            foreach (var item in delSegFigs)
            {
                stackInfo.DeleteFigures.Add(new Pair<IFigure, string>(item.Value, CircuitLayerCategory.Wire.ToString()));
            }


            var delSegSchms = wui.DelSegmentSchmMap;
            foreach (var item in delSegSchms)
            {
                stackInfo.DeleteSchemCvties.Add(item.Value);
            }
            #endregion

            return stackInfo;
        }

        /// <summary>
        /// Splits the segment at the point. For example, (0,0)-(10,0) cut at (4,0) keeps its name
        /// as (0,0)-(4,0) and gains a new segment (4,0)-(10,0). A point within _tor of either end
        /// returns false, since no split is needed there.
        /// </summary>
        private bool AddGrip()
        {
            if (_conflictInfo == null) return false;

            var confFigure = _conflictInfo.FirstItem;
            var confAction = _conflictInfo.SecondItem;
            var confLine = (confFigure as ILineSegment);
            var confSp = new PointD(confLine.X1, confLine.Y1);
            var confEp = new PointD(confLine.X2, confLine.Y2);
            if (EqualPoint(confSp, confAction)) return false;
            if (EqualPoint(confEp, confAction)) return false;

            // update figure and schm of the origin line.
            var oriSchm = FindQueries.Schm(_design, confFigure.UniqueName);
            // The original segment keeps its unique name, so Actions can find its old figure by
            // that name.
            var oriNewFigure = NewSegment(confSp, confAction, (EntityType)oriSchm.Type, confFigure.UniqueName);
            CopyStyle(confFigure, oriNewFigure);
            _wui.SegmentFigureUpdator(confFigure.UniqueName, oriNewFigure);
            // Later edits go to the schm returned by the updator rather than to the one found in
            // the design.
            var oriNewSchm = _wui.SegmentSchmUpdator(oriSchm);

            // create figure and schm of another new line.
            var newNewFigure = NewSegment(confAction, confEp, (EntityType)oriSchm.Type);
            CopyStyle(confFigure, newNewFigure);
            _wui.SegmentFigureCreator(newNewFigure);

            

            // preset an empty schm into wui, 
            // because connectivity transfer need a target to operate.
            var newNewSchm = new SchmConn { Id = newNewFigure.UniqueName, Type = oriSchm.Type };
            // Two empty glue points, index 0 for the start and index 1 for the end, give the
            // transfer and reconnect steps slots to write into.
            newNewSchm.GluePoints.Add(new GluePoint());
            newNewSchm.GluePoints.Add(new GluePoint());
            _wui.SegmentSchmCreator(newNewSchm);

            // segment connectivity transfer
            SegmentConnectivityTransfer(oriNewSchm, newNewSchm);

            // reconnect segment connectivity
            ReconnectSegmentConnectivity(oriNewSchm, newNewSchm);

            // modify the schm wire
            var oriWireSchm = FindQueries.Schm(_design, oriSchm.ParentId);
            // The new segment is registered as a child of the same wire as the original.
            var newWireSchm = _wui.WireSchmUpdator(oriWireSchm);
            newWireSchm.AddChildId(newNewSchm.Id);
            newNewSchm.ParentId = newWireSchm.Id;
            

            return true;
        }

        /// <summary>
        /// Merges two segments that meet at the point. The point must be the start or end of the
        /// conflict segment, and exactly one other segment must be glued there. At the start, the
        /// other segment survives and is stretched to the conflict segment's end point. At the end,
        /// the conflict segment survives and is stretched to the other segment's end point. The
        /// segment that is not kept is deleted. For example, A (0,0)-(4,0) and B (4,0)-(10,0)
        /// merged at A's end give A (0,0)-(10,0), and B is deleted.
        /// </summary>
        private bool DelGrip()
        {
            if (_conflictInfo == null) return false;

            var confFigure = _conflictInfo.FirstItem;
            var confAction = _conflictInfo.SecondItem;
            var confLine = (confFigure as ILineSegment);
            var confSp = new PointD(confLine.X1, confLine.Y1);
            var confEp = new PointD(confLine.X2, confLine.Y2);

            var oriSchmLine = FindQueries.Schm(_design, confFigure.UniqueName);
            SchmConn oriNewSchmLine = null;
            SchmConn otherSchmLine = null;

            if (EqualPoint(confSp, confAction))
            {
                if (!(oriSchmLine.GluePoints[0].Glueiers.Count == 1)) return false;
                var otherSchmId = oriSchmLine.GluePoints[0].Glueiers.First().SchemSegmentId;
                var otherSchmLineTemp = FindQueries.Schm(_design, otherSchmId);
                oriNewSchmLine = _wui.SegmentSchmUpdator(otherSchmLineTemp);
                // A copy of the removed segment's schm is used as the transfer source, so the
                // deleted record itself is not edited.
                otherSchmLine = new SchmConn(oriSchmLine);

                var otherFigure = CircuitFindHelper.FindFigure(_design, otherSchmId, CircuitLayerCategory.Wire) as SegmentFigure;
                var otherNewFigure = NewSegment(new PointD(otherFigure.X1, otherFigure.Y1), confEp, (EntityType)oriSchmLine.Type, otherSchmId);
                CopyStyle(otherFigure, otherNewFigure);
                _wui.SegmentFigureUpdator(otherFigure.UniqueName, otherNewFigure);

                _wui.SegmentSchmDeletor(oriSchmLine);
                _wui.SegmentFigureDeletor(confFigure);
            }
            else if (EqualPoint(confEp, confAction))
            {
                if (!(oriSchmLine.GluePoints[1].Glueiers.Count == 1)) return false;
                var otherSchmId = oriSchmLine.GluePoints[1].Glueiers.First().SchemSegmentId;
                var otherSchmLineTemp = FindQueries.Schm(_design, otherSchmId);
                oriNewSchmLine = _wui.SegmentSchmUpdator(oriSchmLine);
                otherSchmLine = new SchmConn(otherSchmLineTemp);

                var otherFigure = CircuitFindHelper.FindFigure(_design, otherSchmId, CircuitLayerCategory.Wire) as SegmentFigure;
                var oriNewFigure = NewSegment(confSp, new PointD(otherFigure.X2, otherFigure.Y2), (EntityType)oriSchmLine.Type, confFigure.UniqueName);
                CopyStyle(confFigure, oriNewFigure);
                _wui.SegmentFigureUpdator(confFigure.UniqueName, oriNewFigure);

                _wui.SegmentSchmDeletor(otherSchmLineTemp);
                _wui.SegmentFigureDeletor(otherFigure);
            }
            else
            {
                return false;
            }

            // Past this point both branches have set the surviving schm (oriNewSchmLine) and the
            // removed one (otherSchmLine).
            if (oriNewSchmLine == null || otherSchmLine == null) return false;

            // segment connectivity transfer
            SegmentConnectivityTransfer(otherSchmLine, oriNewSchmLine);

            // reconnect segment connectivity
            ReconnectSegmentConnectivity(oriNewSchmLine, otherSchmLine, false);

            // modify the schm wire
            var oriWireSchm = FindQueries.Schm(_design, oriSchmLine.ParentId);
            var newWireSchm = _wui.WireSchmUpdator(oriWireSchm);
            // The removed segment's id leaves the parent wire's children.
            newWireSchm.RmvChildId(otherSchmLine.Id);

            return true;
        }

        /// <summary>
        /// Moves whatever hangs on firstSchm's end over to nextSchm. Each segment glued at index 1
        /// is also glued to nextSchm, and its own reference to firstSchm is replaced by nextSchm at
        /// the same glue index and point type. Match ids are then moved, followed by follow schms
        /// that glue to firstSchm at Start. Their follow texts move with them, with the text's
        /// ParentId set to nextSchm.
        /// </summary>
        private void SegmentConnectivityTransfer(SchmConn firstSchm, SchmConn nextSchm)
        {
            #region others
            if (firstSchm.ExistGluierAt(1))
            {
                var glueInfos = firstSchm.GluePoints[1].Glueiers;
                foreach (var glueInfo in glueInfos)
                {
                    var otherSchmId = glueInfo.SchemSegmentId;
                    var otherGlueType = glueInfo.GluePointType;
                    nextSchm.AddGlueElement(new GlueElement(otherSchmId, otherGlueType), 1);
                    var otherSchmTemp = FindQueries.Schm(_design, otherSchmId);
                    var otherSchm = _wui.SegmentSchmUpdator(otherSchmTemp);
                    var posInfo = otherSchm.GetGluePointIndexToPointType(firstSchm.Id);
                    // A glued segment that holds no reference back to firstSchm keeps its links
                    // unchanged, though nextSchm has already gained the link to it.
                    if (posInfo == null) continue;
                    var otherPntIndex = posInfo.FirstItem;
                    var otherPntType = posInfo.SecondItem;
                    otherSchm.RmvGlueElement(firstSchm.Id, true);
                    otherSchm.AddGlueElement(new GlueElement(nextSchm.Id, otherPntType), otherPntIndex);
                }
            }
            #endregion

            #region children
            MatchRelationTransfer(firstSchm, nextSchm, PointType.Start);
            #endregion

            #region follow
            var otherSchms = new Dictionary<string, string>();
            foreach (var item in firstSchm.FollowSchms)
            {
                var temp = FindQueries.Schm(_design, item.Value);
                if (temp == null)
                {
                    continue;
                }
                // Entries are collected first and removed afterward, because FollowSchms is being
                // enumerated here.
                if (SwapGlueElement(temp, firstSchm, nextSchm, PointType.Start)) otherSchms.Add(item.Key, item.Value);
            }

            foreach (var item in otherSchms)
            {
                firstSchm.FollowSchms.Remove(item.Key);
                // The entry gets a new key from nextSchm's unused off-page ids. With no id
                // available, the entry is only removed from firstSchm.
                var attrID = nextSchm.OneUnusedOffPageSchmAttrId;
                if (string.IsNullOrEmpty(attrID)) continue;
                nextSchm.FollowSchms.Add(attrID, item.Value);
            }

            var otherTexts = new Dictionary<string, string>();
            foreach (var item in otherSchms.Keys)
            {
                // Texts are matched by the same key as the follow schm that moved, so only texts
                // belonging to a moved entry are carried over.
                if (!firstSchm.FollowTexts.ContainsKey(item)) continue;

                var otherText = firstSchm.FollowTexts[item];
                var temp = FindQueries.Schm(_design, otherText);
                if (temp == null)
                {
                    continue;
                }
                var newText = _wui.EtcSchmUpdator(temp);
                newText.ParentId = nextSchm.Id;
                otherTexts.Add(item, otherText);
            }

            foreach (var item in otherTexts)
            {
                firstSchm.FollowTexts.Remove(item.Key);
                var attrID = nextSchm.OneUnusedOffPageTextAttrId;
                if (string.IsNullOrEmpty(attrID)) continue;
                nextSchm.FollowTexts.Add(attrID, item.Value);
            }
            #endregion
        }

        /// <summary>
        /// With link set, any remaining links at firstSchm's end and nextSchm's start are cleared.
        /// The two are then glued to each other: firstSchm's index 1 holds nextSchm as End, and
        /// nextSchm's index 0 holds firstSchm as Start.
        /// </summary>
        private void ReconnectSegmentConnectivity(SchmConn firstSchm, SchmConn nextSchm, bool link = true)
        {
            if (link)
            {
                firstSchm.GluePoints[1].Glueiers.Clear();
                nextSchm.GluePoints[0].Glueiers.Clear();
                firstSchm.AddGlueElement(new GlueElement(nextSchm.Id, PointType.End), 1);
                nextSchm.AddGlueElement(new GlueElement(firstSchm.Id, PointType.Start), 0);
            }
            else
            {
                firstSchm.GluePoints[1].RmvGluer(nextSchm.Id);
                nextSchm.GluePoints[0].RmvGluer(firstSchm.Id);
            }
        }

        /// <summary>
        /// Only match entries whose schm glues to oldSchm at the given point type are moved.
        /// Entries whose schm is not found, or that do not match, stay on oldSchm.
        /// </summary>
        private void MatchRelationTransfer(SchmConn oldSchm, SchmConn newSchm, PointType pointType)
        {
            var matchIds = new List<string>();
            foreach (var item in oldSchm.MatchIds)
            {
                var temp = FindQueries.Schm(_design, item.Value);
                if (temp == null)
                {
                    continue;
                }
                if (SwapGlueElement(temp, oldSchm, newSchm, pointType)) matchIds.Add(temp.Id);
            }
            oldSchm.RmvMatchIds(matchIds);
            newSchm.AddMatchIds(matchIds);
        }

        /// <summary>
        /// Only the first glue matching both oldSchm and pointType counts. The replacement is
        /// always added at glue index 0, whatever index the old glue had, and the edit goes to the
        /// copy held in _wui.
        /// </summary>
        private bool SwapGlueElement(SchmConn glueSchm, SchmConn oldSchm, SchmConn newSchm, PointType pointType)
        {
            foreach (var point in glueSchm.GluePoints)
            {
                foreach (var glue in point.Glueiers)
                {
                    if (glue.SchemSegmentId.Equals(oldSchm.Id) && glue.GluePointType == pointType)
                    {
                        var another = _wui.EtcSchmUpdator(glueSchm);
                        another.RmvGlueElement(oldSchm.Id, true);
                        another.AddGlueElement(new GlueElement(newSchm.Id, pointType), 0);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only Hose and Wire produce a figure; any other type returns null. An empty uniqueName
        /// leaves the figure's own default name in place.
        /// </summary>
        private IFigure NewSegment(PointD sp, PointD ep, EntityType entType, string uniqueName = "")
        {
            IFigure newFigure = null;
            if (entType == EntityType.Hose)
            {
                newFigure = new NetSegmentFigure(new PointD(sp), new PointD(ep), null) { Category = (int)entType };
            }
            if (entType == EntityType.Wire)
            {
                newFigure = new SegmentFigure(new PointD(sp), new PointD(ep)) { Category = (int)entType };
            }

            if (newFigure == null) return null;

            if (!string.IsNullOrEmpty(uniqueName)) newFigure.UniqueName = uniqueName;
            
            return newFigure;
        }

        /// <summary>
        /// Category, tag and stroke settings are copied, so a split or merged segment looks the
        /// same as the segment it came from.
        /// </summary>
        private void CopyStyle(IFigure originSeg, IFigure copySeg)
        {
            if (originSeg == null || copySeg == null) return;
            copySeg.Category = originSeg.Category;
            copySeg.Tag = originSeg.Tag;
            copySeg.StrokeColor = originSeg.StrokeColor;
            copySeg.StrokeThickness = originSeg.StrokeThickness;
            copySeg.StrokeDashStyle = originSeg.StrokeDashStyle;
        }

        private bool EqualPoint(PointD p1, PointD p2)
        {
            // Each axis is compared separately within _tor, so the match area is a square around
            // the point, not a circle.
            if (GeometryUtil.AreEqual(p1.X, p2.X, _tor) && GeometryUtil.AreEqual(p1.Y, p2.Y, _tor)) return true;
            return false;
        }
    }
}
