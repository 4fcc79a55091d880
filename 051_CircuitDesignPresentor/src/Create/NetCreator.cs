/*
 * Turns a list of drawn points into net segments and records the outcome as a new net or as an
 * addition to an existing one. Operate drives a fixed sequence. ReDefinedPointsToNet may reverse
 * _points and move pin data inside _spli so the chain begins or ends at the existing segment's
 * point. AddSegments then builds one or more figures per pair of consecutive points, passing in
 * where each span crosses existing net segments. SetSegmentLink glues neighbouring segments, and
 * Create or Merge fills _eoi with entities, connectivity records, figures and actions. Because
 * _points and _spli are changed in place, an instance suits one Operate call.
 */
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex.Command;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Connection;
using ZenbeNex.Controller;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Setting;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Display;
using ZenbeNex.Util;
using CircuitDesignPresentor.Create.Text;

namespace CircuitDesignPresentor.Create
{
    public class NetCreator : IOperation
    {
        protected ICircuitDesign _design;
        protected CacheProjectManager _cpm;
        protected List<PointD> _points;
        protected SegmentPointLinkerInfo _spli;
        protected EntityOperationInfo _eoi;
        /// <summary>
        /// Snapping tolerance set to a tenth of the sheet's horizontal grid step; with a grid step
        /// of 10 it is 1.0. PT uses it to match end points, and AddSegments uses it to ignore
        /// crossings at the ends of existing segments.
        /// </summary>
        protected double _tor;
        /// <summary>
        /// Name given to a new net when DefaultNetName has no ObjectCreationManager to draw a name
        /// from.
        /// </summary>
        protected const string NET_NAME_ERROR = "Net_Name_DB_Error";

        /// <summary>
        /// Builds its own CacheProjectManager from the project in memory and uses the caller's link
        /// info, which decides whether Operate merges or joins.
        /// </summary>
        public NetCreator(ICircuitDesign design, List<PointD> points, SegmentPointLinkerInfo spli)
            : this(design)
        {
            _cpm = CacheProjectManager.FromMemory(design.Project);
            _points = points;
            _spli = spli;
        }

        /// <summary>
        /// Keeps the empty SegmentPointLinkerInfo made by the base constructor, so merge or joint
        /// behaviour depends only on that instance's defaults.
        /// </summary>
        public NetCreator(ICircuitDesign design, CacheProjectManager cpm, List<PointD> points)
            : this(design)
        {
            _cpm = cpm;
            _points = points;
        }

        /// <summary>
        /// Shared setup; used alone, it leaves _cpm null and _points empty, so the other
        /// constructors are the ones that give Operate something to build.
        /// </summary>
        public NetCreator(ICircuitDesign design)
        {
            _design = design;
            _points = new List<PointD>();
            _spli = new SegmentPointLinkerInfo();
            _eoi = new EntityOperationInfo();
            _tor = design.Sheet.GridStepX * 0.1;
        }

        /// <summary>
        /// The order matters: points must be reoriented before segments are built, and segments
        /// must be built and glued before Create or Merge attach them to a net.
        /// </summary>
        public EntityOperationInfo Operate()
        {
            //Net替换已创建的网络
            Pair<IFigure, PointD> merg_seg_info = ReDefinedPointsToNet();
            List<SchmConn> seg_schs = new List<SchmConn>();
            List<IFigure> segs = new List<IFigure>();
            //创建网络的Segment

            AddSegments(seg_schs, segs);
            SetSegmentLink(seg_schs, segs);

            // A null result means no merge or joint target was found, so a brand new net is made.
            if (merg_seg_info == null)
                Create(_eoi, seg_schs, segs);
            else
                Merge(_eoi, seg_schs, segs, merg_seg_info);

            return _eoi;
        }

