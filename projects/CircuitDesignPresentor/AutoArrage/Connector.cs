// Written from its callers (051 AutoArrage/ArrageUtil.cs, ArrageRect.cs, Wire.cs, Pin.cs,
// CreationTool/MultiWireDrawTool.cs, Helper/MFG/Arrage/frmWireList.cs) because no file of the tree
// held it. The callers build one per connector box in the layout's integer units (y grows downward,
// as Wire.ConverUtilPosToDocPos flips it back), place it in the cells of an ArrageRect, turn it with
// Flip, and route wires from its pins. The pin layout follows frmWireList, which sizes a connector
// to two grid steps per pin plus two and places pin i (from 0) 2 * (i + 1) grid steps below the
// top; pins sit on the side PinsSidePos names ("LEFT" unless a caller sets "RIGHT"), and on the top
// (LEFT) or bottom (RIGHT) edge while the connector lies horizontal. A pin's PositionStr is the side
// it sits on and its ToDirectionStr two letters: L or R for the side its wire leaves to, then U or B
// for whether the other end lies above or below (Wire reads "LU"/"LB" as leaving to the left).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CircuitDesignPresentor.AutoArrage
{
    /// <summary>
    /// A connector box of the automatic layout: its place and size, the grid cells it takes, its
    /// pins and the space kept free around it for the wires leaving its pins.
    /// </summary>
    public class Connector
    {
        /// <summary>
        /// A connector named name at (x, y), width by height, with pinCount pins (at the given
        /// points where pinPoints holds them, else laid out on the pin side), on a grid of
        /// gridInterval units.
        /// </summary>
        public Connector(string name, int x, int y, int width, int height, int pinCount, int gridInterval,
            bool horizontal, List<Point> pinPoints)
        {
            this.name = name;
            X = x;
            Y = y;
            Width = width;
            Height = height;
            grid_interval = gridInterval;
            Horizontal = horizontal;
            PinsSidePos = "LEFT";
            Pins = new List<Pin>();
            for (int i = 0; i < pinCount; i++)
                Pins.Add(new Pin { ParentConnector = this, pinIndex = i, Name = (i + 1).ToString() });

            RePositionPin();
            if (pinPoints != null)
            {
                for (int i = 0; i < pinCount && i < pinPoints.Count; i++)
                    Pins[i].PosPoint = pinPoints[i];
            }
        }

        public string name { get; set; }
        public string figureID { get; set; }
        public string SchmID { get; set; }
        public string PartNumber { get; set; }
        public string LibID { get; set; }

        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int grid_interval { get; set; }

        /// <summary>
        /// True while the connector lies with its long side horizontal.
        /// </summary>
        public bool Horizontal { get; set; }

        /// <summary>
        /// True once the connector has been given cells of the layout grid.
        /// </summary>
        public bool setted { get; set; }

        public int startRowPos { get; set; }
        public int endRowPos { get; set; }
        public int startColPos { get; set; }
        public int endColPos { get; set; }

        /// <summary>
        /// Space kept free on each side for the wires leaving the pins.
        /// </summary>
        public int OffsetLeft { get; set; }
        public int OffsetRight { get; set; }
        public int OffsetTop { get; set; }
        public int OffsetBottom { get; set; }

        public List<Pin> Pins { get; set; }

        public int PinCount
        {
            get { return Pins.Count; }
        }

        /// <summary>
        /// "LEFT" or "RIGHT": the side of the box that carries the pins.
        /// </summary>
        public string PinsSidePos { get; set; }

        /// <summary>
        /// The connector the chain of most-connected connectors puts beside this one, and the
        /// number of wires between them (ArrageUtil.ConnectedConnector).
        /// </summary>
        public Connector HaveToLeft { get; set; }
        public Connector HaveToRight { get; set; }
        public int HaveToLeftConnCnt { get; set; }
        public int HaveToRightConnCnt { get; set; }

        /// <summary>
        /// Turns the connector a quarter: width and height swap and the pins move to the edge that
        /// now carries them.
        /// </summary>
        public void Flip()
        {
            Horizontal = !Horizontal;
            int w = Width;
            Width = Height;
            Height = w;
            RePositionPin();
        }

        /// <summary>
        /// Moves the top left corner onto the nearest crossing of the grid lines.
        /// </summary>
        public void stikyCrossPoint()
        {
            if (grid_interval <= 0) return;
            X = (int)Math.Round((double)X / grid_interval) * grid_interval;
            Y = (int)Math.Round((double)Y / grid_interval) * grid_interval;
        }

        /// <summary>
        /// Lays the pins out in index order along the pin side: two grid steps apart from two grid
        /// steps in, closer where the side is too short for that.
        /// </summary>
        public void RePositionPin()
        {
            int n = Pins.Count;
            if (n == 0) return;

            int length = Horizontal ? Width : Height;
            int step = grid_interval > 0 ? grid_interval * 2 : 1;
            if ((n + 1) * step > length)
                step = Math.Max(1, length / (n + 1));

            bool first = !"RIGHT".Equals(PinsSidePos);
            for (int i = 0; i < n; i++)
            {
                Pin pin = Pins[i];
                int along = step * (i + 1);
                if (Horizontal)
                {
                    pin.PosPoint = new Point(X + along, first ? Y : Y + Height);
                    pin.PositionStr = first ? "TOP" : "BOTTOM";
                }
                else
                {
                    pin.PosPoint = new Point(first ? X : X + Width, Y + along);
                    pin.PositionStr = first ? "LEFT" : "RIGHT";
                }
            }
        }

        /// <summary>
        /// Keeps free, on each side, the longest lead-out of the wired pins on that side.
        /// </summary>
        public void setOffset()
        {
            OffsetLeft = 0;
            OffsetRight = 0;
            OffsetTop = 0;
            OffsetBottom = 0;
            foreach (Pin pin in Pins)
            {
                if (pin == null || pin.Wire == null) continue;
                int lead = Math.Max(pin.ExtraAddValue, grid_interval);
                switch (pin.PositionStr)
                {
                    case "LEFT": OffsetLeft = Math.Max(OffsetLeft, lead); break;
                    case "RIGHT": OffsetRight = Math.Max(OffsetRight, lead); break;
                    case "TOP": OffsetTop = Math.Max(OffsetTop, lead); break;
                    case "BOTTOM": OffsetBottom = Math.Max(OffsetBottom, lead); break;
                }
            }
        }

        /// <summary>
        /// The place of pin index, or Point.Empty when there is no such pin.
        /// </summary>
        public Point getPinPoint(int index)
        {
            if (index < 0 || index >= Pins.Count) return Point.Empty;
            return Pins[index].PosPoint;
        }

        /// <summary>
        /// Pin index, pointed at the pin toIndex of toConn at toLocation: its ToDirectionStr tells
        /// the side its wire leaves to and whether the other end lies above or below. Null when
        /// there is no such pin.
        /// </summary>
        public Pin getPin(int index, Point toLocation, Connector toConn, int toIndex)
        {
            if (index < 0 || index >= Pins.Count) return null;
            Pin pin = Pins[index];
            if (toConn != null)
            {
                pin.toConnector = toConn;
                if (toIndex >= 0 && toIndex < toConn.Pins.Count)
                    pin.toPin = toConn.Pins[toIndex];
            }

            string side;
            if (pin.PositionStr == "LEFT") side = "L";
            else if (pin.PositionStr == "RIGHT") side = "R";
            else side = toLocation.X < pin.PosPoint.X ? "L" : "R";
            pin.ToDirectionStr = side + (toLocation.Y < pin.PosPoint.Y ? "U" : "B");
            return pin;
        }

        /// <summary>
        /// Orders the pins by their place, top to bottom and then left to right, and numbers them
        /// again in that order.
        /// </summary>
        public void SortPinByPos()
        {
            Pins = Pins.OrderBy(p => p.PosPoint.Y).ThenBy(p => p.PosPoint.X).ToList();
            for (int i = 0; i < Pins.Count; i++)
                Pins[i].pinIndex = i;
        }
    }
}
