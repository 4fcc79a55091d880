using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// 다중선 생성기
    /// </summary>
    public class MulticoreCreator
    {
        private ICircuitDesign _design;
        private List<IFigure> _segments;
        private EntityType _mt;

        /// <summary>
        /// 다중선 생성기 클래스 생성자
        /// </summary>
        /// <param name="design">ICircuitDesign 인스턴스</param>
        /// <param name="segments">생성에 선택된 Selected Figure 컬렉션 </param>    
        /// <param name="multicoreType">생성할 다중선 종류</param>
        public MulticoreCreator(ICircuitDesign design, List<IFigure> segments, EntityType multicoreType)
        {
            _design = design;
            _segments = segments;
            _mt = multicoreType;
            // The indicator arc radius is one eighth of the grid step, so with a grid step of 8
            // the radius is 1.
            _arcRadius = design.Sheet.GridStepX * 0.125;
            // Figures are indexed once by UniqueName so later lookups avoid a nested loop.
            // Duplicate names keep the first figure.
            _segmentMap = ToSegmentMap(segments);
            _wireSchmMap = new Dictionary<string, SchmConn>();
        }

        public MulticoreCreator(ICircuitDesign design, List<IFigure> segments, EntityType multicoreType, Dictionary<string, SchmConn> wireSchmMap)
            : this(design, segments, multicoreType)
        {
            // This map is a fallback in WireSegmentGroups for wires the document manager cannot
            // find yet. Without it, an unknown wire id makes the lookup throw.
            _wireSchmMap = wireSchmMap;
        }

        /// <summary>
        /// [생성정보들] 다중선 생성정보들 생성하여 반환하기
        /// </summary>
        /// <returns>생성정보들</returns>
        public EntityOperationInfo Create()
        {
            EntityOperationInfo entityInfo = new EntityOperationInfo();

            List<SchmConn> createSchmCvties = new List<SchmConn>();

            List<string> wireSchmIds = WireSchmConnIds(_segments);

            // A twisted cable needs at least two distinct wires. Segments are grouped by parent
            // wire, so selecting several segments of one wire still counts as one.
            if (wireSchmIds.Count == 1 && _mt == EntityType.TWISTED) // 꼬임선은 단선으로 생성이 불가능하다.
            {
                string msg = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.NOT_ALLOWED_CREATE_TWIST_FROM_SIMPLE_LINE_6003);
                _design.App.AppendOutputTxt(msg);
                return null;
            }

            List<string> wireCvtyIds = WireEntityCvtyIds(wireSchmIds);

            // A null result means one of the wires is an enclosure, which cannot be combined
            // again.
            if (wireCvtyIds == null)
            {
                string msg = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.NOT_CONNECTION_DIRECTION_6005);
                _design.App.AppendOutputTxt(msg);
                return null;
            }

            // Every wire must share the same HarnessCode and OptionExpression. If no wire entity
            // can be resolved, this check fails as well.
            bool flag = CanCreateIndicator(wireCvtyIds);

            if (flag == false)
            {
                string msg = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.ALL_CABLES_HAVE_TO_BE_DIFFERENT_6006);
                _design.App.AppendOutputTxt(msg);
                return null;
            }
                    
            List<EntityPack> wireEntities = FindQueries.EntitiesByCvtyIds<EntityPack>(_design, wireCvtyIds);

            // Every early return gives null, and callers must treat null as "nothing created".
            if (wireEntities == null) return null;
            if (wireEntities.Count == 0) return null;

            string rawName = _design.Project.NameByCreationCount((int)CircuitLayerCategory.EQUIPMENT, -1, "");
            // The sequential equipment name gets suffixes depending on the member wires and the
            // cable type.
            // NameCreationUtil takes the project's creation managers, the name counter's category and
            // the module as well (as the newer copy of this method passes them), to avoid clashes.
            string name = NameCreationUtil.AddMulticoreDummies(_design.Project.ObjectCreationMgrFromDB, _design.Project.ObjectCreationMgrFromMemory,
                (int)CircuitLayerCategory.EQUIPMENT, AccessConfigService.AccessConfiguration.ActiveModule, rawName, wireEntities, _mt);

            MulticoreEntity multicore = new MulticoreEntity { Name = name, SubType = (int)_mt };
            EntityConn multicoreCvty = new EntityConn(multicore.Id);
            multicoreCvty.AddChildIds(wireCvtyIds);

            Pair<IFigure, IFigure> indicators = Indicators(wireSchmIds);

            // The cable is created when at least one indicator exists. If both are null, nothing
            // is returned and a message is printed.
            if (indicators.FirstItem != null || indicators.SecondItem != null)
            {

                List<SchmConn> createIndicatorSyms = new List<SchmConn>();

                SystemVariables vars = FindSettings.SystemVariableConvertor((int)_mt);

                if (indicators.FirstItem != null)
                {
                    SchmConn sourceConn = new SchmConn { Type = (int)CircuitLayerCategory.INDICATOR_TEXT };
                    createIndicatorSyms.Add(sourceConn);

                    // An indicator figure is tied to its text connectivity through its UniqueName,
                    // so the id has to be set here, before the figure is added to CreateFigures.
                    indicators.FirstItem.UniqueName = createIndicatorSyms[0].Id;
                    indicators.FirstItem.Category = (int)CircuitLayerCategory.INDICATOR_TEXT;

                    IndicatorTextCreator nameCreator = new IndicatorTextCreator(_design, sourceConn, indicators.FirstItem.FitBox, vars);
                    entityInfo.EtcActions.AddRange(nameCreator.CreateActions(name, "Name", null));
                }

                if (indicators.SecondItem != null)
                {
                    SchmConn sourceConn = new SchmConn { Type = (int)CircuitLayerCategory.INDICATOR_TEXT };
                    createIndicatorSyms.Add(sourceConn);

                    // The last element is the one just added. When the first end was skipped, that
                    // element is also index 0.
                    indicators.SecondItem.UniqueName = createIndicatorSyms[createIndicatorSyms.Count - 1].Id;
                    indicators.SecondItem.Category = (int)CircuitLayerCategory.INDICATOR_TEXT;

                    IndicatorTextCreator nameCreator = new IndicatorTextCreator(_design, sourceConn, indicators.SecondItem.FitBox, vars);
                    entityInfo.EtcActions.AddRange(nameCreator.CreateActions(name, "Name", null));
                }

                // 인디케이터 심볼을 연결행렬의 상위객체인 다중선과 연결처리
                SchmConn multicoreSchmCvty = new SchmConn(Generator.NewId(), multicoreCvty.Id) { Type = (int)_mt };
                // The new schematic connectivity takes the wire connectivities as children and the
                // indicator symbols as matches. Each symbol matches back to it below, so the link
                // runs both ways.
                multicoreSchmCvty.AddChildIds(wireSchmIds);
                multicoreSchmCvty.AddMatchIds(createIndicatorSyms);

                foreach (SchmConn indicatorSym in createIndicatorSyms)
                {
                    indicatorSym.AddMatchId(multicoreSchmCvty.Id);
                }

                entityInfo.CreateModels.Add(multicore);
                entityInfo.CreateCvties.Add(multicoreCvty);
                entityInfo.CreateSchemCvties.Add(multicoreSchmCvty);
                entityInfo.CreateSchemCvties.AddRange(createIndicatorSyms);
                // Usage ties together the multicore entity, its connectivity and its schematic
                // connectivity, so all three ids must come from the objects created above.
                entityInfo.CreateUsages.Add(new Usage(multicore.Id, multicoreCvty.Id, new SchemUsageItem(multicoreSchmCvty.Id)));

                List<SchmConn> parentEntitySchmCvties = FindQueries.Schms(_design, wireSchmIds);
                // The existing wire schematic connectivities are changed to point at the new
                // multicore as their parent. This is returned as an update, not applied here.
                entityInfo.UpdateSchemCvties.AddRange(FindQueries.UpdateParentSchmPairs(parentEntitySchmCvties, multicoreSchmCvty.Id));

                // 상위 객체 연결 정보도 입력
                List<EntityConn> parentEntityCvties = FindQueries.Cvties(_design, wireCvtyIds);
                entityInfo.UpdateCvties.AddRange(FindQueries.UpdateParentCvtyPairs(parentEntityCvties, multicoreCvty.Id));

                if (indicators.FirstItem != null) entityInfo.CreateFigures.Add(new Pair<IFigure, string>(indicators.FirstItem, CircuitLayerCategory.DIRECTION.ToString()));
                if (indicators.SecondItem != null) entityInfo.CreateFigures.Add(new Pair<IFigure, string>(indicators.SecondItem, CircuitLayerCategory.DIRECTION.ToString()));
            }
            else
            {
                _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.NOT_ALLOWED_CREATE_MULTICABLE_DIA060004234);
                return null;
            }

            return entityInfo;
        }

        /// <summary>
        /// [분리심벌들] Pair(시작 분리심벌, 끝 분리심벌) 반환하기
        /// </summary>
        /// <param name="wireSchmIds">연결선(schm) 아이디들</param>
        /// <returns>분리심벌들</returns>
        public Pair<IFigure, IFigure> Indicators(IEnumerable<string> wireSchmIds)
        {

            // 다중선을 구성하는 단선(선분)들의 그룹들 
            // : 한 단선이 다른 두 선분으로 구성된 거리 조정선에 연결된 경우에는,
            //   한 단선이 두 개의 선분으로 처리되므로 item1, item2  속성으로 분리
            List<List<IFigure>> wireGroups = WireSegmentGroups(wireSchmIds);

            List<IFigure> segments = Segments(wireGroups);

            // 단선이 차지하는 전체 영역
            Rectangle2D multicoreBound = Bound(wireGroups, true);

            // 전체 영역의 가로 세로 길이 크기 판단
            // 가로길면 true, 세로 길이가 길면 false
            bool horizontalLong = HorizontalLong(multicoreBound);

            // 전체 영역을 반으로 나누면 시작영역과 끝영역
            // left ,bottom 에서 시작해서 right ,top 으로 진행되는 순서로 시작영역/끝영역
            Pair<Rectangle2D, Rectangle2D> split = Split(multicoreBound, horizontalLong);

            // 시작영역에 가장 LEFT, BOTTOM 에 가장 가까운 선분 (segmentIndex)
            // 끝영역에 가장 RIGHT, TOP 에 가장 가까운 선분 (segmentIndex)
            // segmentIndex는 selectedEntities의 index
            // SplitMostLRTB : CablingBusAsso으로부터 이관
            Pair<List<IFigure>, List<IFigure>> splitGroups = SplitMostLRTB(wireGroups, split, horizontalLong);

            // 분리심볼의 삽입방향은 다중선을 구성하는 모든 선분의 중심축과 평행하고 외부를 향하게 함
            // 해당 축을 방향으로 길이는 임의로 길게 (Ray2D 객체)
            Pair<List<Ray2D>, List<Ray2D>> rays = RaysPair(splitGroups, horizontalLong);

            // wire 의 끝 선분으로부터 각각 그어진 Ray2D 객체와 검사
            // horizontalLong값을 파라미터로 넘겨줌
            Pair<List<PointD>, List<PointD>> anchorsPair = IndicatorAnchorsPair(segments, rays, horizontalLong);

            IFigure firstIndicator = IndicatorSymbol(anchorsPair.FirstItem, horizontalLong);
            IFigure secondIndicator = IndicatorSymbol(anchorsPair.SecondItem, horizontalLong);
            // If either end produced no symbol, both passes are rerun with the other orientation.
            // Only the missing end is filled from the second pass, and an end that was already
            // built keeps its first-pass shape.
            if (firstIndicator == null || secondIndicator == null)
            {
                // The flag must be flipped before the rerun because Split, SplitMostLRTB,
                // RaysPair, IndicatorAnchorsPair and IndicatorSymbol all branch on it.
                horizontalLong = !horizontalLong; // 인디케이터를 생성했는 지의 여부와 무관하게 바꾸어주어야 한다.

                split = Split(multicoreBound, horizontalLong);
                splitGroups = SplitMostLRTB(wireGroups, split, horizontalLong);
                rays = RaysPair(splitGroups, horizontalLong);
                anchorsPair = IndicatorAnchorsPair(segments, rays, horizontalLong);

                // The second end can still be null after the retry. Create then relies on at least
                // one end being non-null.
                if (firstIndicator == null) firstIndicator = IndicatorSymbol(anchorsPair.FirstItem, horizontalLong);
                if (secondIndicator == null) secondIndicator = IndicatorSymbol(anchorsPair.SecondItem, horizontalLong);

                return new Pair<IFigure, IFigure>(firstIndicator, secondIndicator);
            }
            else
            {
                return new Pair<IFigure, IFigure>(firstIndicator, secondIndicator);
            }
        }

        public EntityType MulticoreType { get { return _mt; } }

        #region Field
        private Dictionary<string, IFigure> _segmentMap;     // (Key: schm id(segment.UniqueName), Value: 각각의 세그먼트(IFigure))
        private Dictionary<string, SchmConn> _wireSchmMap;   // (Key: schmId, Value: schmId와 연결된 연결선 Connectivity 정보)
        private double _arcRadius;
        #endregion

        #region Create Indicator

        #region ToSegmentMap

        /// <summary>
        /// List<IFigure>을 Dictionary<string, IFigure>로 변환
        // 그러면 2중 for문을 생략할 수 있어 성능향상 예상
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        private Dictionary<string, IFigure> ToSegmentMap(IEnumerable<IFigure> fs)
        {
            Dictionary<string, IFigure> map = new Dictionary<string, IFigure>();

            if (fs == null) return map;

            foreach (IFigure f in fs)
            {
                // When two figures share a UniqueName, only the first is mapped.
                if (!map.ContainsKey(f.UniqueName)) map.Add(f.UniqueName, f);
            }

            return map;
        }
        #endregion

        /// <summary>
        /// [연결선 schmIds] 세그먼트들을 연결하는 연결선들의 connectivity Id들 반환하기
        /// </summary>
        /// <param name="segments">세그먼트(graphic)들</param>
        /// <returns>연결선 schmIds</returns>
        private List<string> WireSchmConnIds(List<IFigure> segments)
        {
            var segmentSchmIds = segments.Select(s => s.UniqueName);
            return WireSchmConnIds(segmentSchmIds);
        }

        /// <summary>
        /// [연결선 schmIds] 세그먼트들을 연결하는 연결선들의 connectivity Id들 반환하기
        /// </summary>
        /// <param name="segmentSchmIds">세그먼트(graphic) 아이디들</param>
        /// <returns>연결선 schmIds</returns>
        private List<string> WireSchmConnIds(IEnumerable<string> segmentSchmIds)
        {
            Dictionary<string, string> parentSchmIdMap = new Dictionary<string, string>();

            foreach (string segmentSchmId in segmentSchmIds)
            {
                // Every segment id is expected to resolve, because a null result would fail on
                // ParentId.
                SchmConn segmentSchmCvty = _design.CDocument.SchematicConnMgr.Find<SchmConn>(segmentSchmId);

                // Segments are collapsed to their distinct parent wires. Keys come out in
                // first-seen order, though Dictionary does not promise that order.
                if (!parentSchmIdMap.ContainsKey(segmentSchmCvty.ParentId))
                { parentSchmIdMap.Add(segmentSchmCvty.ParentId, ""); }
            }

            return new List<string>(parentSchmIdMap.Keys);
        }

        /// <summary>
        /// [연결선 CvtyIds] 세그먼트들을 연결하는 연결선들이 연결된 단선 객체의 Cvty Id 반환. 다발선인 경우(ENCLOSING_BOX)에는 null을 반환
        /// </summary>
        /// <param name="wireSchmIds"></param>
        /// <returns>연결선 CvtyIds</returns>
        private List<string> WireEntityCvtyIds(List<string> wireSchmIds)
        {
            List<string> wireCvtyIds = new List<string>();

            foreach (string wireSchmId in wireSchmIds)
            {
                SchmConn wireSchmCvty = _design.CDocument.SchematicConnMgr.Find<SchmConn>(wireSchmId);
                EntityConn wireCvty = FindQueries.Cvty(_design, wireSchmCvty);

                // A single enclosure among the wires makes the whole result null, with no partial
                // list.
                if (wireCvty.EntityChar == EntityCharacter.ENCLOSURE)
                {
                    return null;
                }
                // The id is taken from the schematic connectivity, not from the wireCvty object
                // that was looked up, which is used only for the enclosure test.
                wireCvtyIds.Add(wireSchmCvty.EntityConnId);
            }
            return wireCvtyIds;
        }

        /// <summary>
        /// [생성유효성 Flag] 연결선 CvtyIds로 다중선 생성의 유효성을 판단
        /// </summary>
        /// <param name="wireCvtyIds">연결선 CvtyIds</param>
        /// <returns>생성유효성 Flag</returns>
        private bool CanCreateIndicator(List<string> wireCvtyIds)
        {
            List<EntityPack> wireEntities = new List<EntityPack>();
            foreach (string wireCvtyId in wireCvtyIds)
            {
                EntityConn wireCvty = FindQueries.Cvty(_design, wireCvtyId);

                // Wires that cannot be resolved are skipped rather than rejected, so only the
                // wires that resolve are compared.
                if (wireCvty == null)
                {
                    continue;
                }

                EntityPack wireEntity = FindQueries.EntityByCvty<EntityPack>(_design, wireCvty);

                if (wireEntity == null)
                {
                    continue;
                }
                wireEntities.Add(wireEntity);
            }

            if (wireEntities.Count == 0) return false;

            // A non-negative index is the first wire whose harness code or option expression
            // differs from the first wire's.
            int index = wireEntities.FindIndex(we => we.HarnessCode != wireEntities[0].HarnessCode || we.OptionExpression != wireEntities[0].OptionExpression);
            if (index != -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// [wire segment groups] 다중선을 구성하는 단선(선분)들의 그룹들 반환하기
        /// : 한 단선이 다른 두 선분으로 구성된 거리 조정선에 연결된 경우에는,
        //    한 단선이 두 개의 선분으로 처리되므로 item1, item2  속성으로 분리
        /// </summary>
        /// <param name="wireSchmIds">선로 schmmticId List</param>
        /// <returns>다중선을 구성하는 단선(선분)들의 그룹들</returns>
        public List<List<IFigure>> WireSegmentGroups(IEnumerable<string> wireSchmIds)
        {
            List<List<IFigure>> outFigures = new List<List<IFigure>>();

            foreach (string wireSchmId in wireSchmIds)
            {
                SchmConn connectVtyNode = _design.CDocument.SchematicConnMgr.Find<SchmConn>(wireSchmId);

                // The fallback map is indexed directly, so an id missing from both sources throws
                // KeyNotFoundException.
                if (connectVtyNode == null) connectVtyNode = _wireSchmMap[wireSchmId];
                List<IFigure> temp = new List<IFigure>();
                foreach (string id in connectVtyNode.ChildIds.Keys)
                {
                    if (_segmentMap.ContainsKey(id))
                    {
                        temp.Add(_segmentMap[id]);
                    }
                    else
                    {
                        // A child that is not among the selected figures is looked up on the
                        // INFO_SPEC layer. If it is not found, it is left out of the group.
                        IFigure newFigure = CircuitFindHelper.FindFigure(_design, id, CircuitLayerCategory.INFO_SPEC);
                        if (newFigure != null)
                            temp.Add(newFigure);
                    }
                }
                // The group is added even if it is empty, and MostLR and MostTB skip empty groups.
                outFigures.Add(temp);
            }
            return outFigures;
        }

        /// <summary>
        /// [선분들] List<List<IFigure>> ==> List<IFigure>로 변환하기
        /// </summary>
        /// <param name="segGroups"></param>
        /// <returns>선분들</returns>
        public List<IFigure> Segments(List<List<IFigure>> segGroups)
        {
            List<IFigure> outList = new List<IFigure>();
            foreach (List<IFigure> temp in segGroups)
            {
                foreach (IFigure selected in temp)
                {
                    outList.Add(selected);
                }
            }
            return outList;
        }

        /// <summary>
        /// [Rectangle] List<List<IFigure>>의 최대 바운드 영역 반환하기
        /// </summary>
        /// <param name="segGroups"></param>
        /// <returns>최대 바운드 영역</returns>
        public Rectangle2D Bound(List<List<IFigure>> segGroups, bool scaled)
        {
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            foreach (List<IFigure> temp in segGroups)
            {
                foreach (IFigure selected in temp)
                {
                    // Every figure is assumed to be a line segment, because any other type gives
                    // null here and fails on the next access.
                    ILineSegment seg = selected as ILineSegment;
                    if (seg.X1 < minX) minX = seg.X1;
                    if (seg.X2 < minX) minX = seg.X2;
                    if (seg.X1 > maxX) maxX = seg.X1;
                    if (seg.X2 > maxX) maxX = seg.X2;

                    if (seg.Y1 < minY) minY = seg.Y1;
                    if (seg.Y2 < minY) minY = seg.Y2;
                    if (seg.Y1 > maxY) maxY = seg.Y1;
                    if (seg.Y2 > maxY) maxY = seg.Y2;
                }
            }
            // With no segments at all, the min and max sentinels stay in place and the width and
            // height become negative.
            Rectangle2D result = new Rectangle2D(minX, minY, maxX - minX, maxY - minY); // width, height
            if (scaled)
            {
                // The 10% enlargement keeps indicators that land exactly on the cable's ends from
                // falling on the boundary.
                result.Scale(1.1); // 10% 늘려주어서 인디케이터가 다중선의 끝과 같으면 삽입이 되지 않는 문제를 해결
            }
            return result;
        }

        /// <summary>
        /// [생성삽입방향] 인디케이터를 생성할 삽입 방향  판단 True : 인디케이터의 가로방향  , False : 인디케이터의 세로방향
        /// </summary>
        /// <param name="bnd">다중선의 Rectangle영역</param>
        /// <returns>인디케이터를 생성할 삽입 방향 판단 Boolean flag True : 인디케이터의 가로방향  , False : 인디케이터의 세로방향 </returns>
        public bool HorizontalLong(IRectangle2D bnd)
        {
            double Xw = bnd.Width;
            double Yw = bnd.Height;
            // A square bound, where width equals height, counts as vertical.
            if (Xw > Yw) return true;
            return false;
        }

        /// <summary>
        /// [시작영역영역/끝영역영역] 인디케이터의 생성방향을 기준으로 다중선의 영역을 앞/뒤로 분할하는 함수(Pair.item1 : 앞영역, Pair.item2 : 뒤영역)
        /// </summary>
        /// <param name="bnd">다중선 영역</param>
        /// <param name="horizontalLong">Boolean flag True : 인디케이터의 가로방향  , False : 인디케이터의 세로방향 </param>
        /// <returns>시작영역영역/끝영역영역</returns>
        private Pair<Rectangle2D, Rectangle2D> Split(IRectangle2D bnd, bool horizontalLong)
        {
            // Each half rectangle is half the bound in both width and height.
            double putWidth = bnd.Width * 0.5;
            double putHeight = bnd.Height * 0.5;

            // 영역을 분할 생성방향이 가로 : left --> right 세로 : bottom -- > top 으로 생성함
            if (horizontalLong)
            {
                //left,bottom
                Rectangle2D left = new Rectangle2D(bnd.X, bnd.Y, putWidth, putHeight);
                //right,top
                Rectangle2D right = new Rectangle2D(bnd.X + putWidth, bnd.Y, putWidth, putHeight);
                return new Pair<Rectangle2D, Rectangle2D>(left, right);
            }
            else
            {
                //left,bottom
                Rectangle2D bottom = new Rectangle2D(bnd.X, bnd.Y + putHeight, putWidth, putHeight);
                //right,top
                Rectangle2D top = new Rectangle2D(bnd.X, bnd.Y, putWidth, putHeight);
                return new Pair<Rectangle2D, Rectangle2D>(bottom, top);
            }
        }

        /// <summary>
        /// [SplitGroups] 생성방향이 가로이면 MostLR() 실행결과 반환, 생성방향이 세로이면 MostTB() 실행결과 반환
        /// </summary>
        /// <param name="segGroups">List<List<IFigure>></param>
        /// <param name="split">Pair<Rectangle2D, Rectangle2D></param>
        /// <param name="horizontalLong">bool</param>
        /// <returns>SplitGroups</returns>
        private Pair<List<IFigure>, List<IFigure>> SplitMostLRTB(List<List<IFigure>> segGroups, Pair<Rectangle2D, Rectangle2D> split, bool horizontalLong)
        {
            // These rectangles are passed along, but MostLR and MostTB do not read split.
            if (horizontalLong) return MostLR(segGroups, split);
            else return MostTB(segGroups, split);
        }

        /// <summary>
        /// [SplitGroups] 선분의 시작점이 앞영역의 왼쪽에서 가장 먼 선분과 선분의 시작점이 뒷영역의 오른쪽에서 가장 먼 선분을 반환
        /// </summary>
        /// <param name="segGroups"></param>
        /// <param name="split"></param>
        /// <returns>SplitGroups</returns>
        private Pair<List<IFigure>, List<IFigure>> MostLR(List<List<IFigure>> segGroups, Pair<Rectangle2D, Rectangle2D> split)
        {
            // 전체적으로 일정 각도 반시계방향으로 회전되어 생성되면 제대로 생성되지 않는 문제 해결
            List<IFigure> splitGroup1 = new List<IFigure>();
            List<IFigure> splitGroup2 = new List<IFigure>();
                foreach (List<IFigure> temp in segGroups)
                {
                    int count = temp.Count;
                    int lastIndex = count - 1;
                    if (count <= 0)
                        continue;
                    IFigure f = temp[0];
                    IFigure l = temp[lastIndex];
                    for (int i = 0; i < count; i++)
                    {
                        ILineSegment fSeg = f as ILineSegment;
                        ILineSegment lSeg = l as ILineSegment;
                        ILineSegment seg = temp[i] as ILineSegment;
                        // This keeps the segment that lies further toward the low X end, and the
                        // next line keeps the one toward the high X end. Any endpoint comparison
                        // is enough to replace the current choice, so the result depends on the
                        // order of the segments.
                        if (seg.X1 < fSeg.X1 || seg.X1 < fSeg.X2 || seg.X2 < fSeg.X1 || seg.X2 < fSeg.X2) f = temp[i];
                        if (seg.X1 > lSeg.X1 || seg.X1 > lSeg.X2 || seg.X2 > lSeg.X1 || seg.X2 > lSeg.X2) l = temp[i];
                    }
                    // One first and one last segment are collected per wire group, and empty
                    // groups are skipped, so both lists have the same length.
                    splitGroup1.Add(f);
                    splitGroup2.Add(l);
                }
            return new Pair<List<IFigure>, List<IFigure>>(splitGroup1, splitGroup2);
        }

        /// <summary>
        /// [SplitGroups] 선분의 시작점이 앞영역의 아랫쪽에서 가장 먼 선분과 선분의 시작점이 뒷영역의 윗쪽에서 가장 먼 선분을 반환
        /// </summary>
        /// <param name="segGroups"></param>
        /// <param name="split"></param>
        /// <returns>SplitGroups</returns>
        private Pair<List<IFigure>, List<IFigure>> MostTB(List<List<IFigure>> segGroups, Pair<Rectangle2D, Rectangle2D> split)
        {
            // 전체적으로 일정 각도 반시계방향으로 회전되어 생성되면 제대로 생성되지 않는 문제 해결
            List<IFigure> splitGroup1 = new List<IFigure>();
            List<IFigure> splitGroup2 = new List<IFigure>();
                foreach (List<IFigure> temp in segGroups)
                {
                    int count = temp.Count;
                    int lastIndex = count - 1;
                    if (count <= 0)
                        continue;
                    IFigure f = temp[0];
                    IFigure l = temp[lastIndex];
                    for (int i = 0; i < count; i++)
                    {
                        ILineSegment fSeg = f as ILineSegment;
                        ILineSegment lSeg = l as ILineSegment;
                        ILineSegment seg = temp[i] as ILineSegment;
                        // On the vertical axis the low Y side becomes the second end and the high
                        // Y side the first.
                        if (seg.Y1 < lSeg.Y1 || seg.Y1 < lSeg.Y2 || seg.Y2 < lSeg.Y1 || seg.Y2 < lSeg.Y2) l = temp[i];
                        if (seg.Y1 > fSeg.Y1 || seg.Y1 > fSeg.Y2 || seg.Y2 > fSeg.Y1 || seg.Y2 > fSeg.Y2) f = temp[i];
                    }
                    splitGroup1.Add(f);
                    splitGroup2.Add(l);
                }
            return new Pair<List<IFigure>, List<IFigure>>(splitGroup1, splitGroup2);
        }

        /// <summary>
        /// [RaysPair] 생성방향이 가로이면 VertDirRaysPair() 실행결과 반환, 생성방향이 세로이면 HoriDirRaysPair() 실행결과 반환
        /// </summary>
        /// <param name="splitGroups">Pair<List<IFigure>, List<IFigure>></param>
        /// <param name="horizontalLong">bool</param>
        /// <returns>RaysPair</returns>
        private Pair<List<Ray2D>, List<Ray2D>> RaysPair(Pair<List<IFigure>, List<IFigure>> splitGroups, bool horizontalLong)
        {
            if (horizontalLong) return VertDirRaysPair(splitGroups);
            else return HoriDirRaysPair(splitGroups);
        }

        /// <summary>
        /// [RaysPair] 수직 방향의 Ray2D객체 Pair
        /// </summary>
        /// <param name="splitGroups">Pair<List<IFigure>, List<IFigure>></param>
        /// <returns>RaysPair</returns>
        private Pair<List<Ray2D>, List<Ray2D>> VertDirRaysPair(Pair<List<IFigure>, List<IFigure>> splitGroups)
        {
            List<IFigure> group1 = splitGroups.FirstItem;
            List<IFigure> group2 = splitGroups.SecondItem;
            List<Ray2D> rays1 = new List<Ray2D>();
            List<Ray2D> rays2 = new List<Ray2D>();
            List<PointD> pd1 = new List<PointD>();
            List<PointD> pd2 = new List<PointD>();
                foreach (IFigure temp in group1)
                {
                    IFigure selected = temp;
                    ILineSegment seg = selected as ILineSegment;
                    // For each first-end segment the endpoint with the smaller X is kept, and the
                    // largest of those X values across wires is then used.
                    if (seg.X1 < seg.X2) pd1.Add(new PointD(seg.X1, seg.Y1));
                    else pd1.Add(new PointD(seg.X2, seg.Y2));
                }
                foreach (IFigure temp in group2)
                {
                    IFigure selected = temp;
                    ILineSegment seg = selected as ILineSegment;
                    if (seg.X1 > seg.X2) pd2.Add(new PointD(seg.X1, seg.Y1));
                    else pd2.Add(new PointD(seg.X2, seg.Y2));
                }

                double gS = _design.Sheet.GridStepX;
                double space = gS * 0.25;

                PointD P1 = new PointD(0, 0);
                PointD P2 = new PointD(0, 0);

                if (pd1.Count > 0)
                {
                    P1 = pd1[0];
                    for (int i = 1; i < pd1.Count; i++)
                    {
                        PointD pd = pd1[i];
                        if (pd.X > P1.X) P1 = pd;
                    }
                    // grid step 만큼 멀리 떨어뜨려서 레이를 생성
                    P1.X = P1.X + gS;
                    rays1.Add(new Ray2D(new PointD(P1.X, P1.Y + space), new PointD(P1.X, P1.Y - gS)));
                    rays1.Add(new Ray2D(new PointD(P1.X, P1.Y - space), new PointD(P1.X, P1.Y + gS)));
                }
                if (pd2.Count > 0)
                {
                    P2 = pd2[0];
                    // This loop is bounded by pd1.Count but indexes pd2. The two lists are the
                    // same length because MostLR adds to both groups together.
                    for (int i = 1; i < pd1.Count; i++)
                    {
                        PointD pd = pd2[i];
                        if (pd.X < P2.X) P2 = pd;
                    }
                    // grid step 만큼 멀리 떨어뜨려서 레이를 생성
                    P2.X = P2.X - gS;
                    rays2.Add(new Ray2D(new PointD(P2.X, P2.Y + space), new PointD(P2.X, P2.Y - gS)));
                    rays2.Add(new Ray2D(new PointD(P2.X, P2.Y - space), new PointD(P2.X, P2.Y + gS)));
                }

            return new Pair<List<Ray2D>, List<Ray2D>>(rays1, rays2);
        }

        /// <summary>
        /// [RaysPair] 수평 방향의 Ray2D객체 Pair
        /// </summary>
        /// <param name="splitGroups">Pair<List<IFigure>, List<IFigure>></param>
        /// <returns>RaysPair</returns>
        private Pair<List<Ray2D>, List<Ray2D>> HoriDirRaysPair(Pair<List<IFigure>, List<IFigure>> splitGroups)
        {
            List<IFigure> group1 = splitGroups.FirstItem;
            List<IFigure> group2 = splitGroups.SecondItem;
            List<Ray2D> rays1 = new List<Ray2D>();
            List<Ray2D> rays2 = new List<Ray2D>();
            List<PointD> pd1 = new List<PointD>();
            List<PointD> pd2 = new List<PointD>();
                foreach (IFigure temp in group1)
                {
                    IFigure selected = temp;
                    ILineSegment seg = selected as ILineSegment;
                    if (seg.Y1 > seg.Y2) pd1.Add(new PointD(seg.X1, seg.Y1));
                    else pd1.Add(new PointD(seg.X2, seg.Y2));
                }
                foreach (IFigure temp in group2)
                {
                    IFigure selected = temp;
                    ILineSegment seg = selected as ILineSegment;
                    if (seg.Y1 < seg.Y2) pd2.Add(new PointD(seg.X1, seg.Y1));
                    else pd2.Add(new PointD(seg.X2, seg.Y2));
                }

                // The vertical case uses GridStepY for its offsets, while the anchor snapping in
                // IndicatorAnchors uses GridStepX.
                double gS = _design.Sheet.GridStepY;
                double space = gS * 0.25;

                PointD P1 = new PointD(0, 0);
                PointD P2 = new PointD(0, 0);

                if (pd1.Count > 0)
                {
                    P1 = pd1[0];
                    for (int i = 1; i < pd1.Count; i++)
                    {
                        PointD pd = pd1[i];
                        if (pd.Y < P1.Y) P1 = pd;
                    }
                    // grid step 만큼 멀리 떨어뜨려서 레이를 생성
                    P1.Y = P1.Y - gS;
                    rays1.Add(new Ray2D(new PointD(P1.X - space, P1.Y), new PointD(P1.X + gS, P1.Y)));
                    rays1.Add(new Ray2D(new PointD(P1.X + space, P1.Y), new PointD(P1.X - gS, P1.Y)));
                }
                if (pd2.Count > 0)
                {
                    P2 = pd2[0];
                    for (int i = 1; i < pd2.Count; i++)
                    {
                        PointD pd = pd2[i];
                        if (pd.Y > P2.Y) P2 = pd;
                    }
                    // grid step 만큼 멀리 떨어뜨려서 레이를 생성
                    P2.Y = P2.Y + gS;
                    rays2.Add(new Ray2D(new PointD(P2.X - space, P2.Y), new PointD(P2.X + gS, P2.Y)));
                    rays2.Add(new Ray2D(new PointD(P2.X + space, P2.Y), new PointD(P2.X - gS, P2.Y)));
                }

            return new Pair<List<Ray2D>, List<Ray2D>>(rays1, rays2);
        }

        /// <summary>
        /// [Indicator Anchors] 분리심볼의 시작점과 끝점 Pair 반환
        /// </summary>
        /// <param name="segments"></param>
        /// <param name="rayGroups"></param>
        /// <param name="horizontalLong"></param>
        /// <returns>Indicator Anchors</returns>
        private Pair<List<PointD>, List<PointD>> IndicatorAnchorsPair(List<IFigure> segments, Pair<List<Ray2D>, List<Ray2D>> rayGroups, bool horizontalLong)
        {
            List<PointD> group1 = IndicatorAnchors(segments, rayGroups.FirstItem, horizontalLong);
            List<PointD> group2 = IndicatorAnchors(segments, rayGroups.SecondItem, horizontalLong);
            return new Pair<List<PointD>, List<PointD>>(group1, group2);
        }

        /// <summary>
        /// [Indicator Anchors] 분리심볼의 시작점과 끝점 Pair 반환
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="rays"></param>
        /// <param name="horizontalLong"></param>
        /// <returns>Indicator Anchors</returns>
        private List<PointD> IndicatorAnchors(List<IFigure> fs, List<Ray2D> rays, bool horizontalLong)
        {
            Dictionary<string, PointD> pointsList = new Dictionary<string, PointD>();
            double gridStep = _design.Sheet.GridStepX;
            foreach (IFigure fig in fs)
            {
                ILineSegment seg = fig as ILineSegment;
                foreach (Ray2D ray in rays)
                {
                    // Only the first ray that hits a segment is kept per segment; the dictionary
                    // key is the segment's UniqueName, so a second hit is skipped and Add never
                    // throws on a duplicate key.
                    if (pointsList.ContainsKey(fig.UniqueName)) break; // for first ray only

                    // A ray that misses the segment yields an empty point, which is skipped;
                    // 0.0001 is the tolerance passed to the intersection test.
                    PointD pt = IntersectionAlgorithm.RayLineSegment(ray.Origin, ray.Direction, seg.X1, seg.Y1, seg.X2, seg.Y2, 0.0001);

                    if (!pt.IsEmpty)
                    {
                        // Shield anchors are snapped to the grid, while twisted and coaxial
                        // anchors keep the exact intersection point.
                        if (_mt == EntityType.ENCLOSURE_BOX)
                        {
                            double x = GeometryUtil.SnapToGrid(pt.X, gridStep);
                            double y = GeometryUtil.SnapToGrid(pt.Y, gridStep);
                            pointsList.Add(fig.UniqueName, new PointD(x, y));
                        }
                        else
                        {
                            pointsList.Add(fig.UniqueName, pt);
                        }
                    }
                }
            }

            List<PointD> tempPoints = new List<PointD>(pointsList.Values);
            // The horizontal case sorts by descending Y and the vertical case by ascending X, so
            // anchors[0] is the top point or the leftmost point respectively.
            if (horizontalLong) tempPoints.Sort(CompareY);
            // 꼬임선, 차폐선, 동축선 모두 세로선은 이름 순, 가로선은 시작점에서 멀어지는 순으로 인디케이터가 생성되도록 함.
            else tempPoints.Sort(CompareX);

            // With more than two hits only the two extreme points after sorting are kept, so the
            // symbol spans from the first wire to the last. With one or two hits the list is
            // returned as is, and with none it is empty.
            if (tempPoints.Count > 2)
            {
                return new List<PointD> { tempPoints[0], tempPoints[tempPoints.Count - 1] };
            }

            return tempPoints;
        }

        #region 2 Points Compare Functions
        /// <summary>
        /// This comparer never returns 0, even for equal points, so the order between two points at
        /// the same X is not fixed.
        /// </summary>
        public int CompareX(PointD p1, PointD p2)
        {
            if (p1.X < p2.X) return -1;
            else return 1;
        }

        /// <summary>
        /// This comparer sorts by descending Y and never returns 0.
        /// </summary>
        public int CompareY(PointD p1, PointD p2)
        {
            if (p1.Y > p2.Y) return -1;
            else return 1;
        }
        #endregion

        /// <summary>
        /// This overload compares lists by their first point only, so both lists must be non-empty.
        /// </summary>
        public int CompareX(List<PointD> pl1, List<PointD> pl2)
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
        ///  IndicatorSymbol() ATT_CABLE,SHEILD,TWIST...
        /// </summary>
        /// <param name="anchors"></param>
        /// <param name="horizontalLongSegmentsAlined"></param>
        /// <returns></returns>
        public IFigure IndicatorSymbol(List<PointD> anchors, bool horizontalLongSegmentsAlined)
        {
            // Any other cable type produces no symbol, which leads to a retry and then to Create
            // failing.
            switch (_mt)
            {
                case EntityType.ENCLOSURE_BOX:
                    return ShieldIndicator(anchors, horizontalLongSegmentsAlined);
                case EntityType.TWISTED:
                    return TwistIndicator(anchors, horizontalLongSegmentsAlined);
                case EntityType.COAXIALCABLE:
                    return CoaxIndicator(anchors,horizontalLongSegmentsAlined);
                default:
                    return null;
            }
        }

        /// <summary>
        /// [차폐선] 반원의 차폐선 Indicator 반환
        /// </summary>
        /// <param name="anchors"></param>
        /// <param name="horizontalLong"></param>
        /// <returns></returns>
        private IFigure ShieldIndicator(List<PointD> anchors, bool horizontalLong)
        {
            if (horizontalLong) return VertAlignShieldIndicator(anchors);
            else return HoriAlignShieldIndicator(anchors);
        }

        private IFigure VertAlignShieldIndicator(List<PointD> anchors)
        {
            // An empty anchor list means the rays hit nothing, and null here triggers the
            // orientation retry in Indicators.
            if (anchors.Count == 0) return null;
            PointD p1 = anchors[0];
            PointD p2 = anchors[anchors.Count - 1];
            List<IFigure> temp = new List<IFigure>();
            double r = _arcRadius;
            // The shield offsets use half a grid step, so with a grid step of 8 the arcs sit 4
            // units past each anchor and the lead lines are 4 units long.
            double gridStep = _design.Sheet.GridStepX * 0.5;
            PointD p3 = new PointD(p1.X, p1.Y + gridStep); // 반원 왼쪽
            PointD p4 = new PointD(p2.X, p2.Y - gridStep); // 반원 오른쪽
            temp.Add(new SegmentFigure(p3.X, p3.Y + r, p3.X, p3.Y + gridStep)); //반원 위쪽 선분
            // The two semicircles face opposite ways and are joined by two straight sides at a
            // distance r from the centers, drawing one closed shield loop across the wires.
            temp.Add(new ArcFigure(p3.X, p3.Y, r, 0, 180));//1사분면에서부터 시작하여 180도
            temp.Add(new ArcFigure(p4.X, p4.Y, r, 180, 360));// 3사분면에서부터 시작하여 180도
            temp.Add(new SegmentFigure(p3.X - r, p3.Y, p4.X - r, p4.Y));  //반원 왼쪽선분
            temp.Add(new SegmentFigure(p1.X + r, p3.Y, p4.X + r, p4.Y));  //반원 오른쪽선분
            temp.Add(new SegmentFigure(p4.X, p4.Y - r, p4.X, p4.Y - gridStep)); //반원 아래쪽 선분

            return GeometryHelper.SetStyleToCompound(_design, temp, (int)_mt);
        }

        private IFigure HoriAlignShieldIndicator(List<PointD> anchors)
        {
            if (anchors.Count == 0) return null;
            PointD p1 = anchors[0];
            PointD p2 = anchors[anchors.Count - 1];
            List<IFigure> temp = new List<IFigure>();
            double r = _arcRadius;
            double gridStep = _design.Sheet.GridStepX * 0.5;
            PointD p3 = new PointD(p1.X - gridStep, p1.Y); // 반원 왼쪽
            PointD p4 = new PointD(p2.X + gridStep, p2.Y); // 반원 오른쪽
            temp.Add(new SegmentFigure(p3.X - r, p3.Y, p3.X - gridStep, p3.Y)); //반원 왼쪽 선분
            temp.Add(new ArcFigure(p3.X, p3.Y, r, 90, 270));//2사분면에서부터 시작하여 180도
            temp.Add(new ArcFigure(p4.X, p4.Y, r, 270, 90));// 4사분면에서부터 시작하여 180도
            temp.Add(new SegmentFigure(p3.X, p3.Y + r, p4.X, p4.Y + r));  //반원 위쪽선분
            temp.Add(new SegmentFigure(p3.X, p3.Y - r, p4.X, p4.Y - r));  //반원 아래쪽선분
            temp.Add(new SegmentFigure(p4.X + r, p4.Y, p4.X + gridStep, p4.Y)); //반원 오른쪽 선분
            return GeometryHelper.SetStyleToCompound(_design, temp, (int)_mt);
        }

        /// <summary>
        /// [꼬임선] 전체가 수평/수직 방향에 따른 꼬임선의 Indicator 생성
        /// </summary>
        /// <param name="anchors"></param>
        /// <param name="horizontalLongSegmentsAlined"></param>
        /// <returns></returns>
        private IFigure TwistIndicator(List<PointD> anchors, bool horizontalLongSegmentsAlined)
        {
            if (horizontalLongSegmentsAlined) return VertAlignTwistIndicator(anchors);
            else return HoriAlignTwistIndicator(anchors);
        }

        private IFigure VertAlignTwistIndicator(List<PointD> anchors)
        {
            // 꼬임선은 위(P2) 아래(P1)에 원호로 만들어지기때문에 인디케이터 선의길이는 계산할 필요없음.
            if (anchors.Count == 0) return null;

            PointD p1 = anchors[0];
            PointD p2 = anchors[anchors.Count - 1];

            List<IFigure> temp = new List<IFigure>();
            double r = _arcRadius;
            temp.Add(new ArcFigure(p1.X, p1.Y, r, 0, 180));//2사분면에서부터 시작하여 180도
            temp.Add(new ArcFigure(p2.X, p2.Y, r, 180, 360));// 4사분면에서부터 시작하여 180도
            // With a single anchor, p1 equals p2, so only the two facing arcs are drawn with no
            // crossing lines.
            if (anchors.Count >= 2)
            {
                // The two lines run from opposite sides of each arc, so they cross between the
                // ends and form the twist mark.
                temp.Add(new SegmentFigure(p1.X - r, p1.Y, p2.X + r, p2.Y)); //Left line
                temp.Add(new SegmentFigure(p1.X + r, p1.Y, p2.X - r, p2.Y)); //Right line
            }
            
            return GeometryHelper.SetStyleToCompound(_design, temp, (int)_mt);
        }

        private IFigure HoriAlignTwistIndicator(List<PointD> anchors)
        {
            // 꼬임선은 왼쪽(P1) 오른쪽(P2)에 원호로 만들어지기때문에 인디케이터 선의길이는 계산할 필요없음.
            if (anchors.Count == 0) return null;
            PointD p1 = anchors[0];
            PointD p2 = anchors[anchors.Count - 1];

            List<IFigure> temp = new List<IFigure>();
            double r = _arcRadius;
            temp.Add(new ArcFigure(p1.X, p1.Y, r, 90, 270));//2사분면에서부터 시작하여 180도
            temp.Add(new ArcFigure(p2.X, p2.Y, r, 270, 90));// 4사분면에서부터 시작하여 180도

            if (anchors.Count >= 2)
            {
                // In this horizontal layout the lines join the top of one arc to the bottom of the
                // other, so they cross and form the twist mark.
                temp.Add(new SegmentFigure(p1.X, p1.Y + r, p2.X, p2.Y - r)); //Bottom line
                temp.Add(new SegmentFigure(p1.X, p1.Y - r, p2.X, p2.Y + r)); //Top line
            }

            return GeometryHelper.SetStyleToCompound(_design, temp, (int)_mt);
        }

        /// <summary>
        /// [동축선] 전체가 수평/수직 방향에 따른 동축선의 Indicator 생성
        /// </summary>
        /// <param name="anchors"></param>
        /// <param name="horizontalLong"></param>
        /// <returns></returns>
        private IFigure CoaxIndicator(List<PointD> anchors,bool horizontalLong)
        {
            if (horizontalLong) return VertAlignCoaxIndicator(anchors);
            else return HoriAlignCoaxIndicator(anchors);
        }

        private IFigure VertAlignCoaxIndicator(List<PointD> anchors)
        {
            if (anchors.Count == 0) return null;
            PointD p1 = anchors[0];
            PointD p2 = anchors[anchors.Count - 1];
            List<IFigure> temp = new List<IFigure>();
            double r = _arcRadius;
            // The coax mark is a slanted line from p3 to p4, offset by r, with a short tick of
            // length r at each end.
            PointD p3 = new PointD(p1.X + r, p1.Y + r);
            PointD p4 = new PointD(p2.X, p2.Y - r);
            temp.Add(new SegmentFigure(p3.X, p3.Y, p3.X + r, p3.Y)); //down check turn right
            temp.Add(new SegmentFigure(p4.X, p4.Y, p4.X - r, p4.Y)); //up check turn right
            temp.Add(new SegmentFigure(p3, p4));
            // The angle is computed only for the debug output and does not change the figure.
            double angle = GeometryUtil.GetAngle(p3.X, p3.Y, p4.X, p4.Y);

            _design.App.AppendDbgTxt("Coax middle segment angle : " + angle);

            return GeometryHelper.SetStyleToCompound(_design, temp, (int)_mt);
        }

         private IFigure HoriAlignCoaxIndicator(List<PointD> anchors)
        {
            if (anchors.Count == 0) return null;
            PointD p1 = anchors[0];
            PointD p2 = anchors[anchors.Count - 1];
            List<IFigure> temp = new List<IFigure>();
            double r = _arcRadius;
            PointD p3 = new PointD(p1.X - r, p1.Y + r);
            // Only p3 is shifted in Y, so the middle line is slanted by r.
            PointD p4 = new PointD(p2.X + r, p2.Y);
            temp.Add(new SegmentFigure(p3.X, p3.Y, p3.X, p3.Y+r)); //down check turn right
            temp.Add(new SegmentFigure(p4.X, p4.Y, p4.X, p4.Y - r)); //up check turn right
            temp.Add(new SegmentFigure(p3, p4));
            double angle = GeometryUtil.GetAngle(p3.X, p3.Y, p4.X, p4.Y);

            _design.App.AppendDbgTxt("Coax middle segment angle : " + angle);

            return GeometryHelper.SetStyleToCompound(_design, temp, (int)_mt);
        }
        #endregion
    }
}