        /// <summary>
        /// Nci must run first because the text creator needs the new net's schematic record and
        /// name, and the Linker needs the whole WireCreationInfo. Everything created is queued in
        /// eoi rather than applied here.
        /// </summary>
        private void Create(EntityOperationInfo eoi, List<SchmConn> segSchms, List<IFigure> segments)
        {
            WireCreationInfo wci = Nci(segSchms, null);

            var segText = new WireTextCreator(_design, wci.WireSchm, segments, null);
            eoi.EtcActions.AddRange(segText.CreateActions(wci.Wire.Name, "Name", null));

            Linker lk = new Linker(_design, _cpm, _spli, wci);
            eoi.EtcActions.AddRange(lk.Do());
            eoi.Merge(lk.SpliceCreationInfo);
            eoi.CreateModels.Add(wci.Wire);
            eoi.CreateCvties.Add(wci.WireCvty);
            eoi.CreateSchemCvties.Add(wci.WireSchm);
            eoi.CreateFigures.AddRange(Convert(segments, CircuitLayerCategory.WireSegment));
            eoi.CreateSchemCvties.AddRange(segSchms);
            // The usage ties the new net entity, its connectivity record and its schematic record
            // together by their ids.
            eoi.CreateUsages.Add(new Usage(wci.Wire.Id, wci.WireCvty.Id, new SchemUsageItem(wci.WireSchm.Id)));
        }

        /// <summary>
        /// Extends the net that owns the picked segment instead of making a new one. The new
        /// figures first take that segment's styles so the extension matches it.
        /// </summary>
        private void Merge(EntityOperationInfo eoi, List<SchmConn> segSchms, List<IFigure> segments, Pair<IFigure, PointD> mergeSegInfo)
        {
            foreach (IFigure figure in segments)
            {
                GraphicsUtil.CopyStyles(mergeSegInfo.FirstItem, figure);
            }

            // Walks from the picked figure to its segment record, then to the parent net record,
            // its connectivity and the net entity, using the figure's UniqueName as the segment
            // record id.
            SchmConn pickMergeSchm = FindQueries.Schm(_design, mergeSegInfo.FirstItem.UniqueName);
            SchmConn pickWireSchm = FindQueries.Schm(_design, pickMergeSchm.ParentId);
            EntityConn pickWireCvty = FindQueries.Cvty(_design, pickWireSchm);
            EntityPack pickWireEntity = FindQueries.EntityByCvty<EntityPack>(_design, pickWireCvty);

            // When the picked net's connectivity is shared, the new segments become a separate new
            // net rather than being merged.
            if (pickWireCvty.Shared)
            {
                //共享模式执行create net segment的操作
                Create(eoi, segSchms, segments);
                return;
            }

            //分配网络创建生成数据
            WireUpdateInfo wui = new WireUpdateInfo(pickWireCvty, null, null);
            EntityConn wc = wui.UptWireCvty;
            SchmConn ws = wui.WireSchmUpdator(pickWireSchm);
            SchmConn ss = wui.SegmentSchmUpdator(pickMergeSchm);
            wui.SegmentSchmCreator(segSchms);
            wui.SegmentFigureCreator(segments);

            WireCreationInfo wci = new WireCreationInfo(pickWireEntity, wc, ws, segSchms);
            wci.Merge = true;

            //针对连接的情况执行胶水定义
            if (_spli.CanMerge)
            {
                // Glue point 0 is a segment's start and 1 its end, as in SetSegmentLink. If the
                // picked segment's start is the merge point, the new chain's last segment ends
                // there; at its end point, the new chain's first segment starts there.
                PointType pt = PT(mergeSegInfo.FirstItem, mergeSegInfo.SecondItem);
                if (pt == PointType.StartPoint)
                {
                    ss.AddGlueElement(new GlueElement(segSchms.Last(), PointType.EndPoint), 0);
                    segSchms.Last().AddGlueElement(new GlueElement(ss, PointType.StartPoint), 1);
                }
                if (pt == PointType.EndPoint)
                {
                    ss.AddGlueElement(new GlueElement(segSchms.First(), PointType.StartPoint), 1);
                    segSchms.First().AddGlueElement(new GlueElement(ss, PointType.EndPoint), 0);
                }
            }

            //150903 Joint
            if (_spli.CanJoint)
            {
                MergeSegmentCreator msc = new MergeSegmentCreator(_design, wui);
                msc.Join(mergeSegInfo, segSchms.First(), segments.First());
            }

            //执行子连线交互
            foreach (var v in wui.CrtSegmentSchmMap)
            {
                SchmConn s = v.Value;
                s.ParentId = ws.Id;
                ws.AddChildId(s);
            }

            // The Linker runs after reparenting so it sees the segments as children of the updated
            // net.
            Linker lk = new Linker(_design, _cpm, _spli, wci);
            eoi.EtcActions.AddRange(lk.Do());
            eoi.Merge(lk.SpliceCreationInfo);

            eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(pickWireCvty, wc));
            eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(pickWireSchm, ws));

