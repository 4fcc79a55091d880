/*
 * Turns a selection of wire segment figures into a multicore grouping (cable, twist or coax) and
 * prepares everything needed to record it. Create maps each segment to its parent wire schematic
 * connection, then to the wire's entity connectivity. When a check fails, it writes a message to
 * the output and returns null. Otherwise it puts the multicore entity, its connectivity, schematic
 * connections, usage, parent updates and indicator figures into one EntityOperationInfo that it
 * returns. Indicators derives the symbol geometry: bounding box, orientation, extreme segments per
 * wire, probing rays one grid step inside the ends, ray-segment intersections as anchors, and a
 * type-specific compound figure. The segment map, the optional wire map and the arc radius are
 * fixed in the constructor and read by these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Create
{
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Manager;
    using CircuitDesignPackage.Setting;
    using Text;

    using Lemonade;
    using ZenbeNex;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using Lemonade.Mathmatics;
    using AccessConfigService;

    using CircuitDesignPresentor.Helper;

    using ArcFigure = ZenbeNex.ArcFigure;

    /// <summary>
    /// An instance is bound to one design, one segment selection and one multicore type; Create and
    /// Indicators need no further setup because the constructor prepares the lookup map and arc
    /// radius.
    /// </summary>
    public class MulticoreCreator
    {
        ICircuitDesign _design;
        /// <summary>
        /// Selected segment figures; each UniqueName is read as the id of a segment schematic
        /// connection whose ParentId is the wire.
        /// </summary>
        List<IFigure> _segments;

        /// <summary>
        /// Multicore kind; it decides the single-wire twist check, which indicator symbol is drawn,
        /// whether anchors are snapped to the grid, and the style and SubType given to results.
        /// </summary>
        EntityType _mt;

        /// <summary>
        /// Selected segments keyed by UniqueName, looked up before searching the design so the
        /// selected figures themselves are used.
        /// </summary>
        Dictionary<string, IFigure> _segmentMap;
        /// <summary>
        /// Wire schematic connections consulted only when the document's schematic connection
        /// manager cannot find an id.
        /// </summary>
        Dictionary<string, SchmConn> _wireSchmMap;

        /// <summary>
        /// One eighth of the sheet's horizontal grid step; with GridStepX 10 the indicator arcs and
        /// offsets use 1.25.
        /// </summary>
        double _arcRadius;


        public MulticoreCreator(ICircuitDesign design, List<IFigure> segments, EntityType multicoreType)
        {
            _design = design;
            _segments = segments;
            _mt = multicoreType;

            _arcRadius = design.Sheet.GridStepX * 0.125;
            _segmentMap = ToSegmentMap(segments);
            _wireSchmMap = new Dictionary<string, SchmConn>();
        }
        /// <summary>
        /// The chained constructor runs first, so the empty map built there is replaced by the
        /// caller's map while the segment map and radius stay as computed.
        /// </summary>
        public MulticoreCreator(ICircuitDesign design, List<IFigure> segments, EntityType multicoreType, Dictionary<string, SchmConn> wireSchmMap )
                : this(design, segments, multicoreType)
        {
            _wireSchmMap = wireSchmMap;
        }



        #region Create
        /// <summary>
        /// Each failed check writes a message to the output and returns null, and nothing is
        /// recorded; the filled EntityOperationInfo is returned only when all checks pass and at
        /// least one indicator figure exists.
        /// </summary>
        public EntityOperationInfo Create()
        {
            EntityOperationInfo operationInfo = new EntityOperationInfo();
            List<SchmConn> indicatorSchms = new List<SchmConn>();
            // Several selected segments of the same wire collapse into one wire id, so this count
            // is the number of distinct wires.
            List<string> wireSchmIds = WireSchmConnIds(_segments);

            // A twist needs at least two wires; cable and coax may cover a single wire.
            if(wireSchmIds.Count == 1 && _mt==EntityType.TWIST)
            {
                string msg = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.CannotCreateTwistWithOneWire);
                _design.App.AppendOutputTxt(msg);
                return null;            
            }

            // A null list means at least one wire's connectivity has the PIN character.
            List<string> wireCvtyIds = WireEntityCvtyIds(wireSchmIds);
            if (wireCvtyIds == null)
            {
                string msg = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.CannotCreateWireHasNoTerminalConnectivity);
                _design.App.AppendOutputTxt(msg);
                return null;
            }

            // Wires whose connectivity or entity cannot be found are ignored here; the rest must
            // agree on harness code and option expression.
            bool canCreateIndicator = CanCreateIndicator(wireCvtyIds);
            if (!canCreateIndicator)
            {
                string msg = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.CannotCreateWireHasDiffHarnessCodeOrOptionExpr);
                _design.App.AppendOutputTxt(msg);
                return null;
            }

            // Entities are fetched by the same connectivity ids; a null or empty result stops
            // creation without writing a message.
            List<EntityPack> wireEntities = FindQueries.EntitiesByCvtyIds<EntityPack>(_design, wireCvtyIds);
            if (wireEntities == null) return null;
            if (wireEntities.Count == 0) return null;

            // The creation-count name is handed to AddMulticoreDummies, and the name it returns
            // becomes both the entity's Name and the text shown beside each indicator.
            string opName = _design.Project.NameByCreationCount((int)CircuitEntityCategory.MULTICORE, -1, "");
            string hcode = Text.NameCreationUtil.AddMulticoreDummies(_design.Project.ObjectCreationMgrFromDB, _design.Project.ObjectCreationMgrFromMemory, (int)CircuitEntityCategory.MULTICORE, AccessConfiguration.ActiveModule, opName, wireEntities, _mt);

            MulticoreEntity multicore = new MulticoreEntity(){Name = hcode, SubType = (int)_mt};
            // The multicore connectivity takes the wire connectivities as children; the wires are
            // later updated to point back at it as their parent.
            EntityConn multicoreCvty = new EntityConn(multicore.Id);
            multicoreCvty.AddChildIds(wireCvtyIds);

            // Either indicator may be null when its geometry could not be built; one is enough to
            // continue, and creation stops only when both are null.
            Pair<IFigure, IFigure> indic = Indicators(wireSchmIds);
            if( indic.FirstItem == null && indic.SecondItem == null )
            {
                _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.FailToMakeGeometryForMulticoreIndicator);
                return null;
            }
            else
            {
                List<SchmConn> prevIndicSchms = new List<SchmConn>();
                // Settings chosen by multicore type and passed to each indicator text creator.
                SystemVariables sv = FindSettings.SystemVariableConvertor((int)_mt);
                if (indic.FirstItem != null)
                {
                    SchmConn indicSchm = new SchmConn()
                    {
                        Type = (int)CircuitEntityCategory.INDICATOR
                    };
                    indicatorSchms.Add(indicSchm);

                    // The figure's UniqueName is set to the new indicator connection's id, tying
                    // the drawn symbol to that connection; the list was empty before, so index 0
                    // is indicSchm.
                    indic.FirstItem.UniqueName = indicatorSchms[0].Id;
                    indic.FirstItem.Category = (int)CircuitEntityCategory.INDICATOR;

                    //설명문
                    IndicatorTextCreator textCreator = new IndicatorTextCreator(_design, indicSchm, indic.FirstItem.FitBox, sv);
                    // Text actions are positioned from the indicator figure's FitBox and carried
                    // in EtcActions alongside the model changes.
                    operationInfo.EtcActions.AddRange(textCreator.CreateActions(hcode, "Name", null));
                }
                if (indic.SecondItem != null)
                {
                    SchmConn indicSchm = new SchmConn()
                    {
                        Type = (int)CircuitEntityCategory.INDICATOR
                    };
                    indicatorSchms.Add(indicSchm);

                    // The last list element is the connection just added, whether or not a first
                    // indicator exists.
                    indic.SecondItem.UniqueName = indicatorSchms[indicatorSchms.Count - 1].Id;
                    indic.SecondItem.Category = (int)CircuitEntityCategory.INDICATOR;

                    //설명문
                    IndicatorTextCreator textCreator = new IndicatorTextCreator(_design, indicSchm, indic.SecondItem.FitBox, sv);
                    operationInfo.EtcActions.AddRange(textCreator.CreateActions(hcode, "Name", null));
                }

                // The multicore schematic connection ties a new id to the multicore connectivity,
                // holds the wire schematic connections as children and the indicator connections
                // as matches.
                SchmConn multiSchm = new SchmConn(Generator.NewId(), multicoreCvty.Id)
                {
                    Type = (int)_mt
                };
                multiSchm.AddChildIds(wireSchmIds);
                multiSchm.AddMatchIds(indicatorSchms);

                // Each indicator connection matches back to the multicore connection, so the link
                // is recorded in both directions.
                foreach (SchmConn schm in indicatorSchms)
                {
                    schm.AddMatchId(multiSchm.Id);
                }

                operationInfo.CreateModels.Add(multicore);
                operationInfo.CreateCvties.Add(multicoreCvty);

                operationInfo.CreateSchemCvties.Add(multiSchm);
                operationInfo.CreateSchemCvties.AddRange(indicatorSchms);

                // The usage ties the entity, its connectivity and its schematic connection
                // together.
                operationInfo.CreateUsages.Add(new Usage(multicore.Id, multicoreCvty.Id, new SchemUsageItem(multiSchm.Id)));

                // Existing wire schematic connections and wire connectivities are queued as
                // updates that set the new multicore objects as their parent.
                List<SchmConn> upperSchms = FindQueries.Schms(_design, wireSchmIds);
                operationInfo.UpdateSchemCvties.AddRange(FindQueries.UpdateParentSchmPairs(upperSchms, multiSchm.Id));

                List<EntityConn> wireCvties = FindQueries.Cvties(_design, wireCvtyIds);
                operationInfo.UpdateCvties.AddRange(FindQueries.UpdateParentCvtyPairs(wireCvties, multicoreCvty.Id));

                // Only indicators that were built are added, on the multicore indicator layer.
                if (indic.FirstItem != null) operationInfo.CreateFigures.Add(new Pair<IFigure, string>(indic.FirstItem, CircuitLayerCategory.MULTICORE_INDICATOR.ToString()));
                if (indic.SecondItem != null ) operationInfo.CreateFigures.Add(new Pair<IFigure, string>(indic.SecondItem, CircuitLayerCategory.MULTICORE_INDICATOR.ToString()));

                return operationInfo;
            }
        }

        /// <summary>
        /// Runs the geometry pipeline first for the bounding box's longer direction, which decides
        /// whether the probing rays are vertical near the left and right ends or horizontal near
        /// the top and bottom. Example: a box 100 wide and 40 high counts as horizontally long, so
        /// vertical rays are cast near each end.
        /// </summary>
        public Pair<IFigure, IFigure> Indicators(IEnumerable<string> wireSchmIds)
        {
            List<List<IFigure>> segGroups = WireSegmentGroups(wireSchmIds);

            List<IFigure> segments = Segments(segGroups);
            IRectangle2D wbound = Bound(segGroups, true);

            bool horiztLong = HorizontalLong(wbound);

            Pair<Rectangle2D, Rectangle2D> split = Split(wbound, horiztLong);
            Pair<List<IFigure>, List<IFigure>> splitGroups = SplitMostLRTB(segGroups, split, horiztLong);

            Pair<List<Ray2D>, List<Ray2D>> rayGroups = RaysPair(splitGroups, horiztLong);

            Pair<List<PointD>, List<PointD>> anchorGroups = IndicatorAnchorsPair(segments, rayGroups, horiztLong);

            IFigure indicator1 = IndicatorSymbol(anchorGroups.FirstItem, horiztLong);
            IFigure indicator2 = IndicatorSymbol(anchorGroups.SecondItem, horiztLong);

            // If either symbol failed, the pipeline is rerun with the other orientation and only
            // the missing symbol is rebuilt, so the two indicators can end up with different
            // orientations.
            if (indicator1 == null || indicator2 == null)
            {
                horiztLong = !horiztLong;

                split = Split(wbound, horiztLong);
                splitGroups = SplitMostLRTB(segGroups, split, horiztLong);
                rayGroups = RaysPair(splitGroups, horiztLong);
                
                anchorGroups = IndicatorAnchorsPair(segments, rayGroups, horiztLong);

                if (indicator1 == null) indicator1 = IndicatorSymbol(anchorGroups.FirstItem, horiztLong);
                if (indicator2 == null) indicator2 = IndicatorSymbol(anchorGroups.SecondItem, horiztLong);

                return new Pair<IFigure, IFigure>(indicator1, indicator2);
            }
            else return new Pair<IFigure, IFigure>(indicator1, indicator2);
        }

        #endregion

        #region Properties

        public EntityType MulticoreType
        {
            get { return _mt; }
        }
        #endregion

        #region Helper
        /// <summary>
        /// Builds a lookup from figure UniqueName to figure; a null sequence gives an empty map,
        /// and for duplicate names the first figure is kept.
        /// </summary>
        Dictionary<string, IFigure> ToSegmentMap(IEnumerable<IFigure> fs)
        {
            Dictionary<string, IFigure> map = new Dictionary<string, IFigure>();
            if (fs == null) return map;

            foreach (IFigure f in fs)
            {
                if (!map.ContainsKey(f.UniqueName))
                    map.Add(f.UniqueName, f);
            }

            return map;
        }

        #region 데이터 추출
        List<string> WireSchmConnIds(List<IFigure> segments)
        {
            IEnumerable<string> schmSegmentIds = segments.Select(s => s.UniqueName);
            return WireSchmConnIds(schmSegmentIds);
        }
        /// <summary>
        /// The dictionary serves as a set of parent ids, keeping one entry per wire; each segment
        /// id is expected to resolve to a schematic connection.
        /// </summary>
        List<string> WireSchmConnIds(IEnumerable<string> segmentSchmIds)
        {
            Dictionary<string, string> wireSchmIds = new Dictionary<string, string>();

            foreach (string segId in segmentSchmIds)
            {
                SchmConn segSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(segId);

                if (!wireSchmIds.ContainsKey(segSchm.ParentId))
                    wireSchmIds.Add(segSchm.ParentId, "");
            }
            return new List<string>(wireSchmIds.Keys);
        }

        /// <summary>
        /// Resolves each wire schematic connection to its connectivity and returns null as soon as
        /// one is a PIN; otherwise it returns the EntityConnId of each wire in the order of the
        /// input ids.
        /// </summary>
        List<string> WireEntityCvtyIds(List<string> wireSchmIds)
        {
            List<string> cvtyids = new List<string>();
            foreach (string schmId in wireSchmIds)
            {
                SchmConn wireSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
                EntityConn wireCvty = FindQueries.Cvty(_design, wireSchm);

                if(wireCvty.EntityChar == EntityCharacter.PIN) return null;
                cvtyids.Add(wireSchm.EntityConnId);
            }
            return cvtyids;
        }

        /// <summary>
        /// Returns false when no wire entity can be resolved. Otherwise FindIndex looks for the
        /// first entity whose HarnessCode or OptionExpression differs from the first entity's. For
        /// harness codes A, A, B it finds index 2 and returns false; for A, A, A it finds -1 and
        /// returns true.
        /// </summary>
        bool CanCreateIndicator(List<string> wireCvtyIds)
        {
            List<EntityPack> wireEntities = new List<EntityPack>();
            foreach (string cvid in wireCvtyIds)
            {
                EntityConn wireCvty = FindQueries.Cvty(_design, cvid);
                if (wireCvty == null)
                {
                    continue;
                }

                EntityPack entity = FindQueries.EntityByCvty<EntityPack>(_design, wireCvty);
                if (entity == null)
                {
                    continue;
                }
                wireEntities.Add(entity);
            }

            if (wireEntities.Count == 0) return false;

            int dharness = wireEntities.FindIndex(we => we.HarnessCode != wireEntities[0].HarnessCode || we.OptionExpression != wireEntities[0].OptionExpression);

            if (dharness != -1) return false;
            else return true;
        }

        /// <summary>
        /// Builds one segment list per wire, in input order. Each child id of the wire's schematic
        /// connection is taken from the selection map first, then searched on the connectivity
        /// segment layer; ids found in neither place are dropped, so a list can be empty.
        /// </summary>
        public List<List<IFigure>> WireSegmentGroups(IEnumerable<string> wireSchmIds )
        {
            List<List<IFigure>> segGroups = new List<List<IFigure>>();

            foreach (string schmId in wireSchmIds)
            {
                SchmConn wireSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
                // Wires not known to the document are looked up in the map given to the second
                // constructor.
                if(wireSchm==null)
                    wireSchm = _wireSchmMap[schmId];

                List<IFigure> segments = new List<IFigure>();
                foreach (string chid in wireSchm.ChildIds.Keys)
                {
                    if (_segmentMap.ContainsKey(chid))
                    {
                        segments.Add(_segmentMap[chid]);
                    }
                    else
                    {
                        IFigure f = CircuitFindHelper.FindFigure(_design, chid, CircuitLayerCategory.CONNECTIVITY_SEGMENT);
                        if (f != null) segments.Add(f);
                    }
                }
                segGroups.Add(segments);
            }

            return segGroups;
        }
        /// <summary>
        /// Flattens the per-wire groups into one list in group order; the rays are later
        /// intersected with this list.
        /// </summary>
        public List<IFigure> Segments(List<List<IFigure>> segGroups )
        {
            List<IFigure> segments = new List<IFigure>();
            foreach (List<IFigure> group in segGroups)
            {
                foreach (IFigure f in group)
                {
                    segments.Add(f);
                }
            }
            return segments;
        }
        /// <summary>
        /// Computes the axis-aligned box over both endpoints of every segment, treating each figure
        /// as an ILineSegment. Example: segments (0,0)-(50,0) and (10,20)-(10,40) give x 0..50 and
        /// y 0..40, a 50 by 40 box before the optional Scale(1.1).
        /// </summary>
        public Rectangle2D Bound(List<List<IFigure>> segGroups, bool scaled)
        {
            double x1, x2, y1, y2;
            x1 = y1 = double.MaxValue;
            x2 = y2 = double.MinValue;

            Rectangle2D bnd;

            foreach (List<IFigure> group in segGroups)
            {
                foreach (IFigure f in group)
                {
                    ILineSegment line = f as ILineSegment;

                    if (line.X1 < x1) x1 = line.X1;
                    if (line.X2 < x1) x1 = line.X2;

                    if (line.X1 > x2) x2 = line.X1;
                    if (line.X2 > x2) x2 = line.X2;

                    if (line.Y1 < y1) y1 = line.Y1;
                    if (line.Y2 < y1) y1 = line.Y2;

                    if (line.Y1 > y2) y2 = line.Y1;
                    if (line.Y2 > y2) y2 = line.Y2;

                }
            }

            bnd = new Rectangle2D(x1, y1, x2-x1, y2-y1);

            if (scaled){
                bnd.Scale(1.1);
            }

            return bnd;     
        }

        /// <summary>
        /// Only a strictly wider box counts as horizontally long; a square box is handled as
        /// vertically long.
        /// </summary>
        public bool HorizontalLong(IRectangle2D bnd)
        {
            double w = bnd.Width;
            double h = bnd.Height;
            if(w>h) return true;
            else return false;
        }

        #endregion

        #region 분리

        /// <summary>
        /// Both rectangles are half the box in width and half in height. Example: box X 0, Y 0,
        /// width 100, height 40 gives (0,0,50,20) and (50,0,50,20) when horizontally long, and
        /// (0,20,50,20) and (0,0,50,20) otherwise.
        /// </summary>
        Pair<Rectangle2D, Rectangle2D> Split(IRectangle2D bnd, bool horizontalLong)
        {
            double w = bnd.Width * 0.5;
            double h = bnd.Height * 0.5;
            if (horizontalLong)
            {
                Rectangle2D lrect = new Rectangle2D(bnd.X, bnd.Y, w, h);
                Rectangle2D rrect = new Rectangle2D(bnd.X + w, bnd.Y, w, h);
                return new Pair<Rectangle2D, Rectangle2D>(lrect, rrect);
            }
            else
            {
                Rectangle2D trect = new Rectangle2D(bnd.X, bnd.Y + h, w, h);
                Rectangle2D brect = new Rectangle2D(bnd.X, bnd.Y, w, h);
                return new Pair<Rectangle2D, Rectangle2D>(trect, brect);
            }
        }
        Pair< List<IFigure>, List<IFigure> > SplitMostLRTB(List<List<IFigure>> segGroups, Pair<Rectangle2D, Rectangle2D> split, bool horizontalLong)
        {
            if (horizontalLong) return MostLR(segGroups, split);
            else return MostTB(segGroups, split);
        }

        /// <summary>
        /// For each non-empty wire group, picks one segment for the left list and one for the right
        /// list, starting from the group's first and last segments. The left pick moves to segment
        /// i whenever one of its X values is below one of the current pick's X values, compared
        /// against the pick as it changes during the loop; the right pick works the same way with
        /// greater-than. Empty groups add nothing, so the lists can be shorter than the number of
        /// wires.
        /// </summary>
        Pair<List<IFigure>, List<IFigure>> MostLR(List<List<IFigure>> segGroups, Pair<Rectangle2D, Rectangle2D> split)
        {
            List<IFigure> most1 = new List<IFigure>();
            List<IFigure> most2 = new List<IFigure>();
            
            foreach (List<IFigure> group in segGroups)
            {
                int cnt = group.Count;
                int cntLast = cnt - 1;
                if (cnt <= 0) continue;

                IFigure figL = group[0];
                IFigure figR = group[cntLast];
                for (int i = 0; i < cnt; i++)
                {
                    ILineSegment line1 = figL as ILineSegment;
                    ILineSegment line2 = figR as ILineSegment;
                    ILineSegment line = group[i] as ILineSegment;

                    if ((line.X1 < line1.X1 || line.X1 < line1.X2 || line.X2 < line1.X1)
                        || (line.X2 < line1.X2)) figL = group[i];

                    if ((line.X1 > line2.X1 || line.X1 > line2.X2 || line.X2 > line2.X1 )
                        || (line.X2 > line2.X2)) figR = group[i];
                }
                most1.Add(figL);
                most2.Add(figR);
            }

            return new Pair<List<IFigure>, List<IFigure>>(most1, most2);   
        }

        /// <summary>
        /// Same selection on Y: the first list takes the top pick, moved on greater Y values, and
        /// the second the bottom pick, moved on smaller Y values, starting from the group's first
        /// and last segments respectively.
        /// </summary>
        Pair<List<IFigure>, List<IFigure>> MostTB(List<List<IFigure>> segGroups, Pair<Rectangle2D, Rectangle2D> split)
        {
            List<IFigure> most1 = new List<IFigure>();
            List<IFigure> most2 = new List<IFigure>();

            foreach (List<IFigure> group in segGroups)
            {
                int cnt = group.Count;
                int cntLast = cnt - 1;
                if (cnt <= 0) continue;

                IFigure figT = group[0];
                IFigure figB = group[cntLast];
                for (int i = 0; i < cnt; i++)
                {
                    ILineSegment line1 = figB as ILineSegment;
                    ILineSegment line2 = figT as ILineSegment;
                    ILineSegment line = group[i] as ILineSegment;

                    if ((line.Y1 < line1.Y1 || line.Y1 < line1.Y2 || line.Y2 < line1.Y1)
                         || (line.Y2 < line1.Y2)) figB = group[i];

                    if ((line.Y1 > line2.Y1 || line.Y1 > line2.Y2 || line.Y2 > line2.Y1 )
                        || (line.Y2 > line2.Y2)) figT = group[i];
                }
                most1.Add(figT);
                most2.Add(figB);
            }

            return new Pair<List<IFigure>, List<IFigure>>(most1, most2);   
        }
        #endregion

        /// <summary>
        /// A horizontally long layout is probed with vertical rays near its left and right ends,
        /// otherwise with horizontal rays near its top and bottom.
        /// </summary>
        Pair<List<Ray2D>, List<Ray2D>> RaysPair(Pair<List<IFigure>, List<IFigure>>  splitGroups, bool horizontalLong)
        {
            if (horizontalLong) return VertDirRaysPair(splitGroups);
            else return HoriDirRaysPair(splitGroups);
        }

        /// <summary>
        /// Left anchors take the smaller-X endpoint of each left pick, right anchors the larger-X
        /// endpoint of each right pick. The left anchor with the greatest X is shifted one grid
        /// step right, placing the rays inside every wire's left end; the right side mirrors this.
        /// Example: GridStepX 10 and left endpoints at X 0 and 5 put the left rays at X 15.
        /// </summary>
        Pair<List<Ray2D>, List<Ray2D>> VertDirRaysPair(Pair<List<IFigure>, List<IFigure>> splitGroups)
        {
            List<IFigure> lss = splitGroups.FirstItem;
            List<IFigure> rss = splitGroups.SecondItem;

            List<Ray2D> leftVertRays = new List<Ray2D>();
            List<Ray2D> rightVertRays = new List<Ray2D>();

            List<PointD> leftAnchors = new List<PointD>();
            List<PointD> rightAnchors = new List<PointD>();

            foreach (IFigure f in lss)
            {
                ILineSegment line = f as ILineSegment;
                if (line.X1 < line.X2) leftAnchors.Add(new PointD(line.X1, line.Y1));
                else leftAnchors.Add(new PointD(line.X2, line.Y2));
            }

            foreach (IFigure f in rss)
            {
                ILineSegment line = f as ILineSegment;
                if (line.X1 > line.X2) rightAnchors.Add(new PointD(line.X1, line.Y1));
                else rightAnchors.Add(new PointD(line.X2, line.Y2));
            }

            double GridStepX = _design.Sheet.GridStepX;
            double QUATER_GridStepX = GridStepX * 0.25;
            
            // These zero points are replaced before use; a side with no anchors keeps an empty ray
            // list.
            PointD anchorMostLeft = new PointD(0, 0);
            PointD anchorMostRight = new PointD(0, 0);

            if (leftAnchors.Count > 0)
            {
                anchorMostLeft = leftAnchors[0];
                for (int i = 1; i < leftAnchors.Count; i++)
                {
                    PointD pt = leftAnchors[i];
                    if (pt.X > anchorMostLeft.X) anchorMostLeft = pt;
                }
                anchorMostLeft.X = anchorMostLeft.X + GridStepX;
                // The two rays start a quarter step above and below the shifted anchor, with their
                // second points one full step below and above it.
                leftVertRays.Add(new Ray2D(new PointD(anchorMostLeft.X, anchorMostLeft.Y + QUATER_GridStepX), new PointD(anchorMostLeft.X, anchorMostLeft.Y - GridStepX)));
                leftVertRays.Add(new Ray2D(new PointD(anchorMostLeft.X, anchorMostLeft.Y - QUATER_GridStepX), new PointD(anchorMostLeft.X, anchorMostLeft.Y + GridStepX)));
            }
            if (rightAnchors.Count > 0)
            {
                anchorMostRight = rightAnchors[0];
                for (int i = 1; i < rightAnchors.Count; i++)
                {
                    PointD pt = rightAnchors[i];
                    if (pt.X < anchorMostRight.X) anchorMostRight = pt;
                }
                anchorMostRight.X = anchorMostRight.X - GridStepX;
                rightVertRays.Add(new Ray2D(new PointD(anchorMostRight.X, anchorMostRight.Y + QUATER_GridStepX), new PointD(anchorMostRight.X, anchorMostRight.Y - GridStepX)));
                rightVertRays.Add(new Ray2D(new PointD(anchorMostRight.X, anchorMostRight.Y - QUATER_GridStepX), new PointD(anchorMostRight.X, anchorMostRight.Y + GridStepX)));
            }

            return new Pair<List<Ray2D>, List<Ray2D>>(leftVertRays, rightVertRays);
        }

        /// <summary>
        /// Top anchors take the higher endpoint of each top pick, bottom anchors the lower endpoint
        /// of each bottom pick. The lowest top anchor moves one GridStepY down and the highest
        /// bottom anchor one step up, and two horizontal rays are built at each, starting a quarter
        /// step left and right of it. Example: GridStepY 10 and top endpoints at Y 100 and 90 place
        /// the top rays at Y 80.
        /// </summary>
        Pair<List<Ray2D>, List<Ray2D>> HoriDirRaysPair(Pair<List<IFigure>, List<IFigure>> splitGroups)
        {
            List<IFigure> tss = splitGroups.FirstItem;
            List<IFigure> bss = splitGroups.SecondItem;

            List<Ray2D> topHoriRays = new List<Ray2D>();
            List<Ray2D> bottomHoriRays = new List<Ray2D>();

            List<PointD> topAnchors = new List<PointD>();
            List<PointD> bottomAnchors = new List<PointD>();

            foreach (IFigure f in tss)
            {
                ILineSegment line = f as ILineSegment;
                if (line.Y1 > line.Y2) topAnchors.Add(new PointD(line.X1, line.Y1));
                else topAnchors.Add(new PointD(line.X2, line.Y2));
            }

            foreach (IFigure f in bss)
            {
                ILineSegment line = f as ILineSegment;
                if (line.Y1 < line.Y2) bottomAnchors.Add(new PointD(line.X1, line.Y1));
                else bottomAnchors.Add(new PointD(line.X2, line.Y2));
            }

            double GridStepY = _design.Sheet.GridStepY;
            double QUATER_GridStepY = GridStepY * 0.25;

            PointD anchorTop = new PointD(0, 0);
            PointD anchorBottom = new PointD(0, 0);

            if (topAnchors.Count > 0)
            {
                anchorTop = topAnchors[0];
                for (int i = 1; i < topAnchors.Count; i++)
                {
                    PointD pt = topAnchors[i];
                    if (pt.Y < anchorTop.Y) anchorTop = pt;
                }
                anchorTop.Y = anchorTop.Y - GridStepY;
                topHoriRays.Add(new Ray2D(new PointD(anchorTop.X - QUATER_GridStepY, anchorTop.Y), new PointD(anchorTop.X + GridStepY, anchorTop.Y)));
                topHoriRays.Add(new Ray2D(new PointD(anchorTop.X + QUATER_GridStepY, anchorTop.Y), new PointD(anchorTop.X - GridStepY, anchorTop.Y)));
            }
            if (bottomAnchors.Count > 0)
            {
                anchorBottom = bottomAnchors[0];
                for (int i = 1; i < bottomAnchors.Count; i++)
                {
                    PointD pt = bottomAnchors[i];
                    if (pt.Y > anchorBottom.Y) anchorBottom = pt;
                }
                anchorBottom.Y = anchorBottom.Y + GridStepY;
                bottomHoriRays.Add(new Ray2D(new PointD(anchorBottom.X - QUATER_GridStepY, anchorBottom.Y), new PointD(anchorBottom.X + GridStepY, anchorBottom.Y)));
                bottomHoriRays.Add(new Ray2D(new PointD(anchorBottom.X + QUATER_GridStepY, anchorBottom.Y), new PointD(anchorBottom.X - GridStepY, anchorBottom.Y)));
            }

            return new Pair<List<Ray2D>, List<Ray2D>>(topHoriRays, bottomHoriRays);
        }

        /// <summary>
        /// Both ray groups are intersected with all segments of all wires, not only the picked
        /// ones.
        /// </summary>
        Pair<List<PointD>, List<PointD>> IndicatorAnchorsPair(List<IFigure> segments, Pair<List<Ray2D>, List<Ray2D>> rayGroups, bool horizontalLong)
        {
            List<PointD> anchors1 = IndicatorAnchors(segments, rayGroups.FirstItem, horizontalLong);
            List<PointD> anchors2 = IndicatorAnchors(segments, rayGroups.SecondItem, horizontalLong);

            return new Pair<List<PointD>, List<PointD>>(anchors1, anchors2);
        }


        /// <summary>
        /// Each segment yields at most one anchor, from the first ray in order that hits it within
        /// a tolerance of 0.0001; segments sharing a UniqueName yield only one anchor. Cable
        /// anchors are snapped to the GridStepX grid on both axes.
        /// </summary>
        List<PointD> IndicatorAnchors(List<IFigure> fs, List<Ray2D> rays, bool horizontalLong)
        {
            Dictionary<string, PointD> anchors = new Dictionary<string, PointD>();

            double gridStepForSnap = _design.Sheet.GridStepX;

            foreach (IFigure f in fs)
            {
                ILineSegment line = f as ILineSegment;
                foreach (Ray2D r in rays)
                {
                    if (anchors.ContainsKey(f.UniqueName)) continue;

                    PointD anchor = IntersectionAlgorithm.RayLineSegment(r.Origin, r.Direction, line.X1, line.Y1, line.X2, line.Y2, 0.0001);
                    if (!anchor.IsEmpty)
                    {
                        if (_mt == EntityType.CABLE)
                        {
                            double sx = GeometryUtil.SnapToGrid(anchor.X, gridStepForSnap);
                            double sy = GeometryUtil.SnapToGrid(anchor.Y, gridStepForSnap);

                            anchors.Add(f.UniqueName, new PointD(sx, sy));
                        }
                        else
                        {
                            anchors.Add(f.UniqueName, anchor);   
                        }
                    }
                }
            }

            List<PointD> pts = new List<PointD>(anchors.Values);
            // Anchors along vertical rays are sorted by descending Y, along horizontal rays by
            // ascending X, and only the two extremes are kept. Example: Y values 30, 10, 20 sort
            // to 30, 20, 10 and return the points at 30 and 10.
            if (horizontalLong) pts.Sort(CompareY);
            else pts.Sort(CompareX);

            if (pts.Count > 2)
            {
                return new List<PointD>() { pts[0], pts[pts.Count - 1] };
            }
            else
            {
                return pts;
            }
        }

        /// <summary>
        /// These comparers never return 0, so equal coordinates sort as greater; CompareX orders
        /// ascending by X and CompareY descending by Y.
        /// </summary>
        public int CompareX(PointD p1, PointD p2)
        {
            if (p1.X < p2.X) return -1;
            else return 1;
        }
        public int CompareY(PointD p1, PointD p2)
        {
            if (p1.Y > p2.Y) return -1;
            else return 1;
        }

        /// <summary>
        /// The list overloads apply the same ordering to each list's first point.
        /// </summary>
        public int CompareX( List<PointD> pl1, List<PointD> pl2)
        {
            if (pl1[0].X < pl2[0].X) return -1;
            else return 1;
        }
        public int CompareY(List<PointD> pl1, List<PointD> pl2)
        {
            if (pl1[0].Y > pl2[0].Y) return -1;
            else return 1;
        }

        /// <summary>
        /// Types other than cable, twist and coax give null, which makes Indicators try the other
        /// orientation and makes Create fail if both symbols stay null.
        /// </summary>
        public IFigure IndicatorSymbol(List<PointD> anchors, bool horizontalLongSegmentsAlined)
        {
            switch (_mt)
            {
                case EntityType.CABLE:
                    return ShieldIndicator(anchors, horizontalLongSegmentsAlined);
                case EntityType.TWIST:
                    return TwistIndicator(anchors, horizontalLongSegmentsAlined);
                case EntityType.COAX:
                    return CoaxIndicator(anchors, horizontalLongSegmentsAlined);
                default:
                    return null;
            }
        }

        IFigure ShieldIndicator(List<PointD> anchors, bool horizontalLong)
        {
            if (horizontalLong) return VertAlignShieldIndicator(anchors);
            else return HoriAlignShieldIndicator(anchors);
        }

        /// <summary>
        /// Given the descending Y sort, anchors[0] is the highest point and the last is the lowest;
        /// with one anchor both are the same point. Arc centres sit half a grid step beyond each
        /// end and are joined by side lines r left and right of them, with a half-step stub past
        /// each arc. Example: GridStepX 10 and n (20,30) give r 1.25, n1 (20,35) and a stub from
        /// (20,36.25) to (20,40).
        /// </summary>
        IFigure VertAlignShieldIndicator(List<PointD> anchors)
        {
            if (anchors.Count == 0) return null;

            PointD n = anchors[0];
            PointD m = anchors[anchors.Count - 1];

            List<IFigure> fs = new List<IFigure>();
            double r = _arcRadius;

            double gx = _design.Sheet.GridStepX * 0.5;
            PointD n1 = new PointD(n.X, n.Y + gx);
            PointD m1 = new PointD(m.X, m.Y - gx);

            fs.Add(new SegmentFigure(n1.X, n1.Y + r, n1.X, n1.Y + gx));  // 신호선과 커넥션
            fs.Add(new ArcFigure(n1.X, n1.Y, r,    0, 180));
            fs.Add(new ArcFigure(m1.X, m1.Y, r, 180, 360));
            fs.Add(new SegmentFigure(n1.X - r, n1.Y, m1.X - r, m1.Y));
            fs.Add(new SegmentFigure(n.X + r, n1.Y, m1.X + r, m1.Y));
            fs.Add(new SegmentFigure(m1.X, m1.Y - r, m1.X, m1.Y - gx));

            return GeometryHelper.SetStyleToCompound(_design, fs, (int)_mt);
        }
        /// <summary>
        /// Given the ascending X sort, anchors[0] is the leftmost point and the last the rightmost.
        /// Arc centres sit half a grid step outside each and are joined by lines r above and below,
        /// with a half-step stub outward from each arc.
        /// </summary>
        IFigure HoriAlignShieldIndicator(List<PointD> anchors)
        {
            if (anchors.Count == 0) return null;

            PointD w = anchors[0];
            PointD e = anchors[anchors.Count - 1];

            List<IFigure> fs = new List<IFigure>();
            double r = _arcRadius;

            double gx = _design.Sheet.GridStepX * 0.5;

            PointD w1 = new PointD(w.X - gx, w.Y);
            PointD e1 = new PointD(e.X + gx, e.Y);
            
            fs.Add(new SegmentFigure(w1.X - r, w1.Y, w1.X - gx, w1.Y));  // 신호선과 커넥션
            fs.Add(new ArcFigure(w1.X, w1.Y, r, 90, 270));
            fs.Add(new ArcFigure(e1.X, e1.Y, r, 270, 90));
            fs.Add(new SegmentFigure(w1.X, w1.Y + r, e1.X, e1.Y + r));
            fs.Add(new SegmentFigure(w1.X, w1.Y - r, e1.X, e1.Y - r));
            fs.Add(new SegmentFigure(e1.X + r, e1.Y, e1.X + gx, e1.Y));

            return GeometryHelper.SetStyleToCompound(_design, fs, (int)_mt);
        }

        IFigure TwistIndicator(List<PointD> anchors, bool horizontalLongSegmentsAlined)
        {
            if (horizontalLongSegmentsAlined) return VertAlignTwistIndicator(anchors);
            else return HoriAlignTwistIndicator(anchors);
        }


        /// <summary>
        /// Arcs are centred on the anchors themselves. The two crossing lines join opposite sides
        /// of the arcs only when there are at least two anchors, so a single anchor gives just two
        /// arcs on one point.
        /// </summary>
        IFigure VertAlignTwistIndicator(List<PointD> anchors)
        {
            if (anchors.Count == 0) return null;

            PointD n = anchors[0];
            PointD m = anchors[anchors.Count - 1];

            List<IFigure> fs = new List<IFigure>();
            double r = _arcRadius;

            fs.Add(new ArcFigure(n.X, n.Y, r, 0, 180));
            fs.Add(new ArcFigure(m.X, m.Y, r, 180, 360));
            if (anchors.Count >= 2)
            {
                fs.Add(new SegmentFigure(n.X - r, n.Y, m.X + r, m.Y));
                fs.Add(new SegmentFigure(n.X + r, n.Y, m.X - r, m.Y));
            }

            return GeometryHelper.SetStyleToCompound(_design, fs, (int)_mt);
        }

        /// <summary>
        /// Arcs sit at the left and right anchors. With at least two anchors, lines run from r
        /// above and below the left point to r below and above the right point, crossing between
        /// them.
        /// </summary>
        IFigure HoriAlignTwistIndicator(List<PointD> anchors)
        {
            if (anchors.Count == 0) return null;


            PointD w = anchors[0];
            PointD e = anchors[anchors.Count - 1];

            List<IFigure> fs = new List<IFigure>();
            double r = _arcRadius;

            fs.Add(new ArcFigure(w.X, w.Y, r, 90, 270));
            fs.Add(new ArcFigure(e.X, e.Y, r, 270, 90));
            if (anchors.Count >= 2)
            {
                fs.Add(new SegmentFigure(w.X, w.Y + r, e.X, e.Y - r));
                fs.Add(new SegmentFigure(w.X, w.Y - r, e.X, e.Y + r));
            }
            
            return GeometryHelper.SetStyleToCompound(_design, fs, (int)_mt);
        }

        IFigure CoaxIndicator(List<PointD> anchors, bool horizontalLong)
        {
            if (horizontalLong) return VertAlignCoaxIndicator(anchors);
            else return HoriAlignCoaxIndicator(anchors);
        }

        /// <summary>
        /// The upper end point moves r right and r up from the top anchor, the lower one r down
        /// from the bottom anchor. A short horizontal stub is drawn from each and a line joins
        /// them. The computed angle is only written to the debug output.
        /// </summary>
        IFigure VertAlignCoaxIndicator(List<PointD> anchors)
        {
            if (anchors.Count == 0) return null;


            PointD n = anchors[0];
            PointD m = anchors[anchors.Count - 1];


            List<IFigure> fs = new List<IFigure>();
            double r = _arcRadius;

            PointD n1 = new PointD(n.X + r, n.Y + r);
            PointD m1 = new PointD(m.X, m.Y - r);

            fs.Add(new SegmentFigure(n1.X, n1.Y, n1.X + r, n1.Y));  // 신호선과 커넥션
            fs.Add(new SegmentFigure(m1.X, m1.Y, m1.X - r, m1.Y));
            fs.Add(new SegmentFigure(n1, m1));

            double angle = GeometryUtil.GetAngle(n1.X, n1.Y, m1.X, m1.Y);

            _design.App.AppendDbgTxt("Coax middle segment angle : " + angle);

            return GeometryHelper.SetStyleToCompound(_design, fs, (int)_mt);;            
        }

        /// <summary>
        /// The left point moves r left and r up, the right point r right; each gets a short
        /// vertical stub, a line joins them, and the angle is only logged.
        /// </summary>
        IFigure HoriAlignCoaxIndicator(List<PointD> anchors)
        {
            if (anchors.Count == 0) return null;

            PointD w = anchors[0];
            PointD e = anchors[anchors.Count - 1];

            List<IFigure> fs = new List<IFigure>();
            double r = _arcRadius;

            PointD w1 = new PointD(w.X - r, w.Y + r);
            PointD e1 = new PointD(e.X + r, e.Y);

            fs.Add(new SegmentFigure(w1.X, w1.Y, w1.X, w1.Y + r));  // 신호선과 커넥션
            fs.Add(new SegmentFigure(e1.X, e1.Y, e1.X, e1.Y - r));
            fs.Add(new SegmentFigure(w1, e1));

            double angle = GeometryUtil.GetAngle(w1.X, w1.Y, e1.X, e1.Y);

            _design.App.AppendDbgTxt("Coax middle segment angle : " + angle);
            
            return GeometryHelper.SetStyleToCompound(_design, fs, (int)_mt);;            
        }
        #endregion
    }
   
}
