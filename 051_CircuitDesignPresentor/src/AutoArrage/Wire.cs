/*
 * Routes one pin-to-pin wire as an orthogonal grid path and stores the route where wires routed
 * later can avoid it. GeneratePoints copies both pin positions, collects blocked points from
 * connector rectangles and from other wires' TravelPoints, and extends both ends outward by each
 * pin's ExtraAddValue. It then passes grid-divided nodes to WireRouting.Run, wraps the result with
 * the end stubs, simplifies it in MakeSimple and expands it into TravelPoints. Other wires read
 * TravelPoints, FromEndPoints and ToEndToExtraPoints, so the order in which wires are routed
 * decides which wire avoids which. The three search routines share GenEvalPoints and
 * RemoveInvalideEvalPoints, and FromPin must be assigned before ToPin.
 */
using System;
using System.Linq;

namespace CircuitDesignPresentor.AutoArrage
{
    /// <summary>
    /// AutoArrange에서 사용하는 wire
    /// </summary>
    public class Wire
    {
        /// <summary>
        /// Set from FromPin.PosPoint at the start of GeneratePoints and in SetPinDirection.
        /// GeneratePoints later moves FromPin.PosPoint to the stub end, so this field is what still
        /// holds the pin's own position. GeneratePoints uses it as the first point of the drawn
        /// path and of the straight fallback, and GeneratePoints_back starts its simple route from
        /// it.
        /// </summary>
        private System.Drawing.Point fromPoint;  //wire fro end point
        /// <summary>
        /// Copy of ToPin.PosPoint, taken at the same moments as fromPoint. GeneratePoints appends
        /// it as the last drawn point, and GeneratePoints_back compares it with fromPoint to choose
        /// one of its four quadrant cases.
        /// </summary>
        private System.Drawing.Point toPoint;    // wire to end point
        /// <summary>
        /// Public field set only by the constructors that take a name; the other constructors leave
        /// it null.
        /// </summary>
        public string name;               //wire 명칭
        /// <summary>
        /// Backing field of FromPin. FromConnector is read through it, so the connector always
        /// follows whichever pin was assigned last.
        /// </summary>
        private Pin m_fromPin;             //wire가 시작되는 pin
        /// <summary>
        /// Backing field of ToPin. The ToPin setter also reads m_fromPin, which is why the start
        /// pin has to be assigned first.
        /// </summary>
        private Pin m_toPin;               //wire가 가르키는 pin
        /// <summary>
        /// wire 경로 좌표 집합
        /// </summary>
        public System.Collections.Generic.List<System.Drawing.Point> Points { get; set; }

        /// <summary>
        /// connnector간의 주행시 회피 도형 좌표
        /// since 0.4.9
        /// </summary>
        private System.Collections.Generic.List<System.Drawing.Point> NotCrossPoints { get; set; }

        /// <summary>
        /// wire간의 교차시 회피 도형 좌표
        /// since 0.5.0
        /// </summary>
        private System.Collections.Generic.List<System.Drawing.Point> NotCrossWirePoints { get; set; }

        /// <summary>
        /// wire간의 교차시 회피 도형 좌표
        /// since 0.5.0
        /// </summary>
        private System.Collections.Generic.List<System.Drawing.Point> NotCrossWirePointsDetail { get; set; }
        /// <summary>
        /// connector 별 pin offset 좌표 집합
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<System.Drawing.Point>> ToPinOffsetPoints { get; set; }

        /// <summary>
        /// wire 경로 생성시 도달하지 못하는 지점의 정보 집합
        /// </summary>
        private System.Collections.Generic.List<System.Drawing.Point> NotReachedPoints { get; set; }

        /// <summary>
        /// wire 경로 생성중 도달불능 지점의 정보 집합
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<System.Drawing.Point>> NotReachedPairPoints { get; set; }

        /// <summary>
        /// wire출발 pin 에서 연장된 수평/수직 offset 좌표 집합
        /// </summary>
        private System.Collections.Generic.List<System.Drawing.Point> FromToExtraPoints { get; set; }

        /// <summary>
        /// wire 경로 생성시 주행한 point 정보 집합
        /// </summary>
        private System.Collections.Generic.List<System.Drawing.Point> TravelPoints { get; set; }

        /// <summary>
        /// wire도착 pin 에서 연장된 수평/수직 offset 좌표 집합
        /// </summary>
        private System.Collections.Generic.List<System.Drawing.Point> ToEndToExtraPoints { get; set; }

        /// <summary>
        /// wire Object 의 연결 여부
        /// </summary>
        public bool Connected { get; set; }

        /// <summary>
        /// wire 출발/도착 pin 에서 연장된 끝 좌표 집합
        /// </summary>
        public System.Collections.Generic.List<System.Drawing.Point> FromEndPoints { get; set; }

        /// <summary>
        /// convert실제가 그려질 좌표list
        /// </summary>
        public System.Collections.Generic.List<Lemonade.Mathmatics.PointD> PointDList { get; set; }

        /// <summary>
        /// These lock objects are instance fields, so they only order threads working on the same
        /// Wire. StackThead takes lockStack around stack changes, lockNotReachePoints around
        /// dead-end bookkeeping, lockPassedPoints around the visited list, and lockResultList
        /// around adding finished paths.
        /// </summary>
        private readonly object lockObject = new object();
        private readonly object lockStack = new object();
        private readonly object lockNotReachePoints = new object();
        private readonly object lockPassedPoints = new object();
        private readonly object lockResultList = new object();

        /// <summary>
        /// 좌표 집합으로 Wire 생성
        /// </summary>
        /// <param name="points"></param>
        public Wire(System.Collections.Generic.List<System.Drawing.Point> points)
        {
            // The caller's list is stored as is (List is a reference type), so later Clear and Add
            // calls on Points also change the caller's list. Only Points and TravelPoints are set
            // here. FromToExtraPoints, ToEndToExtraPoints, FromEndPoints, ToPinOffsetPoints and
            // NotReachedPoints stay null. GeneratePoints calls Clear on several of them, so
            // routing needs a wire built by one of the other constructors.
            Points = points;
            if (TravelPoints == null)
                TravelPoints = new System.Collections.Generic.List<System.Drawing.Point>();
        }

        /// <summary>
        /// Wire Class 생성자
        /// since 0.1.0
        /// </summary>
        public Wire()
        {
            // Creates every list that GeneratePoints and the search routines clear or read. The
            // three obstacle lists NotCrossPoints, NotCrossWirePoints and NotCrossWirePointsDetail
            // are the exception; GeneratePoints creates them on its first call. PointDList is not
            // created here.
            Points = new System.Collections.Generic.List<System.Drawing.Point>();
            TravelPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            FromToExtraPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            ToEndToExtraPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            FromEndPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            ToPinOffsetPoints = new System.Collections.Generic.List<System.Collections.Generic.List<System.Drawing.Point>>();
            NotReachedPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            NotReachedPairPoints = new System.Collections.Generic.List<System.Collections.Generic.List<System.Drawing.Point>>();
        }
        /// <summary>
        /// Wire Class 생성자
        /// since 0.1.0
        /// </summary>
        /// <param name="name">wire 명칭</param>
        public Wire(string name)
        {
            // Same list setup as the parameterless constructor, plus the wire name.
            this.name = name;
            Points = new System.Collections.Generic.List<System.Drawing.Point>();
            TravelPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            FromToExtraPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            ToEndToExtraPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            FromEndPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            ToPinOffsetPoints = new System.Collections.Generic.List<System.Collections.Generic.List<System.Drawing.Point>>();
            NotReachedPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            NotReachedPairPoints = new System.Collections.Generic.List<System.Collections.Generic.List<System.Drawing.Point>>();
        }

        /// <summary>
        /// travelPoints 지정 생성자
        /// since 0.9.8
        /// </summary>
        /// <param name="name">wire 명칭</param>
        /// <param name="tPoints">Pre-defined travelPoint</param>
        /// <param name="GridStep"></param>
        public Wire(
            string name,
            System.Collections.Generic.List<System.Drawing.Point> tPoints,
            int GridStep)
        {
            // Builds a wire from a ready-made route. The loop below sets flag to false as soon as
            // two neighbouring points differ in both X and Y; an empty or one-point list leaves it
            // true. Only a fully orthogonal route is expanded into TravelPoints, so only such a
            // wire counts as an obstacle in other wires' TravelPoints checks.
            this.name = name;
            bool flag = true;
            for (int i = 0; i < tPoints.Count - 1; i++)
            {
                System.Drawing.Point point = tPoints[i];
                System.Drawing.Point point2 = tPoints[i + 1];
                if (point.X != point2.X && point.Y != point2.Y)
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                // Points gets its own copy here, unlike the constructor that stores the caller's
                // list.
                this.Points = new System.Collections.Generic.List<System.Drawing.Point>(tPoints);
                this.TravelPoints = new System.Collections.Generic.List<System.Drawing.Point>();
                // Each segment is walked in GridStep increments and every position reached is
                // added. Only the very first point is added directly, because each later segment
                // starts on the point where the previous one ended. Example with GridStep 20 and
                // tPoints (0,0),(60,0),(60,40): TravelPoints becomes
                // (0,0),(20,0),(40,0),(60,0),(60,20),(60,40). point is a struct copy, so moving it
                // leaves tPoints unchanged.
                for (int j = 0; j < tPoints.Count - 1; j++)
                {
                    System.Drawing.Point point = tPoints[j];
                    System.Drawing.Point point2 = tPoints[j + 1];
                    if (j == 0)
                    {
                        this.TravelPoints.Add(point);
                    }
                    if (point.X != point2.X)
                    {
                        // GridStep must be positive; with 0 the while loops below never end. When
                        // a segment length isn't a multiple of GridStep, the last step lands past
                        // the end point. For example, 0 to 50 with step 20 adds 20, 40 and 60, and
                        // the next segment still starts from the given point, not from 60.
                        int num = GridStep;
                        if (point.X > point2.X)
                        {
                            num *= -1;
                            while (point.X > point2.X)
                            {
                                point.X += num;
                                this.TravelPoints.Add(new System.Drawing.Point(point.X, point.Y));
                            }
                        }
                        else
                        {
                            while (point.X < point2.X)
                            {
                                point.X += num;
                                this.TravelPoints.Add(new System.Drawing.Point(point.X, point.Y));
                            }
                        }
                    }
                    else if (point.Y != point2.Y)
                    {
                        int num2 = GridStep;
                        if (point.Y > point2.Y)
                        {
                            num2 *= -1;
                            while (point.Y > point2.Y)
                            {
                                point.Y += num2;
                                this.TravelPoints.Add(new System.Drawing.Point(point.X, point.Y));
                            }
                        }
                        else
                        {
                            while (point.Y < point2.Y)
                            {
                                point.Y += num2;
                                this.TravelPoints.Add(new System.Drawing.Point(point.X, point.Y));
                            }
                        }
                    }
                }
                // In this branch FromToExtraPoints, ToEndToExtraPoints, FromEndPoints,
                // ToPinOffsetPoints, NotReachedPoints and NotReachedPairPoints are left null.
                return;
            }
            // A route with a diagonal segment keeps its points for drawing, but TravelPoints stays
            // empty, so other wires don't treat it as an obstacle.
            this.Points = new System.Collections.Generic.List<System.Drawing.Point>();
            this.TravelPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            foreach (System.Drawing.Point item in tPoints)
            {
                this.Points.Add(item);
            }
        }

        /// <summary>
        /// Empties the route data that other wires read, so this wire's travel points, stub points
        /// and stub ends no longer block them. TravelPoints is cleared in place. Points is left as
        /// it is, so Draw still shows the old path.
        /// </summary>
        public void ClearTravelPoints()
        {
            TravelPoints.Clear();
            // The stub, end and offset lists get new objects instead of Clear, so a list obtained
            // earlier from one of these properties keeps its old contents.
            FromToExtraPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            ToEndToExtraPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            FromEndPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            ToPinOffsetPoints = new System.Collections.Generic.List<System.Collections.Generic.List<System.Drawing.Point>>();
        }

        /// <summary>
        /// 시작 Connector 값
        /// </summary>
        public Connector FromConnector
        {
            get
            {
                // Null when no start pin is set or the pin has no ParentConnector. The inner
                // conditional returns the same value either way, so this equals
                // m_fromPin?.ParentConnector.
                return m_fromPin != null ?
                    (m_fromPin.ParentConnector != null ? m_fromPin.ParentConnector : null) :
                    (null);
            }
        }

        /// <summary>
        /// 시작 Connector 의 index 값
        /// </summary>
        public int FromPinIndex { get; set; }

        /// <summary>
        /// 도착 Connector 값
        /// </summary>
        public Connector ToConnector
        {
            get
            {
                // Same null rule as FromConnector, for the target pin.
                return m_toPin != null ?
                    (m_toPin.ParentConnector != null ? m_toPin.ParentConnector : null) :
                    (null);
            }
        }

        /// <summary>
        /// 도착 Connector index 값
        /// </summary>
        public int ToPinIndex { get; set; }
        /// <summary>
        /// 시작 pin 값
        /// </summary>
        public Pin FromPin
        {
            get
            {
                return m_fromPin;
            }
            set
            {
                // Every assignment changes shared state: the pin is linked back to this wire, its
                // ExtraAddValue grows by 20, and its connector recomputes offsets. Assigning twice
                // adds 40, so repeated SetPinDirection calls keep lengthening the start stub. A
                // null value throws NullReferenceException on the next line. GeneratePoints reads
                // toPin of every connected pin, so the cross-link made below matters.
                m_fromPin = value;
                m_fromPin.Wire = this;
                m_fromPin.ExtraAddValue += 20;
                m_fromPin.ParentConnector.setOffset();
                // The link is made only if the other end is already set. When FromPin is assigned
                // first, this block is skipped and the ToPin setter makes the link instead.
                if (ToPin != null)
                {
                    ToPin.toConnector = value.ParentConnector;
                    ToPin.toPin = value;
                }
            }
        }

        /// <summary>
        /// 도착 ping 값
        /// </summary>
        public Pin ToPin
        {
            get
            {
                return m_toPin;
            }
            set
            {
                m_toPin = value;
                m_toPin.Wire = this;
                // The target connector's grid_interval is added to the start pin's ExtraAddValue,
                // not to the target pin's, so m_fromPin must already be set or this throws
                // NullReferenceException. Example: a start pin raised from 0 to 20 by FromPin
                // reaches 40 here when grid_interval is 20. The start pin is then pointed at the
                // new target pin and its connector.
                m_fromPin.ExtraAddValue += m_toPin.ParentConnector.grid_interval;
                m_toPin.ParentConnector.setOffset();
                if (FromPin != null)
                {
                    FromPin.toConnector = value.ParentConnector;
                    FromPin.toPin = value;
                }
            }
        }

        /// <summary>
        /// 실제 화면에 그려줌
        /// </summary>
        /// <param name="g"></param>
        public void Draw(System.Drawing.Graphics g)
        {
            // DrawLines needs at least two points, so shorter paths return without drawing.
            if (Points.Count < 2)
                return;
            try
            {
                foreach (System.Drawing.Point item in Points)
                {
                }
                // A new red Pen is created on every call. Any exception from drawing is written to
                // the console and the method returns normally.
                g.DrawLines(new System.Drawing.Pen(System.Drawing.Color.Red), Points.ToArray());
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine(err.Message);
                return;
            }
        }

        public void SetPinDirection()
        {
            // Both connectors must be known, otherwise nothing changes. Pin locations are read by
            // index after the first RePositionPin and before any pin is reassigned, so each getPin
            // call receives the other end's current position and connector. FromPin is assigned
            // before ToPin because the ToPin setter reads the start pin. Together the two setters
            // grow the start pin's ExtraAddValue by 20 plus the target connector's grid_interval
            // on every call.
            if (FromConnector == null || ToConnector == null)
                return;
            FromConnector.RePositionPin();
            ToConnector.RePositionPin();
            System.Drawing.Point location = FromConnector.getPinPoint(FromPinIndex);
            System.Drawing.Point location2 = ToConnector.getPinPoint(ToPinIndex);
            FromPin = FromConnector.getPin(FromPinIndex, location2, ToConnector, ToPinIndex);
            ToPin = ToConnector.getPin(ToPinIndex, location, FromConnector, FromPinIndex);
            // fromPoint and toPoint are refreshed here, so GeneratePoints_back, which reads them
            // without setting them, uses the newly chosen pins.
            fromPoint = FromPin.PosPoint;
            toPoint = ToPin.PosPoint;
            // Pin positions and offsets are recomputed once more after the setters changed
            // ExtraAddValue and ran setOffset on each connector.
            FromConnector.RePositionPin();
            ToConnector.RePositionPin();
            FromConnector.setOffset();
            ToConnector.setOffset();
        }

        public void SetPinDirection2()
        {
            // Only recomputes the offsets of both connectors. Unlike SetPinDirection it has no
            // null check, so it throws when either pin or its connector is absent.
            FromConnector.setOffset();
            ToConnector.setOffset();
        }

        private Lemonade.Mathmatics.PointD ConverUtilPosToDocPos(CircuitDesignPackage.Document.ICircuitDesign design, Lemonade.Mathmatics.PointD OriginPoint)
        {
            // Flips Y against design.Sheet.Width, shifts it by 20 grid rows, and snaps it down to
            // a multiple of GridStepY; X is kept. Example: Width 1000, GridStepY 10 and Y 105 give
            // 1000 - 105 - 200 = 695, and 695 % 10 = 5 makes it 690. C# % keeps the sign, so a
            // negative result moves toward zero: -15 becomes -10.
            double y = design.Sheet.Width - OriginPoint.Y - design.Sheet.GridStepY * 20.0;
            if (y % design.Sheet.GridStepY != 0.0)
            {
                y -= y % design.Sheet.GridStepY;
            }
            return new Lemonade.Mathmatics.PointD(OriginPoint.X, y);
        }

