/*
 * Holds the layout start points and margins used when placing generated symbols, connectors and
 * devices on a design sheet. Both constructors derive a click point from the sheet size and set
 * the start points and the power start from it. The running minimum and maximum coordinates start
 * at extreme values and are exposed through settable properties for callers to update.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
// using CircuitDesignPackage.Entity.Static; (no file declares this namespace)
using ZenbeNex;
using Lemonade.Mathmatics;

namespace CircuitDesignPackage
{
    /// <summary>
    /// 발전기, 인버터 생성시 정보 전이 클래스
    /// </summary>
    public class RequestObjectInfo
    {
        public static readonly int ConnWidth = 10;
        public static readonly int OutConnectorMarginValue = 26;

        private bool firstConnector = false;
        private int firstSymbolMarginValue = 20;

        private double symbolMinY;
        private double maxX;
        private double connectorMinY;

        private int lastSymbolWidth;
        private int lastSymbolHeight;

        private PointD startDevicePoint;
        private PointD endDevicePoint;
        private PointD startSymbolPoint;
        private PointD clickPoint;

        // 연결점 기준으로 하단에 뱃치되는 심볼
        private const int connectorHeightMargin = 16;
        // 장비점으로부터 오른편에 배치되는 심볼
        private const int deviceWidthMargin = 26;
        // 차단기에서 뻣어나가는 띄움
        private const int splitWidthMargin = 60;

        private const int connPowerDist = 8;
        private int powerStartPoint;

        public double oriDevicePointY;

        /// <summary>
        /// Places the click point at X 50; the other constructor differs only in taking X from _sp.
        /// </summary>
        public RequestObjectInfo(ICircuitDesign _design)
        {
            // Y comes from the sheet Width, not Height, less 20 and rounded down to even. For
            // example, Width 305 gives 285 and then 284.
            int defValue = RequestCreateHelper.Instance.ChangeGridValue((int)_design.Sheet.Width - 20);
            ClickPoint = new PointD(50, defValue);

            // These start at the extreme int values, so any real coordinate compared against them
            // is smaller for the minimums and larger for the maximum.
            SymbolMinY = int.MaxValue;
            MaxX = int.MinValue;
            connectorMinY = int.MaxValue;

            // EndDevicePoint starts as a default PointD and changes only through its setter.
            endDevicePoint = new PointD();
            startDevicePoint = ClickPoint;
            // The symbol start sits 40 units left of the click point at the same Y, so with X 50
            // it is at X 10.
            startSymbolPoint = new PointD(ClickPoint.X - 40, ClickPoint.Y);

            // GridStepX is cast to int before the multiply, so a fractional step is truncated
            // first. For example, symbol start X 10 and GridStepX 2.5 give 18 - 2 * 8 = 2.
            powerStartPoint = (int)(startSymbolPoint.X + connPowerDist) - (int)_design.Sheet.GridStepX * 8;
        }

        public RequestObjectInfo(ICircuitDesign _design, double _sp)
        {
            int defValue = RequestCreateHelper.Instance.ChangeGridValue((int)_design.Sheet.Width - 20);
            // _sp may be any double; only the Y value is rounded to even.
            ClickPoint = new PointD(_sp, defValue);

            SymbolMinY = int.MaxValue;
            MaxX = int.MinValue;
            connectorMinY = int.MaxValue;

            endDevicePoint = new PointD();
            startDevicePoint = ClickPoint;
            startSymbolPoint = new PointD(ClickPoint.X - 40, ClickPoint.Y);

            powerStartPoint = (int)(startSymbolPoint.X + connPowerDist) - (int)_design.Sheet.GridStepX * 8;
        }

        public int LastSymbolWidth
        {
            get { return lastSymbolWidth; }
            set { lastSymbolWidth = value; }
        }

        public int LastSymbolHeight
        {
            get { return lastSymbolHeight; }
            set { lastSymbolHeight = value; }
        }

        public PointD ClickPoint
        {
            get { return clickPoint; }
            set { clickPoint = value; }
        }

        public double SymbolMinY
        {
            get { return symbolMinY; }
            set { symbolMinY = value; }
        }

        public double MaxX
        {
            get { return maxX; }
            set { maxX = value; }
        }

        public PointD StartDevicePoint
        {
            get { return startDevicePoint; }
        }

        public PointD EndDevicePoint
        {
            get { return endDevicePoint; }
            set { endDevicePoint = value; }
        }

        public double ConnectorMinY
        {
            get { return connectorMinY; }
            set { connectorMinY = value; }
        }

        public int ConnectorHeightMargin
        {
            get { return connectorHeightMargin; }
        }

        public int DeviceWidthMargin
        {
            get { return deviceWidthMargin; }
        }

        public int SplitWidthMargin
        {
            get { return splitWidthMargin; }
        }

        public int PowerStartPoint
        {
            get { return powerStartPoint; }
        }

        public int ConnPowerDist
        {
            get { return connPowerDist; }
        }

        public bool FirstConnector
        {
            get { return firstConnector; }
            set { firstConnector = value; }
        }

        public PointD StartSymbolPoint
        {
            get { return startSymbolPoint; }
            set { startSymbolPoint = value; }
        }

        public int FirstSymbolMarginValue
        {
            get { return firstSymbolMarginValue; }
            set { firstSymbolMarginValue = value; }
        }
    }
}
