/*
 * Turns a drawn polyline of points into net segments and either creates a new net from them or
 * extends an existing one. Operate runs the steps in a fixed order. ReDefinedPointsToNet first
 * picks a merge or joint target and may reverse _points and move _spli's pin info. AddSegments
 * then splits each leg where it crosses existing orthogonal net segments. SetSegmentLink glues
 * neighbouring segments. Create or Merge finally fills _eoi. _points and _spli are changed in
 * place by the first step and read by the later ones, so that order must hold.
 */
namespace CircuitDesignPresentor.Create
{
    using GuiLabs.Undo;
    using Lemonade;
    using ZenbeNex;
    using ZenbeNex.Command;
    using ZenbeNex.Controller;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using Lemonade.Mathmatics;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Data;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPackage.Manager;
    using CircuitDesignPackage.Schematic;
    using CircuitDesignPackage.Setting;
    using CircuitDesignPresentor.ExtendFigure;
    using CircuitDesignPresentor.Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Operate appends to the same _eoi each time and may reverse _points in place, so a second
    /// call would build on state the first call already changed.
    /// </summary>
    public class NetCreator : IOperation
    {
        /// <summary>
        /// DefaultNetName returns this when no ObjectCreationManager is available, so a new net
        /// still gets a name.
        /// </summary>
        protected const string NET_NAME_ERROR = "Net_Name_DB_Error";

        protected ICircuitDesign _design;
        protected CacheProjectManager _cpm;

        protected List<PointD> _points;
        protected SegmentPointLinkerInfo _spli;
        protected EntityOperationInfo _eoi;
        /// <summary>
        /// Tolerance for matching points to segment ends, set to one tenth of the sheet's X grid
        /// step. For example, a grid step of 10 gives 1.0.
        /// </summary>
        protected double _tor;

        /// <summary>
        /// Builds the cache manager from the project in memory and takes the caller's link and
        /// merge info.
        /// </summary>
        public NetCreator(ICircuitDesign design, List<PointD> points, SegmentPointLinkerInfo spli)
            : this(design)
        {
            _cpm = CacheProjectManager.FromMemory(design.Project);
            _points = points;
            _spli = spli;
        }

        /// <summary>
        /// Uses the caller's cache manager. _spli stays the fresh instance created by the base
        /// constructor.
        /// </summary>
        public NetCreator(ICircuitDesign design, CacheProjectManager cpm, List<PointD> points)
            : this(design)
        {
            _cpm = cpm;
            _points = points;
        }

        /// <summary>
        /// Sets everything except _cpm, which the two chained constructors supply and which Create
        /// and Merge hand to Linker.
        /// </summary>
        public NetCreator(ICircuitDesign design)
        {
            _design = design;
            _points = new List<PointD>();
            _spli = new SegmentPointLinkerInfo();
            _eoi = new EntityOperationInfo();
            _tor = design.Sheet.GridStepX * 0.1;
        }

        public EntityOperationInfo Operate()
        {
            // This must run before AddSegments, because it may reverse _points so that the
            // connecting end of the chain lies where Merge expects it. A null result means a
            // brand-new net.
            Pair<IFigure, PointD> mergeSegInfo = ReDefinedPointsToNet();

            List<SchmConn> schemSegCvties = new List<SchmConn>();
            List<IFigure> segments = new List<IFigure>();

            // AddSegments fills both lists together, one schema per figure, so SetSegmentLink can
            // pair them by index.
            AddSegments(schemSegCvties, segments);
            SetSegmentLink(schemSegCvties, segments);

            if (mergeSegInfo == null)
                this.Create(_eoi, schemSegCvties, segments);
            else
                Merge(_eoi, schemSegCvties, segments, mergeSegInfo);

            return _eoi;
        }

