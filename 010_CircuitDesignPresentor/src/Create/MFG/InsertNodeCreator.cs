/*
 * Splits one bundle segment at a chosen point into two new WhtBundle segments joined by a new
 * waypoint node, and returns every change as lists in an EntityOperationInfo instead of applying
 * it. Operate queues deletion of the old segment and builds the two bundle models, their line
 * figures, their schematic connections and a waypoint circle. FindLeftRightNodes tells Operate
 * which existing end node sits at the segment's start, so each copied node is reglued to the
 * correct half. Length labels for both halves close the operation.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.MFG
{
    public class InsertNodeCreator : IOperation
    {
        private readonly CircuitDesignPackage.Document.ICircuitDesign _design;
        private readonly string _segmentId;
        private readonly double _lLen;
        private readonly double _rLen;
        private readonly PointD _intervalPoint;
        /// <summary>
        /// Stays null unless the design has both a project and a project setting; CreateNodeF
        /// passes it to NodeCreationInfo as it is.
        /// </summary>
        private readonly ProjectSetting _ps;
        
        public InsertNodeCreator(CircuitDesignPackage.Document.ICircuitDesign design, string segmentId, double lLen, double rLen, PointD intervalPoint)
        {
            _design = design;
            _segmentId = segmentId;
            _lLen = lLen;
            _rLen = rLen;
            _intervalPoint = intervalPoint;
            if (design.Project != null)
                if (_design.Project.Setting != null)
                    _ps = _design.Project.Setting;
        }

        public EntityOperationInfo Operate()
        {
            EntityOperationInfo eoi = new EntityOperationInfo();
            MfgDeletor md = new MfgDeletor(_design, new Dictionary<string, IFigure>(), null);
            SchmConn selectedSchm = FindQueries.Schm(_design, _segmentId);
            md.AddDelItemAbove(selectedSchm, false);
            eoi.EtcActions.AddRange(md.Actions);

            WhtBundle nwdLeft = new WhtBundle { Length = _lLen };
            WhtBundle nwdRight = new WhtBundle { Length = _rLen };

            IFigure oldWireDefineFigure = _design.Presentor.FigureContainer.FindFigure(selectedSchm.Id);
            ILineSegment ils = oldWireDefineFigure as ILineSegment;
            // The old figure must be a line segment: its (X1, Y1) end starts the left piece, its
            // (X2, Y2) end finishes the right piece, and both pieces meet at _intervalPoint.
            IFigure newSegmentLeft = CreateSegment(oldWireDefineFigure, new PointD(ils.X1, ils.Y1), _intervalPoint);
            IFigure newSegmentRight = CreateSegment(oldWireDefineFigure, _intervalPoint, new PointD(ils.X2, ils.Y2));

            // Each figure is named after its bundle model's Id, the same Id its schematic
            // connection receives below, so model, figure and connection share one key.
            newSegmentLeft.UniqueName = nwdLeft.Id;
            newSegmentRight.UniqueName = nwdRight.Id;

            SchmConn newWireDefineSchemLeft = new SchmConn { Id = nwdLeft.Id, Type = (int)Category.WhtBundle };
            SchmConn newWireDefineSchemRight = new SchmConn { Id = nwdRight.Id, Type = (int)Category.WhtBundle };
            SchmConn newWaypointSchem = new SchmConn { Type = (int)Category.WaypointNode };
            IFigure newWaypointF = CreateNodeF(_intervalPoint);
            newWaypointF.UniqueName = newWaypointSchem.Id;
            CircuitDesignPackage.Schematic.GluePoint newgp = new CircuitDesignPackage.Schematic.GluePoint();
            // The left piece's End and the right piece's Start share this single glue point, which
            // places the waypoint between the two halves.
            newgp.AddGlue(new CircuitDesignPackage.Schematic.GlueElement { GluePointType = PointType.End, SchemSegmentId = nwdLeft.Id });
            newgp.AddGlue(new CircuitDesignPackage.Schematic.GlueElement { GluePointType = PointType.Start, SchemSegmentId = nwdRight.Id });
            newWaypointSchem.GluePoints.Add(newgp);

            var pLeftRightSchem = FindLeftRightNodes(ils, selectedSchm);
            var leftSchem = pLeftRightSchem.FirstItem;
            var rightSchem = pLeftRightSchem.SecondItem;
            // The existing end nodes are copied, not edited, and keep their own category; the
            // original and copy are paired as an update below.
            var newLeftSchem = new SchmConn(leftSchem);
            var newRightSchem = new SchmConn(rightSchem);
            // Each copy loses its glue to the removed segment and then gains a glue point to the
            // new piece on its side: the left node to the left piece's Start, the right node to
            // the right piece's End.
            newLeftSchem.RmvGlueElement(selectedSchm.Id, true);
            newRightSchem.RmvGlueElement(selectedSchm.Id, true);

            var gp0 = new CircuitDesignPackage.Schematic.GluePoint();
            gp0.AddGlue(new CircuitDesignPackage.Schematic.GlueElement { GluePointType = PointType.Start, SchemSegmentId = nwdLeft.Id });
            newLeftSchem.GluePoints.Add(gp0);
            var gp1 = new CircuitDesignPackage.Schematic.GluePoint();
            gp1.AddGlue(new CircuitDesignPackage.Schematic.GlueElement { GluePointType = PointType.End, SchemSegmentId = nwdRight.Id });
            newRightSchem.GluePoints.Add(gp1);

            // Each half is matched with the waypoint at one end and with its own existing end node
            // at the other.
            newWireDefineSchemLeft.AddMatchId(newWaypointSchem);
            newWireDefineSchemRight.AddMatchId(newWaypointSchem);
            newWireDefineSchemLeft.AddMatchId(leftSchem);
            newWireDefineSchemRight.AddMatchId(rightSchem);

            eoi.CreateModels.Add(nwdLeft);
            eoi.CreateModels.Add(nwdRight);
            eoi.UpdateSchemCvties.Add(new Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(leftSchem, newLeftSchem));
            eoi.UpdateSchemCvties.Add(new Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(rightSchem, newRightSchem));
            eoi.CreateSchemCvties.Add(newWireDefineSchemLeft);
            eoi.CreateSchemCvties.Add(newWireDefineSchemRight);
            eoi.CreateSchemCvties.Add(newWaypointSchem);

            // Segments go on the Longitudinal layer and the waypoint circle on the Markings layer,
            // each named by the enum value's ToString text.
            eoi.CreateFigures.Add(new Pair<IFigure, string>(newSegmentLeft, MfgLayerCategory.Longitudinal.ToString()));
            eoi.CreateFigures.Add(new Pair<IFigure, string>(newSegmentRight, MfgLayerCategory.Longitudinal.ToString()));
            eoi.CreateFigures.Add(new Pair<IFigure, string>(newWaypointF, MfgLayerCategory.Markings.ToString()));

            // Lengths are formatted with the current culture, so 12.5 becomes "12.5"; each label
            // is placed against its own segment's FitBox.
            string lengthstr = $"{_lLen}";
            Create.Text.MFG.MFGTextCreator ltc = new Text.MFG.MFGTextCreator(_design, newWireDefineSchemLeft, newSegmentLeft.FitBox, "Length", 0.0);
            eoi.TextActions.AddRange(ltc.CreateActions(lengthstr, null));
            string lengthstrR = $"{_rLen}";
            Create.Text.MFG.MFGTextCreator rtc = new Text.MFG.MFGTextCreator(_design, newWireDefineSchemRight, newSegmentRight.FitBox, "Length", 0.0);
            eoi.TextActions.AddRange(rtc.CreateActions(lengthstrR, null));

            return eoi;
        }
        /// <summary>
        /// Keeps the matched Ids that resolve to circle figures, with each Id and its circle at the
        /// same index. The first circle counts as left when the segment's (X1, Y1) lies inside it;
        /// otherwise the indices swap. For example, matches A then B with the start point inside B
        /// give left = 1, and the pair returned is B's entry then A's. At least two circle matches
        /// are required, or indexing the lists throws ArgumentOutOfRangeException.
        /// </summary>
        public Pair<SchmConn, SchmConn> FindLeftRightNodes(ILineSegment ls, SchmConn segmentSchm)
        {
            List<ICircle> circles = new List<ICircle>();
            List<string> ids = new List<string>();
            foreach (var id in segmentSchm.MatchIds.Keys)
            {
                ICircle circle = _design.Presentor.FigureContainer.FindFigure(id) as ICircle;
                if (circle == null)
                    continue;

                circles.Add(circle);
                ids.Add(id);
            }

            int left = 0;
            int right = 1;
            if (!GeometryUtil.IsPointInCircle(new PointD(ls.X1, ls.Y1), circles[0]))
                UsefulUtil.Swap<int>(ref left, ref right);

            return new Pair<SchmConn, SchmConn>(FindQueries.Schm(_design, ids[left]), FindQueries.Schm(_design, ids[right]));
        }
        /// <summary>
        /// The radius comes from AppHelper for this design, and both fill and stroke use the node
        /// color taken from the project setting.
        /// </summary>
        private IFigure CreateNodeF(PointD center)
        {
            NodeCreationInfo nci = new NodeCreationInfo(_ps);
            double radius = AppHelper.GetNodeRadius(_design);
            FillCircleFigure fcf = new FillCircleFigure(center.X, center.Y, radius, nci.NodeColor);
            fcf.StrokeColor = nci.NodeColor;
            fcf.Category = (int)Category.WaypointNode;
            return fcf;
        }
        /// <summary>
        /// The new piece copies the stroke style of the segment it replaces.
        /// </summary>
        private IFigure CreateSegment(IFigure segment, PointD p1, PointD p2)
        {
            SegmentFigure sf = new SegmentFigure(p1, p2);
            sf.Category = (int)Category.WhtBundle;
            sf.SetStrokeStyle(segment);
            return sf;
        }
    }
}