            //添加 "创建网段"
            var segSchmValues = wui.CrtSegmentSchmMap.Values;
            eoi.CreateSchemCvties.AddRange(segSchmValues);

            //添加 "创建网段图形"
            var segFigValues = wui.CrtSegmentFigs.Values;
            eoi.CreateFigures.AddRange(Convert(segFigValues, CircuitLayerCategory.WireSegment));

            //添加 "更新网段"         
            foreach (var v in wui.UptSegmentSchmMap)
            {
                var skey = FindQueries.Schm(_design, v.Key);
                eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(skey, v.Value));
            }

            foreach (var v in wui.UptEtcSchmMap)
            {
                var ekey = FindQueries.Schm(_design, v.Key);
                eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(ekey, v.Value));
            }

            //添加 "图元对象更新操作"
            ILayer wireLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.WireSegment);
            // Geometry changes for existing figures are recorded only when the wire segment layer
            // exists.
            if (wireLayer != null)
            {
                foreach (var v in wui.UptSegmentFigs)
                {
                    IFigure fig = wireLayer.FindFigure(v.Key);
                    eoi.UpdateFigureActions.Add(new ChangeGeometryAction(
                        fig, v.Value));
                }
            }
        }

        /// <summary>
        /// Checks the targets in a fixed order: end point one, end point two, joint one, joint two;
        /// only the first non-null one is used. It returns the existing figure paired with the
        /// point where the new chain meets it.
        /// </summary>
        private Pair<IFigure, PointD> ReDefinedPointsToNet()
        {
            if (!_spli.CanMerge && !_spli.CanJoint)
                return null;

            if (_spli.MergeToSegmentEndPointOne != null)
            {
                var spo = _spli.MergeToSegmentEndPointOne;
                // Example: points A,B,C with A on the start of an existing segment become C,B,A,
                // so the chain ends at that start. Pin data from slot two moves to slot one
                // because C is now first.
                if (PT(spo.FirstItem, spo.SecondItem) == PointType.StartPoint)
                {
                    _points.Reverse();
                    MigrateEndToStartLinkInfo();
                }

                return spo;
            }
            if (_spli.MergeToSegmentEndPointTwo != null)
            {
                var spo = _spli.MergeToSegmentEndPointTwo;
                // Reversed when the match is the existing end, so the chain starts there; the old
                // first point's pin data moves to slot two.
                if (PT(spo.FirstItem, spo.SecondItem) == PointType.EndPoint)
                {
                    _points.Reverse();
                    MigrateStartToEndLinkInfo();
                }
                return spo;
            }
            if (_spli.JointToSegmentPointOne != null)
            {
                var spo = _spli.JointToSegmentPointOne;
                //spo.SecondItem 是断点坐标，网段也从这儿断开

                return spo;
            }
            if (_spli.JointToSegmentPointTwo != null)
            {
                var spo = _spli.JointToSegmentPointTwo;
                //规则就是要求从断点的终点开始绘制网络线段
                //反转坐标集，迁移Join连接点数据
                _points.Reverse();
                // After reversal the chain starts at the break point, so pin data from slot one
                // moves to slot two.
                MigrateStartToEndLinkInfo();
                return spo;
            }
            return null;
        }

        /// <summary>
        /// Builds the segments span by span; schemSegCvties and segments grow in lockstep, one
        /// record per figure, which SetSegmentLink relies on.
        /// </summary>
        public void AddSegments(List<SchmConn> schemSegCvties, List<IFigure> segments)
        {
            var netFigures = FindNetFigures();
            int pc = _points.Count;
            JumpSegmentCreator creator = new JumpSegmentCreator(_design, EntityType.NetSegment);
            for (int i = 0; i < pc - 1; i++)
            {
                PointD p1 = _points[i];
                PointD p2 = _points[i + 1];
                List<PointD> crossPoints = new List<PointD>();
                Coordinate co1 = DirectionUtil.GetCoordinate(p1.X, p1.Y, p2.X, p2.Y);
                // When GetCoordinate returns None, no crossings are collected and the span is
                // built without them.
                if (co1 != Coordinate.None)
                {
                    foreach (IFigure fig in netFigures)
                    {
                        var ICT = fig as NetSegmentFigure;
                        if (ICT == null)
                            continue;

                        Coordinate co2 = DirectionUtil.GetCoordinate(
                            ICT.X1, ICT.Y1, ICT.X2, ICT.Y2);
                        // Only existing segments at right angles to the current span are checked
                        // for crossings.
                        if (!DirectionUtil.IsOrthogonal(co1, co2))
                            continue;

                        // An existing figure that already reports arc intersection points with
                        // this span is skipped.
                        List<PointD> intPoints = ICT.ArcSegmentIntersectionPoints(p1.X, p1.Y, p2.X, p2.Y);
                        if (intPoints.Count > 0)
                            continue;

                        PointD cross = IntersectionAlgorithm.SegmentSegment(
                            p1.X, p1.Y, p2.X, p2.Y, ICT.X1, ICT.Y1, ICT.X2, ICT.Y2);

                        if (cross.IsEmpty)
                            continue;

                        // Crossings at the span's own ends use a tight 0.0001 tolerance, while
                        // crossings at an existing segment's ends use _tor, so touching an
                        // existing end is not counted as a crossing.
                        if (GeometryUtil.AreEqual(cross, p1, 0.0001))
                            continue;

                        if (GeometryUtil.AreEqual(cross, p2, 0.0001))
                            continue;

                        if (GeometryUtil.AreEqual(cross, new PointD(ICT.X1, ICT.Y1), _tor))
                            continue;

                        if (GeometryUtil.AreEqual(cross, new PointD(ICT.X2, ICT.Y2), _tor))
                            continue;

                        // The crossing is snapped to the design's snap point before it is passed
                        // on.
                        PointD snapCross = AppHelper.GetSnapPoint(_design, cross);
                        crossPoints.Add(snapCross);

                    }
                }

                List<IFigure> lines = creator.CreateNetSegments(p1, p2, crossPoints);
                // When RequestCreateHelper's Execute flag is set and crossings were found, the
                // built pieces are replaced by one plain segment from p1 to p2.
                if (RequestCreateHelper.Instance.Execute)
                {
                    List<IFigure> tempLines = new List<IFigure>();
                    if (crossPoints.Count != 0)
                    {
                        tempLines.Add(creator.CallNetSegment(p1, p2, null, ""));
                        lines = tempLines;
                    }
                }
                foreach (IFigure f in lines)
                {
                    // The record id is the figure's UniqueName, which is how later lookups go from
                    // figure to record.
                    schemSegCvties.Add(new SchmConn() { Id = f.UniqueName, Type = (short)EntityType.NetSegment });
                    segments.Add(f);
                }
            }

            SetStyle(segments);
        }

        /// <summary>
        /// Reads the line colour, thickness and dash pattern set in the project for net segments
        /// and applies them to every figure, also tagging each as a net segment.
        /// </summary>
        public void SetStyle(IEnumerable<IFigure> segments)
        {
            ProjectSetting ps = _design.Project.Setting;
            SystemVariables sv = FindSettings.SystemVariableConvertor((short)EntityType.NetSegment);
            Color scolor = FindSettings.LineColor(ps, sv.ToString());
            PenDecoration pd = FindSettings.LineStyle(ps, sv.ToString());
            DashStyle ds = SettingUtility.GetDashStyle((short)pd.LinePattern);

            foreach (IFigure figure in segments)
            {
                figure.Category = (short)EntityType.NetSegment;
                figure.StrokeColor = scolor;
                figure.StrokeThickness = pd.LineThickness;
                figure.StrokeDashStyle = ds;
            }
        }

        /// <summary>
        /// Does nothing if either figure is null; copies only category and stroke settings.
        /// </summary>
        public void CopyStyle(IFigure originSeg, IFigure copySeg)
        {
            if (originSeg == null || copySeg == null)
                return;

            copySeg.Category = originSeg.Category;
            copySeg.StrokeColor = originSeg.StrokeColor;
            copySeg.StrokeThickness = originSeg.StrokeThickness;
            copySeg.StrokeDashStyle = originSeg.StrokeDashStyle;
        }

        /// <summary>
        /// Gives each record two glue points, index 0 for the start and 1 for the end, and glues
        /// each segment to its neighbours in list order. With three segments: 0's end glues to 1's
        /// start, 1's start to 0's end and its end to 2's start, and 2's start to 1's end. A single
        /// segment gets empty glue points. It returns the segment count.
        /// </summary>
        public int SetSegmentLink(List<SchmConn> schemSegCvties, List<IFigure> segments)
        {
            int seg_count = schemSegCvties.Count;
            int end_index = seg_count - 1;

            for (int m = 0; m < seg_count; m++)
            {
                schemSegCvties[m].GluePoints.Add(new GluePoint());
                schemSegCvties[m].GluePoints.Add(new GluePoint());

            }

            for (int i = 0; i < seg_count; i++)
            {
                int pre_seg_index = i - 1;
                int next_seg_index = i + 1;
                // The first segment has no predecessor, so only its end is glued.
                if (i == 0 && next_seg_index < seg_count)
                {
                    IFigure nf = segments[next_seg_index];
                    schemSegCvties[i].GluePoints[1].AddGlue(
                        new GlueElement()
                        {
                            GluePointType = PointType.StartPoint,
                            SchemSegmentId = nf.UniqueName
                        });
                }

                if (pre_seg_index >= 0 && next_seg_index < seg_count)
                {
                    IFigure pf = segments[pre_seg_index];
                    IFigure nf = segments[next_seg_index];
                    schemSegCvties[i].GluePoints[0].AddGlue(
                        new GlueElement()
                        {
                            GluePointType = PointType.EndPoint,
                            SchemSegmentId = pf.UniqueName
                        });
                    schemSegCvties[i].GluePoints[1].AddGlue(
                        new GlueElement()
                        {
                            GluePointType = PointType.StartPoint,
                            SchemSegmentId = nf.UniqueName
                        });
                }

                // The last segment has no successor, so only its start is glued; with one segment
                // pre_seg_index is -1 and this is skipped.
                if (i == end_index && pre_seg_index >= 0)
                {
                    IFigure pf = segments[pre_seg_index];
                    schemSegCvties[i].GluePoints[0].AddGlue(
                        new GlueElement()
                        {
                            GluePointType = PointType.EndPoint,
                            SchemSegmentId = pf.UniqueName
                        });
                }
            }

            return seg_count;
        }

        /// <summary>
        /// Moves every slot-one pin field into slot two and clears slot one, matching a chain whose
        /// first point became its last.
        /// </summary>
        private void MigrateStartToEndLinkInfo()
        {
            _spli.LinkPinPair.SecondItem = _spli.LinkPinPair.FirstItem;
            _spli.CreatePinOwnerPinTwo = _spli.CreatePinOwnerPinOne;
            _spli.CreateSplicePinTwo = _spli.CreateSplicePinOne;
            _spli.GeneratedPinTwo = _spli.GeneratedPinOne;

            _spli.LinkPinPair.FirstItem = null;
            _spli.CreatePinOwnerPinOne = null;
            _spli.CreateSplicePinOne = null;
            _spli.GeneratedPinOne = null;
        }

        /// <summary>
        /// The mirror of MigrateStartToEndLinkInfo: slot-two data moves into slot one and slot two
        /// is cleared.
        /// </summary>
        private void MigrateEndToStartLinkInfo()
        {
            _spli.LinkPinPair.FirstItem = _spli.LinkPinPair.SecondItem;
            _spli.CreatePinOwnerPinOne = _spli.CreatePinOwnerPinTwo;
            _spli.CreateSplicePinOne = _spli.CreateSplicePinTwo;
            _spli.GeneratedPinOne = _spli.GeneratedPinTwo;

            _spli.LinkPinPair.SecondItem = null;
            _spli.CreatePinOwnerPinTwo = null;
            _spli.CreateSplicePinTwo = null;
            _spli.GeneratedPinTwo = null;
        }

        /// <summary>
        /// Classifies p as the segment's start, its end or neither, within _tor; the start is
        /// tested first. A null segment or empty point gives None.
        /// </summary>
        private PointType PT(IFigure segment, PointD p)
        {
            if (segment == null || p.IsEmpty)
                return PointType.None;

            var ls = segment as ILineSegment;
            if (GeometryUtil.AreEqual(p, new PointD(ls.X1, ls.Y1), _tor))
                return PointType.StartPoint;
            else if (GeometryUtil.AreEqual(p, new PointD(ls.X2, ls.Y2), _tor))
                return PointType.EndPoint;
            else
                return PointType.None;
        }

        /// <summary>
        /// Pairs each figure with the layer category name so callers can place figures on that
        /// layer.
        /// </summary>
        protected List<Pair<IFigure, string>> Convert(IEnumerable<IFigure> figures, CircuitLayerCategory clc)
        {
            string category = clc.ToString();
            List<Pair<IFigure, string>> pairs = new List<Pair<IFigure, string>>();
            foreach (IFigure f in figures)
            {
                pairs.Add(new Pair<IFigure, string>(f, category));
            }
            return pairs;
        }

        #region CreateNewInstance

        /// <summary>
        /// Makes a new net entity with a default name unless netEnt is given, then new connectivity
        /// and schematic records. Each given segment record becomes a child of the net record, with
        /// both links set.
        /// </summary>
        private WireCreationInfo Nci(List<SchmConn> segSchms, ObjectCreationManager ocm,
            EntityPack netEnt = null)
        {
            EntityPack wire = netEnt;
            if (wire == null)
            {
                // With no manager passed in, the project's manager from the database is used for
                // naming.
                if (ocm == null)
                    ocm = _design.Project.ObjectCreationMgrFromDB;
                string defaultName = DefaultNetName(_design, ocm);
                wire = new NetEntity() { Name = defaultName };
            }

            //entityCvty
            EntityConn netCvty = new EntityConn(wire.Id);
            //schemCvty
            SchmConn netSchm = new SchmConn(Generator.NewId(), netCvty.Id) { Type = (short)EntityType.NetSegment, };
            WireCreationInfo wci = new WireCreationInfo(wire, netCvty, netSchm, segSchms);

            //添加线段交互
            if (segSchms != null)
            {
                foreach (var v in segSchms)
                {
                    v.ParentId = netSchm.Id;
                    netSchm.ChildIds.Add(v.Id, v.Id);
                }
            }
            return wci;
        }

        /// <summary>
        /// Takes the IncreaseThenCurrentName of the net segment creation info; without a manager it
        /// falls back to NET_NAME_ERROR.
        /// </summary>
        private static string DefaultNetName(ICircuitDesign d, ObjectCreationManager ocm)
        {
            if (ocm == null)
                return NET_NAME_ERROR;
            ObjectCreationInfo oci = ocm.CreationInfo((short)EntityType.NetSegment, -1);
            string dn = oci.IncreaseThenCurrentName;
            return dn;
        }

        /// <summary>
        /// Collects the crossing candidates for AddSegments: figures on the wire segment layer that
        /// are not selected and whose schematic record exists and has net segment type. An empty
        /// list is returned when the layer is missing.
        /// </summary>
        private List<IFigure> FindNetFigures()
        {
            List<IFigure> figures = new List<IFigure>();
            //find Wire Segment from WireSegment Layer
            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.WireSegment);
            if (layer == null)
                return figures;

            ISelectionService ss = _design.Presentor.SelectionService;
            foreach (IFigure f in layer.Figures)
            {
                if (ss.SelectionFigures.ContainsKey(f.UniqueName))
                    continue;
                var scms = FindQueries.Schm(_design, f.UniqueName);
                if (scms == null)
                {
                    continue;
                }
                if (!scms.Type.Equals((short)EntityType.NetSegment))
                {
                    continue;
                }

                figures.Add(f);
            }
            return figures;
        }
        #endregion
    }
}