        public System.Collections.Generic.List<Lemonade.Mathmatics.PointD> ConvertPointListToPointDList(CircuitDesignPackage.Document.ICircuitDesign design, double ZoomRate)
        {
            // Scales Points by ZoomRate and fits the path to the centres of the two pin figures'
            // FitBox. Both branches read both figures' FitBox, so both figures have to be found.
            System.Collections.Generic.List<Lemonade.Mathmatics.PointD> list = new System.Collections.Generic.List<Lemonade.Mathmatics.PointD>();
            ZenbeNex.IFigure figure = design.Presentor.FigureContainer.FindFigure(FromPin.figureID);
            ZenbeNex.IFigure figure2 = design.Presentor.FigureContainer.FindFigure(ToPin.figureID);
            for (int i = 0; i < Points.Count; i++)
            {
                Lemonade.Mathmatics.PointD item = new Lemonade.Mathmatics.PointD((double)Points[i].X * ZoomRate, (double)Points[i].Y * ZoomRate);
                list.Add(item);
            }
            // With more than two points, every X is shifted by the same amount so that the first
            // point's X sits on the start figure's centre; Y values are not shifted. Then every
            // point sharing the last point's X moves to the end figure's centre X, and every point
            // sharing its Y moves to the centre Y. This drags the final segment along and keeps it
            // orthogonal. Example: (100,50),(100,150),(300,150) at zoom 1 with centres (110,40)
            // and (310,160) becomes (110,50),(110,150),(310,150), then
            // (110,50),(110,160),(310,160).
            if (list.Count > 2)
            {
                double num = list[0].X - figure.FitBox.CenterX;
                double num2 = list[0].Y - figure.FitBox.CenterY;
                for (int j = 0; j < list.Count; j++)
                {
                    list[j] = new Lemonade.Mathmatics.PointD(list[j].X - num, list[j].Y);
                }
                double y = list[list.Count - 1].Y;
                double centerY = figure2.FitBox.CenterY;
                double x = list[list.Count - 1].X;
                double centerX = figure2.FitBox.CenterX;
                // The end fitting runs only when the last point isn't already on the end figure's
                // centre.
                if (y != centerY || x != centerX)
                {
                    for (int k = 0; k < list.Count; k++)
                    {
                        // Exact double comparison works here because every point was scaled by the
                        // same ZoomRate and shifted by the same amount, so coordinates that were
                        // equal integers stay equal.
                        if (list[k].X == x)
                            list[k] = new Lemonade.Mathmatics.PointD(centerX, list[k].Y);
                        if (list[k].Y == y)
                            list[k] = new Lemonade.Mathmatics.PointD(list[k].X, centerY);
                    }
                }
            }
            else
            {
                // Two points or fewer: the path is replaced by one straight line between the two
                // figure centres.
                list = new System.Collections.Generic.List<Lemonade.Mathmatics.PointD>();
                list.Add(new Lemonade.Mathmatics.PointD(figure.FitBox.CenterX, figure.FitBox.CenterY));
                list.Add(new Lemonade.Mathmatics.PointD(figure2.FitBox.CenterX, figure2.FitBox.CenterY));
            }
            return list;
        }