        /// <summary>
        /// Builds a new net from the segments. Nci makes the entity, connectivity and parent
        /// schema. Text and Linker actions are collected. Then every created model, schema, figure
        /// and the Usage tying wire, connectivity and schema are registered in eoi.
        /// </summary>
        private void Create(EntityOperationInfo eoi, List<SchmConn> segSchms, List<IFigure> segments)
        {
            // Passing a null manager makes Nci fall back to the project's ObjectCreationMgrFromDB
            // when it names the net.
            WireCreationInfo nci = Nci(segSchms, null);

            CircuitDesignPresentor.Create.Text.WireTextCreator _textWC = new CircuitDesignPresentor.Create.Text.WireTextCreator(_design, nci.WireSchm, segments, null);
            eoi.EtcActions.AddRange(_textWC.CreateActions(nci.Wire.Name, "Name", null));

            // Linker connects the chain's end pins as described by _spli; its splice creations are
            // merged into eoi.
            CircuitDesignPresentor.Connection.Linker linker = new CircuitDesignPresentor.Connection.Linker(_design, _cpm, _spli, nci);
            eoi.EtcActions.AddRange(linker.Do());
            eoi.Merge(linker.SpliceCreationInfo);

            eoi.CreateModels.Add(nci.Wire);
            eoi.CreateCvties.Add(nci.WireCvty);
            eoi.CreateSchemCvties.Add(nci.WireSchm);
            eoi.CreateFigures.AddRange(Convert(segments, CircuitLayerCategory.Net));
            eoi.CreateSchemCvties.AddRange(segSchms);
            eoi.CreateUsages.Add(new Usage(nci.Wire.Id, nci.WireCvty.Id, new SchemUsageItem(nci.WireSchm.Id)));
        }

        /// <summary>
        /// Extends the wire that owns the target segment. The target's style is copied onto the new
        /// segments first, so they keep it even when the shared-connectivity branch creates a
        /// separate net instead.
        /// </summary>
        private void Merge(EntityOperationInfo eoi, List<SchmConn> segSchms, List<IFigure> segments, Pair<IFigure, PointD> mergeSegInfo)
        {
            foreach (IFigure segment in segments)
            {
                GraphicsUtil.CopyStyles(mergeSegInfo.FirstItem, segment);
            }
            // Walks from the target figure to its segment schema, its parent wire schema, the
            // wire's connectivity and its entity. The segment schema Id equals the figure's
            // UniqueName.
            SchmConn mergeSegSchm = FindQueries.Schm(_design, mergeSegInfo.FirstItem.UniqueName);
            SchmConn mergeSchm = FindQueries.Schm(_design, mergeSegSchm.ParentId);
            EntityConn mergeCvty = FindQueries.Cvty(_design, mergeSchm);
            EntityPack mergeEnt = FindQueries.EntityByCvty<EntityPack>(_design, mergeCvty);
            // A shared connectivity is not extended; the segments become a new net of their own.
            if (mergeCvty.Shared)
            {
                this.Create(eoi, segSchms, segments);
            }
            else
            {
                // WireUpdateInfo produces updated copies. From here on, new segments are read back
                // from its CrtSegmentSchmMap and CrtSegmentFigs maps rather than from segSchms and
                // segments.
                WireUpdateInfo wui = new WireUpdateInfo(mergeCvty, null, null);
                EntityConn uptCvty = wui.UptWireCvty;
                SchmConn uptSchm = wui.WireSchmUpdator(mergeSchm);
                SchmConn moveSchm = wui.SegmentSchmUpdator(mergeSegSchm);
                wui.SegmentSchmCreator(segSchms);
                wui.SegmentFigureCreator(segments);

                WireCreationInfo wci = new WireCreationInfo(mergeEnt, uptCvty, uptSchm, segSchms);
                wci.Merge = true;

                if (_spli.CanMerge)  // 點與 Segment 連接時，需建立 Glue 關係。
                {
                    // moveSchm is the updated copy of the target segment. Which new segment it is
                    // glued to depends on the target end that was hit. Because
                    // ReDefinedPointsToNet reversed _points where needed, an EndOne hit glues the
                    // last new segment's EndTwo and an EndTwo hit glues the first new segment's
                    // EndOne.
                    PointType pt = PT(mergeSegInfo.FirstItem, mergeSegInfo.SecondItem);
                    if (pt == PointType.EndOne)
                    {
                        moveSchm.AddGlueElement(new GlueElement(segSchms.Last(), PointType.EndTwo), 0);
                        segSchms.Last().AddGlueElement(new GlueElement(moveSchm, PointType.EndOne), 1);
                    }

                    if (pt == PointType.EndTwo)
                    {
                        moveSchm.AddGlueElement(new GlueElement(segSchms.First(), PointType.EndOne), 1);
                        segSchms.First().AddGlueElement(new GlueElement(moveSchm, PointType.EndTwo), 0);
                    }
                }

                if (_spli.CanJoint)
                {
                    // Only the first new segment is passed, since ReDefinedPointsToNet reverses
                    // _points for JointToSegmentPointTwo.
                    MergeSegmentCreator msc = new MergeSegmentCreator(_design, wui);
                    msc.Join(mergeSegInfo, segSchms.First(), segments.First());
                }

                // Puts every created segment schema under the updated wire schema, in both the
                // child's ParentId and the parent's child list.
                foreach (KeyValuePair<string, SchmConn> segSchm in wui.CrtSegmentSchmMap)
                {
                    SchmConn segmentSchm = segSchm.Value;
                    segmentSchm.ParentId = uptSchm.Id;
                    uptSchm.AddChildId(segmentSchm);
                }

                CircuitDesignPresentor.Connection.Linker linker = new CircuitDesignPresentor.Connection.Linker(_design, _cpm, _spli, wci);
                eoi.EtcActions.AddRange(linker.Do());
                eoi.Merge(linker.SpliceCreationInfo);

                // Each update is stored as a pair of the original object and its replacement.
                eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(mergeCvty, uptCvty));
                eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(mergeSchm, uptSchm));

                ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.Net);

