using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using DrawingDashStyle = System.Drawing.Drawing2D.DashStyle;
using DrawingColor = System.Drawing.Color;
using DrawingFonts = System.Drawing.Font;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
// using CircuitDesignPackage.Properties; (no file declares this namespace)
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Setting;
// using CircuitDesignPackage.Setting.Properties; (no file declares this namespace)

using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create.Text;
// using CircuitDesignPresentor.Misc; (no file declares this namespace)
// using CircuitDesignPresentor.Properties.Text; (no file declares this namespace)
using CircuitDesignPresentor.CreationTool;
using NetDataPkg;
using CommPackage;
using AccessConfigService;
using CircuitDesignPresentor.Network;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// 일반적인 와이어 생성에 사용됨.
    /// </summary>
    public class WireCreator : IOperation
    {
        public static int PinCounter { get; set; }
        protected ICircuitDesign _design;
        protected CacheProjectManager _cpm;
        protected List<PointD> _points;
        protected SegmentPointLinkerInfo _spli;
        protected EntityOperationInfo _eoi;
        protected EntityPack _entity;
        protected double _tor;
        protected const string WIRE_NAME_ERROR = "Wire_Name_DB_Error";
        private const int WIRE_TYPE = 5003;

        public WireCreator(ICircuitDesign design, List<PointD> points, SegmentPointLinkerInfo spli, EntityPack entity)
            : this(design)
        {
            _cpm = CacheProjectManager.FromMemory(design.Project);
            _points = points;
            _spli = spli;
            _entity = entity;
        }

        public WireCreator(ICircuitDesign design, List<PointD> points, SegmentPointLinkerInfo spli)
            : this(design)
        {
            _cpm = CacheProjectManager.FromMemory(design.Project);
            _points = points;
            _spli = spli;
        }

        public WireCreator(ICircuitDesign design, CacheProjectManager cpm, List<PointD> points)
            : this(design)
        {
            _cpm = cpm;
            _points = points;
        }

        public WireCreator(ICircuitDesign design)
        {
            _design = design;
            _points = new List<PointD>();
            _spli = new SegmentPointLinkerInfo();
            _eoi = new EntityOperationInfo();
            // Tolerance is one tenth of a horizontal grid step and is used when matching a point
            // to a segment end.
            _tor = design.Sheet.GridStepX * 0.1;
        }

        #region Public Method

        public EntityOperationInfo Operate()
        {
            //1. 기존 와이어 끝점과 합쳐질 수 있는지 체크한다.
            //2. 와이어 세그먼트들을 만든다.
            //3. 와이어 세그멘트 사이와 첫와이어와 마지막 와이어를 서로 연결한다.
            //4. 와이어와 세그먼트 모델(와이어형태 모델, 스키메틱 형태 모델을 만들고 이를 Link(SegmentPointLinkerInfo에 기록)

            var mergeSegInfo = ReDefinedPointsToWire();
            var segSchms = new List<SchmConn>();
            var segments = new List<IFigure>();
            AddSegments(segSchms, segments);
            SetSegmentLink(segSchms, segments);

            if(mergeSegInfo == null)
                Create(_eoi, segSchms, segments);
            else
                Merge(_eoi, segSchms, segments, mergeSegInfo);

            return _eoi;
        }

        private void Create(EntityOperationInfo eoi, List<SchmConn> segSchms, List<IFigure> segments)
        {
            WireCreationInfo wci = Wci(segSchms, null, null, _entity);

            // A pending library id turns this wire into the library entity, and the helper's state
            // is cleared so the id is used only once.
            if (DrawHelper.Instance.CheckLibraryId())
            {
                wci.Wire.LibraryId = DrawHelper.Instance.GetLibraryId();
                _entity = wci.Wire;
                DrawHelper.Instance.Clear();
            }

            WireTextCreator tc = new WireTextCreator(_design, wci.WireSchm, segments);

            // Set when a library wire is placed. The name text then also carries the library row's
            // type, category and pin columns.
            if (_entity != null)//라이브러리 불러오기에서 이곳을 탐(기존 와이어에 라이브러리 붙여넣기)
            {
                string wireNameOrderPattern = _design.App.Project.Setting.WireNameCompositionOrderPattern;
                string nameCheckString = NameCreationUtil.GetWireNameConsiderVisibleAttr(_entity, wireNameOrderPattern);
                
                var libDrDtPair = MemCachedPartLib.LstDtDr(_entity.LibraryId);

                string type = libDrDtPair.SecondItem.ItemArray[5].ToString();
                string category = libDrDtPair.SecondItem.ItemArray[6].ToString();
                string pins = libDrDtPair.SecondItem.ItemArray[4].ToString();
                eoi.EtcActions.AddRange(tc.CreateActions(nameCheckString + " " + type + " " + category + " " + pins, "Name", null));
                List<Pair<IFigure, string>> segListMajor = new List<Pair<IFigure, string>>();
                segListMajor.AddRange(Convert(segments, CircuitLayerCategory.Wire));
                // The figures are kept on the helper for the later library step.
                DrawHelper.Instance.segList = segListMajor;
            }
            else//일반적인 단일 와이어 생성
            {
                string nameCheckString = wci.Wire.Name;
                eoi.EtcActions.AddRange(tc.CreateActions(nameCheckString, "Name", null));
            }

            // The Linker joins the wire ends to pins or splices, and its splice results are merged
            // into the same operation.
            Linker linker = new Linker(_design, _cpm, _spli, wci);
            
            eoi.EtcActions.AddRange(linker.Do());
            
            eoi.Merge(linker.SpliceCreationInfo);
            eoi.CreateModels.Add(wci.Wire);
            eoi.CreateCvties.Add(wci.WireCvty);
            eoi.CreateSchemCvties.Add(wci.WireSchm);
            eoi.CreateFigures.AddRange(Convert(segments, CircuitLayerCategory.Wire));
            eoi.CreateSchemCvties.AddRange(segSchms);
            eoi.CreateUsages.Add(new Usage(wci.Wire.Id, wci.WireCvty.Id, new SchemUsageItem(wci.WireSchm.Id)));
        }

        //기타 선이 있을 때 시작 점을 클릭할 경우
        private void Merge(EntityOperationInfo eoi, List<SchmConn> segSchms, List<IFigure> segments, Pair<IFigure, PointD> mergeSegInfo)
        {
            //병합된 와이어 세그먼트 끝점에서 그리기 시작함. 
            //병합 케이스는 네가지가 있고 케이스 마다 모델링 방법이 제각각 이다. (엔드 포인트, 스타트 포인트)

            #region 기존 와이어가 공유(Share) 와이어 일때.

            foreach (var seg in segments)
            {
                GraphicsUtil.CopyStyles(mergeSegInfo.FirstItem, seg);
            }

            var originSeg = FindQueries.Schm(_design, mergeSegInfo.FirstItem.UniqueName);
            var originWireSchm = FindQueries.Schm(_design, originSeg.ParentId);
            var originWireCvty = FindQueries.Cvty(_design, originWireSchm);
            var originWireEnt = FindQueries.EntityByCvty<EntityPack>(_design, originWireCvty);

            //왜냐하면 바운드 체크 확인 이후에 바운드 박스나 레퍼런스 선을 그리면서 최상단에 있는 그래픽 객체를 와이어 그리기 시작점으로 잡음.
            //그래서 잘못 흔적의 양끝단을 잡으면(서로 끊어져 있어도) 이전의 와이어의 그래픽 객체로 인식함.
            if(originWireCvty.Shared)
            {
                Create(eoi, segSchms, segments); 
                return;
            }


            // The existing wire and its segment are copied, and the pairs below record them as
            // updates from old to new rather than as new objects.
            var newSeg = new SchmConn(originSeg);
            var newWireSchm = new SchmConn(originWireSchm);
            var newWireCvty = new EntityConn(originWireCvty);
            var wci = new WireCreationInfo(originWireEnt, newWireCvty, newWireSchm, segSchms);
            wci.Merge = true;
            var pointType = PT(mergeSegInfo.FirstItem, mergeSegInfo.SecondItem);
            // A touch point that matches neither end within _tor leaves eoi untouched, so no wire
            // or segment is added for this path.
            if(pointType == PointType.None) return;
            else if(pointType == PointType.StartPoint)
            {
                // The existing segment's start meets the last new segment's end. Glue slot 0 is
                // the start side and slot 1 the end side, as SetSegmentLink sets them.
                newSeg.AddGlueElement(new GlueElement(segSchms.Last(), PointType.EndPoint), 0);
                segSchms.Last().AddGlueElement(new GlueElement(newSeg, PointType.StartPoint), 1);
            }
            else
            {
                // The existing segment's end meets the first new segment's start.
                newSeg.AddGlueElement(new GlueElement(segSchms.First(), PointType.StartPoint), 1);
                segSchms.First().AddGlueElement(new GlueElement(newSeg, PointType.EndPoint), 0);
            }

            // The new segments join the existing wire's schematic, so they are re-parented to its
            // copy.
            foreach (var seg in segSchms)
            {
                seg.ParentId = newWireSchm.Id;
                newWireSchm.AddChildId(seg);
            }
            var linker = new Linker(_design, _cpm, _spli, wci);
            eoi.EtcActions.AddRange(linker.Do());
            eoi.Merge(linker.SpliceCreationInfo);
            eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(originWireCvty, newWireCvty));
            eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(originWireSchm, newWireSchm));
            eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(originSeg, newSeg));
            eoi.CreateFigures.AddRange(Convert(segments, CircuitLayerCategory.Wire));
            eoi.CreateSchemCvties.AddRange(segSchms);
            #endregion
        }
        #endregion

        #region 마우스를 따라 이동하는 세그멘트를 구성 할 때 필요한 함수들

        //병합이 가능한 세그멘트 인지 체크 하고 병합될 세그먼트를 정함.
        private Pair<IFigure, PointD> ReDefinedPointsToWire()
        {
            //points[1]이 병합된 와이어의 어떤 포인트 인지 확인한다.

            //기존 프로그램에서 와이어에서의 RefPoints에서 방향 지정에 대한 예외처리를 안함
            //[0] 어디에도 연결된 세그멘트가 없음.
            //[1] StartPoint에 기존 세그멘트가 연결 되어있는 경우
            //[2] endPoint에 기존 세그멘트가 연결 되어있는 경우

            if(_spli.CanMerge == false) return null;
            else if (_spli.MergeToSegmentEndPointOne != null)
            {
                // End one of the drawn path touches an existing segment. The merge code expects
                // the new path's last point to meet that segment's start, or its first point to
                // meet its end.
                var mergeToSeg = _spli.MergeToSegmentEndPointOne;
                if(PT(mergeToSeg.FirstItem, mergeToSeg.SecondItem) == PointType.StartPoint)
                {
                    // Reversing makes the drawn path start at the existing segment's start point,
                    // so the pin-one link data must move to the pin-two slot to stay on the same
                    // physical end.
                    _points.Reverse();
                    MigrateEndToStartLinkInfo();
                }

                return mergeToSeg;
            }
            else if (_spli.MergeToSegmentEndPointTwo != null)
            {
                // Same check for end two. The path is flipped only when it would touch the
                // existing segment at the same kind of point it touches with.
                var mergeToSeg = _spli.MergeToSegmentEndPointTwo;
                if (PT(mergeToSeg.FirstItem, mergeToSeg.SecondItem) == PointType.EndPoint)
                {
                    // Reversing makes the drawn path end at the existing segment's end point, so
                    // the pin-two link data must move to the pin-one slot to stay on the same
                    // physical end.
                    _points.Reverse();
                    MigrateStartToEndLinkInfo();
                }
                return mergeToSeg;
            }
            else return null;

        }

        //마우스를 따라 와이어 세그멘트를 연결하기 위해 마우스가 이동 할때마다 호출.
        public void AddSegments
            (List<SchmConn> schemSegCvties, List<IFigure> segments)
        {
            int insertPointCount = _points.Count;

            // N points give N-1 segments. With fewer than two points no segment is made.
            for (int i = 0; i < insertPointCount - 1; i++)
            {
                //스키메틱 와이어 세그멘트 객체생성
                var schemSegCvty = new SchmConn() { Type = WIRE_TYPE };
                schemSegCvties.Add(schemSegCvty);

                //와이어 세그멘트 객체 생성.
                PointD sp = _points[i];
                PointD ep = _points[i + 1];
                // The figure's UniqueName is the schematic segment's Id, which is how glue
                // elements and later lookups find the figure.
                IFigure seg = Segment(sp, ep, schemSegCvty.Id);
                segments.Add(seg);
            }

            SetStyle(segments);
        }

        public IFigure Segment(PointD sp, PointD ep, string uniqueName = "")
        {
            var seg = new SegmentFigure(new PointD(sp), new PointD(ep)) { Category = WIRE_TYPE };
            if (!string.IsNullOrEmpty(uniqueName)) seg.UniqueName = uniqueName;
            return seg;
        }

        //세그먼트 객체에 스타일 설정.
        public void SetStyle(IEnumerable<IFigure> segments)
        {
            ProjectSetting setting = _design.Project.Setting;
            SystemVariables sv = FindSettings.SystemVariableConvertor(WIRE_TYPE);
            DrawingColor lc = FindSettings.LineColor(setting, sv.ToString());
            PenDecoration ps = FindSettings.LineStyle(setting, sv.ToString());
            DrawingDashStyle dashStyle = SettingUtility.GetDashStyle((short)ps.LinePattern);

            foreach (var seg in segments)
            {
                seg.Category = WIRE_TYPE;
                seg.StrokeColor = lc;
                seg.StrokeThickness = ps.LineThickness;
                seg.StrokeDashStyle = dashStyle;
            }
        }

        /// <summary>
        /// Nothing is copied when either figure is null.
        /// </summary>
        public void CopyStyle(IFigure originSeg, IFigure copySeg)
        {
            if (originSeg == null || copySeg == null) return;
            copySeg.Category = originSeg.Category;
            copySeg.StrokeColor = originSeg.StrokeColor;
            copySeg.StrokeThickness = originSeg.StrokeThickness;
            copySeg.StrokeDashStyle = originSeg.StrokeDashStyle;
        }


        //세그먼트의 양 끝점이 와이어 세그먼트인지 스크리닝 하는 함수

        //케이스 1: 기존 와이어(이미 만들어진 와이어는 끝점에 아무런 와이어 세그먼트가 포함되어 있지 않음.)
        //          기존 폴리라인에서는 라인의 시작과 끝 포인트를 구별할 수 없기 때문에 모든 흔적과 마찬 가지로 LineDirection Property를 둬야 될 것 같다... 
        //          만약 Start >> End 방향의 와이어라면 시작 점의 GlueElement는 Null 일것이고 끝점의 GlueElement는
        //          자신 다음의 와이어세그먼트의 SchemSegConn.Id와 point 타입을 적어두어야 한다.

        //케이스2: 새로 생성 될 와이어 LineDirection 프로퍼티도 둬야 될 것 같다. 만약 Start >> End 방향의 와이어라면
        //          시작 점의 Glue Element는 새로 생성 될 와이어세그먼트의 SchemConn, pointType을 입력하고 끝점은 null
        public int SetSegmentLink(List<SchmConn> schemSegCvties, List<IFigure> segments)
        {
            var segCount = schemSegCvties.Count;
            var lastSegIndex = segCount - 1;
            for (int i = 0; i < segCount; i++)
            {
                // Every segment gets two glue points, index 0 for the start and 1 for the end,
                // before any glue is added.
                schemSegCvties[i].GluePoints.Add(new GluePoint());
                schemSegCvties[i].GluePoints.Add(new GluePoint());
            }

            for (int i = 0; i < segCount; i++)
            {
                var prevIIdx = i - 1;
                var nextIIdx = i + 1;

                //[+]와이어 세그먼트의 시작점이 첫 와이어 일때 
                if(i == 0 && nextIIdx < segCount)
                {
                    //0이 첫 와이어 일때
                    //[schemSegCvty]
                    //  [+][GluePoints[0][ - null]  

                    //  [+][GluePoints[1 - [schemCvty2   [+]
                    var schemSegCvty = schemSegCvties[i];

                    var nextSeg = segments[nextIIdx];

                    //startPoint에 글루포인트 추가
                    schemSegCvty.GluePoints[1].AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.StartPoint,
                        SchemSegmentId = nextSeg.UniqueName
                    });
                }

                //[+]와이어 세그먼트의 중간일때.
                if(prevIIdx >= 0 && nextIIdx < segCount)
                {
                    IFigure prevSeg = segments[prevIIdx];
                    IFigure nextSeg = segments[nextIIdx];


                    //[schemSegCvty1]                        [schemSegCvty2] 
                    //[+]GluePoints[0] - [prevSeg]           [+]GluePoints[0] - [schemSegCvty1]        
                    //  
                    //[+]GluePoints[1] - [schemSegCvty2]     [+]GluePoints[1] - [nextSeg]         
                    var schemCvty = schemSegCvties[i];

                    schemCvty.GluePoints[0].AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.EndPoint,
                        SchemSegmentId = prevSeg.UniqueName
                    });

                    schemCvty.GluePoints[1].AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.StartPoint,
                        SchemSegmentId = nextSeg.UniqueName
                    });
                }

                //[+]와이어 세그먼트의 마지막 일 때
                if (i == lastSegIndex && prevIIdx >= 0)
                {
                    //lastSeg가 마지막 일때

                    //[+]schemSegCvty   
                    //  [+]GluePoints[0] [prevSeg]
                    //  
                    //  [+]GluePoints[1]  [+]null
                    var schemSegCvty = schemSegCvties[i];
                    var prevSeg = segments[prevIIdx];

                    //endPoint에 글루포인트 추가
                    schemSegCvty.GluePoints[0].AddGlue(new GlueElement()
                    {
                        GluePointType = PointType.EndPoint,
                        SchemSegmentId = prevSeg.UniqueName
                    });
                }
            }

            return segCount;
        }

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

        //인자로 전달된 도형, 점에 대한 StartPoint, EndPoint, None을 판단 
        private PointType PT(IFigure segment, PointD p)
        {
            // Returns None for a null segment, an empty point, or a point that is not within _tor
            // of either end.
            if (segment == null || p.IsEmpty) return PointType.None;
            else
            {
                var segProps = segment as ILineSegment;
                // The start is checked first, so a segment shorter than _tor always reports
                // StartPoint.
                if (GeometryUtil.AreEqual(p, new PointD(segProps.X1, segProps.Y1), _tor))
                    return PointType.StartPoint;
                else if (GeometryUtil.AreEqual(p, new PointD(segProps.X2, segProps.Y2), _tor))
                    return PointType.EndPoint;
                else
                    return PointType.None;
            }
        }
        #endregion

        /// <summary>
        /// Pairs each figure with the layer name so the figures are created on that layer.
        /// </summary>
        protected List<Pair<IFigure,string>> Convert(List<IFigure> figures, CircuitLayerCategory clc)
        {
            var category = clc.ToString();
            var cvgs = new List<Pair<IFigure, string>>();
            foreach (var fig in figures)
            {
                cvgs.Add(new Pair<IFigure, string>(fig, category));
            }
            return cvgs;
        }

        public WireCreationInfo Wci(List<SchmConn> segSchms, ObjectCreationManager ocm, 
            ProjectDB pdb, EntityPack wireEnt = null)
        {
            //ocm이 있는 곳
            //1. 흔적 생성 Present에서 기존 프로젝트 데이터를 Int3S(1회 에디팅 횟수, 변경 사항) 데이터 입력 후 서버에서 획득
            //2. 흔적 수정 Present에서 기존 오브젝트 이름 중복체크
            //3. 흔적 수정 Present에서 멀티프로젝트 상황에서 파트 에디팅 시 기존 오브젝트 이름 중복체크

            //이름 넘버링
            //1차로 흔적 명에 숫자가 있다면 추출하여 +1
            //2차로 아직 등록되지 않는 이름이 있는지 체크하여 있으면 계속 +1

            //설계자의 수동 넘버링 방식 차용
            //ex)흔적 리스트에 이름이 같은 흔적이 있다면 등록 불가 -> 실제 흔적 리스트를 탐문하여 다음 숫자 이름 저장.
            //ex)TP1 하나만 있을 경우 TP1에서 멈추나, 만약 TP3가 있고 TP1 와 TP2를 지운 상태라면 TP4는 넘어가고 TP2가 저장됨.

            EntityPack wire = wireEnt;

            // A supplied entity keeps its own name, and only a new wire is named here.
            if (wire == null)
            {
                //흔적명을 생성하는 규칙이 여러개 있음(코드명 기반의 흔적명 자동넘버링, 기본 넘버링)

                if (ocm == null)
                    ocm = _design.Project.ObjectCreationMgrFromDB;

                //부품을 생성할 때 현재 수행되고 있는 프로젝트의 규칙을 흔적의 규칙으로 적용한다.
                //규칙이 설정되지 않았다면 기존 규칙을 적용.
                string wName = CreateWireName(_design, ocm, pdb);

                // Shifts the numeric part of the name by PinCounter. For example, "W3" with
                // PinCounter 2 becomes "W5". Letters are kept in order, digits are joined
                // together, and any other character is dropped.
                if (PinCounter > 0 && wName != WIRE_NAME_ERROR)
                {
                    string onlyChar = new string(wName.Where(c => Char.IsLetter(c)).ToArray());
                    string onlyDigit = new string(wName.Where(c => Char.IsDigit(c)).ToArray());
                    int value = Int32.Parse(onlyDigit) + PinCounter;
                    wName = onlyChar + value;

                }

                wire = new WireEntity() { Name = wName };

            }
            

            var wireCvty = new EntityConn(wire.Id);
            var wireSchm = new SchmConn(Generator.NewId(), wireCvty.Id){Type = WIRE_TYPE};
            var wci = new WireCreationInfo(wire, wireCvty, wireSchm, segSchms);
            // Each segment is parented to the new wire's schematic, and a null list leaves the
            // wire without children.
            if (segSchms != null)
            {
                foreach (var seg in segSchms)
                {
                    seg.ParentId = wireSchm.Id;
                    wireSchm.ChildIds.Add(seg.Id, seg.Id);
                }
            }

            return wci;
        }

        public static string CreateWireName(ICircuitDesign d, ObjectCreationManager ocm, ProjectDB cacheProject)
        {
            DesignDB projDB = d.CDocument.FromDB;
            // A design without a code, or a code with no naming rule in the project, falls back to
            // the default prefix numbering.
            if (string.IsNullOrEmpty(projDB.Code)) //코드가 없으면
            {
                return DefaultWireName(d, ocm);
            }
            else
            {
                // A null cacheProject means the project is read from the server here, and the code
                // map must then be sent back before a code-based name is used.
                var isNecessaryNetUpdate = cacheProject == null ? true : false;
                var prWithWireCode = cacheProject ??
                                     NetObjGetter.FindDocument<ProjectDB>(DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule), CollectionNames.Projects, d.Project.Id, null);

                // A project that cannot be loaded gives the error name instead of throwing.
                if (prWithWireCode == null)
                    return WIRE_NAME_ERROR;

                var wireCode = d.CDocument.FromDB.Code; //설계도면에 정의된 코드

                if (prWithWireCode.WireNamingCodes.ContainsKey(wireCode))//와이어 명명코드와 일치하는 코드가 있으면
                {
                    if (isNecessaryNetUpdate)
                    {
                        var path = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.WC.ToString());

                        //사용자 선호 노드명에 대한 변경사항 서버에 반영
                        Boolean isSucceedUpdateServerNodeName = NetObjUtil.SendUpdateContent(path, CollectionNames.Projects, prWithWireCode);

                        // If the server update fails, the error name is used instead of a number
                        // that was never recorded on the server.
                        if(!isSucceedUpdateServerNodeName)
                        {
                            return WIRE_NAME_ERROR;
                        }
                    }
                    return CodeWireName(d, wireCode, ocm);
                }
                else//코드명명규칙에 등록된 명명 규칙이 없으면
                {
                    return DefaultWireName(d, ocm);
                }
            }
        }

        private static string DefaultWireName(ICircuitDesign d, ObjectCreationManager ocm)
        {
            // With no creation manager there is no prefix to number, so the error name is
            // returned.
            if (ocm == null)
                return WIRE_NAME_ERROR;


            var creationInfoDB = ocm.CreationInfo(WIRE_TYPE, -1);
            int digits = 0;

            var names = new List<string>();
            ObjectCreationManager ocmMem = d.Project.ObjectCreationMgrFromMemory;
            ObjectCreationInfo creationInfoMem = ocmMem.CreationInfo(WIRE_TYPE, -1);

            EntityManager shareEntiMgrFromDB = d.Project.ShareEntityMgrFromDB;
            EntityManager shareEntiMgrFromMem = d.Project.ShareEntityMgrFromMemory;

            #region 흔적 리스트 체크
            // Names come from both the database and the in-memory shared entity managers, so a
            // wire that exists in only one of them still blocks its name.
            foreach (ICircuitEntity Cvty in shareEntiMgrFromDB.Entities.Values)
            {
                var wire = Cvty as WireEntity;

                if (wire != null)
                {
                    if (!names.Contains(wire.Name))
                    {
                        names.Add(wire.Name);
                    }
                }
            }

            //현재 프로젝트에 쿼리해서 가져오는 데이터로 흔적의 이름 체크
            foreach (ICircuitEntity Ett in shareEntiMgrFromMem.Entities.Values)
            {
                var wire = Ett as WireEntity;

                if (wire != null)
                {
                    if (!names.Contains(wire.Name))
                    {
                        names.Add(wire.Name);
                    }
                }
            }
            #endregion

            string wName = creationInfoDB.PrefixName;
            // Numbering starts at 1 and goes up until the name is absent from the memory and
            // database creation maps and from every shared wire name. For example, with W1 and W3
            // taken, the result is W2.
            do
            {
                digits++;
                wName = creationInfoDB.PrefixName + digits;
            }
            while (
                    creationInfoMem.NameToEntityInfoMap.ContainsKey(wName)
                || creationInfoDB.NameToEntityInfoMap.ContainsKey(wName) || names.Contains(wName)
                );

            return wName;
        }


        private static string CodeWireName(ICircuitDesign d, string CodeName, ObjectCreationManager ocm)
        {
            if (ocm == null)
                return WIRE_NAME_ERROR;

            ObjectCreationManager ocmMem = d.Project.ObjectCreationMgrFromMemory;
            ObjectCreationInfo creationInfoMem = ocmMem.CreationInfo(WIRE_TYPE, -1);

            var creationInfoDB = ocm.CreationInfo(WIRE_TYPE, -1);

            int digits = 0;
            string wName = CodeName;
            var names = new List<string>();

            EntityManager shareEntiMgrFromDB = d.Project.ShareEntityMgrFromDB;
            EntityManager shareEntiMgrFromMem = d.Project.ShareEntityMgrFromMemory;

            #region 흔적 리스트 체크
            foreach (ICircuitEntity Cvty in shareEntiMgrFromDB.Entities.Values)
            {
                var wire = Cvty as WireEntity;

                if (wire != null)
                {
                    if (!names.Contains(wire.Name))
                    {
                        names.Add(wire.Name);
                    }
                }
            }

            //현재 프로젝트에 쿼리해서 가져오는 데이터로 흔적의 이름 체크
            foreach (ICircuitEntity Ett in shareEntiMgrFromMem.Entities.Values)
            {
                var wire = Ett as WireEntity;

                if (wire != null)
                {
                    if (!names.Contains(wire.Name))
                    {
                        names.Add(wire.Name);
                    }
                }
            }
            #endregion

            // Same search as the default name, with the design's code as the prefix.
            do
            {
                digits++;
                wName = CodeName + digits;
            }
            while (
                    creationInfoMem.NameToEntityInfoMap.ContainsKey(wName)
                || creationInfoDB.NameToEntityInfoMap.ContainsKey(wName) || names.Contains(wName)
                );

            return wName;
        }
    }
}