        /// <summary>
        /// connector 의 pin 중 비교 좌표와 X 또는 Y 가 같은 pin 이 있는지 확인
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="CompPoint"></param>
        /// <returns></returns>
        private bool PtIsVerHoriPointSame(
            Connector conn,
            System.Drawing.Point CompPoint)
        {
            // Used by GeneratePoints when sampling the top and bottom bands around a connector. A
            // sample in line with any pin, horizontally or vertically, is left unblocked, so each
            // pin's row and column stay open through the band. For a connector with no pins this
            // returns false and every sample is blocked.
            foreach (Pin pin in conn.Pins)
            {
                if (pin.PosPoint.X == CompPoint.X || pin.PosPoint.Y == CompPoint.Y)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// wire 경로 생성하는 main 함수
        /// </summary>
        /// <param name="arrageRect">ArrageRect Class 의 객체</param>
        /// <param name="wires">wire 객체 집합</param>
        /// <param name="connectors">connector 객체 집합</param>
        /// <param name="dblTimeLimitSecond">경로 생성 수행 시간</param>
        /// <param name="ArrageConnectorPin">경로 생성 시 connector 배치 옵션</param>
        public void GeneratePoints(
                ArrageRect arrageRect,
                System.Collections.Generic.List<Wire> wires,
                System.Collections.Generic.List<Connector> connectors,
                double dblTimeLimitSecond = 60f,
                bool ArrageConnectorPin = true)
        {
            // Wire Obj 의 출발 핀의 PosPoint 를 fromPoint에 복사
            fromPoint = FromPin.PosPoint;
            // Wire Obj 의 도착 핀의 PosPoint 를 toPoint에 복사
            toPoint = ToPin.PosPoint;
            //wire 경로 생성에 대한 정보 집합에 대한 clear
            Points.Clear();
            // travel point 에 대한 정보 집합 clear
            TravelPoints.Clear();
            //wire 출발 pin 의 연장 좌표 정보 집합 clear
            FromToExtraPoints.Clear();
            //wire 도착 pin 의 연장 좌표 정보 집합 clear
            ToEndToExtraPoints.Clear();
            //만약 connector와 떨어진 wire 포인트 정보가 Null 이라면
            if (NotCrossPoints == null)
                //객체 생성
                NotCrossPoints = new System.Collections.Generic.List<System.Drawing.Point>();
            else
                //객체 clear
                NotCrossPoints.Clear();
            //만약 재배선 객체가 이전 wire 와 충돌하는 우회 point 정보가 Null 이라면
            if (NotCrossWirePoints == null)
                //재배선 객체가 이전 wire 와 충돌하는 우회 point 정보 가지고 있는 객체 생성
                NotCrossWirePoints = new System.Collections.Generic.List<System.Drawing.Point>();
            else
                //객체 정보 clear
                NotCrossWirePoints.Clear();
            //만약 재배선 객체가 이전 wire 와 충돌하는 우회 point 정보가 Null 이라면
            if (NotCrossWirePointsDetail == null)
                //재배선 객체가 이전 wire 와 충돌하는 우회 point 정보 가지고 있는 객체 생성
                NotCrossWirePointsDetail = new System.Collections.Generic.List<System.Drawing.Point>();
            else
                //객체 정보 clear
                NotCrossWirePointsDetail.Clear();
            
            //Wire Obj 의 출발핀을 fromPin 변수에 복사
            Pin fromPin = FromPin;
            //Wire Obj 의 도착핀을 toPin 변수에 복사
            Pin toPin = ToPin;
            //points score 에 대한 list obj 생성 
            System.Collections.Generic.List<Wire.PointsScore> list = new System.Collections.Generic.List<Wire.PointsScore>();
            /// <summary>
            /// grid 간격 (IntervalStep)
            /// </summary>
            int FromPinIndex = 0;
            /// <summary>
            /// 배치 영역 끝 X 좌표
            /// </summary>
            int ToPinIndex = 0;
            /// <summary>
            /// 배치 영역 끝 Y 좌표
            /// </summary>
            int TotalDistance = 0;
            //배선 영역 Obj 가 null이지 않다면 아래 DATA 를 사용
            if (arrageRect != null)
            {
                /// <summary>
                /// grid 간격 (IntervalStep)
                /// </summary>
                FromPinIndex = arrageRect.Rows[0].Cells[0].IntervalStep;
                /// <summary>
                /// 배치 영역 끝 X 좌표
                /// </summary>
                ToPinIndex = arrageRect.Rows[arrageRect.EndRow].Cells[arrageRect.EndCol].toX;
                /// <summary>
                /// 배치 영역 끝 Y 좌표
                /// </summary>
                TotalDistance = arrageRect.Rows[arrageRect.EndRow].Cells[arrageRect.EndCol].toY;
            }
            else
            {
                // Defaults when no arrangement area is given. From here on, the local
                // FromPinIndex, which hides the property of the same name, is the grid step used
                // by every loop and by the division into routing nodes. It must be at least 2.
                // FromPinIndex / 2 is the sampling stride below, and a stride of 0 never advances
                // those loops.
                FromPinIndex = 20;
                ToPinIndex = 1000;
                TotalDistance = 1000;
            }
            //points score list 를 clear
            list.Clear();
            //connectors iteration
            foreach (Connector current in connectors)
            {
                // First pass over all connectors, including the two this wire connects. Each gets
                // a rectangle of blocked samples at half-step spacing, covering its body plus two
                // steps above and below and two steps on the side away from its pins. Example with
                // step 20, X 100, Width 60, Y 200, Height 40 and PinsSidePos "RIGHT": X runs from
                // 60 to 160 and Y from 160 to 280 in steps of 10, giving 11 × 13 = 143 points.
                // PinsSidePos must not be null, since Equals is called on it.
                int value = current.X;
                int value2 = current.X + current.Width;
                if (current.PinsSidePos.Equals("RIGHT"))
                {
                    value -= FromPinIndex * 2;
                }
                else if (current.PinsSidePos.Equals("LEFT"))
                {
                    value2 += FromPinIndex * 2;
                }
                int value3 = current.Y - FromPinIndex * 2;
                int value4 = current.Y + current.Height + FromPinIndex * 2;
                // The stride uses integer division: step 20 gives 10. An odd step such as 25 gives
                // 12, so most samples fall off the step grid and are dropped by the grid filter
                // before WireRouting.
                for (int i = value; i <= value2; i += FromPinIndex / 2)
                {
                    for (int j = value3; j <= value4; j += FromPinIndex / 2)
                    {
                        System.Drawing.Point item = new System.Drawing.Point(i, j);
                        NotCrossPoints.Add(item);
                    }
                }
            }
            // Second pass, only over connectors that are neither end of this wire and have at
            // least one nonzero offset; it adds blocked bands in the offset areas around each.
            // FromConnector and ToConnector must be non-null here, because Equals is called on
            // them.
            foreach (Connector current2 in connectors)
            {
                if (FromConnector.Equals(current2) || ToConnector.Equals(current2))
                {
                    continue;
                }
                // A connector with all four offsets at 0 gets no band from this pass, only the
                // rectangle from the first pass.
                if (current2.OffsetBottom == 0 && current2.OffsetLeft == 0 && current2.OffsetRight == 0 && current2.OffsetTop == 0)
                {
                    continue;
                }
                // With ArrageConnectorPin false, the offset on the side named by the first pin's
                // PositionStr is reset; that string must not be null. The left and right offsets
                // are overwritten on the next lines, so only a TOP or BOTTOM reset remains. These
                // changes are made on the shared Connector objects and persist for later wires.
                if (!ArrageConnectorPin && current2.Pins.Count > 0 && current2.Pins[0] != null)
                {
                    if (current2.Pins[0].PositionStr.Equals("LEFT"))
                        current2.OffsetLeft = 0;
                    else if (current2.Pins[0].PositionStr.Equals("RIGHT"))
                        current2.OffsetRight = 0;
                    else if (current2.Pins[0].PositionStr.Equals("TOP"))
                        current2.OffsetTop = 0;
                    else if (current2.Pins[0].PositionStr.Equals("BOTTOM"))
                        current2.OffsetBottom = 0;
                }
                // Left and right offsets always become two steps, so the left and right bands
                // below are always added for these connectors.
                current2.OffsetLeft = FromPinIndex * 2;
                current2.OffsetRight = FromPinIndex * 2;
                // Bottom band: runs from one step inside the bottom edge to OffsetBottom plus one
                // step below it, across the connector's width. Samples in line with one of its
                // pins are skipped, so wires can still come straight in to those pins.
                if (current2.OffsetBottom > 0)
                {
                    int num = current2.X;
                    int num2 = current2.X + current2.Width;
                    int num3 = current2.Y + current2.Height - FromPinIndex;
                    int num4 = current2.Y + current2.Height + current2.OffsetBottom + FromPinIndex;
                    for (int k = num; k <= num2; k += FromPinIndex / 2)
                    {
                        for (int l = num3; l <= num4; l += FromPinIndex / 2)
                        {
                            System.Drawing.Point point = new System.Drawing.Point(k, l);
                            if (!PtIsVerHoriPointSame(current2, point))
                                NotCrossPoints.Add(point);
                        }
                    }
                }
                // Left band: runs from OffsetLeft left of the connector to its left edge, over the
                // body height only, with no exemption for pins.
                if (current2.OffsetLeft > 0)
                {
                    int num5 = current2.X - current2.OffsetLeft;
                    int num6 = current2.X;
                    int y = current2.Y;
                    int num7 = current2.Y + current2.Height;
                    for (int m = num5; m <= num6; m += FromPinIndex / 2)
                    {
                        for (int n = y; n <= num7; n += FromPinIndex / 2)
                        {
                            System.Drawing.Point item2 = new System.Drawing.Point(m, n);
                            NotCrossPoints.Add(item2);
                        }
                    }
                }
                // Right band: runs from the right edge to OffsetRight beyond it, over the body
                // height only.
                if (current2.OffsetRight > 0)
                {
                    int num8 = current2.X + current2.Width;
                    int num9 = current2.X + current2.Width + current2.OffsetRight;
                    int y2 = current2.Y;
                    int num10 = current2.Y + current2.Height;
                    for (int num11 = num8; num11 <= num9; num11 += FromPinIndex / 2)
                    {
                        for (int num12 = y2; num12 <= num10; num12 += FromPinIndex / 2)
                        {
                            System.Drawing.Point item3 = new System.Drawing.Point(num11, num12);
                            NotCrossPoints.Add(item3);
                        }
                    }
                }
                // Top band: runs from OffsetTop above the connector down to its top edge, again
                // skipping samples in line with a pin.
                if (current2.OffsetTop > 0)
                {
                    int num13 = current2.X;
                    int num14 = current2.X + current2.Width;
                    int num15 = current2.Y - current2.OffsetTop;
                    int num16 = current2.Y;
                    for (int num17 = num13; num17 <= num14; num17 += FromPinIndex / 2)
                    {
                        for (int num18 = num15; num18 <= num16; num18 += FromPinIndex / 2)
                        {
                            System.Drawing.Point point2 = new System.Drawing.Point(num17, num18);
                            if (!PtIsVerHoriPointSame(current2, point2))
                                NotCrossPoints.Add(point2);
                        }
                    }
                }
            }
            // Collects obstacles from every other wire that already has TravelPoints. Wires routed
            // earlier block this one; wires not yet routed, or cleared, don't.
            foreach (Wire current3 in wires)
            {
                // Wire declares no Equals override, so this is a reference comparison that skips
                // exactly this instance.
                if (current3.Equals(this))
                {
                    continue;
                }
                // A wire that was never routed, fell back to a straight line, or was cleared has
                // no TravelPoints and adds no obstacles.
                if (current3.TravelPoints == null || current3.TravelPoints.Count == 0)
                {
                    continue;
                }
                // Records bend points. point3 is the last corner kept; whenever a point differs
                // from it in both X and Y, the point before is a corner. The last index is not
                // tested. Example: for (0,0),(20,0),(40,0),(40,20),(40,40), the point (40,20)
                // differs from (0,0) in both coordinates, so (40,0) is recorded and becomes
                // point3. RemoveInvalideEvalPoints later rejects candidates on these corners.
                System.Drawing.Point point3 = current3.TravelPoints.First();
                for (int num19 = 1; num19 < current3.TravelPoints.Count - 1; num19++)
                {
                    if (current3.TravelPoints[num19].X != point3.X && current3.TravelPoints[num19].Y != point3.Y)
                    {
                        point3 = current3.TravelPoints[num19 - 1];
                        NotCrossWirePoints.Add(new System.Drawing.Point(point3.X, point3.Y));
                    }
                }
                // Every travel point of the other wire is kept as well; these become the wire
                // obstacle nodes passed to WireRouting.
                foreach (System.Drawing.Point current4 in current3.TravelPoints)
                {
                    NotCrossWirePointsDetail.Add(new System.Drawing.Point(current4.X, current4.Y));
                }
            }
            // Rebuilt on every call. It stays empty when ArrageConnectorPin is false, and then
            // RemoveInvalideEvalPoints has no pin stubs to avoid.
            if (ToPinOffsetPoints == null)
                ToPinOffsetPoints = new System.Collections.Generic.List<System.Collections.Generic.List<System.Drawing.Point>>();
            else
                ToPinOffsetPoints.Clear();
            if (ArrageConnectorPin)
            {
                foreach (Connector current5 in connectors)
                {
                    // Reclassifies pins by their X. A pin exactly on the connector's left edge
                    // becomes LEFT, a pin within half a grid_interval of the right edge becomes
                    // RIGHT, and other pins keep their PositionStr. ToDirectionStr is turned to
                    // match by replacing its first letter and keeping only its second, so it must
                    // have at least two characters.
                    foreach (Pin current6 in current5.Pins)
                    {
                        if (current6.PosPoint.X == current5.X)
                        {
                            // This overwrites PositionStr on the shared Pin, so later calls and
                            // other wires see the new side.
                            current6.PositionStr = "LEFT";
                            if (current6.ToDirectionStr != null && current6.ToDirectionStr.StartsWith("R"))
                            {
                                current6.ToDirectionStr = "L" + current6.ToDirectionStr.Substring(1, 1);
                            }
                        }
                        else if (System.Math.Abs(current5.X + current5.Width - current6.PosPoint.X) <= (double)(current5.grid_interval / 2))
                        {
                            current6.PositionStr = "RIGHT";
                            if (current6.ToDirectionStr != null && current6.ToDirectionStr.StartsWith("L"))
                            {
                                current6.ToDirectionStr = "R" + current6.ToDirectionStr.Substring(1, 1);
                            }
                        }
                    }
                    // For every connected pin of this connector, lists grid points running outward
                    // from the pin over its ExtraAddValue, starting at the pin itself and stopping
                    // short of the full length. Example: a LEFT pin at (200,100) with
                    // ExtraAddValue 40 and step 20 gives (200,100) and (180,100). An ExtraAddValue
                    // of 0 gives none.
                    System.Collections.Generic.List<System.Drawing.Point> list2 = new System.Collections.Generic.List<System.Drawing.Point>();
                    foreach (Pin current7 in current5.Pins)
                    {
                        if (current7 == null)
                            continue;
                        if (current7.toConnector == null)
                            continue;
                        System.Drawing.Point posPoint = current7.PosPoint;
                        System.Drawing.Point posPoint2 = current7.toPin.PosPoint;
                        // getPin is asked for this pin again, with its partner's position. Its
                        // result, not current7, decides the direction and length of the listed
                        // stub.
                        Pin pin = current5.getPin(current7.pinIndex, posPoint2, current7.toConnector, current7.toPin.pinIndex);
                        // LEFT stubs run toward smaller X and TOP stubs toward smaller Y; RIGHT
                        // and BOTTOM run toward larger values. A null or other PositionStr lists
                        // nothing.
                        if (pin.PositionStr != null && pin.PositionStr.Equals("LEFT"))
                        {
                            int i2 = pin.PosPoint.X;
                            int num20 = i2 - pin.ExtraAddValue;
                            while (i2 > num20)
                            {
                                System.Drawing.Point item4 = new System.Drawing.Point(i2, pin.PosPoint.Y);
                                list2.Add(item4);
                                i2 -= FromPinIndex;
                            }
                        }
                        else if (pin.PositionStr != null && pin.PositionStr.Equals("RIGHT"))
                        {
                            int i3 = pin.PosPoint.X;
                            int num21 = i3 + pin.ExtraAddValue;
                            while (i3 < num21)
                            {
                                System.Drawing.Point item5 = new System.Drawing.Point(i3, pin.PosPoint.Y);
                                list2.Add(item5);
                                i3 += FromPinIndex;
                            }
                        }
                        else if (pin.PositionStr != null && pin.PositionStr.Equals("TOP"))
                        {
                            int i4 = pin.PosPoint.Y;
                            int num22 = i4 - pin.ExtraAddValue;
                            while (i4 > num22)
                            {
                                System.Drawing.Point item6 = new System.Drawing.Point(pin.PosPoint.X, i4);
                                list2.Add(item6);
                                i4 -= FromPinIndex;
                            }
                        }
                        else if (pin.PositionStr != null && pin.PositionStr.Equals("BOTTOM"))
                        {
                            int i5 = pin.PosPoint.Y;
                            int num23 = i5 + pin.ExtraAddValue;
                            while (i5 < num23)
                            {
                                System.Drawing.Point item7 = new System.Drawing.Point(pin.PosPoint.X, i5);
                                list2.Add(item7);
                                i5 += FromPinIndex;
                            }
                        }
                    }
                    // One list per connector is added, even when empty. RemoveInvalideEvalPoints
                    // checks all of them, so candidates can't step onto any connected pin's stub,
                    // including this wire's own.
                    ToPinOffsetPoints.Add(list2);
                }
            }
            // point4 becomes the end of the start stub, and FromToExtraPoints gets the grid points
            // strictly between the pin and that end. Example: a RIGHT pin at (100,60) with
            // ExtraAddValue 60 and step 20 lists 120 and 140; 160 is not listed because the loop
            // stops before it, and point4 becomes (160,60).
            System.Drawing.Point point4 = new System.Drawing.Point(fromPoint.X, fromPoint.Y);
            /// <summary>
            /// 출발 pin 의 position property 가 null 이 아니라면
            /// </summary>
            if (FromPin.PositionStr != null)
            {
                /// <summary>
                /// 출발 pin 의 position property 가 "LEFT" 일 때
                /// 출발 pin 의 ExtraAddValue 만큼 연장
                /// </summary>
                if (FromPin.PositionStr.Equals("LEFT"))
                {
                    int num24 = point4.X - FromPinIndex;
                    while (num24 > point4.X - FromPin.ExtraAddValue)
                    {
                        FromToExtraPoints.Add(new System.Drawing.Point(num24, point4.Y));
                        num24 -= FromPinIndex;
                    }
                    // point4 always moves by the full ExtraAddValue, even when that isn't a
                    // multiple of the step; its node is then truncated in the division below.
                    point4.X -= FromPin.ExtraAddValue;
                }
                else if (FromPin.PositionStr.Equals("RIGHT"))
                {
                    int num25 = point4.X + FromPinIndex;
                    while (num25 < point4.X + FromPin.ExtraAddValue)
                    {
                        FromToExtraPoints.Add(new System.Drawing.Point(num25, point4.Y));
                        num25 += FromPinIndex;
                    }
                    point4.X += FromPin.ExtraAddValue;
                }
                else if (FromPin.PositionStr.Equals("TOP"))
                {
                    int num26 = point4.Y - FromPinIndex;
                    while (num26 > point4.Y - FromPin.ExtraAddValue)
                    {
                        FromToExtraPoints.Add(new System.Drawing.Point(point4.X, num26));
                        num26 -= FromPinIndex;
                    }
                    point4.Y -= FromPin.ExtraAddValue;
                }
                else if (FromPin.PositionStr.Equals("BOTTOM"))
                {
                    int num27 = point4.Y + FromPinIndex;
                    while (num27 < point4.Y + FromPin.ExtraAddValue)
                    {
                        FromToExtraPoints.Add(new System.Drawing.Point(point4.X, num27));
                        num27 += FromPinIndex;
                    }
                    point4.Y += FromPin.ExtraAddValue;
                }
                else
                {
                    // Any other PositionStr leaves point4 on the pin with no stub points. A null
                    // PositionStr skips this whole block the same way.
                    System.Console.WriteLine("test");
                }
            }
            // The target stub is built the same way, but its end is pushed one grid_interval of
            // the target connector beyond ExtraAddValue, and that last stretch is not listed.
            // Example: a LEFT pin at (400,60) with ExtraAddValue 40, step 20 and grid_interval 20
            // puts (380,60) in ToEndToExtraPoints, and point5 becomes (340,60).
            System.Drawing.Point point5 = new System.Drawing.Point(toPoint.X, toPoint.Y);
            if (ToPin.PositionStr != null)
            {
                if (ToPin.PositionStr.Equals("LEFT"))
                {
                    int num28 = point5.X - FromPinIndex;
                    while (num28 > point5.X - ToPin.ExtraAddValue)
                    {
                        ToEndToExtraPoints.Add(new System.Drawing.Point(num28, point5.Y));
                        num28 -= FromPinIndex;
                    }
                    point5.X -= ToPin.ExtraAddValue;
                    point5.X -= ToPin.ParentConnector.grid_interval;
                }
                else if (ToPin.PositionStr.Equals("RIGHT"))
                {
                    int num29 = point5.X + FromPinIndex;
                    while (num29 < point5.X + ToPin.ExtraAddValue)
                    {
                        ToEndToExtraPoints.Add(new System.Drawing.Point(num29, point5.Y));
                        num29 += FromPinIndex;
                    }
                    point5.X += ToPin.ExtraAddValue;
                    point5.X += ToPin.ParentConnector.grid_interval;
                }
                else if (ToPin.PositionStr.Equals("TOP"))
                {
                    int num30 = point5.Y - FromPinIndex;
                    while (num30 > point5.Y - ToPin.ExtraAddValue)
                    {
                        ToEndToExtraPoints.Add(new System.Drawing.Point(point5.X, num30));
                        num30 -= FromPinIndex;
                    }
                    point5.Y -= ToPin.ExtraAddValue;
                    point5.Y -= ToPin.ParentConnector.grid_interval;
                }
                else if (ToPin.PositionStr.Equals("BOTTOM"))
                {
                    // toPoint is read here instead of point5; both hold the same value at this
                    // point.
                    int num31 = toPoint.Y + FromPinIndex;
                    while (num31 < toPoint.Y + ToPin.ExtraAddValue)
                    {
                        ToEndToExtraPoints.Add(new System.Drawing.Point(toPoint.X, num31));
                        num31 += FromPinIndex;
                    }
                    point5.Y += ToPin.ExtraAddValue;
                    point5.Y += ToPin.ParentConnector.grid_interval;
                }
                else
                {
                    System.Console.WriteLine("test");
                }
            }
            // FromEndPoints holds exactly the two stub ends: index 0 for the start, index 1 for
            // the target. Other wires' searches refuse to step on them.
            FromEndPoints.Clear();
            FromEndPoints.Add(point4);
            FromEndPoints.Add(point5);
            // The shared pin's PosPoint is moved to the stub end. fromPoint keeps the old position
            // for this call, but a later GeneratePoints starts from the moved value unless the
            // pin's position is set again first.
            fromPin.PosPoint = point4;
            // Bounding box of the two stub ends, widened below to include each end's connector
            // with its offsets.
            int num32 = (point4.X < point5.X) ? point4.X : point5.X;
            int num33 = (point4.X > point5.X) ? point4.X : point5.X;
            int num34 = (point4.Y < point5.Y) ? point4.Y : point5.Y;
            int num35 = (point4.Y > point5.Y) ? point4.Y : point5.Y;
            int num36 = fromPin.ParentConnector.X - fromPin.ParentConnector.OffsetLeft;
            int num37 = fromPin.ParentConnector.X + fromPin.ParentConnector.Width + fromPin.ParentConnector.OffsetRight;
            int num38 = fromPin.ParentConnector.Y - fromPin.ParentConnector.OffsetTop;
            int num39 = fromPin.ParentConnector.Y + fromPin.ParentConnector.Height + fromPin.ParentConnector.OffsetBottom;
            // The left and top edges are taken from the connector only when they are smaller and
            // still positive; a connector edge at 0 or below leaves the box edge unchanged.
            // Example: box left 120 and connector left 80 give 80, while connector left -10 keeps
            // 120. The right and bottom edges take the larger value without that test.
            num32 = ((num32 <= num36 || num36 <= 0) ? num32 : num36);
            num33 = ((num33 < num37) ? num37 : num33);
            num34 = ((num34 <= num38 || num38 <= 0) ? num34 : num38);
            num35 = ((num35 < num39) ? num39 : num35);
            int num40 = toPin.ParentConnector.X - toPin.ParentConnector.OffsetLeft;
            int num41 = toPin.ParentConnector.X + toPin.ParentConnector.Width + fromPin.ParentConnector.OffsetRight;
            int num42 = toPin.ParentConnector.Y - toPin.ParentConnector.OffsetTop;
            int num43 = toPin.ParentConnector.Y + toPin.ParentConnector.Height + toPin.ParentConnector.OffsetBottom;
            num32 = ((num32 <= num40 || num40 <= 0) ? num32 : num40);
            num33 = ((num33 < num41) ? num41 : num33);
            num34 = ((num34 <= num42 || num42 <= 0) ? num34 : num42);
            num35 = ((num35 < num43) ? num43 : num35);
            // Adds one step of margin on every side. WireRouting receives only the right-bottom
            // corner, divided by the step, as its first node.
            System.Drawing.Point leftTopLimit = new System.Drawing.Point(num32 - FromPinIndex, num34 - FromPinIndex);
            System.Drawing.Point rightBottomLimit = new System.Drawing.Point(num33 + FromPinIndex, num35 + FromPinIndex);
            System.DateTime utcNow = System.DateTime.UtcNow;
            try
            {
                // Only samples lying exactly on the step grid become nodes, divided by the step.
                // With step 20, (60,160) becomes node (3,8) and the half-step sample (70,160) is
                // dropped. RemoveInvalideEvalPoints compares raw points, so it still sees the
                // half-step samples.
                System.Collections.Generic.List<CircuitDesignPresentor.Helper.MFG.Arrage.Node> list3 = new System.Collections.Generic.List<CircuitDesignPresentor.Helper.MFG.Arrage.Node>();
                System.Collections.Generic.List<CircuitDesignPresentor.Helper.MFG.Arrage.Node> list4 = new System.Collections.Generic.List<CircuitDesignPresentor.Helper.MFG.Arrage.Node>();
                foreach (System.Drawing.Point current8 in NotCrossPoints)
                {
                    if (current8.X % FromPinIndex == 0 && current8.Y % FromPinIndex == 0)
                    {
                        list3.Add(new CircuitDesignPresentor.Helper.MFG.Arrage.Node(current8.X / FromPinIndex, current8.Y / FromPinIndex));
                    }
                }
                // Wire obstacles go through the same grid filter and division.
                foreach (System.Drawing.Point current9 in NotCrossWirePointsDetail)
                {
                    if (current9.X % FromPinIndex == 0 && current9.Y % FromPinIndex == 0)
                    {
                        list4.Add(new CircuitDesignPresentor.Helper.MFG.Arrage.Node(current9.X / FromPinIndex, current9.Y / FromPinIndex));
                    }
                }
                // The start and end nodes are the stub ends divided by the step. Integer division
                // truncates toward zero, so an end at X 170 with step 20 becomes node 8 and is
                // drawn back at 160.
                CircuitDesignPresentor.Helper.MFG.Arrage.WireRouting wireRouting = new CircuitDesignPresentor.Helper.MFG.Arrage.WireRouting(new CircuitDesignPresentor.Helper.MFG.Arrage.Node(rightBottomLimit.X / FromPinIndex, rightBottomLimit.Y / FromPinIndex), new CircuitDesignPresentor.Helper.MFG.Arrage.Node(point4.X / FromPinIndex, point4.Y / FromPinIndex), new CircuitDesignPresentor.Helper.MFG.Arrage.Node(point5.X / FromPinIndex, point5.Y / FromPinIndex), list3, list4);
                System.ValueTuple<float, bool, System.Collections.Generic.List<CircuitDesignPresentor.Helper.MFG.Arrage.Node>, System.Collections.Generic.List<CircuitDesignPresentor.Helper.MFG.Arrage.Node>> valueTuple = wireRouting.Run();
                list.Clear();
                // Only Item3 of Run's result, the node list, is used; each node is multiplied back
                // by the step, so routed points always lie on the step grid even where the stub
                // ends don't.
                foreach (CircuitDesignPresentor.Helper.MFG.Arrage.Node current10 in valueTuple.Item3)
                {
                    System.Drawing.Point start = new System.Drawing.Point(current10.X * FromPinIndex, current10.Y * FromPinIndex);
                    Wire.PointsScore item8 = new Wire.PointsScore(start);
                    list.Add(item8);
                }
                System.Console.WriteLine("dddd");
            }
            catch (System.Exception)
            {
                // An exception from building the nodes or from Run lands here with list still
                // empty, so the straight fallback below is used.
                System.Console.WriteLine("dddd");
            }
            // No route found: the wire becomes one straight line from the start pin's position
            // before the stub move to the target pin. TravelPoints is emptied, so this wire blocks
            // nothing for later wires, while FromEndPoints keeps the stub ends set above.
            if (list.Count == 0)
            {
                System.Drawing.Point item9 = new System.Drawing.Point(fromPoint.X, fromPoint.Y);
                Points.Add(item9);
                System.Drawing.Point item10 = new System.Drawing.Point(toPin.PosPoint.X, toPin.PosPoint.Y);
                Points.Add(item10);
                TravelPoints.Clear();
            }
            else
            {
                // The path order is start pin, start stub, routed points, target stub, target pin.
                // TravelPoints filled here is cleared and rebuilt by DrawingPointsToTravelPoints
                // at the end, so the stored TravelPoints follow the simplified path, not this raw
                // one.
                System.Collections.Generic.List<System.Drawing.Point> drawingPoints = new System.Collections.Generic.List<System.Drawing.Point>();
                TravelPoints.Add(fromPoint);
                drawingPoints.Add(fromPoint);
                foreach (System.Drawing.Point current11 in FromToExtraPoints)
                {
                    TravelPoints.Add(current11);
                    drawingPoints.Add(current11);
                }
                foreach (Wire.PointsScore current12 in list)
                {
                    TravelPoints.Add(current12.StartPoint);
                    drawingPoints.Add(current12.StartPoint);
                }
                foreach (System.Drawing.Point current13 in ToEndToExtraPoints)
                {
                    TravelPoints.Add(current13);
                    drawingPoints.Add(current13);
                }
                TravelPoints.Add(toPoint);
                drawingPoints.Add(toPoint);
                // MakeSimple also edits drawingPoints in place. Its returned copy becomes the
                // drawn Points and the source of the new TravelPoints.
                drawingPoints = MakeSimple(drawingPoints, FromPinIndex, wires);
                foreach (System.Drawing.Point current14 in drawingPoints)
                {
                    // Points was cleared at the start of this method, so it now holds only the
                    // simplified path.
                    Points.Add(current14);
                }
                DrawingPointsToTravelPoints(drawingPoints, FromPinIndex);
            }

        }

        /// <summary>
        /// Drawing 좌표를 Travel 좌표로 변형
        /// since 0.5.0
        /// </summary>
        /// <param name="DrawingPoints"></param>
        /// <param name="IntervalStep"></param>
        private void DrawingPointsToTravelPoints(System.Collections.Generic.List<System.Drawing.Point> DrawingPoints, int IntervalStep)
        {
            // Expands corner points into every grid point along each segment, stepping
            // IntervalStep along the one axis that differs. Each segment adds its start and every
            // step up to, but not including, its end, which is the next segment's start; the final
            // point is added after the loop. Example with step 20: (0,0),(0,40),(20,40) gives
            // (0,0),(0,20),(0,40),(20,40). The list must not be empty, since the last line reads
            // its final element.
            TravelPoints.Clear();
            for (int i = 0; i < DrawingPoints.Count - 1; i++)
            {
                System.Drawing.Point point = DrawingPoints[i];
                System.Drawing.Point point2 = DrawingPoints[i + 1];
                System.Drawing.Point point3 = new System.Drawing.Point(point.X, point.Y);
                for (; ;)
                {
                    if (point3.X == point2.X && point3.Y == point2.Y)
                    {
                        break;
                    }
                    TravelPoints.Add(point3);
                    if (point3.X == point2.X && point3.Y != point2.Y)
                    {
                        int num = IntervalStep;
                        if (point2.Y < point3.Y)
                            num *= -1;
                        point3.Y += num;
                    }
                    else if (point3.Y == point2.Y && point3.X != point2.X)
                    {
                        int num2 = IntervalStep;
                        if (point2.X < point3.X)
                            num2 *= -1;
                        point3.X += num2;
                    }
                    // The 1000-entry cap on TravelPoints is the only exit when a segment can't be
                    // finished in whole steps. A segment differing in both X and Y adds its start
                    // repeatedly, and a length not divisible by IntervalStep swings back and forth
                    // around the end. Once past the cap, each further segment adds at most one
                    // point.
                    if (TravelPoints.Count > 1000)
                    {
                        break;
                    }
                }
            }
            TravelPoints.Add(DrawingPoints[DrawingPoints.Count - 1]);
        }

        /// <summary>
        /// wire 의 주행 경로에 대한 좌표 정보에서 적절치 않은 좌표를 확정 및 delete 후 반환
        /// </summary>
        /// <param name="PointList"></param>
        /// <param name="IntervalStep"></param>
        /// <param name="wires"></param>
        /// <returns>wire 의 주행 경로에 대한 좌표 정보에서 적절치 않은 좌표를 확정 및 delete 후 반환</returns>
        private System.Collections.Generic.List<System.Drawing.Point> MakeSimple(
            System.Collections.Generic.List<System.Drawing.Point> PointList,
            int IntervalStep,
            System.Collections.Generic.List<Wire> wires)
        {
            /// <summary>
            /// Output Point List
            /// </summary>
            System.Collections.Generic.List<System.Drawing.Point> OutputList =
                new System.Collections.Generic.List<System.Drawing.Point>();
            // First pass, which cuts detours. For each point it looks at least three positions
            // ahead for a point on the same X within one step in Y, or on the same Y within one
            // step in X. It removes everything between the two and restarts from the beginning.
            // Example with step 20: (0,0),(20,0),(20,20),(0,20),(0,40) matches (0,0) with (0,20)
            // and becomes (0,0),(0,20),(0,40). Every restart follows the removal of at least two
            // points, so the pass ends. No obstacle check is made for the shortened leg.
            for (int i = 0; i < PointList.Count - 3; i++)
            {
                System.Drawing.Point item = PointList[i];
                for (int j = i + 3; j < PointList.Count; j++)
                {
                    System.Drawing.Point item2 = PointList[j];
                    if (item.X == item2.X
                        && Math.Abs(item.Y - item2.Y) <= IntervalStep)
                    {
                        // RemoveRange(i + 1, j - i - 1) removes exactly the points strictly
                        // between i and j. Setting i to -1 makes the loop increment restart the
                        // scan at index 0.
                        PointList.RemoveRange(i + 1, j - i - 1);
                        i = -1;
                        break;
                    }
                    else
                    {
                        if (item.Y == item2.Y
                            && Math.Abs(item.X - item2.X) <= IntervalStep)
                        {
                            PointList.RemoveRange(i + 1, j - i - 1);
                            i = -1;
                            break;
                        }
                    }
                }
            }
            // Second pass: drops every repeat of a point, keeping its first occurrence.
            for (int k = 0; k < PointList.Count - 1; k++)
            {
                System.Drawing.Point item3 = PointList[k];
                for (int l = k + 1; l < PointList.Count; l++)
                {
                    System.Drawing.Point item4 = PointList[l];
                    if (item3.X == item4.X
                        && item3.Y == item4.Y)
                    {
                        PointList.RemoveAt(l);
                        l--;
                    }
                }
            }
            // Third pass: removes the middle of any three points on one vertical or horizontal
            // line. The index steps back so the same position is tested again with the next point.
            // Example: (0,0),(0,20),(0,40) becomes (0,0),(0,40). The test only requires the middle
            // and last points to differ from the first, so a middle point lying beyond the third
            // is removed as well.
            for (int num3 = 0; num3 < PointList.Count - 2; num3++)
            {
                System.Drawing.Point point2 = PointList[num3];
                System.Drawing.Point point3 = PointList[num3 + 1];
                System.Drawing.Point point4 = PointList[num3 + 2];
                if (point2.X == point3.X
                    && point2.X == point4.X
                    && point2.Y != point3.Y 
                    && point2.Y != point4.Y)
                {
                    PointList.RemoveAt(num3 + 1);
                    num3--;
                }
                else if (point2.X != point3.X 
                    && point2.X != point4.X
                    && point2.Y == point3.Y
                    && point2.Y == point4.Y)
                {
                    PointList.RemoveAt(num3 + 1);
                    num3--;
                }
            }
            // Fourth pass: tries to replace stretches of the path with a single corner. It runs
            // only with more than four points, and the outer for loop runs its body once. num4
            // starts at 1 and num5 at the second-to-last index, so the first and last points are
            // never removed.
            if (PointList.Count > 4)
            {
                for (bool flag = false; !flag && PointList.Count > 4; flag = true)
                {
                    for (int num4 = 1; num4 < PointList.Count - 3; num4++)
                    {
                        if (num4 < 0)
                            num4 = 1;
                        System.Drawing.Point point5 = PointList[num4];
                        // num5 scans from far to near, so the longest shortcut from num4 is tried
                        // first.
                        for (int num5 = PointList.Count - 2; num5 > num4 + 1; num5--)
                        {
                            // Earlier removals can shrink the list below num5. The index is
                            // stepped back, so after the break the scan restarts at the same num4.
                            if (num5 > PointList.Count - 1)
                            {
                                num4--;
                                break;
                            }
                            System.Drawing.Point point6 = PointList[num5];
                            // The bounding box of the two points is passed as both limits to every
                            // step check below.
                            int value = (point5.X < point6.X) ? point5.X : point6.X;
                            int value2 = (point5.Y < point6.Y) ? point5.Y : point6.Y;
                            int value3 = (point5.X < point6.X) ? point6.X : point5.X;
                            int value4 = (point5.Y < point6.Y) ? point6.Y : point5.Y;
                            System.Drawing.Point leftTopLimit = new System.Drawing.Point(value, value2);
                            System.Drawing.Point rightBottomLimit = new System.Drawing.Point(value3, value4);
                            int num6 = Math.Abs(point5.X - point6.X) / IntervalStep;
                            int num7 = Math.Abs(point5.Y - point6.Y) / IntervalStep;
                            bool flag2 = false;
                            bool flag3 = false;
                            bool flag4 = false;
                            // flag4 picks which leg is walked first; true means X first. By the
                            // distance rule, X goes first when the vertical gap is at least the
                            // horizontal one. From the second point on, arriving vertically or
                            // facing a vertical pair sets it true, and arriving horizontally or
                            // facing a horizontal pair sets it false; the later test wins.
                            if (Math.Abs(point5.X - point6.X) <= Math.Abs(point5.Y - point6.Y))
                            {
                                flag4 = true;
                            }
                            if (num4 > 1 && ((PointList[num4 - 1].X == point5.X && PointList[num4 - 1].Y != point5.Y) || (point5.X == point6.X && point5.Y != point6.Y)))
                            {
                                flag4 = true;
                            }
                            if (num4 > 1 && ((PointList[num4 - 1].Y == point5.Y && PointList[num4 - 1].X != point5.X) || (point5.Y == point6.Y && point5.X != point6.X)))
                            {
                                flag4 = false;
                            }
                            // point7 is the walking position and point8 the corner to insert;
                            // point8 starts equal to point5. point9 and point10 are the two L
                            // corners (point6.X, point5.Y) and (point5.X, point6.Y).
                            System.Drawing.Point point7 = new System.Drawing.Point(point5.X, point5.Y);
                            System.Drawing.Point point8 = new System.Drawing.Point(point5.X, point5.Y);
                            System.Drawing.Point point9 = new System.Drawing.Point(point6.X, point5.Y);
                            System.Drawing.Point point10 = new System.Drawing.Point(point5.X, point6.Y);
                            if (flag4)
                            {
                                // Walks X one IntervalStep at a time toward point6. Each step is
                                // checked as a one-candidate list by RemoveInvalideEvalPoints with
                                // stub checks off, and an empty result stops the walk where it is.
                                // flag2 is set when point6.X is reached exactly, which only
                                // happens when the gap is a whole number of steps.
                                while (!flag2)
                                {
                                    int num8 = IntervalStep;
                                    if (point6.X < point7.X)
                                        num8 *= -1;
                                    System.Collections.Generic.List<Wire.PointsScore> list = new System.Collections.Generic.List<Wire.PointsScore>();
                                    System.Drawing.Point item2 = new System.Drawing.Point(point7.X + num8, point7.Y);
                                    Wire.PointsScore item = new Wire.PointsScore(item2);
                                    list.Add(item);
                                    System.Collections.Generic.List<Wire.PointsScore> list2 = RemoveInvalideEvalPoints(list, point7, point6, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                                    if (list2.Count > 0)
                                    {
                                        point7.X = list2[0].StartPoint.X;
                                        if (list2[0].StartPoint.X == point6.X)
                                        {
                                            flag2 = true;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                if (flag2)
                                {
                                    // With X reached, the corner is (point6.X, point5.Y), and the
                                    // Y walk continues from it.
                                    point8 = new System.Drawing.Point(point7.X, point7.Y);
                                }
                                while (!flag3)
                                {
                                    int num9 = IntervalStep;
                                    if (point6.Y < point7.Y)
                                        num9 *= -1;
                                    System.Collections.Generic.List<Wire.PointsScore> list3 = new System.Collections.Generic.List<Wire.PointsScore>();
                                    System.Drawing.Point item4 = new System.Drawing.Point(point7.X, point7.Y + num9);
                                    Wire.PointsScore item3 = new Wire.PointsScore(item4);
                                    list3.Add(item3);
                                    System.Collections.Generic.List<Wire.PointsScore> list4 = RemoveInvalideEvalPoints(list3, point7, point6, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                                    if (list4.Count > 0)
                                    {
                                        point7.Y = list4[0].StartPoint.Y;
                                        if (list4[0].StartPoint.Y == point6.Y)
                                        {
                                            flag3 = true;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                // X was blocked but Y was reached, so the other corner (point5.X,
                                // point6.Y) is tried by walking X from it.
                                if (!flag2 && flag3)
                                {
                                    if (flag3)
                                    {
                                        point8 = new System.Drawing.Point(point5.X, point6.Y);
                                        point7 = new System.Drawing.Point(point5.X, point6.Y);
                                    }
                                    while (!flag2)
                                    {
                                        int num10 = IntervalStep;
                                        if (point6.X < point7.X)
                                            num10 *= -1;
                                        System.Collections.Generic.List<Wire.PointsScore> list5 = new System.Collections.Generic.List<Wire.PointsScore>();
                                        System.Drawing.Point item6 = new System.Drawing.Point(point7.X + num10, point7.Y);
                                        Wire.PointsScore item5 = new Wire.PointsScore(item6);
                                        list5.Add(item5);
                                        System.Collections.Generic.List<Wire.PointsScore> list6 = RemoveInvalideEvalPoints(list5, point7, point6, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                                        if (list6.Count > 0)
                                        {
                                            point7.X = list6[0].StartPoint.X;
                                            if (list6[0].StartPoint.X == point6.X)
                                            {
                                                flag2 = true;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Y first. The vertical leg is walked, and if it reaches point6.Y
                                // the corner is (point5.X, point6.Y) and the X walk continues from
                                // it. Otherwise the X walk starts again from point5.
                                while (!flag3)
                                {
                                    int num11 = IntervalStep;
                                    if (point6.Y < point7.Y)
                                        num11 *= -1;
                                    System.Collections.Generic.List<Wire.PointsScore> list7 = new System.Collections.Generic.List<Wire.PointsScore>();
                                    System.Drawing.Point item8 = new System.Drawing.Point(point7.X, point7.Y + num11);
                                    Wire.PointsScore item7 = new Wire.PointsScore(item8);
                                    list7.Add(item7);
                                    System.Collections.Generic.List<Wire.PointsScore> list8 = RemoveInvalideEvalPoints(list7, point7, point6, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                                    if (list8.Count > 0)
                                    {
                                        point7.Y = list8[0].StartPoint.Y;
                                        if (list8[0].StartPoint.Y == point6.Y)
                                        {
                                            flag3 = true;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                if (flag3)
                                {
                                    point8 = new System.Drawing.Point(point7.X, point7.Y);
                                }
                                else
                                {
                                    point7 = new System.Drawing.Point(point5.X, point5.Y);
                                }
                                while (!flag2)
                                {
                                    int num12 = IntervalStep;
                                    if (point6.X < point7.X)
                                        num12 *= -1;
                                    System.Collections.Generic.List<Wire.PointsScore> list9 = new System.Collections.Generic.List<Wire.PointsScore>();
                                    System.Drawing.Point item10 = new System.Drawing.Point(point7.X + num12, point7.Y);
                                    Wire.PointsScore item9 = new Wire.PointsScore(item10);
                                    list9.Add(item9);
                                    System.Collections.Generic.List<Wire.PointsScore> list10 = RemoveInvalideEvalPoints(list9, point7, point6, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                                    if (list10.Count > 0)
                                    {
                                        point7.X = list10[0].StartPoint.X;
                                        if (list10[0].StartPoint.X == point6.X)
                                        {
                                            flag2 = true;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                // Y was blocked but X was reached, so the corner (point6.X,
                                // point5.Y) is tried by walking Y from it.
                                if (!flag3 && flag2)
                                {
                                    if (flag2)
                                    {
                                        point8 = new System.Drawing.Point(point6.X, point5.Y);
                                        point7 = new System.Drawing.Point(point6.X, point5.Y);
                                    }
                                    while (!flag3)
                                    {
                                        int num13 = IntervalStep;
                                        if (point6.Y < point7.Y)
                                            num13 *= -1;
                                        System.Collections.Generic.List<Wire.PointsScore> list11 = new System.Collections.Generic.List<Wire.PointsScore>();
                                        System.Drawing.Point item12 = new System.Drawing.Point(point7.X, point7.Y + num13);
                                        Wire.PointsScore item11 = new Wire.PointsScore(item12);
                                        list11.Add(item11);
                                        System.Collections.Generic.List<Wire.PointsScore> list12 = RemoveInvalideEvalPoints(list11, point7, point6, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                                        if (list12.Count > 0)
                                        {
                                            point7.Y = list12[0].StartPoint.Y;
                                            if (list12[0].StartPoint.Y == point6.Y)
                                            {
                                                flag3 = true;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            // Both legs are clear and the corner lies off the X = 0 and Y = 0
                            // lines. If the corner isn't already on the path, everything between
                            // num4 and num5 is replaced by it, and the same num4 is examined
                            // again. Example with step 20: A = (20,20) at num4 and B = (60,60) at
                            // num5, with points between and X walked first, become A, (60,20), B.
                            if (flag2 && flag3 && point8.X != 0 && point8.Y != 0)
                            {
                                bool flag5 = false;
                                using (System.Collections.Generic.List<System.Drawing.Point>.Enumerator enumerator5 = PointList.GetEnumerator())
                                {
                                    while (enumerator5.MoveNext())
                                    {
                                        System.Drawing.Point current = enumerator5.Current;
                                        if (point8.X == current.X && point8.Y == current.Y)
                                        {
                                            flag5 = true;
                                            break;
                                        }
                                    }
                                }
                                if (!flag5)
                                {
                                    int num14 = num4 + 1;
                                    PointList.RemoveRange(num14, num5 - num4 - 1);
                                    PointList.Insert(num14, point8);
                                    // num4-- together with break re-runs the outer loop at the
                                    // same num4 on the shortened list.
                                    num4--;
                                    break;
                                }
                                // The corner is already on the path. The points right after num4
                                // that share neither X nor Y with it are removed, up to the first
                                // point in line with it.
                                int num15 = num4 + 1;
                                for (int num16 = num4 + 1; num16 < PointList.Count - 1; num16++)
                                {
                                    if (PointList[num16].X != point8.X && PointList[num16].Y != point8.Y)
                                    {
                                        num15++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                if (num15 > num4 + 1)
                                {
                                    PointList.RemoveRange(num4 + 1, num15 - (num4 + 1));
                                }
                            }
                            else if ((flag2 || flag3)
                                && point8.X != 0 && point8.Y != 0
                                && point8.X == point6.X && point8.Y == point6.Y)
                            {
                                int num17 = num4 + 1;
                                PointList.RemoveRange(num17, num5 - num4 - 1);
                                num4--;
                                break;
                            }
                        }
                    }
                }
            }
            // Final collinear pass, because corner replacement can line up three points again.
            for (int num18 = 0; num18 < PointList.Count - 2; num18++)
            {
                System.Drawing.Point point11 = PointList[num18];
                System.Drawing.Point point12 = PointList[num18 + 1];
                System.Drawing.Point point13 = PointList[num18 + 2];
                if (point11.X == point12.X
                    && point11.X == point13.X
                    && point11.Y != point12.Y 
                    && point11.Y != point13.Y)
                {
                    PointList.RemoveAt(num18 + 1);
                    num18--;
                }
                else if (point11.X != point12.X
                    && point11.X != point13.X 
                    && point11.Y == point12.Y
                    && point11.Y == point13.Y)
                {
                    PointList.RemoveAt(num18 + 1);
                    num18--;
                }
            }
            // The result is a copy, but PointList, the caller's list, has already been changed by
            // every pass.
            using (System.Collections.Generic.List<System.Drawing.Point>.Enumerator enumerator9 = PointList.GetEnumerator())
            {
                while (enumerator9.MoveNext())
                {
                    System.Drawing.Point current2 = enumerator9.Current;
                    OutputList.Add(current2);
                }
            }
            return OutputList;
        }

        public void StackThead(object stackParam)
        {
            // Thread body for ShortestPathPointsWithLoopNThread; it handles one node of the shared
            // depth-first stack. The lists in ThreadParam are shared with the other threads, while
            // the ints and points are copies, so changes to minmTravelLength stay in this thread.
            Wire.ThreadParam threadParam = (Wire.ThreadParam)stackParam;
            int minmTravelLength = threadParam.minmTravelLength;
            int maxTravelLength = threadParam.maxTravelLength;
            System.Drawing.Point leftTopLimit = threadParam.leftTopLimit;
            System.Drawing.Point rightBottomLimit = threadParam.rightBottomLimit;
            System.Drawing.Point endPoint = threadParam.endPoint;
            System.Collections.Generic.List<Wire.PCPointScore> NotReachePoints = threadParam.NotReachePoints;
            System.Collections.Generic.List<Wire.PCPointScore> PassedPoints = threadParam.PassedPoints;
            System.Collections.Generic.List<Wire.PointScoreList> resultList = threadParam.resultList;
            Wire.PCPointScore stack = threadParam.stack;
            System.Collections.Generic.List<Wire.PCPointScore> stacks = threadParam.stacks;
            int step = threadParam.step;
            System.Collections.Generic.List<Wire> wires = threadParam.wires;
            // Returns if the shared stack is already empty.
            if (stacks.Count == 0)
                return;
            if (stacks.Count < 1)
                return;
            Wire.PCPointScore pcpointScore = null;
            pcpointScore = stack;
            // Removes this thread's own node, found by reference, from the shared stack.
            lock (lockStack)
            {
                stacks.Remove(stack);
            }
            // A path longer than maxTravelLength can't fit the search box and is dropped.
            if (stack.SelfPaths.Count + 1 > maxTravelLength)
                return;
            bool flag = false;
            // NotReachedPoints is the wire's own list of dead-end points, separate from the
            // search-local NotReachePoints list of nodes. No method of this class clears it, so a
            // point found unreachable stays excluded for every later search by this wire.
            using (System.Collections.Generic.List<System.Drawing.Point>.Enumerator enumerator = NotReachedPoints.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    System.Drawing.Point current = enumerator.Current;
                    if (current.X == pcpointScore.StartPoint.X && current.Y == pcpointScore.StartPoint.Y)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            if (flag)
            {
                return;
            }
            bool flag2 = false;
            // The dead-node and visited checks compare this node's StartPoint and ParentPoint with
            // each entry, as the condition is written. A match ends this node.
            lock (lockNotReachePoints)
            {
                using (System.Collections.Generic.List<Wire.PCPointScore>.Enumerator enumerator2 = NotReachePoints.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        Wire.PCPointScore current2 = enumerator2.Current;
                        if (current2.StartPoint.X == pcpointScore.StartPoint.X && current2.StartPoint.Y == pcpointScore.StartPoint.Y && current2.ParentPoint.X == pcpointScore.ParentPoint.X && current2.StartPoint.Y == pcpointScore.ParentPoint.Y)
                        {
                            flag2 = true;
                            break;
                        }
                    }
                }
            }
            if (flag2)
            {
                return;
            }
            bool flag3 = false;
            lock (lockPassedPoints)
            {
                using (System.Collections.Generic.List<Wire.PCPointScore>.Enumerator enumerator3 = PassedPoints.GetEnumerator())
                {
                    while (enumerator3.MoveNext())
                    {
                        Wire.PCPointScore current3 = enumerator3.Current;
                        if (current3.StartPoint.X == pcpointScore.StartPoint.X && current3.StartPoint.Y == pcpointScore.StartPoint.Y && current3.ParentPoint.X == pcpointScore.ParentPoint.X && current3.StartPoint.Y == pcpointScore.ParentPoint.Y)
                        {
                            flag3 = true;
                            break;
                        }
                    }
                }
            }
            if (flag3)
            {
                return;
            }
            // The node is marked as visited before it is expanded, so threads that test
            // PassedPoints later skip it.
            lock (lockPassedPoints)
            {
                PassedPoints.Add(pcpointScore);
            }
            // Reaching endPoint finishes a path. Its points are the node's SelfPaths, which
            // already end with this point. CalAngleCnt counts the bends, and the entry goes into
            // the shared resultList, which ends the main loop after this round.
            if (pcpointScore.StartPoint.X == endPoint.X && pcpointScore.StartPoint.Y == endPoint.Y)
            {
                Wire.PointScoreList pointScoreList = new Wire.PointScoreList();
                pointScoreList.StartPoint = pcpointScore.StartPoint;
                foreach (System.Drawing.Point current4 in pcpointScore.SelfPaths)
                {
                    Wire.PointsScore item = new Wire.PointsScore(current4);
                    pointScoreList.List.Add(item);
                }
                if (minmTravelLength == -1)
                {
                    minmTravelLength = pcpointScore.SelfPaths.Count;
                }
                else
                {
                    if (minmTravelLength > pcpointScore.SelfPaths.Count)
                        minmTravelLength = pcpointScore.SelfPaths.Count;
                }
                pointScoreList.CalAngleCnt();
                lock (lockResultList)
                {
                    resultList.Add(pointScoreList);
                }
                if (pointScoreList.AngleCnt == 0)
                {
                    return;
                }
            }
            else
            {
                // Expanding: if one of the four neighbours is endPoint, only that one is kept,
                // with no obstacle checks. Otherwise all neighbours are filtered by
                // RemoveInvalideEvalPoints with stub checks on and the node's own path as visited
                // points.
                System.Collections.Generic.List<Wire.PointsScore> list2 = GenEvalPoints(pcpointScore.StartPoint, step, endPoint);
                bool flag6 = false;
                foreach (Wire.PointsScore current5 in list2)
                {
                    if (current5.StartPoint.X == endPoint.X && current5.StartPoint.Y == endPoint.Y)
                    {
                        flag6 = true;
                        break;
                    }
                }
                if (!flag6)
                    list2 = RemoveInvalideEvalPoints(list2, pcpointScore.StartPoint, endPoint, leftTopLimit, rightBottomLimit, pcpointScore.SelfPaths, wires, true);
                else
                {
                    // Keeps only entries equal to endPoint. Stepping back after RemoveAt and
                    // forward on every pass keeps the index on the next unchecked entry.
                    int num5 = 0;
                    while (num5 < list2.Count)
                    {
                        if (list2[num5].StartPoint.X != endPoint.X || list2[num5].StartPoint.Y != endPoint.Y)
                        {
                            list2.RemoveAt(num5);
                            num5--;
                        }
                        num5++;
                    }
                }
                // No neighbour is left. The point goes into NotReachedPoints, which GenEvalPoints
                // uses to drop it as a candidate from then on, and the path leading to it goes
                // into NotReachedPairPoints.
                if (list2.Count == 0)
                {
                    lock (lockNotReachePoints)
                    {
                        NotReachedPoints.Add(pcpointScore.StartPoint);
                        System.Collections.Generic.List<System.Drawing.Point> list6 = new System.Collections.Generic.List<System.Drawing.Point>(pcpointScore.SelfPaths);
                        list6.Add(pcpointScore.StartPoint);
                        NotReachedPairPoints.Add(list6);
                    }
                }
                // Candidates are collected in the reverse of GenEvalPoints' order, so after
                // pushing, the preferred one sits on top of the stack. Example: Right, Bottom,
                // Top, Left are pushed as Left, Top, Bottom, Right, so Right is taken first.
                // Neighbours already recorded as dead from this node are skipped.
                System.Collections.Generic.List<Wire.PointsScore> list7 = new System.Collections.Generic.List<Wire.PointsScore>();
                for (int j = list2.Count - 1; j > -1; j--)
                {
                    bool flag9 = false;
                    using (System.Collections.Generic.List<Wire.PCPointScore>.Enumerator enumerator7 = NotReachePoints.GetEnumerator())
                    {
                        while (enumerator7.MoveNext())
                        {
                            Wire.PCPointScore current7 = enumerator7.Current;
                            if (list2[j].StartPoint.X == current7.StartPoint.X && list2[j].StartPoint.Y == current7.StartPoint.Y && pcpointScore.StartPoint.X == current7.ParentPoint.X && pcpointScore.StartPoint.Y == current7.ParentPoint.Y)
                            {
                                flag9 = true;
                                break;
                            }
                        }
                    }
                    if (!flag9)
                    {
                        list7.Add(list2[j]);
                    }
                }
                // All neighbours were dead, so the node itself is recorded as dead.
                if (list7.Count == 0)
                {
                    NotReachePoints.Add(pcpointScore);
                }
                else
                {
                    bool flag10 = false;
                    foreach (Wire.PointsScore current8 in list7)
                    {
                        // Each child copies its parent's path and adds its own point. A child is
                        // not pushed if its path reaches maxTravelLength, if it fails the visited
                        // check, or if its point is already on the parent's path, so no path
                        // crosses itself.
                        Wire.PCPointScore pcpointScore2 = new Wire.PCPointScore(current8.StartPoint, pcpointScore.StartPoint);
                        pcpointScore2.SelfPaths = new System.Collections.Generic.List<System.Drawing.Point>(pcpointScore.SelfPaths);
                        pcpointScore2.SelfPaths.Add(current8.StartPoint);
                        if (maxTravelLength <= pcpointScore2.SelfPaths.Count)
                        {
                        }
                        else
                        {
                            bool flag11 = false;
                            if (!flag11)
                            {
                                lock (lockPassedPoints)
                                {
                                    foreach (Wire.PCPointScore current9 in PassedPoints)
                                    {
                                        if (current9.StartPoint.X == pcpointScore2.StartPoint.X && current9.StartPoint.Y == pcpointScore2.StartPoint.Y && current9.ParentPoint.X == pcpointScore2.StartPoint.X && current9.ParentPoint.Y == pcpointScore2.StartPoint.Y)
                                        {
                                            flag11 = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!flag11)
                            {
                                using (System.Collections.Generic.List<System.Drawing.Point>.Enumerator enumerator10 = pcpointScore.SelfPaths.GetEnumerator())
                                {
                                    while (enumerator10.MoveNext())
                                    {
                                        System.Drawing.Point current10 = enumerator10.Current;
                                        if (pcpointScore2.StartPoint.X == current10.X && pcpointScore2.StartPoint.Y == current10.Y)
                                        {
                                            flag11 = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!flag11)
                            {
                                lock (lockStack)
                                {
                                    // Pushed under lockStack because other threads remove from the
                                    // same list.
                                    stacks.Add(pcpointScore2);
                                }
                                flag10 = true;
                            }
                        }
                    }
                    if (!flag10)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search from startPoint to endPoint, run in rounds of threads that each
        /// execute StackThead on one stacked node. When several paths are found, the lowest-scoring
        /// one is returned.
        /// </summary>
        private System.Collections.Generic.List<Wire.PointsScore> ShortestPathPointsWithLoopNThread(
            Pin fromPin,
            Pin toPin,
            System.Drawing.Point startPoint,
            System.Drawing.Point endPoint,
            System.Collections.Generic.List<System.Drawing.Point> selfPaths,
            System.Drawing.Point leftTopLimit,
            System.Drawing.Point rightBottomLimit,
            int step,
            System.Collections.Generic.List<Wire> wires,
            int travelDepth,
            System.DateTime travelStartTime)
        {
            // Before the search, walks straight from startPoint until the first position that
            // RemoveInvalideEvalPoints accepts with stub checks off. The walk also stops at
            // negative coordinates, on reaching endPoint's row or column, or after 1000 tries. The
            // loop runs as long as evalPoints is empty, that is, as long as each tried point is
            // rejected.
            int num = step;
            int num2 = 0;
            System.Collections.Generic.List<Wire.PointsScore> evalPoints = new System.Collections.Generic.List<Wire.PointsScore>();
            // Vertical walk, used when the pin is directly above or below startPoint; each step
            // moves in the pin's direction. num2 is not counted in this branch, so it stays 0 and
            // startPoint is not moved.
            if (fromPin.PosPoint.X == startPoint.X && fromPin.PosPoint.Y != startPoint.Y)
            {
                if (fromPin.PosPoint.Y < startPoint.Y)
                    num *= -1;
                Wire.PointsScore pointsScore = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y + num));
                Wire.PointsScore pointsScore2 = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y));
                while (evalPoints.Count == 0 && pointsScore.StartPoint.X > -1 && pointsScore.StartPoint.Y > -1 && pointsScore.StartPoint.X != endPoint.X && pointsScore.StartPoint.Y != endPoint.Y && num2 < 1000)
                {
                    evalPoints.Add(pointsScore);
                    evalPoints = RemoveInvalideEvalPoints(evalPoints, pointsScore2.StartPoint, endPoint, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                    pointsScore2 = pointsScore;
                    pointsScore = new Wire.PointsScore(new System.Drawing.Point(pointsScore.StartPoint.X, pointsScore.StartPoint.Y + num));
                }
                if (num2 > 1 && (pointsScore2.StartPoint.X != startPoint.X || pointsScore2.StartPoint.Y != startPoint.Y))
                    startPoint = pointsScore2.StartPoint;
            }
            else
            {
                // Horizontal walk otherwise. A null ToDirectionStr is set to "LU" on the pin
                // itself. The values "LB" and "LU" step toward smaller X, and any other value
                // toward larger X.
                if (fromPin.ToDirectionStr == null)
                {
                    fromPin.ToDirectionStr = "LU";
                }
                if (fromPin.ToDirectionStr.Equals("LB") || fromPin.ToDirectionStr.Equals("LU"))
                {
                    num *= -1;
                }
                Wire.PointsScore pointsScore3 = new Wire.PointsScore(new System.Drawing.Point(startPoint.X + num, startPoint.Y));
                Wire.PointsScore pointsScore4 = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y));
                while (evalPoints.Count == 0 && pointsScore3.StartPoint.X > -1 && pointsScore3.StartPoint.Y > -1 && pointsScore3.StartPoint.X != endPoint.X && pointsScore3.StartPoint.Y != endPoint.Y && num2 < 1000)
                {
                    evalPoints.Add(pointsScore3);
                    evalPoints = RemoveInvalideEvalPoints(evalPoints, pointsScore4.StartPoint, endPoint, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                    pointsScore4 = pointsScore3;
                    pointsScore3 = new Wire.PointsScore(new System.Drawing.Point(pointsScore3.StartPoint.X + num, pointsScore3.StartPoint.Y));
                    num2++;
                }
                // startPoint moves to the accepted point only after at least two tries. Example:
                // start (100,60), step 20, stepping right: (120,60) is rejected and (140,60)
                // accepted, so num2 is 2 and the search starts from (140,60). If the first try is
                // accepted, num2 is 1 and startPoint stays.
                if (num2 > 1 && (pointsScore4.StartPoint.X != startPoint.X || pointsScore4.StartPoint.Y != startPoint.Y))
                    startPoint = pointsScore4.StartPoint;
            }
            // The root node's path is the given selfPaths plus startPoint; its ParentPoint keeps
            // the default (0,0).
            Wire.PCPointScore pcpointScore = new Wire.PCPointScore(startPoint);
            pcpointScore.SelfPaths = new System.Collections.Generic.List<System.Drawing.Point>(selfPaths);
            pcpointScore.SelfPaths.Add(startPoint);
            System.Collections.Generic.List<Wire.PCPointScore> stacks = new System.Collections.Generic.List<Wire.PCPointScore>();
            stacks.Add(pcpointScore);
            // Upper bound on path length: the number of grid columns plus rows in the search box.
            // Example: a box 200 wide and 100 high with step 20 gives 11 + 6 = 17.
            int maxTravelLength = System.Math.Abs(rightBottomLimit.X - leftTopLimit.X) / step + 1 + System.Math.Abs(rightBottomLimit.Y - leftTopLimit.Y) / step + 1;
            int minmTravelLength = -1;
            System.Collections.Generic.List<Wire.PointScoreList> resultList = new System.Collections.Generic.List<Wire.PointScoreList>();
            System.Collections.Generic.List<Wire.PCPointScore> PassedPoints = new System.Collections.Generic.List<Wire.PCPointScore>();
            System.Collections.Generic.List<Wire.PCPointScore> NotReachePoints = new System.Collections.Generic.List<Wire.PCPointScore>();
            int stackCount = 0;
            System.Collections.Generic.List<System.Threading.Thread> threads = new System.Collections.Generic.List<System.Threading.Thread>();
            // Rounds run until the stack empties or a path is found; there is no time check. With
            // more than 100 nodes stacked, one thread is started for each of the top 99
            // (stacks[Count - 1] down to stacks[Count - 99]); otherwise one thread handles the top
            // node. All threads of a round are joined before the next round reads the stack.
            while (stacks.Count > 0 && resultList.Count < 1)
            {
                System.Threading.Thread thread;
                if (stacks.Count > 100)
                {
                    for (int i = 1; i < 100; i++)
                    {
                        Wire.PCPointScore stack = stacks[stacks.Count - i];

                        Wire.ThreadParam param = new Wire.ThreadParam(
                            minmTravelLength,
                            maxTravelLength,
                            leftTopLimit,
                            rightBottomLimit,
                            endPoint,
                            NotReachePoints,
                            PassedPoints,
                            resultList,
                            stack,
                            stacks,
                            step,
                            wires);
                        thread = new System.Threading.Thread(
                            new System.Threading.ParameterizedThreadStart(this.StackThead));
                        threads.Add(thread);
                        thread.Start(param);
                        stackCount++;
                    }
                }
                else
                {
                    Wire.PCPointScore stack = stacks[stacks.Count - 1];
                    Wire.ThreadParam param = new Wire.ThreadParam(
                                            minmTravelLength,
                                            maxTravelLength,
                                            leftTopLimit,
                                            rightBottomLimit,
                                            endPoint,
                                            NotReachePoints,
                                            PassedPoints,
                                            resultList,
                                            stack,
                                            stacks,
                                            step,
                                            wires);

                    thread = new System.Threading.Thread(
                        new System.Threading.ParameterizedThreadStart(this.StackThead));
                    threads.Add(thread);
                    thread.Start(param);
                    stackCount++;
                }

                for (int i = 0; i < threads.Count; i++)
                {
                    threads[i].Join();
                }
                threads = new System.Collections.Generic.List<System.Threading.Thread>();
            }

            // Every path found is scored: +1 for each point that matches a travel point of another
            // wire, counted per match, plus 2 for each distinct X and each distinct Y used. Paths
            // that touch other wires less and use fewer rows and columns score lower. Example:
            // (0,0),(20,0),(20,20) with no overlap scores (2 + 2) × 2 = 8.
            if (resultList.Count > 0)
            {
                foreach (Wire.PointScoreList current in resultList)
                {
                    foreach (Wire.PointsScore current2 in current.List)
                    {
                        foreach (Wire current3 in wires)
                        {
                            if (current3.Equals(this))
                            {
                                continue;
                            }
                            for (int j = 0; j < current3.TravelPoints.Count; j++)
                            {
                                if (current2.StartPoint.X == current3.TravelPoints[j].X && current2.StartPoint.Y == current3.TravelPoints[j].Y)
                                {
                                    current.Score++;
                                }
                            }
                        }
                    }
                }
                foreach (Wire.PointScoreList current4 in resultList)
                {
                    System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                    System.Collections.Generic.List<int> list2 = new System.Collections.Generic.List<int>();
                    foreach (Wire.PointsScore current5 in current4.List)
                    {
                        bool flag = false;
                        foreach (int current6 in list)
                        {
                            if (current6 == current5.StartPoint.X)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            list.Add(current5.StartPoint.X);
                        }
                        flag = false;
                        foreach (int current7 in list2)
                        {
                            if (current7 == current5.StartPoint.Y)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            list2.Add(current5.StartPoint.Y);
                        }
                    }
                    current4.Score += (list.Count<int>() + list2.Count<int>()) * 2;
                }
                // Sorts lowest score first; List.Sort is not stable, so equal scores come out in
                // no fixed order. startPoint is put in front of the winner, whose own list already
                // holds startPoint after any given selfPaths.
                resultList.Sort((Wire.PointScoreList x, Wire.PointScoreList y) => x.Score.CompareTo(y.Score));
                Wire.PointsScore item = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y));
                resultList[0].List.Insert(0, item);
                return resultList[0].List;
            }
            return new System.Collections.Generic.List<Wire.PointsScore>();
        }

        /// <summary>
        /// Single-threaded depth-first search with the same straight pre-walk, stack, pruning and
        /// scoring as ShortestPathPointsWithLoopNThread. It also stops once timeLimitSec has passed
        /// since travelStartTime, checked before every node.
        /// </summary>
        private System.Collections.Generic.List<Wire.PointsScore> ShortestPathPointsWithLoop(
            Pin fromPin,
            Pin toPin,
            System.Drawing.Point startPoint, 
            System.Drawing.Point endPoint, 
            System.Collections.Generic.List<System.Drawing.Point> selfPaths,
            System.Drawing.Point leftTopLimit, 
            System.Drawing.Point rightBottomLimit, 
            int step, 
            System.Collections.Generic.List<Wire> wires, 
            int travelDepth, 
            System.DateTime travelStartTime, 
            double timeLimitSec)
        {
            // The straight pre-walk before the search works as in
            // ShortestPathPointsWithLoopNThread, including num2 being counted only in the
            // horizontal branch.
            int num = step;
            int num2 = 0;
            System.Collections.Generic.List<Wire.PointsScore> evalPoints = new System.Collections.Generic.List<Wire.PointsScore>();
            if (fromPin.PosPoint.X == startPoint.X && fromPin.PosPoint.Y != startPoint.Y)
            {
                if (fromPin.PosPoint.Y < startPoint.Y)
                    num *= -1;
                Wire.PointsScore pointsScore = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y + num));
                Wire.PointsScore pointsScore2 = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y));
                while (evalPoints.Count == 0 && pointsScore.StartPoint.X > -1 && pointsScore.StartPoint.Y > -1 && pointsScore.StartPoint.X != endPoint.X && pointsScore.StartPoint.Y != endPoint.Y && num2 < 1000)
                {
                    evalPoints.Add(pointsScore);
                    evalPoints = RemoveInvalideEvalPoints(evalPoints, pointsScore2.StartPoint, endPoint, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                    pointsScore2 = pointsScore;
                    pointsScore = new Wire.PointsScore(new System.Drawing.Point(pointsScore.StartPoint.X, pointsScore.StartPoint.Y + num));
                }
                if (num2 > 1 && (pointsScore2.StartPoint.X != startPoint.X || pointsScore2.StartPoint.Y != startPoint.Y))
                    startPoint = pointsScore2.StartPoint;
            }
            else
            {
                if (fromPin.ToDirectionStr == null)
                {
                    fromPin.ToDirectionStr = "LU";
                }
                if (fromPin.ToDirectionStr.Equals("LB") || fromPin.ToDirectionStr.Equals("LU"))
                {
                    num *= -1;
                }
                Wire.PointsScore pointsScore3 = new Wire.PointsScore(new System.Drawing.Point(startPoint.X + num, startPoint.Y));
                Wire.PointsScore pointsScore4 = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y));
                while (evalPoints.Count == 0 && pointsScore3.StartPoint.X > -1 && pointsScore3.StartPoint.Y > -1 && pointsScore3.StartPoint.X != endPoint.X && pointsScore3.StartPoint.Y != endPoint.Y && num2 < 1000)
                {
                    evalPoints.Add(pointsScore3);
                    evalPoints = RemoveInvalideEvalPoints(evalPoints, pointsScore4.StartPoint, endPoint, leftTopLimit, rightBottomLimit, new System.Collections.Generic.List<System.Drawing.Point>(), wires, false);
                    pointsScore4 = pointsScore3;
                    pointsScore3 = new Wire.PointsScore(new System.Drawing.Point(pointsScore3.StartPoint.X + num, pointsScore3.StartPoint.Y));
                    num2++;
                }
                if (num2 > 1 && (pointsScore4.StartPoint.X != startPoint.X || pointsScore4.StartPoint.Y != startPoint.Y))
                    startPoint = pointsScore4.StartPoint;
            }
            Wire.PCPointScore pcpointScore = new Wire.PCPointScore(startPoint);
            pcpointScore.SelfPaths = new System.Collections.Generic.List<System.Drawing.Point>(selfPaths);
            pcpointScore.SelfPaths.Add(startPoint);
            System.Collections.Generic.List<Wire.PCPointScore> stacks = new System.Collections.Generic.List<Wire.PCPointScore>();
            stacks.Add(pcpointScore);
            int maxTravelLength = System.Math.Abs(rightBottomLimit.X - leftTopLimit.X) / step + 1 + System.Math.Abs(rightBottomLimit.Y - leftTopLimit.Y) / step + 1;
            int minmTravelLength = -1;
            System.Collections.Generic.List<Wire.PointScoreList> resultList = new System.Collections.Generic.List<Wire.PointScoreList>();
            System.Collections.Generic.List<Wire.PCPointScore> PassedPoints = new System.Collections.Generic.List<Wire.PCPointScore>();
            System.Collections.Generic.List<Wire.PCPointScore> NotReachePoints = new System.Collections.Generic.List<Wire.PCPointScore>();
            int stackCount = 0;
            // Each pass checks the time, pops the top node, prunes it by length, dead points, dead
            // nodes and visited nodes, then either finishes or expands it. The loop stops as soon
            // as resultList has an entry, so it holds at most one path and the scoring below has a
            // single candidate.
            while (stacks.Count > 0)
            {
                DateTime end = System.DateTime.UtcNow;
                TimeSpan diff = end - travelStartTime;
                double totalTime1 = diff.TotalSeconds;
                if (totalTime1 > timeLimitSec || resultList.Count > 0)
                {
                    break;
                }
                // Pops from the end, so the stack is last-in first-out; the preferred candidate,
                // pushed last, is explored first, which gives depth-first order.
                Wire.PCPointScore stack = stacks.ElementAt(stacks.Count - 1);
                stackCount++;
                stacks.RemoveAt(stacks.Count - 1);
                if (stack.SelfPaths.Count + 1 > maxTravelLength)
                {
                    continue;
                }
                bool flag = false;
                using (System.Collections.Generic.List<System.Drawing.Point>.Enumerator enumerator = NotReachedPoints.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        System.Drawing.Point current = enumerator.Current;
                        if (current.X == stack.StartPoint.X && current.Y == stack.StartPoint.Y)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                if (flag)
                {
                    continue;
                }
                bool flag2 = false;
                using (System.Collections.Generic.List<Wire.PCPointScore>.Enumerator enumerator2 = NotReachePoints.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        Wire.PCPointScore current2 = enumerator2.Current;
                        if (current2.StartPoint.X == stack.StartPoint.X && current2.StartPoint.Y == stack.StartPoint.Y && current2.ParentPoint.X == stack.ParentPoint.X && current2.StartPoint.Y == stack.ParentPoint.Y)
                        {
                            flag2 = true;
                            break;
                        }
                    }
                }
                if (flag2)
                {
                    continue;
                }
                bool flag3 = false;
                using (System.Collections.Generic.List<Wire.PCPointScore>.Enumerator enumerator3 = PassedPoints.GetEnumerator())
                {
                    while (enumerator3.MoveNext())
                    {
                        Wire.PCPointScore current3 = enumerator3.Current;
                        if (current3.StartPoint.X == stack.StartPoint.X && current3.StartPoint.Y == stack.StartPoint.Y && current3.ParentPoint.X == stack.ParentPoint.X && current3.StartPoint.Y == stack.ParentPoint.Y)
                        {
                            flag3 = true;
                            break;
                        }
                    }
                }
                if (flag3)
                {
                    continue;
                }
                PassedPoints.Add(stack);
                if (stack.StartPoint.X == endPoint.X && stack.StartPoint.Y == endPoint.Y)
                {
                    Wire.PointScoreList pointScoreList = new Wire.PointScoreList();
                    pointScoreList.StartPoint = stack.StartPoint;
                    foreach (System.Drawing.Point current4 in stack.SelfPaths)
                    {
                        Wire.PointsScore item = new Wire.PointsScore(current4);
                        pointScoreList.List.Add(item);
                    }
                    if (minmTravelLength == -1)
                    {
                        minmTravelLength = stack.SelfPaths.Count;
                    }
                    else
                    {
                        if (minmTravelLength > stack.SelfPaths.Count)
                            minmTravelLength = stack.SelfPaths.Count;
                    }
                    pointScoreList.CalAngleCnt();
                    resultList.Add(pointScoreList);
                    if (pointScoreList.AngleCnt == 0)
                    {
                        break;
                    }
                }
                else
                {
                    System.Collections.Generic.List<Wire.PointsScore> list2 = GenEvalPoints(stack.StartPoint, step, endPoint);
                    bool flag6 = false;
                    using (System.Collections.Generic.List<Wire.PointsScore>.Enumerator enumerator5 = list2.GetEnumerator())
                    {
                        while (enumerator5.MoveNext())
                        {
                            Wire.PointsScore current5 = enumerator5.Current;
                            if (current5.StartPoint.X == endPoint.X && current5.StartPoint.Y == endPoint.Y)
                            {
                                flag6 = true;
                                break;
                            }
                        }
                    }
                    if (!flag6)
                        list2 = RemoveInvalideEvalPoints(list2, stack.StartPoint, endPoint, leftTopLimit, rightBottomLimit, stack.SelfPaths, wires, true);
                    else
                    {
                        int num5 = 0;
                        while (num5 < list2.Count)
                        {
                            if (list2[num5].StartPoint.X != endPoint.X || list2[num5].StartPoint.Y != endPoint.Y)
                            {
                                list2.RemoveAt(num5);
                                num5--;
                            }
                            num5++;
                        }
                    }
                    if (list2.Count == 0)
                    {
                        // Dead end: the point joins NotReachedPoints, and the node's path, which
                        // already ends with this point, joins NotReachedPairPoints.
                        NotReachedPoints.Add(stack.StartPoint);
                        System.Collections.Generic.List<System.Drawing.Point> list6 = new System.Collections.Generic.List<System.Drawing.Point>(stack.SelfPaths);
                        NotReachedPairPoints.Add(list6);
                    }
                    else
                    {
                        // Children are pushed only here, where candidates remain; the order
                        // reversal and the child checks match StackThead.
                        System.Collections.Generic.List<Wire.PointsScore> list7 = new System.Collections.Generic.List<Wire.PointsScore>();
                        for (int j = list2.Count - 1; j > -1; j--)
                        {
                            bool flag9 = false;
                            using (System.Collections.Generic.List<Wire.PCPointScore>.Enumerator enumerator7 = NotReachePoints.GetEnumerator())
                            {
                                while (enumerator7.MoveNext())
                                {
                                    Wire.PCPointScore current7 = enumerator7.Current;
                                    if (list2[j].StartPoint.X == current7.StartPoint.X && list2[j].StartPoint.Y == current7.StartPoint.Y && stack.StartPoint.X == current7.ParentPoint.X && stack.StartPoint.Y == current7.ParentPoint.Y)
                                    {
                                        flag9 = true;
                                        break;
                                    }
                                }
                            }
                            if (!flag9)
                            {
                                list7.Add(list2[j]);
                            }
                        }

                        if (list7.Count == 0)
                        {
                            NotReachePoints.Add(stack);
                        }
                        else
                        {
                            bool flag10 = false;
                            foreach (Wire.PointsScore current8 in list7)
                            {
                                // Each child records the point it came from, and the dead-node
                                // checks compare against it.
                                Wire.PCPointScore pcpointScore2 = new Wire.PCPointScore(current8.StartPoint, stack.StartPoint);
                                pcpointScore2.SelfPaths = new System.Collections.Generic.List<System.Drawing.Point>(stack.SelfPaths);
                                pcpointScore2.SelfPaths.Add(current8.StartPoint);
                                if (maxTravelLength <= pcpointScore2.SelfPaths.Count)
                                {
                                }
                                else
                                {
                                    bool flag11 = false;
                                    if (!flag11)
                                    {
                                        using (System.Collections.Generic.List<Wire.PCPointScore>.Enumerator enumerator9 = PassedPoints.GetEnumerator())
                                        {
                                            while (enumerator9.MoveNext())
                                            {
                                                Wire.PCPointScore current9 = enumerator9.Current;
                                                if (current9.StartPoint.X == pcpointScore2.StartPoint.X && current9.StartPoint.Y == pcpointScore2.StartPoint.Y && current9.ParentPoint.X == pcpointScore2.StartPoint.X && current9.ParentPoint.Y == pcpointScore2.StartPoint.Y)
                                                {
                                                    flag11 = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (!flag11)
                                    {
                                        using (System.Collections.Generic.List<System.Drawing.Point>.Enumerator enumerator10 = stack.SelfPaths.GetEnumerator())
                                        {
                                            while (enumerator10.MoveNext())
                                            {
                                                System.Drawing.Point current10 = enumerator10.Current;
                                                if (pcpointScore2.StartPoint.X == current10.X && pcpointScore2.StartPoint.Y == current10.Y)
                                                {
                                                    flag11 = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (!flag11)
                                    {
                                        stacks.Add(pcpointScore2);
                                        flag10 = true;
                                    }
                                }
                            }
                            if (!flag10)
                            {
                            }
                        }
                    }
                }
            }

            // Same scoring and choice as in ShortestPathPointsWithLoopNThread.
            if (resultList.Count > 0)
            {
                foreach (Wire.PointScoreList current in resultList)
                {
                    foreach (Wire.PointsScore current2 in current.List)
                    {
                        foreach (Wire current3 in wires)
                        {
                            if (current3.Equals(this))
                            {
                                continue;
                            }
                            for (int j = 0; j < current3.TravelPoints.Count; j++)
                            {
                                if (current2.StartPoint.X == current3.TravelPoints[j].X && current2.StartPoint.Y == current3.TravelPoints[j].Y)
                                {
                                    current.Score++;
                                }
                            }
                        }
                    }
                }
                foreach (Wire.PointScoreList current4 in resultList)
                {
                    System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                    System.Collections.Generic.List<int> list2 = new System.Collections.Generic.List<int>();
                    foreach (Wire.PointsScore current5 in current4.List)
                    {
                        bool flag = false;
                        foreach (int current6 in list)
                        {
                            if (current6 == current5.StartPoint.X)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            list.Add(current5.StartPoint.X);
                        }
                        flag = false;
                        foreach (int current7 in list2)
                        {
                            if (current7 == current5.StartPoint.Y)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            list2.Add(current5.StartPoint.Y);
                        }
                    }
                    current4.Score += (list.Count<int>() + list2.Count<int>()) * 2;
                }
                resultList.Sort((Wire.PointScoreList x, Wire.PointScoreList y) => x.Score.CompareTo(y.Score));
                Wire.PointsScore item = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y));
                resultList[0].List.Insert(0, item);
                return resultList[0].List;
            }
            return new System.Collections.Generic.List<Wire.PointsScore>();
        }

        /// <summary>
        /// Shortest Path 를 찾기 위한 핵심 함수
        /// 재귀 호출을 활용한 Graph Search Algorithm 이며
        /// 좌표 사이의 간격을 1칸으로 보지 않고 step 간격 만큼 이동하는 것으로 판단하여 고속화 처리
        /// </summary>
        /// <param name="fromPin"></param>
        /// <param name="toPin"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="selfPaths"></param>
        /// <param name="leftTopLimit"></param>
        /// <param name="rightBottomLimit"></param>
        /// <param name="step"></param>
        /// <param name="wires"></param>
        /// <param name="travelDepth"></param>
        /// <param name="travelStartTime"></param>
        /// <returns></returns>
        private System.Collections.Generic.List<Wire.PointsScore> shortestPathPoints(
            Pin fromPin,
            Pin toPin,
            System.Drawing.Point startPoint,
            System.Drawing.Point endPoint,
            System.Collections.Generic.List<System.Drawing.Point> selfPaths,
            System.Drawing.Point leftTopLimit,
            System.Drawing.Point rightBottomLimit,
            int step,
            System.Collections.Generic.List<Wire> wires,
            int travelDepth,
            System.DateTime travelStartTime)
        {
            /// <summary>
            /// 무한 루프 방지를 210 Call 으로 제한함
            /// 주행 깊이가 210 을 넘으면 비정상 상황이라 판단하고 빈집합 Return
            /// </summary>
            if (travelDepth > 210)
            {
                return new System.Collections.Generic.List<Wire.PointsScore>();
            }
            //출발지랑 목표 지점이 같다면 Points Score Return
            if (endPoint.X == startPoint.X
                && endPoint.Y == startPoint.Y)
            {
                /// <summary>
                /// Points Score Collection 의 Points Score Class의 Obj
                /// </summary>
                System.Collections.Generic.List<Wire.PointsScore> PointsScoreCollectionPointsScorObj = new System.Collections.Generic.List<Wire.PointsScore>();
                /// <summary>
                /// Points Score Class의 Obj
                /// </summary>
                Wire.PointsScore PointsScoreObj = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y));
                PointsScoreCollectionPointsScorObj.Add(PointsScoreObj);
                return PointsScoreCollectionPointsScorObj;
            }
            // The time budget is one second from travelStartTime, shared by the whole recursion.
            // Once it has passed, every deeper call returns empty, and only paths already
            // completed can still be returned.
            DateTime end = System.DateTime.UtcNow;
            TimeSpan diff = end - travelStartTime;
            double totalTime1 = diff.TotalSeconds;
            if (totalTime1 > 1)
            {
                return new System.Collections.Generic.List<Wire.PointsScore>();
            }
            /// <summary>
            /// Points Score Collection 의 Points Score Class의 Obj
            /// </summary>
            System.Collections.Generic.List<Wire.PointsScore> evalPoints = new System.Collections.Generic.List<Wire.PointsScore>();
            //Wire 진행 위치에 대한 4가지 가능한 point 생성하는 함수 호출  
            evalPoints = GenEvalPoints(startPoint, step, endPoint);
            //코네터과 와이어의 진행 불가능한 point 또는 교차 지점을 삭제함
            /// <summary>
            /// Point List 를 제한하기 위하여
            /// </summary>
            evalPoints = RemoveInvalideEvalPoints(evalPoints, startPoint, endPoint, leftTopLimit, rightBottomLimit, selfPaths, wires);
            /// <summary>
            /// 주행 경로에 현재 지점 추가
            /// </summary>
            if (evalPoints.Count > 0)
                selfPaths.Add(startPoint);
            // At this point selfPaths holds startPoint; it is the caller's list on the first call
            // and a copy on deeper calls. Every remaining candidate is searched in turn, each with
            // its own copy of the path, so sibling branches don't see each other's points. All
            // branches are explored, not just the first success, and the depth and time limits
            // bound the search.
            if (evalPoints != null && evalPoints.Count > 0)
            {
                /// <summary>
                /// Point Score List 의 Obj(여러개)
                /// </summary>
                System.Collections.Generic.List<Wire.PointScoreList> PointScoreListObj = new System.Collections.Generic.List<Wire.PointScoreList>();

                foreach (Wire.PointsScore current in evalPoints)
                {
                    System.Collections.Generic.List<System.Drawing.Point> list = new System.Collections.Generic.List<System.Drawing.Point>(selfPaths);
                    System.Collections.Generic.List<Wire.PointsScore> list2 =
                        this.shortestPathPoints(
                        fromPin,
                        toPin,
                        current.StartPoint,
                        endPoint,
                        list,
                        leftTopLimit,
                        rightBottomLimit,
                        step,
                        wires,
                        travelDepth + 1,
                        travelStartTime);


                    // Empty results, from dead ends or from the depth or time limits, are skipped.
                    if (list2 == null || list2.Count == 0)
                    {
                    }
                    else
                    {
                        // A branch counts only if its list ends on endPoint.
                        if (list2[list2.Count - 1].StartPoint.X != endPoint.X || list2[list2.Count - 1].StartPoint.Y != endPoint.Y)
                        {
                            continue;
                        }
                        if (list2 != null && list2.Count > 0)
                        {
                            Wire.PointScoreList pointScoreList = new Wire.PointScoreList();
                            pointScoreList.StartPoint = current.StartPoint;
                            foreach (Wire.PointsScore current2 in list2)
                            {
                                pointScoreList.List.Add(current2);
                            }
                            PointScoreListObj.Add(pointScoreList);
                        }
                    }

                }
                /// <summary>
                /// PointScore list 의 그룹핑을 판단하기 위하여
                /// </summary>

                if (PointScoreListObj.Count == 1)
                {
                    // Exactly one success: startPoint is put in front. Each level adds its own
                    // point and the base case returns endPoint alone, so the list runs from this
                    // point to endPoint with each point once.
                    Wire.PointsScore item = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y));
                    PointScoreListObj[0].List.Insert(0, item);
                    return PointScoreListObj[0].List;
                }
                else if (PointScoreListObj.Count > 1)
                {
                    // Several successes are scored as in the stack-based searches: +1 per point on
                    // another wire's travel points and +2 per distinct X and per distinct Y. The
                    // lowest score wins.
                    foreach (Wire.PointScoreList current in PointScoreListObj)
                    {
                        foreach (Wire.PointsScore current2 in current.List)
                        {
                            foreach (Wire current3 in wires)
                            {
                                if (current3.Equals(this))
                                {
                                    continue;
                                }
                                for (int i = 0; i < current3.TravelPoints.Count; i++)
                                {
                                    if (current2.StartPoint.X == current3.TravelPoints[i].X
                                        && current2.StartPoint.Y == current3.TravelPoints[i].Y)
                                    {
                                        current.Score++;
                                    }
                                }
                            }
                        }
                    }
                    foreach (Wire.PointScoreList current in PointScoreListObj)
                    {
                        /// <summary>
                        /// Point Store List의 x, y 출발 지점 저장을 위한 list 각각
                        /// </summary>
                        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                        System.Collections.Generic.List<int> list2 = new System.Collections.Generic.List<int>();
                        foreach (Wire.PointsScore current2 in current.List)
                        {
                            bool flag = false;
                            foreach (int current3 in list)
                            {
                                if (current3 == current2.StartPoint.X)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                list.Add(current2.StartPoint.X);
                            }
                            flag = false;
                            foreach (int current4 in list2)
                            {
                                if (current4 == current2.StartPoint.Y)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                list2.Add(current2.StartPoint.Y);
                            }
                        }
                        current.Score +=
                            ((list.Count<int>() + list2.Count<int>()) * 2);
                    }
                    // List.Sort is not stable, so among equal scores the winner is not fixed.
                    PointScoreListObj.Sort((Wire.PointScoreList x, Wire.PointScoreList y) => x.Score.CompareTo(y.Score));
                    Wire.PointsScore item = new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y));

                    //Wire 의 출발 point 삽입
                    PointScoreListObj[0].List.Insert(0, item);

                    return PointScoreListObj[0].List;
                }
            }
            return new System.Collections.Generic.List<Wire.PointsScore>();
        }

        /// <summary>
        /// wire 발생하는 방향을 지정하며 해당 방향의 point 좌표를 생성 및 반환하는 함수
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="step"></param>
        /// <param name="endPoint"></param>
        /// <returns>wire 발생하는 방향을 지정하며 해당 방향의 point 좌표를 생성 및 반환하는 함수</returns>
        private System.Collections.Generic.List<Wire.PointsScore> GenEvalPoints(
            System.Drawing.Point startPoint,
            int step,
            System.Drawing.Point endPoint)
        {

            foreach (System.Drawing.Point current in NotReachedPoints)
            {
                if (current.X == startPoint.X && current.Y == startPoint.Y)
                {
                    break;
                }

            }
            /// <summary>
            /// 출발 Point의 왼쪽 Point
            /// </summary>
            Wire.PointsScore LeftPointsScore =
                new Wire.PointsScore(new System.Drawing.Point(startPoint.X - step, startPoint.Y));
            /// <summary>
            /// 출발 Point의 위쪽 Point
            /// </summary>
            Wire.PointsScore TopPointsScore =
                new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y - step));
            /// <summary>
            /// 출발 Point의 오른쪽 Point
            /// </summary>
            Wire.PointsScore RightPointsScore =
                new Wire.PointsScore(new System.Drawing.Point(startPoint.X + step, startPoint.Y));
            /// <summary>
            /// 출발 Point의 아래쪽 Point
            /// </summary>
            Wire.PointsScore BottomPointsScore =
                new Wire.PointsScore(new System.Drawing.Point(startPoint.X, startPoint.Y + step));
            /// <summary>
            ///  진행 우선순위 순서로 정렬된 후보 Point 집합
            /// </summary>
            System.Collections.Generic.List<Wire.PointsScore> evalPoints = new System.Collections.Generic.List<Wire.PointsScore>();
            /// <summary>
            /// 출발 connector aligh이 가로 방향
            /// </summary>
            bool fromConnectorIsHorizontal = FromPin.ParentConnector.Horizontal;
            /// <summary>
            /// 도착 connector align이 가로 방향
            /// </summary>
            bool toConnectorIsHorizontal = ToPin.ParentConnector.Horizontal;
            /// <summary>
            /// 출발 pin 및 도착 Pin 이 가로방향으로 배치되었다면
            /// </summary>
            if (fromConnectorIsHorizontal
                && toConnectorIsHorizontal)
            {
                // Both connectors are horizontal. Here and in the cases below, the order of the
                // four neighbours depends on where the start pin lies relative to endPoint and
                // where the current point lies relative to it. If the start pin shares endPoint's
                // X, only Top and Bottom are offered, and none at all when the two pins share a Y.
                if (FromPin.PosPoint.X == endPoint.X)
                {
                    if (FromPin.PosPoint.Y < ToPin.PosPoint.Y)
                    {
                        evalPoints.Add(TopPointsScore);
                        evalPoints.Add(BottomPointsScore);
                    }
                    else if (FromPin.PosPoint.Y > ToPin.PosPoint.Y)
                    {
                        evalPoints.Add(BottomPointsScore);
                        evalPoints.Add(TopPointsScore);
                    }
                }
                else if (FromPin.PosPoint.X < endPoint.X)
                {
                    // The start pin is left of the end. Example: at current point (40,100) with
                    // end (100,60), X is smaller and Y larger, so the order is Right, Top, Bottom,
                    // Left.
                    if (startPoint.X == endPoint.X)
                    {
                        if (startPoint.Y > endPoint.Y)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                        }
                    }
                    else if (startPoint.X < endPoint.X)
                    {
                        if (startPoint.Y == endPoint.Y)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.Y > endPoint.Y)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                        }
                    }
                    else if (startPoint.X > endPoint.X)
                    {
                        // The current point is already right of the end while the start pin is
                        // left of it. If the point is below the end, the order is Left, Top,
                        // Right, Bottom; otherwise it is Right, Bottom, Left, Top.
                        if (startPoint.Y > endPoint.Y)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                        }
                    }
                }
                else if (FromPin.PosPoint.X > endPoint.X)
                {
                    // The start pin is right of the end. On the end's row with the current point
                    // to its right, the order is Left, Bottom, Top, Right. With the current point
                    // left of the end and on its row, no branch applies and the list stays empty.
                    if (startPoint.X == endPoint.X)
                    {
                        if (startPoint.Y > endPoint.Y)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                    }
                    else if (startPoint.X > endPoint.X)
                    {
                        if (startPoint.Y == endPoint.Y)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                        else if (startPoint.Y > endPoint.Y)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                        else
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                    }
                    else
                    {
                        if (startPoint.Y > endPoint.Y)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else if (startPoint.Y < endPoint.Y)
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                        }
                    }

                }
            }
            else if (fromConnectorIsHorizontal 
                && !toConnectorIsHorizontal)
            {
                // The start connector is horizontal and the target is not. When the start pin is
                // on endPoint's row, only one candidate toward endPoint's X is given, and none
                // once the current point is in that column.
                if (FromPin.PosPoint.Y == endPoint.Y)
                {
                    if (startPoint.X < endPoint.X)
                    {
                        evalPoints.Add(RightPointsScore);
                    }
                    else if (startPoint.X > endPoint.X)
                    {
                        evalPoints.Add(LeftPointsScore);
                    }
                }
                else if (FromPin.PosPoint.Y < endPoint.Y)
                {
                    if (startPoint.Y == endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                    }
                    else if (startPoint.Y > endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                    }
                    else if (startPoint.Y < endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                        }
                    }
                }
                else if (FromPin.PosPoint.Y > endPoint.Y)
                {
                    if (startPoint.Y == endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                    }
                    else if (startPoint.Y > endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            // In line with the end, the side is chosen by where the start pin
                            // lies: Left first when the pin is right of endPoint, Right first
                            // otherwise.
                            if (FromPin.PosPoint.X > endPoint.X)
                            {
                                evalPoints.Add(LeftPointsScore);
                                evalPoints.Add(TopPointsScore);
                                evalPoints.Add(RightPointsScore);
                                evalPoints.Add(BottomPointsScore);
                            }
                            else
                            {
                                evalPoints.Add(RightPointsScore);
                                evalPoints.Add(TopPointsScore);
                                evalPoints.Add(LeftPointsScore);
                                evalPoints.Add(BottomPointsScore);
                            }
                        }
                    }
                    else if (startPoint.Y < endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            if (FromPin.PosPoint.X > endPoint.X)
                            {
                                evalPoints.Add(LeftPointsScore);
                                evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(RightPointsScore);
                                evalPoints.Add(TopPointsScore);
                            }
                            else
                            {
                                evalPoints.Add(RightPointsScore);
                                evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(LeftPointsScore);
                                evalPoints.Add(TopPointsScore);
                            }
                        }
                    }
                }
            }
            else if (!fromConnectorIsHorizontal
                && toConnectorIsHorizontal)
            {
                // The start connector is not horizontal and the target is; the same
                // single-candidate rule for the start pin on endPoint's row applies.
                if (FromPin.PosPoint.Y == endPoint.Y)
                {
                    if (startPoint.X < endPoint.X)
                    {
                        evalPoints.Add(RightPointsScore);
                    }
                    else if (startPoint.X > endPoint.X)
                    {
                        evalPoints.Add(LeftPointsScore);
                    }
                }
                else if (FromPin.PosPoint.Y < endPoint.Y)
                {
                    if (startPoint.Y == endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                    }
                    else if (startPoint.Y > endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                    }
                    else if (startPoint.Y < endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                    }

                }
                else if (FromPin.PosPoint.Y > endPoint.Y)
                {
                    if (startPoint.Y == endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                    }
                    else if (startPoint.Y > endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            // Top comes first. Then Left, Bottom, Right follow when the start pin
                            // is right of endPoint, or Right, Bottom, Left otherwise.
                            evalPoints.Add(TopPointsScore);
                            if (FromPin.PosPoint.X > endPoint.X)
                            {
                                evalPoints.Add(LeftPointsScore);
                                evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(RightPointsScore);
                            }
                            else
                            {
                                evalPoints.Add(RightPointsScore);
                                evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(LeftPointsScore);
                            }
                        }
                    }
                    else if (startPoint.Y < endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);
                            if (FromPin.PosPoint.X > endPoint.X)
                            {
                                evalPoints.Add(LeftPointsScore);
                                evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(RightPointsScore);
                            }
                            else
                            {
                                evalPoints.Add(RightPointsScore);
                                evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(LeftPointsScore);
                            }
                        }
                    }
                }
            }
            else if (!fromConnectorIsHorizontal
                && !toConnectorIsHorizontal)
            {

                // Neither connector is horizontal; the same single-candidate rule for the start
                // pin on endPoint's row applies.
                if (FromPin.PosPoint.Y == endPoint.Y)
                {
                    if (startPoint.X < endPoint.X)
                    {
                        evalPoints.Add(RightPointsScore);
                    }
                    else if (startPoint.X > endPoint.X)
                    {
                        evalPoints.Add(LeftPointsScore);
                    }
                }
                else if (FromPin.PosPoint.Y < endPoint.Y)
                {
                    if (startPoint.Y == endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                        }
                    }
                    else if (startPoint.Y > endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(LeftPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(TopPointsScore);
                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            // In this case a vertical candidate is added only when its Y is
                            // positive, which keeps the search off row 0 and the rows above it.
                            if (BottomPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(BottomPointsScore);
                        }
                        else
                        {
                            System.Diagnostics.Debug.WriteLine("CASE 2_2_4\t\t" + startPoint.ToString() + " ==>" + endPoint.ToString());
                        }
                    }
                    else if (startPoint.Y < endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);
                            if (BottomPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(LeftPointsScore);
                            if (TopPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(TopPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            if (BottomPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(BottomPointsScore);

                            evalPoints.Add(LeftPointsScore);

                            if (TopPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(TopPointsScore);

                            evalPoints.Add(RightPointsScore);

                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            if (BottomPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(BottomPointsScore);

                            evalPoints.Add(RightPointsScore);

                            if (TopPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(TopPointsScore);

                            evalPoints.Add(LeftPointsScore);

                        }
                    }
                }
                else if (FromPin.PosPoint.Y > endPoint.Y)
                {
                    if (startPoint.Y == endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);
                            evalPoints.Add(BottomPointsScore);
                            evalPoints.Add(TopPointsScore);
                            evalPoints.Add(LeftPointsScore);
                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(LeftPointsScore);

                            evalPoints.Add(BottomPointsScore);

                            evalPoints.Add(TopPointsScore);

                            evalPoints.Add(RightPointsScore);

                        }
                    }
                    else if (startPoint.Y > endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            evalPoints.Add(RightPointsScore);

                            evalPoints.Add(TopPointsScore);

                            evalPoints.Add(LeftPointsScore);

                            evalPoints.Add(BottomPointsScore);

                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            // The current point is right of and below endPoint. A start pin whose
                            // PositionStr is RIGHT tries Top first; any other value tries Left
                            // first. PositionStr must not be null here.
                            if (FromPin.PositionStr.Equals("RIGHT"))
                            {
                                evalPoints.Add(TopPointsScore);

                                evalPoints.Add(LeftPointsScore);

                                evalPoints.Add(BottomPointsScore);

                                evalPoints.Add(RightPointsScore);

                            }
                            else
                            {
                                evalPoints.Add(LeftPointsScore);
                                evalPoints.Add(TopPointsScore);
                                evalPoints.Add(RightPointsScore);
                                evalPoints.Add(BottomPointsScore);
                            }

                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            evalPoints.Add(TopPointsScore);
                            if (FromPin.PosPoint.X > endPoint.X)
                            {
                                evalPoints.Add(LeftPointsScore);
                                evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(RightPointsScore);
                            }
                            else
                            {
                                evalPoints.Add(RightPointsScore);
                                evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(LeftPointsScore);
                            }
                        }
                    }
                    else if (startPoint.Y < endPoint.Y)
                    {
                        if (startPoint.X < endPoint.X)
                        {
                            if (BottomPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(BottomPointsScore);

                            evalPoints.Add(RightPointsScore);

                            if (TopPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(TopPointsScore);

                            evalPoints.Add(LeftPointsScore);

                        }
                        else if (startPoint.X > endPoint.X)
                        {
                            evalPoints.Add(BottomPointsScore);

                            evalPoints.Add(LeftPointsScore);

                            evalPoints.Add(TopPointsScore);

                            evalPoints.Add(RightPointsScore);

                        }
                        else if (startPoint.X == endPoint.X)
                        {
                            if (BottomPointsScore.StartPoint.Y > 0)
                                evalPoints.Add(BottomPointsScore);
                            if (FromPin.PosPoint.X > endPoint.X)
                            {
                                evalPoints.Add(LeftPointsScore);
                                if (BottomPointsScore.StartPoint.Y > 0)
                                    evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(RightPointsScore);
                            }
                            else
                            {
                                evalPoints.Add(RightPointsScore);
                                if (BottomPointsScore.StartPoint.Y > 0)
                                    evalPoints.Add(BottomPointsScore);
                                evalPoints.Add(LeftPointsScore);
                            }

                        }
                    }
                }
            }
            /// <summary>
            /// 후보로 가져온 지점 중 도달 불가 지점으로 등록된 Points 지우기
            /// </summary>
            for (int i = 0; i < evalPoints.Count; i++)
            {
                // Finally drops any candidate recorded in NotReachedPoints, the wire's dead-end
                // list.
                bool bCheck = false;
                foreach (System.Drawing.Point current in NotReachedPoints)
                {
                    if (current.X == evalPoints[i].StartPoint.X
                        && current.Y == evalPoints[i].StartPoint.Y)
                    {
                        bCheck = true;
                        break;
                    }
                }
                if (bCheck)
                {
                    evalPoints.RemoveAt(i);
                    i--;
                }
            }
            return evalPoints;
        }

        /// <summary>
        /// 진행할 수 없는 평가 point 를 제거 후 반환하는 함수
        /// </summary>
        /// <param name="evalPoints"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="leftTopLimit"></param>
        /// <param name="rightBottomLimit"></param>
        /// <param name="selfPaths"></param>
        /// <returns></returns>
        private System.Collections.Generic.List<Wire.PointsScore> RemoveInvalideEvalPoints(
            System.Collections.Generic.List<Wire.PointsScore> evalPoints,
            System.Drawing.Point startPoint,
            System.Drawing.Point endPoint,
            System.Drawing.Point leftTopLimit,
            System.Drawing.Point rightBottomLimit,
            System.Collections.Generic.List<System.Drawing.Point> selfPaths,
            System.Collections.Generic.List<Wire> wires,
            bool AvoidExtraPoints = true)

        {
            /// <summary>
            /// wire 진행 경로 상 기존 selfPath 로 입력된 지점을 evaluation points에서 제거
            /// </summary>
            for (int i = 0; i < evalPoints.Count; i++)
            {
                // First drops candidates already on the current path, so a route never returns to
                // its own points.
                foreach (System.Drawing.Point item in selfPaths)
                {
                    if (evalPoints[i].StartPoint.X == item.X
                        && evalPoints[i].StartPoint.Y == item.Y)
                    {
                        evalPoints.RemoveAt(i);
                        i--;
                        break;
                    }
                }
            }
            // Drops a step from startPoint to the candidate when both points appear in another
            // wire's TravelPoints, in either order. Any two entries count, not only neighbours, so
            // a step between two points of the same other wire is refused. A step with only one
            // end on another wire is allowed by this check. The check runs for every candidate
            // against every pair of every other wire.
            for (int i = 0; i < evalPoints.Count; i++)
            {
                Wire.PointsScore pointsScore = evalPoints[i];
                bool travelTarget = false;
                foreach (Wire current in wires)
                {
                    if (current.Equals(this))
                    {
                        continue;
                    }
                    for (int j = 0; j < current.TravelPoints.Count - 1; j++)
                    {
                        for (int k = j + 1; k < current.TravelPoints.Count; k++)
                        {
                            System.Drawing.Point point = current.TravelPoints[j];
                            System.Drawing.Point point2 = current.TravelPoints[k];
                            // The two negated conditions test the pair in both orders; when
                            // neither matches, the next pair is checked.
                            if (!(startPoint.X == point.X && startPoint.Y == point.Y && (pointsScore.StartPoint.X == point2.X && pointsScore.StartPoint.Y == point2.Y)) && !(pointsScore.StartPoint.X == point.X && pointsScore.StartPoint.Y == point.Y && startPoint.X == point2.X && startPoint.Y == point2.Y))
                                continue;
                            travelTarget = true;
                            break;
                        }
                        if (travelTarget)
                        {
                            break;
                        }
                    }
                    if (travelTarget)
                    {
                        break;
                    }
                }
                if (travelTarget)
                {
                    evalPoints.Remove(pointsScore);
                    i--;
                    continue;
                }
            }

            // With stub checks on, candidates on this wire's own start stub are dropped. The stage
            // runs only when this wire's FromEndPoints is non-empty, which GeneratePoints ensures.
            if (AvoidExtraPoints)
            {
                if (FromEndPoints.Count > 0)
                {
                    if (evalPoints.Count > 0)
                    {
                        for (int i = 0; i < evalPoints.Count; i++)
                        {
                            Wire.PointsScore item = evalPoints[i];
                            foreach (System.Drawing.Point current in FromToExtraPoints)
                            {
                                if (item.StartPoint.X == current.X && item.StartPoint.Y == current.Y)
                                {
                                    evalPoints.RemoveAt(i);
                                    i--;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Drops candidates on the stub ends of other wires. After a removal, the same
            // candidate is still compared with later wires; the i > -1 test keeps RemoveAt from
            // receiving -1.
            if (AvoidExtraPoints)
            {
                /// <summary>
                /// 출발 핀 확장 지점 제거
                /// </summary>
                for (int i = 0; i < evalPoints.Count; i++)
                {
                    Wire.PointsScore item = evalPoints[i];
                    foreach (Wire current in wires)
                    {
                        if (current.Equals(this))
                        {
                            continue;
                        }
                        else
                        {
                            // Wires whose FromEndPoints is null are skipped.
                            if (current.FromEndPoints == null)
                            {
                            }
                            else
                            {
                                foreach (System.Drawing.Point current2 in current.FromEndPoints)
                                {
                                    if (item.StartPoint.X == current2.X && item.StartPoint.Y == current2.Y
                                        && i > -1)
                                    {
                                        evalPoints.RemoveAt(i);
                                        i--;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Drops candidates on the listed target stub points of other wires, in the same way.
            if (AvoidExtraPoints)
            {
                /// <summary>
                /// 도착 핀 확장 지점 제거
                /// </summary>
                for (int i = 0; i < evalPoints.Count; i++)
                {
                    Wire.PointsScore item = evalPoints[i];
                    foreach (Wire current in wires)
                    {
                        if (current.Equals(this))
                        {
                            continue;
                        }
                        else
                        {
                            if (current.ToEndToExtraPoints == null)
                            {
                            }
                            else
                            {
                                foreach (System.Drawing.Point current2 in current.ToEndToExtraPoints)
                                {
                                    if (item.StartPoint.X == current2.X && item.StartPoint.Y == current2.Y
                                       && i > -1)
                                    {
                                        evalPoints.RemoveAt(i);
                                        i--;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Drops candidates on any pin stub listed in ToPinOffsetPoints; each stub point
            // removes at most one candidate.
            if (AvoidExtraPoints)
            {
                /// <summary>
                /// 도착 핀 offset 지점 제거
                /// </summary>
                if (evalPoints.Count > 0)
                {
                    foreach (System.Collections.Generic.List<System.Drawing.Point> current in ToPinOffsetPoints)
                    {
                        foreach (System.Drawing.Point current2 in current)
                        {
                            for (int i = 0; i < evalPoints.Count; i++)
                            {
                                if (evalPoints[i].StartPoint.X == current2.X && evalPoints[i].StartPoint.Y == current2.Y)
                                {
                                    evalPoints.RemoveAt(i);
                                    i--;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// 제한된 영역 좌측을 초과하는 Points 제거
            /// </summary>
            for (int i = 0; i < evalPoints.Count; i++)
            {
                if (evalPoints[i].StartPoint.X < leftTopLimit.X
                    && evalPoints[i].StartPoint.Y < leftTopLimit.Y)
                {
                    evalPoints.RemoveAt(i);
                    i--;
                }
            }
            /// <summary>
            /// 제한된 영역 우측을 초과하는 Points 제거
            /// </summary>
            for (int i = 0; i < evalPoints.Count; i++)
            {
                if (evalPoints[i].StartPoint.X > rightBottomLimit.X
                    && evalPoints[i].StartPoint.Y > rightBottomLimit.Y)
                {
                    evalPoints.RemoveAt(i);
                    i--;
                }
            }

            // Drops candidates on connector samples, including half-step ones. NotCrossPoints and
            // NotCrossWirePoints are created by GeneratePoints, which must have run on this wire
            // before this method.
            if (evalPoints.Count > 0)
            {
                foreach (System.Drawing.Point item in NotCrossPoints)
                {
                    for (int i = 0; i < evalPoints.Count; i++)
                    {
                        Wire.PointsScore pointsScore = evalPoints[i];
                        if (item.X == pointsScore.StartPoint.X && item.Y == pointsScore.StartPoint.Y)
                        {
                            evalPoints.Remove(pointsScore);
                            i--;
                        }
                    }
                }
            }

            // Drops candidates on the recorded bends of other wires.
            if (evalPoints.Count > 0)
            {
                foreach (System.Drawing.Point item in NotCrossWirePoints)
                {
                    for (int i = 0; i < evalPoints.Count; i++)
                    {
                        Wire.PointsScore pointsScore = evalPoints[i];
                        if (item.X == pointsScore.StartPoint.X && item.Y == pointsScore.StartPoint.Y)
                        {
                            evalPoints.Remove(pointsScore);
                            i--;
                        }
                    }
                }
            }
            return evalPoints;
        }

        /// <summary>
        /// simple wire 경로 생성
        /// </summary>
        public void GeneratePoints_back()
        {
            // Builds a quadrant-based route with no obstacle checks: fromPoint, a stub from the
            // start pin, one corner, a stub near the target, then toPoint. Horizontal connectors
            // get a vertical stub and others a horizontal one. fromPoint and toPoint are used as
            // last set by SetPinDirection or GeneratePoints. When both X values are equal, none of
            // the four cases applies and Points is just fromPoint and toPoint.
            Points.Clear();
            Points.Add(fromPoint);
            Pin fromPin = this.FromPin;
            Pin toPin = this.ToPin;
            string PositionStr = fromPin.PositionStr;
            string PositionStr2 = toPin.PositionStr;
            int ExtraAddValue = fromPin.ExtraAddValue;
            int ExtraAddValue2 = toPin.ExtraAddValue;
            // Target to the right with a smaller Y. Example with neither connector horizontal,
            // from (100,200), to (300,100) and both ExtraAddValue 20: the stubs are (120,200) and
            // (280,100) and the corner is (120,100), giving
            // (100,200),(120,200),(120,100),(280,100),(300,100).
            if (toPoint.X > fromPoint.X && toPoint.Y < fromPoint.Y)
            {
                System.Drawing.Point item = default(System.Drawing.Point);
                if (this.FromConnector.Horizontal)
                {
                    item.X = fromPoint.X;
                    item.Y = fromPoint.Y - ExtraAddValue;
                }
                else
                {
                    item.X = fromPoint.X + ExtraAddValue;
                    item.Y = fromPoint.Y;
                }
                Points.Add(item);
                System.Drawing.Point item2 = default(System.Drawing.Point);
                if (this.ToConnector.Horizontal)
                {
                    // The stub of a horizontal target connector uses the start pin's
                    // ExtraAddValue; a non-horizontal one uses the target pin's.
                    item2.X = toPoint.X;
                    item2.Y = toPoint.Y + ExtraAddValue;
                }
                else
                {
                    item2.X = toPoint.X - ExtraAddValue2;
                    item2.Y = toPoint.Y;
                }
                if (FromConnector.Horizontal && ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item2.X, item.Y));
                }
                else if (FromConnector.Horizontal && !ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item2.X, item.Y));
                }
                else if (!FromConnector.Horizontal && ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item2.X, item.Y));
                }
                else if (!FromConnector.Horizontal && !ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item.X, item2.Y));
                }
                Points.Add(item2);
            }
            else if (toPoint.X > fromPoint.X && toPoint.Y >= fromPoint.Y)
            {

                // Target to the right with an equal or larger Y. A horizontal target gets its stub
                // on the larger-Y side when the target pin is BOTTOM and on the smaller-Y side
                // otherwise; PositionStr must not be null in that case.
                System.Drawing.Point item3 = default(System.Drawing.Point);
                if (this.FromConnector.Horizontal)
                {
                    item3.X = fromPoint.X;
                    item3.Y = fromPoint.Y + ExtraAddValue;
                }
                else
                {
                    item3.X = fromPoint.X + ExtraAddValue;
                    item3.Y = fromPoint.Y;
                }
                Points.Add(item3);
                System.Drawing.Point item4 = default(System.Drawing.Point);
                if (this.ToConnector.Horizontal)
                {
                    item4.X = toPoint.X;
                    if (ToPin.PositionStr.Equals("BOTTOM"))
                    {
                        item4.Y = toPoint.Y + ExtraAddValue2;
                    }
                    else
                    {
                        item4.Y = toPoint.Y - ExtraAddValue2;
                    }
                }
                else
                {
                    item4.X = toPoint.X - ExtraAddValue2;
                    item4.Y = toPoint.Y;
                }
                if (FromConnector.Horizontal && ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item4.X, item4.Y));
                }
                else if (FromConnector.Horizontal && !ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item4.X, item3.Y));
                }
                else if (!FromConnector.Horizontal && ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item3.X, item4.Y));
                }
                else if (!FromConnector.Horizontal && !ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item3.X, item4.Y));
                }
                Points.Add(item4);
            }
            else if (toPoint.X < fromPoint.X && toPoint.Y < fromPoint.Y)
            {
                // Target to the left with a smaller Y. Stubs point toward smaller X from the start
                // and toward larger X from the target.
                System.Drawing.Point item5 = default(System.Drawing.Point);
                if (this.FromConnector.Horizontal)
                {
                    item5.X = fromPoint.X;
                    item5.Y = fromPoint.Y - ExtraAddValue;
                }
                else
                {
                    item5.X = fromPoint.X - ExtraAddValue;
                    item5.Y = fromPoint.Y;
                }
                Points.Add(item5);
                System.Drawing.Point item6 = default(System.Drawing.Point);
                if (this.ToConnector.Horizontal)
                {
                    item6.X = toPoint.X;
                    item6.Y = toPoint.Y + ExtraAddValue;
                }
                else
                {
                    item6.X = toPoint.X + ExtraAddValue2;
                    item6.Y = toPoint.Y;
                }
                if (FromConnector.Horizontal && ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item6.X, item5.Y));
                }
                else if (FromConnector.Horizontal && !ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item6.X, item5.Y));
                }
                else if (!FromConnector.Horizontal && ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item5.X, item6.Y));
                }
                else if (!FromConnector.Horizontal && !ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item5.X, item6.Y));
                }
                Points.Add(item6);
            }
            else if (toPoint.X < fromPoint.X && toPoint.Y >= fromPoint.Y)
            {
                // Target to the left with an equal or larger Y. Here the target stub length is the
                // start connector's grid_interval rather than an ExtraAddValue.
                System.Drawing.Point item7 = default(System.Drawing.Point);
                if (this.FromConnector.Horizontal)
                {
                    item7.X = fromPoint.X;
                    item7.Y = fromPoint.Y + ExtraAddValue;
                }
                else
                {
                    item7.X = fromPoint.X - ExtraAddValue;
                    item7.Y = fromPoint.Y;
                }
                Points.Add(item7);
                System.Drawing.Point item8 = default(System.Drawing.Point);
                if (this.ToConnector.Horizontal)
                {
                    item8.X = toPoint.X;
                    if (ToPin.PositionStr.Equals("BOTTOM"))
                    {
                        item8.Y = toPoint.Y + this.FromConnector.grid_interval;
                    }
                    else
                    {
                        item8.Y = toPoint.Y - this.FromConnector.grid_interval;
                    }
                }
                else
                {
                    item8.X = toPoint.X + this.FromConnector.grid_interval;
                    item8.Y = toPoint.Y;
                }
                if (FromConnector.Horizontal && ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item7.X, item8.Y));
                }
                else if (FromConnector.Horizontal && !ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item8.X, item7.Y));
                }
                else if (!FromConnector.Horizontal && ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item7.X, item8.Y));
                }
                else if (!FromConnector.Horizontal && !ToConnector.Horizontal)
                {
                    Points.Add(new System.Drawing.Point(item7.X, item8.Y));
                }
                Points.Add(item8);
            }
            Points.Add(toPoint);
        }

        public bool CreateWireInDesign(
            CircuitDesignPackage.Document.IApp App,
            string FromPinID,
            string ToPinID,
            System.Collections.Generic.List<Lemonade.Mathmatics.PointD> Points)
        {
            // Creates the wire through a new WireDrawTool on the active design and returns its
            // wireCreated flag. The Points parameter hides this wire's Points property, so the
            // caller's list is passed on, not the routed path.
            CircuitDesignPresentor.CreationTool.WireDrawTool wireDrawTool =
                new CircuitDesignPresentor.CreationTool.WireDrawTool(App.ActiveDesign);
            wireDrawTool.CreateWire(FromPinID, ToPinID, Points);
            return wireDrawTool.wireCreated;
        }

        /// <summary>
        /// Points Score 
        /// </summary>
        public class PointsScore
        {
            /// <summary>
            /// Points score 의 대한 start point 값
            /// </summary>
            public System.Drawing.Point StartPoint { get; set; }

            /// <summary>
            /// Points score class 생성자
            /// since 0.1.0
            /// </summary>
            /// <param name="start"></param>
            public PointsScore(System.Drawing.Point start)
            {
                // Holds only a candidate point; scores are kept on PointScoreList.
                StartPoint = start;
            }
        }

        /// <summary>
        /// Points score List
        /// </summary>
        public class PointScoreList
        {
            /// <summary>
            /// Points score 의 대한 start point 값
            /// </summary>
            public System.Drawing.Point StartPoint { get; set; }

            /// <summary>
            /// points score 의 대한 collection list
            /// </summary>
            public System.Collections.Generic.List<Wire.PointsScore> List { get; set; }

            /// <summary>
            /// point list 의 점수
            /// </summary>
            public int Score { get; set; }

            /// <summary>
            /// score 수정하기 위한 값
            /// </summary>
            public int ExtraValForSort { get; set; }

            /// <summary>
            /// angle에 대한 count
            /// </summary>
            public int AngleCnt { get; set; }

            /// <summary>
            /// Wire.PointScoreList 생성자
            /// since 0.1.0
            /// </summary>
            public PointScoreList()
            {
                // Score starts at 0 and is raised by the search routines' scoring; AngleCnt is set
                // only by CalAngleCnt.
                Score = 0;
                ExtraValForSort = 0;
                List = new System.Collections.Generic.List<Wire.PointsScore>();
            }

            /// <summary>
            /// angle 계산 함수
            /// </summary>
            public void CalAngleCnt()
            {
                // Counts bends: an inner point counts when its two neighbours differ in both X and
                // Y. Example: (0,0),(20,0),(20,20) has one bend. Lists with fewer than three
                // points give 0.
                AngleCnt = 0;
                for (int i = 1; i < List.Count - 1; i++)
                {
                    Wire.PointsScore pointsScore = List[i - 1];
                    Wire.PointsScore pointsScore2 = List[i];
                    Wire.PointsScore pointsScore3 = List[i + 1];
                    if (pointsScore.StartPoint.X != pointsScore3.StartPoint.X
                        && pointsScore.StartPoint.Y != pointsScore3.StartPoint.Y)
                    {
                        this.AngleCnt++;
                    }
                }
            }
        }

        /// <summary>
        /// Points Score 
        /// </summary>
        public class PCPointScore
        {
            /// <summary>
            /// Points score 의 대한 start point 값
            /// </summary>
            public System.Drawing.Point StartPoint { get; set; }

            /// <summary>
            /// 현재 points에 대한 정보
            /// </summary>
            public System.Collections.Generic.List<System.Drawing.Point> SelfPaths { get; set; }

            /// <summary>
            /// points 의 parnet point
            /// </summary>
            public System.Drawing.Point ParentPoint { get; set; }

            /// <summary>
            /// Wire.PCPointScore 생성자
            /// since 0.1.0
            /// </summary>
            /// <param name="start"></param>
            public PCPointScore(System.Drawing.Point start)
            {
                // Root node: ParentPoint keeps its default (0,0).
                StartPoint = start;
                SelfPaths = new System.Collections.Generic.List<System.Drawing.Point>();
            }

            /// <summary>
            /// Wire.PCPointScore 생성자
            /// since 0.1.0
            /// </summary>
            /// <param name="start"></param>
            /// <param name="parentPoint"></param>
            public PCPointScore(System.Drawing.Point start, System.Drawing.Point parentPoint)
            {
                // Child node that records the point it was reached from.
                StartPoint = start;
                SelfPaths = new System.Collections.Generic.List<System.Drawing.Point>();
                ParentPoint = parentPoint;
            }
        }

        /// <summary>
        /// Bundles the arguments for one StackThead call, because ParameterizedThreadStart passes a
        /// single object. The lists and the wire list are the same objects for every thread, while
        /// the ints and points are copied into each instance.
        /// </summary>
        private class ThreadParam
        {
            public int minmTravelLength;
            public int maxTravelLength;
            public System.Drawing.Point leftTopLimit;
            public System.Drawing.Point rightBottomLimit;
            public System.Drawing.Point endPoint;
            public System.Collections.Generic.List<Wire.PCPointScore> NotReachePoints;
            public System.Collections.Generic.List<Wire.PCPointScore> PassedPoints;
            public System.Collections.Generic.List<Wire.PointScoreList> resultList;
            public Wire.PCPointScore stack;
            public System.Collections.Generic.List<Wire.PCPointScore> stacks;
            public int step;
            public System.Collections.Generic.List<Wire> wires;

            public ThreadParam(
                int minmTravelLength,
                int maxTravelLength,
                System.Drawing.Point leftTopLimit,
                System.Drawing.Point rightBottomLimit,
                System.Drawing.Point endPoint,
                System.Collections.Generic.List<Wire.PCPointScore> NotReachePoints,
                System.Collections.Generic.List<Wire.PCPointScore> PassedPoints,
                System.Collections.Generic.List<Wire.PointScoreList> resultList,
                Wire.PCPointScore stack,
                System.Collections.Generic.List<Wire.PCPointScore> stacks,
                int step,
                System.Collections.Generic.List<Wire> wires)
            {
                this.minmTravelLength = minmTravelLength;
                this.maxTravelLength = maxTravelLength;
                this.leftTopLimit = leftTopLimit;
                this.rightBottomLimit = rightBottomLimit;
                this.endPoint = endPoint;
                this.NotReachePoints = NotReachePoints;
                this.PassedPoints = PassedPoints;
                this.resultList = resultList;
                this.stack = stack;
                this.stacks = stacks;
                this.step = step;
                this.wires = wires;
            }
        }
    }
}