                Dictionary<string, SchmConn>.ValueCollection newSegSchems = wui.CrtSegmentSchmMap.Values;
                eoi.CreateSchemCvties.AddRange(newSegSchems);
                Dictionary<string, IFigure>.ValueCollection newSegFigures = wui.CrtSegmentFigs.Values;
                eoi.CreateFigures.AddRange(Convert(newSegFigures, CircuitLayerCategory.Net));

                // Map keys are the Ids of the original schemas; each one is looked up in the
                // design so it can be paired with its updated copy.
                foreach (KeyValuePair<string, SchmConn> updSegSchm in wui.UptSegmentSchmMap)
                {
                    var sms = updSegSchm;
                    SchmConn oriUptSegSchm = FindQueries.Schm(_design, sms.Key);
                    eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oriUptSegSchm, sms.Value));
                }

                foreach (KeyValuePair<string, SchmConn> updEtcSchm in wui.UptEtcSchmMap)
                {
                    var sms = updEtcSchm;
                    SchmConn oriUptEtcSchm = FindQueries.Schm(_design, sms.Key);
                    eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oriUptEtcSchm, sms.Value));
                }

                // Geometry changes are recorded only when a Net layer exists. Each one targets the
                // figure currently on the layer under that key.
                if (layer != null)
                {
                    foreach (KeyValuePair<string, IFigure> uptSegFigure in wui.UptSegmentFigs)
                    {
                        IFigure uptFigure = layer.FindFigure(uptSegFigure.Key);
                        eoi.UpdateFigureActions.Add(new ChangeGeometryAction(uptFigure, uptSegFigure.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Returns null unless merging or jointing is allowed. Otherwise the first non-null target
        /// wins, checked in a fixed order: MergeToSegmentEndPointOne, MergeToSegmentEndPointTwo,
        /// JointToSegmentPointOne, JointToSegmentPointTwo. If none is set it also returns null.
        /// </summary>
        private Pair<IFigure, PointD> ReDefinedPointsToNet()
        {
            if (!_spli.CanMerge && !_spli.CanJoint)
                return null;

            Pair<IFigure, PointD> segments;
            if (_spli.MergeToSegmentEndPointOne != null)
            {
                segments = _spli.MergeToSegmentEndPointOne;
                // For example, if the merge point lies within _tor of the target's EndOne, the
                // points are reversed and pin-two info moves to pin one, so the chain ends at that
                // point.
                if (PT(segments.FirstItem, segments.SecondItem) == PointType.EndOne)
                {
                    _points.Reverse();
                    MigrateEndToStartLinkInfo();
                }

                return segments;
            }
            else if (_spli.MergeToSegmentEndPointTwo != null)
            {
                segments = _spli.MergeToSegmentEndPointTwo;
                // The mirror case: if the merge point hits the target's EndTwo, the points are
                // reversed and pin-one info moves to pin two.
                if (PT(segments.FirstItem, segments.SecondItem) == PointType.EndTwo)
                {
                    _points.Reverse();
                    MigrateStartToEndLinkInfo();
                }

                return segments;
            }
            else if (_spli.JointToSegmentPointOne != null)
            {
                segments = _spli.JointToSegmentPointOne;
                return segments;
            }
            else if (_spli.JointToSegmentPointTwo != null)
            {
                segments = _spli.JointToSegmentPointTwo;
                // Reversed so the joint end becomes the first point, which is the end that Merge
                // passes to MergeSegmentCreator.Join.
                _points.Reverse();
                MigrateStartToEndLinkInfo();
                return segments;
            }

            return null;
        }

        /// <summary>
        /// 新增線段 Schema、線段本體，至傳入的 List
        /// </summary>
        /// <param name="schemSegCvties"> 預期生成的線段 Schema 將被存於此 List 中 </param>
        /// <param name="segments"> 預期生成的線段本體將被存於此 List 中 </param>
        public void AddSegments(List<SchmConn> schemSegCvties, List<IFigure> segments)
        {

            // Existing net figures are collected once, before any leg is split. With fewer than
            // two points no leg is built and both lists stay empty.
            List<IFigure> figures = FindNetFigures();

            int c = _points.Count;
            var jumpCreating = new JumpSegmentCreator(_design, EntityType.NetSegment);
            for (int i = 0; i < c - 1; i++)
            {
                PointD start = _points[i];
                PointD end = _points[i + 1];

                List<PointD> intersectionPoints = new List<PointD>();
                Coordinate directionOne = DirectionUtil.GetCoordinate(start.X, start.Y, end.X, end.Y);
                // A leg whose direction is Coordinate.None skips the crossing search and is passed
                // to CreateNetSegments with no crossings.
                if (directionOne != Coordinate.None)
                {
                    foreach (IFigure figure in figures)
                    {
                        NetSegmentFigure line = figure as NetSegmentFigure;
                        if (line == null)
                            continue;

                        Coordinate directionTwo = DirectionUtil.GetCoordinate(line.X1, line.Y1, line.X2, line.Y2);
                        // Only existing segments orthogonal to this leg are tested as crossings.
                        if (!DirectionUtil.IsOrthogonal(directionOne, directionTwo))
                            continue;

                        List<PointD> arcIntersection = line.ArcSegmentIntersectionPoints(start.X, start.Y, end.X, end.Y);
                        // An existing line that reports any arc intersection with this leg is
                        // skipped.
                        if (arcIntersection.Count > 0)
                            continue;

                        PointD intersectionP = IntersectionAlgorithm.SegmentSegment(start.X, start.Y, end.X, end.Y,
                                                                                    line.X1, line.Y1, line.X2, line.Y2);
                        if (intersectionP.IsEmpty)
                            continue;

                        // Touches at this leg's own ends (tolerance 0.0001) or within _tor of the
                        // other line's ends are not counted as crossings.
                        if (GeometryUtil.AreEqual(intersectionP, start, 0.0001))
                            continue;

                        if (GeometryUtil.AreEqual(intersectionP, end, 0.0001))
                            continue;

                        if (GeometryUtil.AreEqual(intersectionP, new PointD(line.X1, line.Y1), _tor))
                            continue;

                        if (GeometryUtil.AreEqual(intersectionP, new PointD(line.X2, line.Y2), _tor))
                            continue;

                        // The crossing point is snapped to the design grid before it is used as a
                        // split point.
                        PointD snapPoint = AppHelper.GetSnapPoint(_design, intersectionP);
                        intersectionPoints.Add(snapPoint);
                    }
                }

                // JumpSegmentCreator splits the leg at the crossings, so one leg may yield several
                // figures.
                List<IFigure> subSegments = jumpCreating.CreateNetSegments(start, end, intersectionPoints);

                foreach (IFigure subSegment in subSegments)
                {
                    // The schema Id is the figure's UniqueName, which is how FindQueries.Schm
                    // later finds a figure's schema.
                    SchmConn networkSchm = new SchmConn() { Id = subSegment.UniqueName, Type = (int)EntityType.NetSegment };

                    schemSegCvties.Add(networkSchm);
                    segments.Add(subSegment);
                }
            }

            // Default style is applied after all legs are built; Merge's CopyStyles then overrides
            // it.
            SetStyle(segments);
        }

        /// <summary>
        /// Reads the net segment colour and pen from the project settings once and applies them to
        /// every figure, along with the NetSegment category.
        /// </summary>
        public void SetStyle(IEnumerable<IFigure> segments)
        {
            ProjectSetting ps = _design.Project.Setting;
            SystemVariables segStyle = FindSettings.SystemVariableConvertor((int)EntityType.NetSegment);
            System.Drawing.Color segColor = FindSettings.LineColor(ps, segStyle.ToString());
            PenDecoration segPen = FindSettings.LineStyle(ps, segStyle.ToString());
            System.Drawing.Drawing2D.DashStyle lineStyle = SettingUtility.GetDashStyle((short)segPen.LinePattern);

            foreach (IFigure p in segments)
            {
                p.Category = (int)EntityType.NetSegment;
                p.StrokeColor = segColor;
                p.StrokeThickness = segPen.LineThickness;
                p.StrokeDashStyle = lineStyle;
            }
        }

        /// <summary>
        /// Does nothing if either figure is null. Otherwise copies the same four properties that
        /// SetStyle sets.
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
        /// Gives each schema two glue points, index 0 for its start and index 1 for its end, then
        /// links neighbours by figure UniqueName. With segments A, B, C: A[1] gets B's EndOne, B[0]
        /// gets A's EndTwo, B[1] gets C's EndOne, and C[0] gets B's EndTwo. A single segment gets
        /// no glue. Returns the segment count.
        /// </summary>
        public int SetSegmentLink(List<SchmConn> schemSegCvties, List<IFigure> segments)
        {
            int seqNum = schemSegCvties.Count;
            int loopLast = seqNum - 1;
            for (int i = 0; i < seqNum; i++)
            {
                schemSegCvties[i].GluePoints.Add(new GluePoint());
                schemSegCvties[i].GluePoints.Add(new GluePoint());
            }

            for (int i = 0; i < seqNum; i++)
            {
                int pre = i - 1;
                int post = i + 1;
                if (i == 0 && post < seqNum)
                {
                    IFigure igPost = segments[post];
                    schemSegCvties[i].GluePoints[1].AddGlue(new GlueElement() { GluePointType = PointType.EndOne, SchemSegmentId = igPost.UniqueName });

                }

                if (pre >= 0 && post < seqNum)
                {
                    IFigure igPre = segments[pre];
                    IFigure igPost = segments[post];

                    schemSegCvties[i].GluePoints[0].AddGlue(new GlueElement() { GluePointType = PointType.EndTwo, SchemSegmentId = igPre.UniqueName });
                    schemSegCvties[i].GluePoints[1].AddGlue(new GlueElement() { GluePointType = PointType.EndOne, SchemSegmentId = igPost.UniqueName });
                }

                if (i == loopLast && pre >= 0)
                {
                    IFigure igPre = segments[pre];
                    schemSegCvties[i].GluePoints[0].AddGlue(new GlueElement() { GluePointType = PointType.EndTwo, SchemSegmentId = igPre.UniqueName });
                }
            }

            return seqNum;
        }

        /// <summary>
        /// 轉換 Link 位置
        /// </summary>
        private void MigrateStartToEndLinkInfo()
        {
            // 原電線第一點連線的線段轉成連接電線第二點。
            _spli.LinkPinPair.SecondItem = _spli.LinkPinPair.FirstItem;
            // Pin-one fields overwrite pin two, then are cleared, so only the far end keeps link
            // info after _points is reversed.
            _spli.CreatePinOwnerPinTwo = _spli.CreatePinOwnerPinOne;
            _spli.CreateSplicePinTwo = _spli.CreateSplicePinOne;
            _spli.GeneratedPinTwo = _spli.GeneratedPinOne;

            _spli.LinkPinPair.FirstItem = null;
            _spli.CreatePinOwnerPinOne = null;
            _spli.CreateSplicePinOne = null;
            _spli.GeneratedPinOne = null;
        }

        /// <summary>
        /// 轉換 Link 位置
        /// </summary>
        private void MigrateEndToStartLinkInfo()
        {
            // 原電線第二點連線的線段轉成連接電線第一點。
            _spli.LinkPinPair.FirstItem = _spli.LinkPinPair.SecondItem;
            // Pin-two fields overwrite pin one, then are cleared.
            _spli.CreatePinOwnerPinOne = _spli.CreatePinOwnerPinTwo;
            _spli.CreateSplicePinOne = _spli.CreateSplicePinTwo;
            _spli.GeneratedPinOne = _spli.GeneratedPinTwo;

            _spli.LinkPinPair.SecondItem = null;
            _spli.CreatePinOwnerPinTwo = null;
            _spli.CreateSplicePinTwo = null;
            _spli.GeneratedPinTwo = null;
        }

        /// <summary>
        /// Classifies p as the segment's EndOne, EndTwo or neither, within _tor. A null segment or
        /// empty point gives NoPoint. EndOne is checked first, so on a segment shorter than _tor it
        /// wins.
        /// </summary>
        private PointType PT(IFigure segment, PointD p)
        {
            if (segment == null || p.IsEmpty)
                return PointType.NoPoint;

            ILineSegment lineSegment = segment as ILineSegment;
            if (GeometryUtil.AreEqual(p, new PointD(lineSegment.X1, lineSegment.Y1), _tor))
                return PointType.EndOne;
            else if (GeometryUtil.AreEqual(p, new PointD(lineSegment.X2, lineSegment.Y2), _tor))
                return PointType.EndTwo;
            else
                return PointType.NoPoint;
        }

        /// <summary>
        /// Pairs each figure with the layer category's name, which is the form eoi.CreateFigures
        /// takes.
        /// </summary>
        protected List<Pair<IFigure, string>> Convert(IEnumerable<IFigure> figures, CircuitLayerCategory clc)
        {
            string layer = clc.ToString();
            List<Pair<IFigure, string>> figPairs = new List<Pair<IFigure, string>>();
            foreach (IFigure figure in figures)
            {
                figPairs.Add(new Pair<IFigure, string>(figure, layer));
            }

            return figPairs;
        }

        /// <summary> Net Cvty Info </summary>
        /// <param name="segSchms"> Net 組成線段們的 BMSchem 集合 </param>
        /// <param name="netEnt">原本存在的 Net Entity </param>
        /// <returns> 生成的 Net Entity 連接係數物件 </returns>
        private WireCreationInfo Nci(List<SchmConn> segSchms, ObjectCreationManager ocm, EntityPack netEnt = null)
        {
            // Without netEnt, a NetEntity is created and named through DefaultNetName. A new
            // connectivity and a parent schema with a fresh Id are then built, and every segment
            // schema is reparented under it.
            EntityPack net = netEnt;
            if (net == null)
            {
                if (ocm == null)
                    ocm = _design.Project.ObjectCreationMgrFromDB;

                var name = DefaultNetName(_design, ocm);
                net = new NetEntity() { Name = name };
            }

            EntityConn mergeCvty = new EntityConn(net.Id);
            SchmConn mergeSchm = new SchmConn(CircuitDesignPackage.Generator.NewId(), mergeCvty.Id) { Type = (int)EntityType.NetSegment };
            WireCreationInfo wci = new WireCreationInfo(net, mergeCvty, mergeSchm, segSchms);

            if (segSchms != null)
            {
                foreach (SchmConn sc in segSchms)
                {
                    sc.ParentId = mergeSchm.Id;
                    mergeSchm.ChildIds.Add(sc.Id, sc.Id);
                }
            }

            return wci;
        }

        /// <summary>
        /// A null manager yields NET_NAME_ERROR. Otherwise the name is the NetSegment creation
        /// info's IncreaseThenCurrentName.
        /// </summary>
        private static string DefaultNetName(ICircuitDesign d, ObjectCreationManager ocm)
        {
            if (ocm == null)
                return NET_NAME_ERROR;

            var creationInfo = ocm.CreationInfo((int)EntityType.NetSegment, -1);
            var name = creationInfo.IncreaseThenCurrentName;
            return name;
        }

        // 所謂的 SchematicFigures，是指在設計面上繪製好的的電線示意線段
        private List<IFigure> FindNetFigures()
        {
            // Collects the Net layer's figures that are not selected and whose schema exists with
            // type NetSegment. If there is no Net layer, the list is empty.
            List<IFigure> figures = new List<IFigure>();
            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.Net);

            if (layer == null)
                return figures;

            ISelectionService ss = _design.Presentor.SelectionService;

            foreach (IFigure figure in layer.Figures)
            {
                if (ss.SelectionFigures.ContainsKey(figure.UniqueName))
                    continue;

                SchmConn schm = FindQueries.Schm(_design, figure.UniqueName);

                if (schm == null)
                    continue;

                if (!schm.Type.Equals((int)EntityType.NetSegment))
                    continue;

                figures.Add(figure);
            }

            return figures;
        }
    }
}
