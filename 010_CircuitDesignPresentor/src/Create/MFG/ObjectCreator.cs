/*
 * Collects, without applying, everything needed to place a batch of assignment objects under one
 * owner scheme. For each PartAdditionInfo in the map it moves the object figure, names the figure
 * with the entity id, builds a scheme that is a child of the owner, and queues name and option
 * text actions. The owner comes from the first map entry. When that owner's scheme is a free line,
 * a single leader figure and its scheme are added once, and each object scheme records the leader
 * under "LeaderLine". Otherwise each object is centred on its parent figure. A copy of the owner
 * scheme gathers all the children and is listed with the original as one update pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Convert;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using LocalizationPackage;

namespace CircuitDesignPresentor.Create.MFG
{
    public class ObjectCreator : IOperation
    {
        #region Fields

        private Dictionary<string, PartAdditionInfo> _paiMap;
        private ICircuitDesign _design;
        private PartAdditionInfo _pai;
        private EntityType _type;
        private IFigure _leaderF;
        private ILayer _topologyLyr;
        private ILayer _annoLyr;

        #endregion Fields

        #region Constructors and Destructors

        public ObjectCreator(ICircuitDesign design, Dictionary<string, PartAdditionInfo> paiMap,
            PartAdditionInfo pai, EntityType type, AssignParentType apt, IFigure leaderF = null)
        {
            _design = design;
            _paiMap = paiMap;
            _pai = pai;
            _type = type;
            _leaderF = leaderF;

            // Prepreg and KeptOut use the Topology layer and Zone uses the Zone layer, both held
            // in _topologyLyr. Any other parent type only sets _annoLyr and leaves _topologyLyr
            // null, so Do then returns an empty result.
            if (apt == AssignParentType.Prepreg || apt == AssignParentType.KeptOut)
            {
                _topologyLyr = AppHelper.GetLayer(design, MfgLayerCategory.Topology.ToString());
            }
            else if (apt == AssignParentType.Zone)
            {
                _topologyLyr = AppHelper.GetLayer(design, MfgLayerCategory.Zone.ToString());
            }
            else
            {
                _annoLyr = AppHelper.GetLayer(design, MfgLayerCategory.Annotation.ToString());
            }
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        public EntityOperationInfo Operate()
        {
            EntityOperationInfo info = Do();
            return info;
        }

        #endregion Public Methods and Operators

        #region Methods

        EntityOperationInfo Do()
        {
            EntityOperationInfo info = new EntityOperationInfo();
            // A null or empty map and a missing topology layer all yield an empty, non-null info.
            if (_paiMap == null)
                return info;

            // If paiMap was empty, return;
            if (_paiMap.Count == 0)
                return info;

            // If Topology layer not found, return;
            if (_topologyLyr == null)
                return info;

            // Get first object.
            string key = _paiMap.Keys.First();
            // Only the first entry in the dictionary's enumeration order chooses the owner scheme,
            // and every object below becomes a child of that one scheme.
            string assignId = _paiMap[key].OwnerId;

            SchmConn objSchm = FindQueries.Schm(_design, assignId);
            if (objSchm == null)
                return info;

            // Children are added to this copy, and objSchm stays unchanged as the before item of
            // the update pair.
            SchmConn newObjSchm = new SchmConn(objSchm);

            // One text creator serves every object, and its public fields are reassigned before
            // each CreateActions call.
            MFGTextCreator textCreator = new MFGTextCreator(_design);
            bool leaderAdded = false;
            foreach (string skey in _paiMap.Keys)
            {
                PartAdditionInfo pai = _paiMap[skey];
                IFigure objF = pai.AssignmentFigure;

                // This leader-based shift only survives for free-line owners, because for other
                // owners it is replaced by centring on the parent figure.
                Vector2D shifting = ObjMoveVector(objF, _leaderF);

                string ln = "";
                // For a free-line owner every object records the same leader figure, and it is
                // added to the create list on the first pass only.
                if (objSchm.Type == (int)EntityCategory.FREE_LN)
                {
                    // For a free-line owner _leaderF must be non-null, since its UniqueName is
                    // read directly.
                    IFigure leadF = _leaderF;
                    ln = leadF.UniqueName;

                    // Add Leader line.
                    if (!leaderAdded)
                        info.CreateFigures.Add(
                            new Pair<IFigure, string>(leadF, MfgLayerCategory.Temp.ToString()));
                }

                if (objSchm.Type != (int)EntityCategory.FREE_LN)
                {
                    // The parent figure is looked up by each object's own OwnerId, not by the
                    // first entry's.
                    IFigure parentF = _topologyLyr.FindFigure(pai.OwnerId);
                    if (parentF == null)
                    {
                        string err = _topologyLyr.Name + _design.App.Localizer.GetCaption(MenuStrings.NotFindParnetFigure);
                        _design.App.AppendOutputTxt(err);
                        // Returns null rather than an empty info, which discards everything
                        // gathered for earlier objects, so callers must handle null.
                        return null;
                    }
                    // This moves the fit box centre onto the parent's centre. For example, a
                    // parent centred at (5,5) and an object centred at (1,2) give a shift of
                    // (4,3).
                    shifting.X = parentF.FitBox.CenterX - objF.FitBox.CenterX;
                    shifting.Y = parentF.FitBox.CenterY - objF.FitBox.CenterY;
                }

                // Object is moved(shifting).
                objF.Move(shifting);
                // It runs after the move and before the object's FitBox is handed to the text
                // creator below.
                objF.SetBoundBoxes();
                objF.UniqueName = pai.AssignmentItem.Id;

                // Create SchmConn.
                EntityPack ep = pai.AssignmentItem;
                // The scheme id equals the figure's new UniqueName, that is, the entity id.
                SchmConn esc = new SchmConn(objF.UniqueName, "", ep);
                esc.Type = objF.Category;
                esc.ParentId = objSchm.Id;
                newObjSchm.AddChildId(esc);

                if (!string.IsNullOrEmpty(ln))
                {
                    // An existing "LeaderLine" entry is overwritten rather than added twice.
                    if (!esc.FollowSchms.ContainsKey("LeaderLine"))
                        esc.FollowSchms.Add("LeaderLine", ln);
                    else
                        esc.FollowSchms["LeaderLine"] = ln;

                    // The leader scheme is created once, and its parent is the first object's
                    // scheme, even though later objects also point to the same leader.
                    if (!leaderAdded)
                        info.CreateSchemCvties.Add(new SchmConn() { Id = ln, ParentId = esc.Id });
                    leaderAdded = true;
                }
                
                info.CreateModels.Add(ep);
                info.CreateSchemCvties.Add(esc);
                info.CreateFigures.Add(new Pair<IFigure, string>(objF, MfgLayerCategory.Temp.ToString()));

                // Both fields must be set before CreateActions so the text attaches to this
                // object's scheme and bounds.
                textCreator._schm = esc;
                textCreator._bnd = objF.FitBox;

                // Create name text figure.
                textCreator._attr = "Name";
                info.TextActions.AddRange(textCreator.CreateActions(ep.Name, null));

                // Create option text figure. 
                string op = ep.OptionExpression;
                // Option text is created only when the entity has a non-empty OptionExpression.
                if (!string.IsNullOrEmpty(op))
                {
                    textCreator._attr = "Option";
                    info.TextActions.AddRange(textCreator.CreateActions(op, null));
                }
            }

            // A single update pair is added after the loop, so it carries every child added during
            // the loop.
            info.UpdateSchemCvties.Add(
                new Pair<ICircuitEntity, ICircuitEntity>()
                {
                    FirstItem = objSchm,
                    SecondItem = newObjSchm
                });

            UpdateTreeAction uta = new UpdateTreeAction(_design, true, false, false);
            info.AddedObjectTreeNodeActions.Add(uta);

            return info;
        }

        /// <summary>
        /// Returns the shift that brings an anchor just off the object's fit box to the leader's
        /// end point. The end point is that of the second segment if there is one, otherwise that
        /// of the first. A missing figure, a leader that is not a CompoundFigure, or a first
        /// element that is not a line segment each give a zero vector.
        /// </summary>
        private Vector2D ObjMoveVector(IFigure objF, IFigure leaderF)
        {
            if (objF == null || leaderF == null)
                return new Vector2D(0, 0);

            IRectangle2D rect = objF.FitBox;
            CompoundFigure cpf = leaderF as CompoundFigure;
            if (cpf == null)
                return new Vector2D(0, 0);

            ILineSegment segF1 = cpf.Figures[0] as ILineSegment;
            if (segF1 == null)
                return new Vector2D(0, 0);

            // The result is null when the leader has only one segment.
            ILineSegment segF2 = cpf.Figures.ElementAtOrDefault(1) as ILineSegment;

            double x = 0, y = 0;
            double angle = GeometryUtil.GetAngle(segF1.X1, segF1.Y1, segF1.X2, segF1.Y2);
            // Angles are matched to 90 with a tolerance of 1 and to 270 with a tolerance of
            // 0.0001.
            bool segF1IsHor = GeometryUtil.AreEqual(angle, 90, 1) ||
                              GeometryUtil.AreEqual(angle, 270, 0.0001);
            // 0.5 / 20 * 4.25 = 0.10625, the vertical gap added beyond the box edge.
            double deltaValue = 0.5 / 20 * 4.25;
            // A lone segment that passes the angle test with Y1 < Y2 anchors at the bottom-left
            // corner minus the gap, and every other case anchors at the top-left corner plus the
            // gap.
            if (segF2 == null && segF1IsHor && segF1.Y1 < segF1.Y2)
            {
                x = rect.Left;
                y = rect.Bottom;
                y -= deltaValue;
            }
            else
            {
                x = rect.Left;
                y = rect.Top;
                y += deltaValue;
            }

            double vecX = 0;
            double vecY = 0;
            if (segF2 == null)
            {
                vecX = segF1.X2;
                vecY = segF1.Y2;
            }
            else
            {
                vecX = segF2.X2;
                vecY = segF2.Y2;
            }

            // For example, with Left 2, Top 3, the top-left case and a second segment ending at
            // (10,8), the anchor is (2,3.10625) and the result is (8,4.89375).
            return new Vector2D(vecX - x, vecY - y);
        }

        /// <summary>
        /// Builds a leader at right angles to the owner segment: the segment angle plus 90 is
        /// passed to MakeFigure. Returns null when the owner is not a SegmentFigure on the topology
        /// layer.
        /// </summary>
        private CompoundFigure GetLeaderLine(string ownerId)
        {
            IFigure owner = _topologyLyr.FindFigure(ownerId);
            SegmentFigure segF = owner as SegmentFigure;
            if (segF == null)
                return null;

            double angle = GeometryUtil.GetAngle(segF.X1, segF.Y1, segF.X2, segF.Y2) + 90;
            List<IFigure> list = MakeFigure(segF, angle);
            CompoundFigure cf = new CompoundFigure(list);
            return cf;
        }

        private List<IFigure> MakeFigure(SegmentFigure segFig, double angle)
        {
            PointD cpd = GeometryUtil.GetCenterPoint(segFig);
            PointD leftTopP = new PointD(CircuitAppSettings.Grid, CircuitAppSettings.Grid);
            double alpha = GeometryUtil.GetAngle(segFig.X1, segFig.Y1, segFig.X2, segFig.Y2);
            // A 5-unit line along x is rotated about its start by the given angle, then moved so
            // that its start sits on the segment centre.
            SegmentFigure leadLine = new SegmentFigure(0, 0, 5, 0);
            leadLine = leadLine.RotateAt(angle, new PointD(leadLine.X1, leadLine.Y1)) as SegmentFigure;
            leadLine.Move(new Vector2D(cpd.X - leadLine.X1, cpd.Y - leadLine.Y1));
            leadLine.SetBoundBoxes();
            leadLine.StrokeColor = System.Drawing.Color.Gold;

            PointD types = new PointD(1, 1);
            PointD types2 = new PointD(1, -1);

            // The arrow strokes are rotations of the unit offsets (1,1) and (1,-1) about the
            // centre, by the angle minus 30 and the angle plus 30, so both start at the centre
            // point.
            PointD arr1 = GeometryUtil.GetRotatePointByAngle(cpd.X, cpd.Y, cpd.X + types.X, cpd.Y + types.Y,
                angle - 30);
            PointD arr2 = GeometryUtil.GetRotatePointByAngle(cpd.X, cpd.Y, cpd.X + types2.X, cpd.Y + types2.Y,
                angle + 30);

            SegmentFigure arrowFig = new SegmentFigure(new PointD(cpd.X, cpd.Y), new PointD(arr1.X, arr1.Y))
            {
                StrokeColor = System.Drawing.Color.Gold
            };
            SegmentFigure arrowFig2 = new SegmentFigure(new PointD(cpd.X, cpd.Y), new PointD(arr2.X, arr2.Y))
            {
                StrokeColor = System.Drawing.Color.Gold
            };
            // The lead line is first, followed by the two gold arrow strokes.
            return new List<IFigure>() { leadLine, arrowFig, arrowFig2 };
        }

        #endregion Methods
    }
}
