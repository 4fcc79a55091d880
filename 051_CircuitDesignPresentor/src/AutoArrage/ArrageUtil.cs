/*
 * Places connectors on a grid of cells and nudges them so wires can be routed around them. The
 * ArrangeConnector overloads build an ArrageRect of CellRow rows of Cell entries, with an
 * interval_step gap between cells, then place or shift connectors by marking cells occufied.
 * VerticalArragement and basicArragement do first-fit placement, ArragePossFarPos and
 * ArrangeWithOffset refine connectors already on the grid, and RunArrage chains those refinements
 * before regenerating wire points. Each ConnMove* helper clears a connector's old cells, marks the
 * new ones and updates its grid span and X/Y together, keeping occupancy and positions in step.
 * DoIntersect is a separate segment intersection test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.AutoArrage
{
    public static class ArrageUtil
    {
        /// <summary>
        /// Reports whether segment p1-q1 and segment p2-q2 share at least one point, with touching
        /// endpoints included. It compares the orientation of each segment's endpoints against the
        /// other segment's line; when both pairs lie on opposite sides, the segments cross.
        /// Example: p1=(0,0), q1=(4,4), p2=(0,4), q2=(4,0) gives o1=2, o2=1, o3=1 and o4=2, so both
        /// pairs differ and the result is true.
        /// </summary>
        public static Boolean DoIntersect(Point p1, Point q1, Point p2, Point q2)
        {
            // Find the four orientations needed for general and
            // special cases
            int o1 = Orientation(p1, q1, p2);
            int o2 = Orientation(p1, q1, q2);
            int o3 = Orientation(p2, q2, p1);
            int o4 = Orientation(p2, q2, q1);

            // General case
            if (o1 != o2 && o3 != o4)
                return true;

            // Special Cases
            // p1, q1 and p2 are colinear and p2 lies on segment p1q1
            if (o1 == 0 && OnSegment(p1, p2, q1)) return true;

            // p1, q1 and p2 are colinear and q2 lies on segment p1q1
            if (o2 == 0 && OnSegment(p1, q2, q1)) return true;

            // p2, q2 and p1 are colinear and p1 lies on segment p2q2
            if (o3 == 0 && OnSegment(p2, p1, q2)) return true;

            // p2, q2 and q1 are colinear and q1 lies on segment p2q2
            if (o4 == 0 && OnSegment(p2, q1, q2)) return true;

            return false; // Doesn't fall in any of the above cases
        }

        /// <summary>
        /// Returns 0 when p, q and r are collinear, and 1 or 2 for the two turn directions, from
        /// the sign of the cross product of q−p and r−q. DoIntersect only compares results for
        /// equality, so which turn maps to 1 does not matter there. Example: p=(0,0), q=(2,0),
        /// r=(2,2) gives val = 0·0 − 2·2 = −4, so the result is 2; r=(2,−2) gives 4, so the result
        /// is 1.
        /// </summary>
        private static int Orientation(Point p, Point q, Point r)
        {
            int val = (q.Y - p.Y) * (r.X - q.X) -
                      (q.X - p.X) * (r.Y - q.Y);

            if (val == 0) return 0;  // colinear

            return (val > 0) ? 1 : 2; // clock or counterclock wise
        }
        /// <summary>
        /// Tests only whether q lies inside the axis-aligned box spanned by p and r, with the
        /// bounds included. That is enough because DoIntersect calls it only after Orientation has
        /// found the three points collinear. Example: p=(0,0), r=(4,4) and q=(2,2) is inside and
        /// returns true; q=(5,5) fails q.X &lt;= 4 and returns false.
        /// </summary>
        private static bool OnSegment(Point p, Point q, Point r)
        {
            if (q.X <= Math.Max(p.X, r.X) && q.X >= Math.Min(p.X, r.X) &&
                 q.Y <= Math.Max(p.Y, r.Y) && q.Y >= Math.Min(p.Y, r.Y))
                return true;

            return false;
        }

        /// <summary>
        /// Lays out all connectors and returns the grid it built. Each cell is max_connector_width
        /// + interval_step wide and min_connector_height + interval_step tall. Connectors are
        /// sorted by their number of wired pins and placed first-fit by VerticalArragement.
        /// Occupancy is then cleared and rebuilt by a second pass: it puts the most-wired connector
        /// at row 0, stacks connectors wired to several others below it, fills the left columns
        /// with unwired connectors and places the rest in groups further right. Because connectors
        /// is passed by ref, the caller sees the sorted order.
        /// </summary>
        public static ArrageRect ArrangeConnector(int areaWidth, int areaHeight, int interval_step, ref List<Connector> connectors 
            ,bool ArrageInitPosition)
        {
            // vertcalOK ends true only when every connector reports Horizontal, and horizonOK ends
            // true only when none does; an empty list leaves both true.
            bool vertcalOK = true;
            bool horizonOK = true;
            foreach(var connector in connectors)
            {
                if (!connector.Horizontal && vertcalOK)
                {
                    vertcalOK = false;
                    break;
                }
            }

            foreach (var connector in connectors)
            {
                if (connector.Horizontal && horizonOK)
                {
                    horizonOK = false;
                    break;
                }
            }

            //사이즈 계산
            int min_connector_width = int.MaxValue;
            int min_connector_height = int.MaxValue;

            int max_connector_width = -1;
            int max_connector_height = -1;
            // With an empty list the maximum width stays -1. For a positive areaWidth that makes
            // the column count below zero or negative, so no cells are built and an empty grid is
            // returned.
            foreach (var connector in connectors)
            {
                if (connector.Width < min_connector_width) min_connector_width = connector.Width;
                if (connector.Height < min_connector_height) min_connector_height = connector.Height;
                if (connector.Width > max_connector_width) max_connector_width = connector.Width;
                if (connector.Height > max_connector_height) max_connector_height = connector.Height;
            }


            //최소 커넥터 크기로 최대 칸수 계산
            int maxColCellCount = (int)Math.Ceiling((double)(areaWidth / min_connector_width)) * 2 + 1;
            int maxRowCellCount = (int)Math.Ceiling((double)(areaHeight / min_connector_height)) * 2 + 1;

            //최소 수직,수평 셀 크기
            int presetMinCellHeight = (int)Math.Ceiling((((double)areaHeight) / ((double)maxRowCellCount)));
            int presetMinCellWidth = (int)Math.Ceiling((((double)areaWidth) / ((double)maxColCellCount)));

            if (presetMinCellHeight % 20 > 0) presetMinCellHeight -= presetMinCellHeight % interval_step;
            if (presetMinCellHeight < min_connector_height) presetMinCellHeight = min_connector_height;

            if (presetMinCellWidth % 20 > 0) presetMinCellWidth += (interval_step - presetMinCellWidth % interval_step);


            // The cell size actually used is set here. A cell is tall enough for the shortest
            // connector plus one interval_step and wide enough for the widest connector plus one.
            // Example: heights 40..80, widths 60..100 and interval_step 20 give cells 60 tall and
            // 120 wide.
            presetMinCellHeight = min_connector_height + interval_step;
            presetMinCellWidth = max_connector_width + interval_step;

            //셀 구성
            int prevSize_Y = -1;
            ArrageRect arrRect = new ArrageRect();
            // These are the row and column limits for the loops below, with two spare steps; the
            // loops stop sooner once a cell would leave the area. Example: areaHeight 600 with
            // min_connector_height 40 gives ceil(15) + 2 = 17, so row_index runs from 1 to 16 at
            // most.
            maxRowCellCount = (int)Math.Ceiling((((double)areaHeight) / ((double)min_connector_height))) + 2;
            maxColCellCount = (int)Math.Ceiling((((double)areaWidth) / ((double)max_connector_width))) + 2;
            for (int row_index = 1; row_index < maxRowCellCount; row_index++)
            {
                var cRow = new CellRow();
                // Row tops advance by the cell height plus interval_step, which leaves an
                // interval_step gap between rows. Example: height 60 and interval_step 20 give
                // posY 60, 140, 220 and so on; the first row starts one cell height down, not at
                // 0.
                if (row_index == 1) cRow.posY = row_index * presetMinCellHeight;
                else cRow.posY = prevSize_Y + interval_step + presetMinCellHeight;

                prevSize_Y = (cRow.posY);
                // A row whose top lies below areaHeight ends the grid, since every later row would
                // lie further down.
                if (prevSize_Y > areaHeight)
                {
                    break;
                }

                for (int col_index = 1; col_index < maxColCellCount; col_index++)
                {
                    var cell = new Cell(interval_step);
                    // Column n starts after n cell widths plus n−1 gaps, so neighbouring cells are
                    // separated by interval_step. Example: width 120 and interval_step 20 give
                    // fromX 120, 260, 400; the first cell starts one cell width from the left
                    // edge.
                    if (col_index == 1) cell.fromX = (col_index) * presetMinCellWidth;
                    else cell.fromX = interval_step * (col_index-1) +  (col_index) * presetMinCellWidth;

                    cell.toX = cell.fromX + presetMinCellWidth;
                    // The first cell that would run past areaWidth ends the row. Cell X values
                    // depend only on the column index, so every row built here holds the same
                    // number of cells.
                    if (cell.fromX > areaWidth || cell.toX > areaWidth)
                    {
                        break;
                    }

                    cell.fromY = cRow.posY;
                    cell.toY = cell.fromY + presetMinCellHeight;
                    if (cell.fromY > areaHeight)
                    {
                        break;
                    }

                    cRow.Cells.Add(cell);
                }
                // Rows with no cells are dropped, so Rows only ever holds rows with at least one
                // cell.
                if (cRow.Cells.Count > 0) arrRect.Rows.Add(cRow);
            }

            // Exchange sort by the number of pins that have a wire, in ascending order. After a
            // swap, i is set to -1 so the loop increment restarts the scan at 0. Example: counts
            // [3,1,2] become [1,3,2] and then [1,2,3]. The last connector ends up with the most
            // wired pins, which the second pass below relies on.
            for (int i = 0; i < connectors.Count-1; i++)
            {
                int con_cnt = 0;
                foreach (var pin in connectors[i].Pins)
                {
                    if (pin.Wire != null) con_cnt++;
                }

                for (int j = i + 1; j < connectors.Count; j++)
                {
                    int comp_cnt = 0;
                    foreach (var next_pin in connectors[j].Pins)
                    {
                        if (next_pin.Wire != null) comp_cnt++;
                    }

                    if (con_cnt > comp_cnt)
                    {
                        Connector temp_conn = connectors[i];
                        connectors[i] = connectors[j];
                        connectors[j] = temp_conn;
                        i = -1;
                        break;
                    }
                }
            }

            // First-fit placement over a cleared grid. The second pass reads mostCon.startColPos
            // and endRowPos as they stand after this call, even though occupancy is wiped
            // afterwards.
            var sortedList = VerticalArragement(connectors, arrRect, interval_step, areaWidth, true);
            foreach (var conn in connectors)
            {

                conn.RePositionPin();
                conn.setOffset();
                conn.stikyCrossPoint();
            }


            // setted is cleared for every connector except the last one, the most-wired, which
            // keeps whatever flag VerticalArragement left on it.
            for (int i = 0; i < connectors.Count-1; i++)
                connectors[i].setted = false;

            //수직 배열 초기화
            for (int i = 0; i < arrRect.Rows.Count; i++)
            {
                for (int j = 0; j < arrRect.Rows[i].Cells.Count; j++)
                    arrRect.Rows[i].Cells[j].occufied = false;
            }

            //수평 배치
            var hoverList = new List<Connector>();
            var midList = new List<Connector>();
            var fourList = new List<Connector>();

            int hConnCnt = -1;
            for(int ii=0;ii<connectors.Count; ii++)
            {
                
                // Counts the pins that have a wire; a count of 0 puts the connector in fourList.
                int cnt = 0;
                foreach(var pin in connectors[ii].Pins)
                {
                    if (pin.Wire != null)
                    {
                        cnt++;
                    }
                }
                if (cnt > 1) hConnCnt++;
                //연결이 0개인 경우
                if (cnt == 0) fourList.Add(connectors[ii]);
            }

            // This block runs only for a non-empty list, since connectors[Count−1] is read. The
            // last connector, the most wired after the sort, seeds hoverList.
            if (connectors.Count > 0)
            {

            //연결이 가장 많은 커넥터
            var frsCon = connectors[connectors.Count-1];
            hoverList.Add(frsCon);
          

            // list1 takes every connector that has a wired pin, is not the most-wired connector
            // and has no wired pin leading to it.
            var list1 = new List<Connector>();
            foreach (var com in connectors)
            {
                bool dnsConnec = false;
                foreach (var garb in fourList)
                {
                    if (com.Equals(garb))
                    {
                        dnsConnec = true;
                        break;
                    }
                }
                if (!dnsConnec && !com.Equals(frsCon))
                {

                    int comConCnt = 0;
                    foreach (var pin in com.Pins)
                    {
                        if (pin.Wire != null && pin.toConnector.Equals( frsCon))
                            comConCnt++;
                    }

                    if (comConCnt == 0 )
                    {
                        list1.Add(com);
                    }
                    

                }
            }
            // A list1 connector whose wired pins lead to more than one distinct connector joins
            // hoverList. Example: pins to A, A and B give toConnList {A, B}, a count of 2, so it
            // joins; pins to A and A give a count of 1, so it does not.
            foreach (var com in list1)
            {
                var toConnList = new List<Connector>();
                foreach (var pin in com.Pins)
                {
                    if(pin.Wire != null && pin.toConnector != null)
                    {
                            bool already = false;
                            foreach (var toCon in toConnList)
                            {
                                if (pin.toConnector.Equals(toCon))
                                {
                                    already = true;
                                    break;
                                }
                            }

                            if (!already) toConnList.Add(pin.toConnector);
                            
                        
                    }
                }
                    if (toConnList.Count > 1 )
                    {
                        hoverList.Add(com);

                    }
                }
          

        }

            //컴포넌트 차지 영역에서 해당 매우 멀리 배열되는 커넥터를 제외
            if(connectors.Count > 0)
                {
                    // The most-wired connector is marked at row 0, in the column the first pass
                    // gave it.
                    Connector mostCon = connectors[connectors.Count - 1];
                    arrRect.DoVOccufied(0, mostCon.startColPos, mostCon.Height, interval_step, mostCon);
                }

            //우선 버퍼로 가장 하단의 로우에 배치*
            int yMidNum = -1;
            // Indices run from Count−2 down to 2, so connectors 0 and 1 are never stacked here.
            // Each hub is tried in the most-wired connector's column. The first starts two rows
            // below that connector's endRowPos, and each later hub goes two rows further, whether
            // or not the earlier one fitted. Example: endRowPos 3 tries rows 5, 7 and 9. A hub
            // that fits is marked and its Y is reduced by interval_step; a hub that does not fit
            // is dropped from hoverList.
            for (int i = connectors.Count - 2; i > 1; i--)
            {
                bool isMidCon = false;
                foreach (var mdCon in hoverList)
                {
                    if (connectors[i].Equals(mdCon))
                    {
                        isMidCon = true;
                        break;
                    }
                }

                if (isMidCon)
                {
                    Connector checkConn = connectors[i];
                    Connector mostCon = connectors[connectors.Count - 1];

                    if (yMidNum == -1)
                        yMidNum = mostCon.endRowPos + 2;
                    else yMidNum += 2;

                    bool isOccufied = (arrRect.isPossibleVOccufied(yMidNum, mostCon.startColPos, checkConn.Height, interval_step, checkConn));

                    if (isOccufied)
                    {
                        arrRect.DoVOccufied(yMidNum, mostCon.startColPos, checkConn.Height, interval_step, checkConn);
                        checkConn.setted = true;
                        checkConn.Y = checkConn.Y - interval_step;
                    }
                    else
                    {
                        hoverList.Remove(checkConn);
                    }
                }
            }

            // remainList holds the connectors that are in neither hoverList nor fourList. Their
            // setted flags are cleared so the grouping below can use setted to mark which ones a
            // hub has already claimed.
            var remainList = new List<Connector>();
            foreach (var conn in connectors)
            {
                bool remCon = true;
                foreach (var hover in hoverList)
                {
                    if (conn.Equals(hover)) remCon = false;

                }

                if (!remCon) continue;
                foreach (var four in fourList)
                {
                    if (conn.Equals(four)) remCon = false;
                }
                if(remCon) { 
                    remainList.Add(conn);
                }
            }

            foreach (var conn in remainList) conn.setted = false;

            // Builds one group per hub, in hoverList order. brCons1 takes the remainList
            // connectors whose wired pins all lead to this hub. brCons2 then takes the unclaimed
            // ones with at least one wired pin to it. Each remainList connector therefore lands in
            // at most one group. Each group is finally ordered by the number of pins wired to its
            // hub, most first.
            List<List<Connector>> connFourList = new List<List<Connector>>();
            foreach (var middleConn in hoverList)
            {
                var brCons = new List<Connector>();

                for (var i = 0; i < remainList.Count; i++)
                {
                    bool needBranch = true; 

                    for (var j = 0; j < remainList[i].Pins.Count; j++)
                    {
                        if (remainList[i].Pins[j].Wire != null && !remainList[i].Pins[j].toConnector.Equals( middleConn))
                        {
                            needBranch = false;
                            break;
                        }
                    }
                    if (needBranch)
                    {
                        remainList[i].setted = true;
                        brCons.Add(remainList[i]);
                    }
                }

                var brCons1 = sortForConnectedCnt(brCons, middleConn);

                brCons = new List<Connector>();
                for (var i = 0; i < remainList.Count; i++)
                {
                    if (remainList[i].setted) continue;
                    bool needBranch = false;

                    for (var j = 0; j < remainList[i].Pins.Count; j++)
                    {
                        if (remainList[i].Pins[j].Wire != null && remainList[i].Pins[j].toConnector.Equals( middleConn))
                        {
                            needBranch = true;
                            break;
                        }
                    }

                    if (needBranch)
                    {
                        remainList[i].setted = true;
                        brCons.Add(remainList[i]);
                    }
                }
                var brCons2 = sortForConnectedCnt(brCons, middleConn);

                var result = new List<Connector>();
                foreach (var br in brCons1) result.Add(br);
                foreach (var br in brCons2) result.Add(br);

                result = sortForConnectedCnt(result, middleConn);
                connFourList.Add(result);

            }


            // Grouped connectors go to midList in hub order and are marked unplaced for the column
            // pass below.
            foreach(var fourGroup in connFourList)
                foreach(var fourConn in fourGroup)
                {
                    fourConn.setted = false;
                    midList.Add(fourConn);
                }

         
            //X축 초기화
            int yLeftListNum = -1;
            foreach (var conn in connectors)
            {
                if (!conn.setted) continue;
                if (yLeftListNum == -1) yLeftListNum = conn.startColPos;
                else if (conn.startColPos < yLeftListNum) yLeftListNum = conn.startColPos;
            }

            if(yLeftListNum > 1)
            yLeftListNum -= 1;

            // The column scan for unwired connectors below starts at column 0.
            yLeftListNum = 0;
            int maxXPos = yLeftListNum;

            int offsetStart = 0;
            // Columns are scanned from the left. In each column, every unplaced unwired connector
            // is tried at rows 0, 2, 4 and so on, and takes the first row that fits, so several
            // can stack in one column. maxXPos records the rightmost column used. Every second
            // connector placed, when offsetStart is odd, has its X reduced by interval_step.
            // Example: the first, third and fifth keep their cell X, while the second and fourth
            // sit interval_step further left.
            if (yLeftListNum > -1)
            {
                for (int yCnt = yLeftListNum; yCnt < arrRect.EndCol; yCnt++)
                {
                    for (int comCnt = 0; comCnt < connectors.Count; comCnt++)
                    {
                        Connector comp = connectors[comCnt];


                        bool isEmptyCon = false;
                        foreach (var four in fourList)
                        {
                            if (four.Equals(comp))
                            {
                                isEmptyCon = true;
                                break;
                            }
                        }
                        if (!comp.setted && isEmptyCon)
                        {
                            for (var x_cnt = 0; x_cnt < arrRect.EndRow; x_cnt += 2)
                            {
                                {
                                    bool isoccu = arrRect.isPossibleVOccufied(x_cnt, yCnt, comp.Height, interval_step, comp);
                                    if (isoccu)
                                    {
                                        arrRect.DoVOccufied(x_cnt, yCnt, comp.Height, interval_step, comp);
                                        maxXPos = yCnt;
                                        comp.setted = true;

                                        if (offsetStart % 2 == 1)
                                            comp.X -= interval_step;

                                        offsetStart++;

                                        break;
                                    }
                                }

                            }
                        }
                    }

                }
                
            }

            // Each hub is pushed right by up to shiftCol + 1 single steps, reaching two columns
            // past the last unwired column. A step is taken only if the next column is free and
            // lies before EndCol − 1. A refused step does not end the loop, which simply tries
            // again. Example: unwired connectors ending in column 3 give shiftCol 5 and six step
            // attempts per hub.
            maxXPos += 2;
            int shiftCol = maxXPos;
            offsetStart = 0;
            for (int moveCnt = 0; moveCnt <= shiftCol; moveCnt++)
            {
                foreach (var hover in hoverList) ConnMoveRightOneStep(hover, arrRect);
            }

            // Grouped connectors are placed in midList order, trying every third column starting
            // at maxXPos. maxXPos moves to the column each one lands in, so the next connector
            // starts its search there. In column shiftCol connectors fill from the top. Elsewhere,
            // connectors of groups whose index is at most half the group count fill from the
            // bottom row upward, and the rest fill from the top.
            foreach (var midConn in midList)
            {
                for (int xCol = maxXPos; xCol < arrRect.EndCol; xCol += 3)
                {
                    // Only the entry equal to midConn is acted on, so this inner loop places
                    // midConn alone.
                    for (int comCnt = 0; comCnt < connectors.Count; comCnt++)
                    {
                        Connector comp = connectors[comCnt];
                        bool isMidConn = false;
                        if (midConn.Equals(comp)) isMidConn = true;

                        if (!comp.setted && isMidConn)
                        {
                            bool toBottom = false;
                            if (xCol != shiftCol)
                            {
                                int groupIndex = -1;
                                for (int g = 0; g < connFourList.Count; g++)
                                {
                                    foreach (var grouped in connFourList[g])
                                    {
                                        if (grouped.Equals(comp))
                                        {
                                            groupIndex = g;
                                            break;
                                        }
                                    }
                                }

                                if (groupIndex > -1)
                                {
                                    // Example: with 4 groups halfGroup is 2, so groups 0, 1 and 2
                                    // fill bottom-up and group 3 fills top-down; with a single
                                    // group, group 0 fills bottom-up.
                                    int halfGroup = connFourList.Count / 2;
                                    if (halfGroup >= groupIndex) toBottom = true;
                                }
                            }

                            if (!toBottom)
                            {
                                for (var x_cnt = 0; x_cnt < arrRect.EndRow; x_cnt += 2)
                                {
                                    bool isoccu = arrRect.isPossibleVOccufied(x_cnt, xCol, comp.Height, interval_step, comp);
                                    if (isoccu)
                                    {
                                        arrRect.DoVOccufied(x_cnt, xCol, comp.Height, interval_step, comp);
                                        maxXPos = xCol;
                                        comp.setted = true;

                                        if (offsetStart % 2 == 1)
                                            comp.X -= interval_step;

                                        offsetStart++;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // The bottom-up search starts at EndRow − 1 and steps up by two
                                // rows. A connector placed this way also has its Y reduced by
                                // interval_step.
                                for (var x_cnt = arrRect.EndRow - 1; x_cnt >= 0; x_cnt -= 2)
                                {
                                    bool isoccu = arrRect.isPossibleVOccufied(x_cnt, xCol, comp.Height, interval_step, comp);
                                    if (isoccu)
                                    {
                                        arrRect.DoVOccufied(x_cnt, xCol, comp.Height, interval_step, comp);
                                        maxXPos = xCol;
                                        comp.setted = true;

                                        if (offsetStart % 2 == 1)
                                            comp.X -= interval_step;
                                        comp.Y -= interval_step;

                                        offsetStart++;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            for (int moveCnt = 0; moveCnt < shiftCol - maxXPos; moveCnt++)
            {
                foreach (var hover in hoverList) ConnMoveRightOneStep(hover, arrRect);
            }

            // Final refresh of every connector. OffsetTop and OffsetBottom are assigned after
            // setOffset, so interval_step replaces whatever setOffset gave them before
            // stikyCrossPoint runs.
            foreach (var conn in connectors)
            {
                conn.RePositionPin();
                conn.setOffset();
                conn.OffsetTop = interval_step;
                conn.OffsetBottom = interval_step;
                conn.stikyCrossPoint();
            }

            return arrRect;
        }

        /// <summary>
        /// Exchange sort in place by the number of wired pins leading to targetConnector, most
        /// first; the same list object is returned. After a swap, i is set to -1 so the scan
        /// restarts at 0. Example: counts [1,3,2] become [3,1,2] and then [3,2,1].
        /// </summary>
        private static List<Connector> sortForConnectedCnt(List<Connector> conList, Connector targetConnector)
        {
            for (var i = 0; i < conList.Count - 1; i++)
            {
                int fromCount = 0;
                foreach (var pin in conList[i].Pins)
                {
                    if (pin.Wire != null)
                    {
                        if (pin.toConnector.Equals(targetConnector)) fromCount++;
                    }
                }


                for (var j = i + 1; j < conList.Count; j++)
                {
                    int toCount = 0;


                    foreach (var pin in conList[j].Pins)
                    {
                        if (pin.Wire != null)
                        {
                            if (pin.toConnector.Equals(targetConnector)) toCount++;
                        }
                    }

                    if (fromCount < toCount)
                    {
                        var temp = conList[i];
                        conList[i] = conList[j];
                        conList[j] = temp;
                        i = -1;
                        break;
                    }
                }
            }

            return conList;
        }

        /// <summary>
        /// Builds a finer grid of square cells, 2·interval_step on a side, and adjusts connectors
        /// that already carry grid positions; it does no initial placement. After stikyCrossPoint
        /// runs on each connector, three passes follow. Horizontal connectors with a clear run down
        /// to the last row move there. Vertical connectors move down by half the free cells below
        /// them. Vertical connectors away from the edges slide left, then back right by half the
        /// distance.
        /// </summary>
        public static ArrageRect ArrangeConnector(int areaWidth, int areaHeight, int interval_step, ref List<Connector> connectors)
        {
            bool vertcalOK = true;
            bool horizonOK = true;
            foreach (var connector in connectors)
            {
                if (!connector.Horizontal && vertcalOK)
                {
                    vertcalOK = false;
                    break;
                }
            }

            foreach (var connector in connectors)
            {
                if (connector.Horizontal && horizonOK)
                {
                    horizonOK = false;
                    break;
                }
            }

            //사이즈 계산
            int min_connector_width = int.MaxValue;
            int min_connector_height = int.MaxValue;

            int max_connector_width = -1;
            int max_connector_height = -1;
            foreach (var connector in connectors)
            {
                if (connector.Width < min_connector_width) min_connector_width = connector.Width;
                if (connector.Height < min_connector_height) min_connector_height = connector.Height;
                if (connector.Width > max_connector_width) max_connector_width = connector.Width;
                if (connector.Height > max_connector_height) max_connector_height = connector.Height;
            }

            //최소 커넥터 크기로 최대 칸수 계산
            int maxColCellCount = (int)Math.Ceiling((double)(areaWidth / min_connector_width)) * 2 + 1;
            int maxRowCellCount = (int)Math.Ceiling((double)(areaHeight / min_connector_height)) * 2 + 1;
            var minRowCell = (int)Math.Floor((((double)areaWidth) / ((double)max_connector_width))) + 1;
            var minColCell = (int)Math.Floor((((double)areaHeight) / ((double)max_connector_height))) + 1;

            minRowCell = connectors.Count + 3;
            minColCell = connectors.Count + 1;

            if (minColCell < 5) minColCell = 5;
            if (minRowCell < 5) minRowCell = 5;
            //최소 수직,수평 셀 크기
            int presetMinCellHeight = (int)Math.Ceiling((((double)areaHeight) / ((double)minColCell)));
            int presetMinCellWidth = (int)Math.Ceiling((((double)areaWidth) / ((double)minRowCell)));

            if (presetMinCellHeight % 20 > 0) presetMinCellHeight -= presetMinCellHeight % interval_step;
            if (presetMinCellHeight < min_connector_height) presetMinCellHeight = min_connector_height;

            if (presetMinCellWidth % 20 > 0) presetMinCellWidth += (interval_step - presetMinCellWidth % interval_step);


            // The cell size actually used is twice interval_step in both directions. With
            // interval_step 20, cells are 40×40 and the pitch, cell plus gap, is 60.
            presetMinCellHeight = interval_step * 2;
            presetMinCellWidth = interval_step * 2;

            //셀 구성
            int prevSize_Y = -1;
            ArrageRect arrRect = new ArrageRect();
            // Example: 40-pixel cells and areaHeight 600 give ceil(15) + 2 = 17, so at most 16
            // rows are tried.
            maxRowCellCount = (int)Math.Ceiling((((double)areaHeight) / ((double)presetMinCellHeight))) + 2;//최소 넓이가 interval 
            maxColCellCount = (int)Math.Ceiling((((double)areaWidth) / ((double)presetMinCellWidth))) + 2;//최소 넓이가 interval 
            for (int row_index = 1; row_index < maxRowCellCount; row_index++)
            {
                var cRow = new CellRow();
                // The spacing matches the other overload. With 40-pixel cells and interval_step
                // 20, rows start at 40, 100, 160 and so on, and so do columns.
                if (row_index == 1) cRow.posY = row_index * presetMinCellHeight;
                else cRow.posY = prevSize_Y + interval_step + presetMinCellHeight;

                prevSize_Y = (cRow.posY);
                if (prevSize_Y > areaHeight)
                {
                    break;
                }

                for (int col_index = 1; col_index < maxColCellCount; col_index++)
                {
                    var cell = new Cell(interval_step);
                    if (col_index == 1) cell.fromX = (col_index) * presetMinCellWidth;
                    else cell.fromX = interval_step * (col_index - 1) + (col_index) * presetMinCellWidth;

                    cell.toX = cell.fromX + presetMinCellWidth;
                    if (cell.fromX > areaWidth || cell.toX > areaWidth)
                    {
                        break;
                    }

                    cell.fromY = cRow.posY;
                    cell.toY = cell.fromY + presetMinCellHeight;
                    // A cell whose bottom would pass areaHeight also ends the row. Such a row has
                    // no cells and is dropped, so the last row kept lies fully inside the area.
                    if (cell.fromY > areaHeight || cell.toY > areaHeight)
                    {
                        break;
                    }

                    cRow.Cells.Add(cell);
                }
                if (cRow.Cells.Count > 0) arrRect.Rows.Add(cRow);
            }

            // Shifts every cell left by a multiple of interval_step derived from the unused width.
            // Example: areaWidth 1200 and interval_step 20 make column 19, at 1120..1160, the last
            // to fit, while the first cell starts at 40. So usedWidth is 1120, half the leftover
            // is 40, and (40/20 − 1)·20 = 20, which moves the first cell to 20. A leftover under
            // 4·interval_step gives a shift of 0, and one under 2·interval_step gives
            // −interval_step, which moves the cells right.
            if (arrRect.Rows.Count > 0)
            {
                var firstRow = arrRect.Rows.First();
                var firstCell = firstRow.Cells.First();
                var lastCell = firstRow.Cells.Last();
                int usedWidth = lastCell.toX - firstCell.fromX;
                if (usedWidth < areaWidth)
                {
                    int shiftX = (areaWidth - usedWidth) / 2;
                    shiftX = (shiftX / interval_step - 1) * interval_step;
                    foreach (var row in arrRect.Rows)
                    {
                        foreach (var cell in row.Cells)
                        {
                            cell.fromX -= shiftX;
                            cell.toX -= shiftX;
                        }
                    }
                }
            }

            int connCnt = connectors.Count;

            // stikyCrossPoint runs on every connector before any adjustment. The passes below read
            // each connector's grid span fields and the cells' occufied flags as they stand
            // afterwards.
            foreach (var conn in connectors)
            {
                conn.stikyCrossPoint();
            }

            // Horizontal connectors that are neither in row 0 nor in the last row look at the rows
            // below them, stopping at the first row where their columns cannot be taken. A
            // connector moves only when that clear run reaches the very last row. Its cells in its
            // current row are then freed, and the last row's cells are marked for it.
            foreach (var conn in connectors)
            {
                if (conn.startRowPos == 0) continue;
                if (!conn.Horizontal) continue;

                if (conn.startRowPos < arrRect.Rows.Count - 1)
                {
                    int bottomRow = -1;
                    for (int rowIdx = conn.startRowPos + 1; rowIdx < arrRect.Rows.Count; rowIdx++)
                    {
                        bool possible = arrRect.Rows[rowIdx].isPossibleHOccufied(conn.startColPos, conn.Width, areaWidth - interval_step, interval_step);
                        if (possible)
                        {
                            bottomRow = rowIdx;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (bottomRow == arrRect.Rows.Count - 1)
                    {
                        for (int col = conn.startColPos; col <= conn.endColPos; col++)
                        {
                            arrRect.Rows[conn.startRowPos].Cells[col].occufied = false;
                        }
                        arrRect.Rows[bottomRow].DoHOccufied(bottomRow, conn.startColPos, conn.Width, interval_step, conn);
                    }
                }
            }

            // Vertical connectors count the free cells in their start column from the row under
            // endRowPos down to EndRow. With more than one free cell, they try to move down by
            // half that count. Example: endRowPos 4 with free cells in rows 5..9 gives emptyCnt 5
            // and half 2, so the new start row is startRowPos + 2. The current cells are freed
            // only after the target has been found possible.
            foreach (var conn in connectors)
            {
                if (conn.Horizontal) continue;

                int emptyCnt = 0;
                for (int rowIdx = conn.endRowPos + 1; rowIdx <= arrRect.EndRow; rowIdx++)
                {
                    if (!arrRect.Rows[rowIdx].Cells[conn.startColPos].occufied) emptyCnt++;
                }

                if (emptyCnt > 1)
                {
                    int half = emptyCnt / 2;
                    bool possible = arrRect.isPossibleVOccufied(conn.startRowPos + half, conn.startColPos, conn.Height, interval_step, conn);
                    if (possible)
                    {
                        for (int rowIdx = conn.startRowPos; rowIdx <= conn.endRowPos; rowIdx++)
                        {
                            arrRect.Rows[rowIdx].Cells[conn.startColPos].occufied = false;
                        }
                        arrRect.DoVOccufied(conn.startRowPos + half, conn.startColPos, conn.Height, interval_step, conn);
                    }
                }
            }

            // Vertical connectors clear of the grid edges slide left one column at a time until
            // blocked. They then move back right half as many times, ending movCnt − movCnt/2
            // columns left of where they began. Each move back is one column, because the column
            // just vacated is free. Example: five moves left and two moves right leave the
            // connector three columns left.
            foreach (var conn in connectors)
            {
                if (conn.Horizontal) continue;
                if (conn.startColPos == 0 || conn.endColPos >= arrRect.EndCol) continue;
                if (conn.startRowPos == 0 || conn.startRowPos >= arrRect.EndRow) continue;

                int movCnt = 0;
                while (ConnMoveLeft(conn, arrRect))
                {
                    movCnt++;
                }

                if (movCnt > 0)
                {
                    int tweenCnt = movCnt / 2;
                    while (tweenCnt > 0)
                    {
                        ConnMoveRight(conn, arrRect);
                        tweenCnt--;
                    }
                }
            }

            return arrRect;
        }

        /// <summary>
        /// Refines connectors already on the grid in three phases: a rightward probe toward the
        /// last cell of row 0, a horizontal centring pass and a vertical centring pass. Each
        /// centring pass slides a connector fully one way, counts the steps it can then take the
        /// other way, and goes back half of them. That leaves it roughly midway between its
        /// blockers. arrRect must have at least one row with at least one cell.
        /// </summary>
        public static void ArragePossFarPos(ref ArrageRect arrRect, ref List<Connector> connectors)
        {
            // firstX is the left edge of the rightmost cell in the first row.
            int firstX = arrRect.Rows[0].Cells.Last().fromX;
            foreach (var conn in connectors)
            {
                int movCnt = 0;
                bool bMove = true;
                // A connector whose right edge is at or left of firstX steps right until its right
                // edge passes firstX or a step is refused. If it still ends short of firstX, the
                // moves are kept; otherwise it steps back left movCnt times.
                while (conn.X + conn.Width <= firstX && bMove)
                {
                   bMove = ConnMoveRightOneStep(conn, arrRect);
                    movCnt++;
                }

                if (conn.X + conn.Width < firstX) continue;
                else
                {
                    for (int i = 0; i < movCnt; i++)
                    {
                        ConnMoveLeftOneStep(conn, arrRect);
                    }
                }
            }

            // Horizontal centring runs at most connectors.Count + 1 rounds. chkNeed is set only by
            // the half-way steps back. A round in which no connector takes such a step ends the
            // loop; when several do, the last one's result decides whether another round follows.
            // Example: a connector that slides right 6 columns after reaching its left limit steps
            // back 3.
            int chLoopCnt = connectors.Count;
            int loopCnt = 0;
            bool chkNeed = true;
            while (loopCnt <= chLoopCnt && chkNeed)
            {
                chkNeed = false;
                loopCnt++;

                foreach (var conn in connectors)
                {
                    if (conn.startColPos == 0) continue;
                    if (conn.startColPos == arrRect.EndCol) continue;

                    bool moveIt = true;
                    while (moveIt)
                    {
                        moveIt = ConnMoveLeftOneStep(conn, arrRect);
                    }

                    int movCnt = 0;
                    while (ConnMoveRightOneStep(conn, arrRect))
                        movCnt++;

                    if (movCnt > 0)
                    {
                        int tweenCnt = movCnt / 2;

                        while (tweenCnt > 0)
                        {
                            bool res = ConnMoveLeftOneStep(conn, arrRect);
                            chkNeed = res;
                            tweenCnt--;
                        }
                    }
                }
            }

            // Vertical centring always runs connectors.Count + 1 rounds and skips connectors that
            // touch any grid edge. ConnMoveUpOneStep never lifts a connector into rows 0 or 1, and
            // ConnMoveDownOneStep never moves one into row EndRow − 1 or below, so the band
            // actually used is narrower than the grid.
            loopCnt = 0;
            while (loopCnt <= chLoopCnt)
            {
                ++loopCnt;
                foreach (var conn in connectors)
                {
                    if (conn.startRowPos == 0) continue;
                    if (conn.endRowPos == arrRect.EndRow) continue;
                    if (conn.startColPos == 0) continue;
                    if (conn.endColPos == arrRect.EndCol) continue;

                    bool moveIt = true;
                    while (moveIt)
                    {
                        moveIt = ConnMoveUpOneStep(conn, arrRect);
                    }

                    int movCnt = 0;
                    while (ConnMoveDownOneStep(conn, arrRect))
                        movCnt++;

                    if (movCnt > 0)
                    {
                        int tweenCnt = movCnt / 2;

                        while (tweenCnt > 0)
                        {
                            bool res = ConnMoveUpOneStep(conn, arrRect);
                            chkNeed = res;
                            tweenCnt--;
                        }
                    }
                }
            }
        }
            /// <summary>
            /// Looks at each ordered pair of distinct connectors where the second one touches no
            /// grid edge. It compares the clearance strips that their offsets define, and moves
            /// only the second connector when strips meet. It moves it down when the strip under
            /// the first meets the strip over the second. When their right and left strips meet, it
            /// moves it to the next free span on the right. When their left and right strips meet,
            /// it moves it left one column. Each pair is visited in both orders, and offsets are
            /// recomputed before and after each check. A null arect returns without changes.
            /// </summary>
            public static void ArrangeWithOffset(ref ArrageRect arect, ref List<Connector> connectors)
        {
            if (arect == null) return;

            foreach (var conn in connectors)
            {

                foreach (var conn2 in connectors)
                {
                    if (conn.Equals(conn2)) continue;
                    if (!conn2.startRowPos.Equals(0) && !conn2.startColPos.Equals(0) && !conn2.endRowPos.Equals(arect.EndRow)
                        && !conn2.endColPos.Equals(arect.EndCol))
                    {

                        conn.setOffset();
                        conn2.setOffset();

                        //아래쪽 공간
                        if (conn.OffsetBottom > 0 || conn2.OffsetTop > 0)
                        {

                            //checking overlap
                            int x1 = conn.X;
                            // Example: conn at X 100 and Y 40, 60×80, with OffsetBottom 20 gives
                            // the strip (100, 120, 60, 20). conn2 at Y 150 with OffsetTop 20 gives
                            // a strip starting at Y 130, which meets it once their X ranges touch.
                            int y1 = conn.Y + conn.Height;
                            Rectangle rect = new Rectangle(x1, y1, conn.Width, conn.OffsetBottom);

                            int x2 = conn2.X;
                            int y2 = conn2.Y - conn2.OffsetTop;
                            Rectangle rect2 = new Rectangle(x2, y2, conn2.Width, conn2.OffsetTop);

                            bool isOverlap = ArrageUtil.isOverlap(rect, rect2);
                            if (isOverlap)
                            {
                                Console.WriteLine(isOverlap);
                                ConnMoveDown(conn2, arect);
                            }
                        }

                        //오른쪽
                        if (conn.OffsetRight > 0 || conn2.OffsetLeft > 0)
                        {
                            int x1 = conn.X + conn.Width;
                            int y1 = conn.Y;
                            int OffsetX = conn.OffsetRight;
                            int Hgt = conn.Height;
                            Rectangle rect = new Rectangle(x1, y1, OffsetX, Hgt);

                            int x2 = conn2.X - conn2.OffsetLeft;
                            int y2 = conn2.Y;
                            int OffsetY = conn2.OffsetLeft;
                            int cHgt = conn2.Height;
                            Rectangle rect2 = new Rectangle(x2, y2, OffsetY, cHgt);

                            bool isOverlap = ArrageUtil.isOverlap(rect, rect2);
                            if (isOverlap)
                            {
                                Console.WriteLine(isOverlap);
                                // ConnMoveRight can move conn2 several columns, to the first run
                                // of free columns on its right; its result is not checked.
                                bool res = ConnMoveRight(conn2, arect);
                                Console.WriteLine(conn2.name + " Move Right");
                            }
                        }

                        //왼쪽
                        if (conn.OffsetLeft > 0 || conn2.OffsetRight > 0)
                        {
                            int x1 = conn.X - conn.OffsetLeft;
                            int y1 = conn.Y;
                            Rectangle rect = new Rectangle(x1, y1, conn.OffsetLeft, conn.Height);

                            int x2 = conn2.X + conn2.Width;
                            int y2 = conn2.Y;
                            Rectangle rect2 = new Rectangle(x2, y2, conn2.OffsetRight, conn2.Height);

                            bool isOverlap = ArrageUtil.isOverlap(rect, rect2);
                            if (isOverlap)
                            {
                                Console.WriteLine(isOverlap);
                                // ConnMoveLeft shifts conn2 one column, and only when every cell
                                // to its left is free.
                                ConnMoveLeft(conn2, arect);
                            }
                        }
                        conn.setOffset();
                        conn2.setOffset();
                    }
                }

            }
        }

        /// <summary>
        /// Returns true when any pin's toConnector equals compConn; the pin's Wire is not looked
        /// at.
        /// </summary>
        private static bool isConnectedWithWire(Connector conn, Connector compConn)
        {
            foreach (var pin in conn.Pins)
            {
                if (pin.toConnector.Equals(compConn)) return true;
            }

            return false;
        }

        /// <summary>
        /// Touching edges count as overlapping: only a strict gap on either axis returns false.
        /// Example: rect1 at X 0 with width 10 and rect2 at X 10 give 0+10 &lt; 10 false, so there
        /// is no gap on that axis.
        /// </summary>
        private static bool isOverlap(Rectangle rect1,Rectangle rect2)
        {
            if (rect1.X + rect1.Width < rect2.X || rect2.X + rect2.Width < rect1.X) return false;
            if (rect1.Y + rect1.Height < rect2.Y || rect2.Y + rect2.Height < rect1.Y) return false;
            
            return true;
        }

        /// <summary>
        /// Moves a connector one column left when the cell to the left of each cell it covers is
        /// free; otherwise it returns false without changes. Vertical connectors in column 0 are
        /// refused before any cell is read.
        /// </summary>
        private static bool ConnMoveLeft(Connector conn, ArrageRect arrRect)
        {
            if (conn.Horizontal)
            {
                for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
                {
                    for (int j = conn.startColPos; j <= conn.endColPos; j++)
                    {
                        if (arrRect.Rows[i].Cells[j - 1].occufied) return false;

                    }
                }

                // All old cells are freed before the new ones are marked, because the two spans
                // share all but one column; marking first would leave the shared cells freed.
                for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
                {
                    for (int j = conn.startColPos; j <= conn.endColPos; j++)
                        arrRect.Rows[i].Cells[j].occufied = false;
                }

                for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
                {
                    for (int j = conn.startColPos; j <= conn.endColPos; j++)
                        arrRect.Rows[i].Cells[j - 1].occufied = true;
                }
            }
            else
            {
                if (conn.startColPos == 0) return false;
                for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
                {
                    for (int j = conn.startColPos; j <= conn.endColPos; j++)
                    {
                        if (arrRect.Rows[i].Cells[j - 1].occufied) return false;

                    }
                }

                for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
                {
                    for (int j = conn.startColPos; j <= conn.endColPos; j++)
                        arrRect.Rows[i].Cells[j].occufied = false;
                }

                for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
                {
                    for (int j = conn.startColPos; j <= conn.endColPos; j++)
                        arrRect.Rows[i].Cells[j - 1].occufied = true;
                }
            }

            conn.startColPos -= 1;
            conn.endColPos -= 1;
            // X comes from the new start cell and Y from the row's posY, so the connector snaps
            // back to the grid, dropping any interval_step offset applied to X or Y earlier.
            conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
            conn.Y = arrRect.Rows[conn.startRowPos].posY;
            return true;
        }
        private static bool ConnMoveUpOneStep(Connector conn, ArrageRect arrRect)
        {
            // The cells directly above every spanned column are checked, and a connector in column
            // 0 never moves. Targets in rows 0 and 1 are refused, so this step never lifts a
            // connector into the top two rows.
            for (int i = conn.startColPos; i <= conn.endColPos; i++)
            {
                if (i < 1) return false;
                for (int j = conn.startRowPos - 1; j <= conn.startRowPos-1; j++)
                {
                    if (j <= 1) return false;
                    if (arrRect.Rows[j].Cells[i].occufied) return false;

                }
            }

            // The whole old span is freed before the new one is marked, so the rows the two spans
            // share stay marked.
            for (int i = conn.startColPos; i <= conn.endColPos; i++)
            {
                for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    arrRect.Rows[j].Cells[i].occufied = false;
            }


            conn.startRowPos -= 1;
            conn.endRowPos -= 1;


            for (int i = conn.startColPos; i <= conn.endColPos; i++)
            {
                for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    arrRect.Rows[j].Cells[i].occufied = true;
            }

            conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
            conn.Y = arrRect.Rows[conn.startRowPos].posY;

            return true;
        }

        /// <summary>
        /// Moves a connector one row down when every cell just under its span is free. A target row
        /// at or past EndRow − 1 is refused, and a connector in column 0 never moves. Example: with
        /// EndRow 10, a connector whose endRowPos is 7 can move to end at row 8, but no further.
        /// </summary>
        private static bool ConnMoveDownOneStep(Connector conn, ArrageRect arrRect)
        {
            for (int i = conn.startColPos; i <= conn.endColPos; i++)
            {
                if (i < 1) return false;
                for (int j = conn.endRowPos + 1; j <= conn.endRowPos + 1; j++)
                {
                    if(j >= arrRect.EndRow-1) return false;
                    if (arrRect.Rows[j].Cells[i].occufied) return false;

                }
            }

            for (int i = conn.startColPos; i <= conn.endColPos; i++)
            {
                for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    arrRect.Rows[j].Cells[i].occufied = false;
            }


            conn.startRowPos += 1;
            conn.endRowPos += 1;


            for (int i = conn.startColPos; i <= conn.endColPos; i++)
            {
                for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    arrRect.Rows[j].Cells[i].occufied = true;
            }

            conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
            conn.Y = arrRect.Rows[conn.startRowPos].posY;

            return true;
        }

        /// <summary>
        /// Moves a connector one column left, checking only the newly entered column just before
        /// startColPos; both branches do the same work. A target column below 1 is refused, so this
        /// step never enters column 0.
        /// </summary>
        private static bool ConnMoveLeftOneStep(Connector conn, ArrageRect arrRect)
        {
            if (conn.Horizontal)
            {
                for (int i = conn.startColPos - 1; i <= conn.startColPos - 1; i++)
                {
                    if (i < 1) return false;
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    {
                        if (arrRect.Rows[j].Cells[i].occufied) return false;

                    }
                }

                for (int i = conn.startColPos; i <= conn.endColPos; i++)
                {
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                        arrRect.Rows[j].Cells[i].occufied = false;
                }

                for (int i = conn.startColPos - 1; i <= conn.endColPos - 1; i++)
                {
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                        arrRect.Rows[j].Cells[i].occufied = true;
                }


                conn.startColPos -= 1;
                conn.endColPos -= 1;

                conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
                conn.Y = arrRect.Rows[conn.startRowPos].posY;

                return true;
            }
            else
            {
                for (int i = conn.startColPos - 1; i <= conn.startColPos - 1; i++)
                {
                    if (i < 1) return false;
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    {
                        if (arrRect.Rows[j].Cells[i].occufied) return false;

                    }
                }

                for (int i = conn.startColPos; i <= conn.endColPos; i++)
                {
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                        arrRect.Rows[j].Cells[i].occufied = false;
                }

                for (int i = conn.startColPos - 1; i <= conn.endColPos - 1; i++)
                {
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                        arrRect.Rows[j].Cells[i].occufied = true;
                }


                conn.startColPos -= 1;
                conn.endColPos -= 1;

                conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
                conn.Y = arrRect.Rows[conn.startRowPos].posY;

                return true;
            }

        }

        /// <summary>
        /// Mirrors ConnMoveLeftOneStep to the right. Only the column after endColPos is checked,
        /// and a target at or past EndCol − 1 is refused. Example: with EndCol 12, a connector
        /// ending at column 9 can move to end at 10, but one ending at 10 cannot step.
        /// </summary>
        private static bool ConnMoveRightOneStep(Connector conn, ArrageRect arrRect)
        {
            if (conn.Horizontal)
            {
                for (int i = conn.endColPos + 1; i <= conn.endColPos + 1; i++)
                {
                    if (i >= arrRect.EndCol-1) return false;
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    {
                        if (arrRect.Rows[j].Cells[i].occufied) return false;
                    }
                }

                for (int i = conn.startColPos; i <= conn.endColPos; i++)
                {
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                        arrRect.Rows[j].Cells[i].occufied = false;
                }

                for (int i = conn.startColPos + 1; i <= conn.endColPos + 1; i++)
                {
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                        arrRect.Rows[j].Cells[i].occufied = true;
                }

                conn.startColPos += 1;
                conn.endColPos += 1;
                conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
                conn.Y = arrRect.Rows[conn.startRowPos].posY;

                return true;
            }
            else
            {
                for (int i = conn.endColPos + 1; i <= conn.endColPos + 1; i++)
                {
                    if (i >= arrRect.EndCol-1) return false;
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    {
                        if (arrRect.Rows[j].Cells[i].occufied) return false;
                    }
                }

                for (int i = conn.startColPos; i <= conn.endColPos; i++)
                {
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                        arrRect.Rows[j].Cells[i].occufied = false;
                }

                for (int i = conn.startColPos + 1; i <= conn.endColPos + 1; i++)
                {
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                        arrRect.Rows[j].Cells[i].occufied = true;
                }

                conn.startColPos += 1;
                conn.endColPos += 1;
                conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
                conn.Y = arrRect.Rows[conn.startRowPos].posY;

                return true;
            }

        }

        /// <summary>
        /// Moves a connector right to the first free place, which may be more than one column away.
        /// Horizontal connectors need a run of free columns, one longer than their span, in all
        /// their rows. Vertical connectors take the first column whose cells in their rows are all
        /// free, and become one column wide there. Pins are repositioned after a move; false means
        /// nothing changed.
        /// </summary>
        private static bool ConnMoveRight(Connector conn, ArrageRect arrRect)
        {
            if (conn.Horizontal)
            {
                int startCol = -1;
                int comLen = conn.endColPos - conn.startColPos + 1 ;
                int chkCnt = 0;
                for (int i = conn.startColPos + 1; i <= arrRect.EndCol; i++)
                {
                    if (startCol == -1) startCol = i;
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    {
                        if (arrRect.Rows[j].Cells[i].occufied)
                        {
                            startCol = -1;
                            chkCnt = 0;
                            break;
                        }
                    }
                    if (startCol != -1) chkCnt++;
                    // The loop ends once a run of free columns in the connector's rows is found,
                    // and startCol is the first column of that run. chkCnt must exceed the
                    // connector's column span, counted in free columns.
                    if (startCol != -1 && chkCnt > comLen)
                    {
                        break;
                    }
                }

                if (startCol > -1 && chkCnt > comLen)
                {
                    // Example: a span over columns 3–4 (comLen 2, len 1) with columns 5, 6 and 7
                    // free finds startCol 5 once chkCnt reaches 3 at column 7, and the connector
                    // moves to columns 5–6. The move is refused if its new end would reach EndCol.
                    int len = conn.endColPos - conn.startColPos;
                    if (startCol + len >= arrRect.EndCol) return false;

                    for (int k = conn.startRowPos; k <= conn.endRowPos; k++)
                    {
                        for (int l = conn.startColPos; l <= conn.endColPos; l++)
                        {
                            arrRect.Rows[k].Cells[l].occufied = false;
                        }

                        for (int l = startCol; l <= startCol + len; l++)
                        {
                            arrRect.Rows[k].Cells[l].occufied = true;
                        }
                    }

                    conn.startColPos = startCol;
                    conn.endColPos = startCol + len;
                    conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
                    conn.Y = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromY;
                    conn.RePositionPin();
                    return true;
                }else
                return false;
            }
            else
            {
                int startCol = -1;
                for (int i = conn.startColPos + 1; i <= arrRect.EndCol; i++)
                {
                    startCol = i;
                    bool isMoveable = true;
                    for (int j = conn.startRowPos; j <= conn.endRowPos; j++)
                    {
                        if (arrRect.Rows[j].Cells[i].occufied)
                        {
                            isMoveable = false;
                            startCol = -1;
                            break;
                        }
                    }

                    if (startCol != -1)
                    {
                        break;
                    }
                }

                // Only the single target column is marked in each row, and endColPos is set equal
                // to startColPos.
                if (startCol > -1)
                {
                    for (int k = conn.startRowPos; k <= conn.endRowPos; k++)
                    {
                        for (int l = conn.startColPos; l <= conn.endColPos; l++)
                        {
                            arrRect.Rows[k].Cells[l].occufied = false;
                        }
                        arrRect.Rows[k].Cells[startCol].occufied = true;
                    }

                    conn.startColPos = startCol;
                    conn.endColPos = startCol;
                    conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
                    conn.Y = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromY;
                    conn.RePositionPin();
                    return true;
                }else
                return false;
            }
        }
        /// <summary>
        /// Moves a connector one row up when every cell directly above its span is free, then
        /// repositions pins. Y comes from the cell's fromY, which both grid builders in this class
        /// set equal to the row's posY.
        /// </summary>
        private static bool ConnMoveUp(Connector conn, ArrageRect arrRect)
        {
            for (int i = conn.startRowPos - 1; i <= conn.startRowPos - 1; i++)
            {
                for (int j = conn.startColPos; j <= conn.endColPos; j++)
                {
                    if (arrRect.Rows[i].Cells[j].occufied) return false;

                }
            }

            for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
            {
                for (int j = conn.startColPos; j <= conn.endColPos; j++)
                    arrRect.Rows[i].Cells[j].occufied = false;
            }


            conn.startRowPos -= 1;
            conn.endRowPos -= 1;


            for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
            {
                for (int j = conn.startColPos; j <= conn.endColPos; j++)
                    arrRect.Rows[i].Cells[j].occufied = true;
            }

            conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
            conn.Y = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromY;

            conn.RePositionPin();
            return true;
        }

        /// <summary>
        /// Moves a connector one row down and repositions pins. Horizontal connectors check every
        /// row of the span shifted down one row; vertical ones check only the row under endRowPos.
        /// Either is refused when a checked row is at or past EndRow.
        /// </summary>
        private static bool ConnMoveDown(Connector conn, ArrageRect arrRect)
        {
            if (conn.Horizontal)
            {
                for (int i = conn.startRowPos + 1; i <= conn.endRowPos + 1; i++)
                {
                    if (i >= arrRect.EndRow) return false;

                    for (int j = conn.startColPos; j <= conn.endColPos; j++)
                    {
                        if (arrRect.Rows[i].Cells[j].occufied) return false;
                    }
                }
            }else
            {
                for (int i = conn.endRowPos + 1; i <= conn.endRowPos + 1; i++)
                {
                    if (i >= arrRect.EndRow) return false;

                    for (int j = conn.startColPos; j <= conn.endColPos; j++)
                    {
                        if (arrRect.Rows[i].Cells[j].occufied) return false;
                    }
                }
            }

            for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
            {
                for (int j = conn.startColPos; j <= conn.endColPos; j++)
                    arrRect.Rows[i].Cells[j].occufied = false;
            }


            conn.startRowPos += 1;
            conn.endRowPos += 1;


            for (int i = conn.startRowPos; i <= conn.endRowPos; i++)
            {
                for (int j = conn.startColPos; j <= conn.endColPos; j++)
                    arrRect.Rows[i].Cells[j].occufied = true;
            }

            conn.X = arrRect.Rows[conn.startRowPos].Cells[conn.startColPos].fromX;
            conn.Y = arrRect.Rows[conn.startRowPos].posY;
            conn.RePositionPin();

            return true;
        }

        private static bool moveConnToBottom(Connector conn, ArrageRect arrRect)
        {
            return false;
        }
        /// <summary>
        /// First-fit placement over a cleared grid, with up to two passes. Vertical connectors take
        /// the first cell where isPossibleVOccufied allows their height, scanning rows top to
        /// bottom and columns left to right. Horizontal connectors scan rows from the top and
        /// columns from 1, never column 0, and use isPossibleHOccufied with areaWidth −
        /// interval_step as the limit. A second pass runs only if some connector is still not
        /// setted, and with settedPass it skips the connectors already placed. The returned list is
        /// a new list in the same order.
        /// </summary>
        public static List<Connector> VerticalArragement(List<Connector> connectors, ArrageRect arrRect, int interval_step,
    int areaWidth, bool settedPass)
        {
            foreach (var connector in connectors)
            {
                connector.setted = false;
            }

            foreach (var row in arrRect.Rows)
            {
                foreach (var cell in row.Cells)
                    cell.occufied = false;
            }

            // Positions are reset, so a connector that finds no cell is left at X 0, Y 0 with
            // start indices 0.
            foreach (var connector in connectors)
            {
                connector.X = 0;
                connector.Y = 0;
                connector.startColPos = 0;
                connector.startRowPos = 0;
            }
            int maxLoopCnt = 2;
            int loopCnt = 0;
            bool isCompleteArrage = false;
            while (!isCompleteArrage && loopCnt < maxLoopCnt)
            {
                loopCnt++;
                for (int i = 0; i < connectors.Count; i++)
                {
                    var connector = connectors[i];
                    if (settedPass && connector.setted)
                    {
                        continue;
                    }

                    bool bChecked = false;
                    if (!connector.Horizontal)
                    {
                        for (int y = 0; y < arrRect.Rows.Count; y++)
                        {
                            for (int x = 0; x < arrRect.Rows[y].Cells.Count; x++)
                            {
                                if (y == 6 && x == 5) Console.WriteLine("tttt");
                                if (y == 7 && x == 5) Console.WriteLine("tttt");
                                if (!arrRect.Rows[y].Cells[x].occufied)
                                {
                                    bool bChk = arrRect.isPossibleVOccufied(y, x, connector.Height, interval_step);
                                    if (bChk)
                                    {
                                        arrRect.DoVOccufied(y, x, connector.Height, interval_step, connector);
                                        // This branch sets X, Y and setted itself; the horizontal
                                        // branch below does not set them itself.
                                        connector.X = arrRect.Rows[y].Cells[x].fromX;
                                        connector.Y = arrRect.Rows[y].Cells[x].fromY;
                                        connector.setted = true;
                                        bChecked = true;
                                        break;
                                    }
                                }
                            }
                            if (bChecked)
                            {
                                break;
                            }
                        }
                    }// "!connector.Horizontal"
                    else
                    {
                        int yPos = -1;
                        foreach (var row in arrRect.Rows)
                        {
                            yPos++;
                            bool breakY = false;
                            for (int xPos = 1; xPos < row.Cells.Count; xPos++)
                            {
                                var cell = row.Cells[xPos];
                                if (!cell.occufied)
                                {
                                    var isPossibleSet = row.isPossibleHOccufied(xPos, connector.Width, areaWidth - interval_step, interval_step);
                                    if (isPossibleSet)
                                    {
                                        row.DoHOccufied(yPos, xPos, connector.Width, interval_step, connector);
                                        bChecked = true;
                                        breakY = true;
                                        break;
                                    }
                                }

                            }
                            if (breakY)
                            {
                                break;
                            }
                        }
                    }
                }

                // The arrangement counts as complete only when every connector is setted; an empty
                // list completes at once.
                isCompleteArrage = true;
                for (int i = 0; i < connectors.Count; i++)
                {
                    Connector connector = connectors[i];
                    if (!connector.setted)
                    {
                        isCompleteArrage = false;
                        break;
                    }
                }
            }

            List<Connector> retConnList = new List<Connector>();
            foreach (var comp in connectors)
            {
                retConnList.Add(comp);
            }

            return retConnList;
        }
        /// <summary>
        /// Orders connectors into three bands and then places them first-fit. The connector with
        /// the most pins linked to other connectors seeds a chain, which grows through linked
        /// neighbours first to the left and then to the right. Chain members that link to several
        /// chain members, or to neither neighbour, are moved out to endConnetList or
        /// topsConnectorList, and every other connector lands in one of those two. The final order
        /// is endConnetList, then the chain, then topsConnectorList. connectors is a value
        /// parameter, so only the returned list carries the new order.
        /// </summary>
        public static List<Connector> basicArragement(List<Connector> connectors, ArrageRect arrRect, int interval_step, int areaWidth, 
            bool settedPass, ref int notSettedCnt)
        {
            foreach (var connector in connectors)
            {
                connector.setted = false;
            }

            foreach (var row in arrRect.Rows)
            {
                foreach (var cell in row.Cells)
                    cell.occufied = false;
            }

            foreach(var connector in connectors)
            {
                connector.X = 0;
                connector.Y = 0;
                connector.startColPos = 0;
                connector.startRowPos = 0;
            }


            // The marker is the connector with the highest count of pins whose toConnector is
            // another connector in the list, and the first one found wins ties. Example: A with
            // pins to B, B and C counts 3 and beats D with 2. If no connector has such pins,
            // connMarked stays null and the order is left as given.
            Connector connMarked = null;
            int conMarkedCnt = 0;
            //가장 오른쪽에 그릴 커넥터
            foreach (var conn in connectors)
            {
                bool haveConnected = false;
                int arbCnt = 0;
                foreach (var comp in connectors)
                {
                    if (conn.Equals(comp)) continue;

                    foreach(var pin in conn.Pins)
                    {
                        if (pin.toConnector == null) continue;

                        if (pin.toConnector.Equals(comp))
                        {
                            Console.WriteLine(conn.name+","+pin.pinIndex+"  --> "+comp.name+","+pin.toPin.pinIndex);
                            haveConnected = true;
                            arbCnt++;
                        }
                    }
                    
                }

                if (haveConnected)
                {
                    if (connMarked == null && conMarkedCnt == 0)
                    {
                        connMarked = conn;
                        conMarkedCnt = arbCnt;
                    }
                    else
                    {
                        if (arbCnt > conMarkedCnt)
                        {
                            connMarked = conn;
                            conMarkedCnt = arbCnt;
                        }
                    }

                }
            }

            var startConList = new List<Connector>();
            if (connMarked != null)
            {
                Console.WriteLine("MAX:" + connMarked.name + "," + conMarkedCnt);

                //본선에서 빠질 커넥터 빼기
                var endConnetList = new List<Connector>();
                var topsConnectorList = new List<Connector>();
                // getMaxConns lists each linked pair of connectors once.
                var getMaxConns = ConnectedConnector(connectors);
                if (connMarked.Horizontal) connMarked.Flip();
                startConList.Add(connMarked);
                var traveler = connMarked;
                var left = true;
                // Each step takes the neighbours of traveler that are not yet in any list and adds
                // only the first. On the left side it is inserted at the front and becomes
                // traveler. When none is left, the walk switches once to the right side: it
                // continues from the chain's last element, appending, and stops when that side
                // also runs dry. Example: M links to A and C, with A listed first, and A links to
                // B. Then [M] becomes [A, M], then [B, A, M], and from M the right side adds C,
                // giving [B, A, M, C].
                while (true)
                {
                    var fndConn = ConnectorListRowArraged(traveler, getMaxConns);
                    Console.WriteLine("dddd");
                    for (int i = 0; i < fndConn.Count; i++)
                    {
                        bool isRemove = false;
                        var chkConn = fndConn[i];
                        foreach (var him in endConnetList)
                        {
                            if (chkConn.Equals(him))
                            {
                                isRemove = true;
                                break;
                            }
                        }
                        foreach (var its in startConList)
                        {
                            if (chkConn.Equals(its))
                            {
                                isRemove = true;
                                break;
                            }
                        }

                        foreach (var itm in topsConnectorList)
                        {
                            if (chkConn.Equals(itm))
                            {
                                isRemove = true;
                                break;
                            }
                        }

                        if (isRemove)
                        {
                            fndConn.RemoveAt(i);
                            i--;
                        }
                    }

                    if ( left == false && fndConn.Count == 0)
                    {
                        break;
                    }

                    else
                    {
                        if (fndConn.Count == 0) left = !left;
                        for (int i = 0; i < fndConn.Count; i++)
                        {
                            if (left)
                            {
                                if (fndConn[i].Horizontal) fndConn[i].Flip();
                                startConList.Insert(0,fndConn[i]);
                            }
                            else
                            {
                                if (fndConn[i].Horizontal) fndConn[i].Flip();
                                startConList.Add(fndConn[i]);
                            }
                            break;
                        }

                        if (left)
                            traveler = fndConn[0];
                        else
                        {
                            traveler = startConList.Last();
                        }
                    }
                }

                // Chain members other than the seed that link to more than one other chain member
                // are moved to endConnetList, and Flip is called on those that are not Horizontal.
                bool contend = true;
                for (int i=0;i<startConList.Count;i++)
                {
                    var conn = startConList[i];
                    if (conn.Equals(connMarked)) continue;

                    contend = false;
                    int cnt = 0;
                    foreach(var chk in startConList)
                    {
                        if (conn.Equals(chk)) continue;

                        foreach(var pin in conn.Pins)
                        {
                            if (pin.toConnector == null) continue;

                            if (pin.toConnector.Equals(chk))
                            {
                                cnt++;
                                break;
                            }
                        }
                    }

                    if(cnt > 1)
                    {
                        contend = true;

                        startConList.Remove(conn);
                        if (!conn.Horizontal) conn.Flip();

                        endConnetList.Add(conn);
                    }
                }

                //연결된 커넥터 2개 이상을 가지고 있는데 연결되지 않는 커넥터 검색
                if(startConList.Count > 2)
                {
                    // A chain member whose pins lead to neither chain neighbour is removed. It
                    // goes to topsConnectorList when endConnetList is longer and to endConnetList
                    // otherwise, which keeps the two side lists close in length. i is decremented
                    // before the removal so the element that slides into position i is checked
                    // next.
                    for (int i=0;i<startConList.Count; i++)
                    {
                        Connector t1 = null;
                        Connector mid = startConList[i];
                        Connector t2 = null;

                        if (i > 0) t1 = startConList[i - 1];
                        if (i + 1 < startConList.Count) t2 = startConList[i + 1];


                        bool isConnnw = false;
                        foreach (var pin in mid.Pins)
                        {
                            if (pin.toConnector != null && t1 != null)
                            {
                                if (pin.toConnector.Equals(t1))
                                {

                                    isConnnw = true;
                                    break;
                                }
                            }

                            if (pin.toConnector != null && t2 != null)
                            {
                                if (pin.toConnector.Equals(t2))
                                {

                                    isConnnw = true;
                                    break;
                                }
                            }
                        }

                        if(!isConnnw)
                        {
                            i--;
                            startConList.Remove(mid);
                            if (endConnetList.Count > topsConnectorList.Count)
                                topsConnectorList.Add(mid);
                            else endConnetList.Add(mid);
                        }
                    }
                }


                
                // Connectors still unassigned hand their unassigned neighbours to the side lists.
                // Neighbours at even positions in the neighbour list go to endConnetList and those
                // at odd positions go to topsConnectorList. Flip is called on every listed
                // neighbour that is not Horizontal, assigned or not. The body repeats once per
                // chain member, but after the first repeat those neighbours are already assigned,
                // so they are not added again.
                foreach (var whole in connectors)
                {
                    var notAppended = true;

                    foreach (var end in endConnetList)
                    {
                        if (whole.Equals(end))
                        {
                            notAppended = false;
                            break;
                        }
                    }

                        foreach (var first in startConList)
                        {
                            if (whole.Equals(first))
                            {
                                notAppended = false;
                                break;
                            }
                        }

                    foreach (var top in topsConnectorList)
                    {
                        if (whole.Equals(top))
                        {
                            notAppended = false;
                            break;
                        }
                    }
                    if (notAppended)
                    {
                        foreach (var first in startConList)
                        {
                            var tes = ConnectorListRowArraged(whole, getMaxConns);
                            if (tes.Count > 0)
                            {
                                for (int cc = 0; cc < tes.Count; cc++)
                                {
                                    var isNoAged = true;
                                    foreach (var end in endConnetList)
                                    {
                                        if (end.Equals(tes[cc]))
                                        {
                                            isNoAged = false;
                                            break;
                                        }
                                    }
                                    foreach (var frt in startConList)
                                    {
                                        if (frt.Equals(tes[cc]))
                                        {
                                            isNoAged = false;
                                            break;
                                        }
                                    }

                                    foreach (var frt in topsConnectorList)
                                    {
                                        if (frt.Equals(tes[cc]))
                                        {
                                            isNoAged = false;
                                            break;
                                        }
                                    }

                                    var divi = cc % 2;
                                    if (divi == 0) 
                                    {
                                        if (!tes[cc].Horizontal) tes[cc].Flip();
                                        if (isNoAged) endConnetList.Add(tes[cc]);
                                    }
                                    else if (divi == 1)
                                    {
                                        if (!tes[cc].Horizontal) tes[cc].Flip();
                                        if (isNoAged) topsConnectorList.Add(tes[cc]);
                                    }
                                }
                            }
                        }
                    }
                }

                //연결 되지 않은 커넥터 나누어주기
                foreach (var connect in connectors)
                {
                    // A connector with no pin leading to any connector goes to topsConnectorList
                    // unless it is already assigned.
                    bool notWire = true;
                    foreach (var pin in connect.Pins)
                    {
                        if (pin.toConnector != null)
                        {
                            notWire = false;
                            break;
                        }
                    }
                    if (notWire)
                    {
                        var okToAdd = true;
                        foreach (var end in endConnetList)
                        {
                            if (connect.Equals(end))
                            {
                                okToAdd = false;
                                break;
                            }
                        }

                        if (okToAdd)
                        {
                            foreach (var first in startConList)
                            {
                                if (connect.Equals(first))
                                {
                                    okToAdd = false;
                                    break;
                                }
                            }
                        }

                        if (okToAdd)
                        {
                            foreach (var frt in topsConnectorList)
                            {
                                if (connect.Equals(frt))
                                {
                                    okToAdd = false;
                                    break;
                                }
                            }
                        }

                        if (okToAdd)
                        {
                            topsConnectorList.Add(connect);
                        }
                    }
                }



                // Anything still unassigned joins topsConnectorList, so every connector ends up in
                // exactly one of the three lists.
                foreach (var rems in connectors)
                {
                    var remainBool = true;

                    foreach (var end in endConnetList)
                    {
                        if (rems.Equals(end))
                        {
                            remainBool = false;
                            break;
                        }
                    }

                    if (remainBool)
                    {
                        foreach (var first in startConList)
                        {
                            if (rems.Equals(first))
                            {
                                remainBool = false;
                                break;
                            }
                        }
                    }

                    if (remainBool)
                    {
                        foreach (var frt in topsConnectorList)
                        {
                            if (rems.Equals(frt))
                            {
                                remainBool = false;
                                break;
                            }
                        }
                    }

                    if(remainBool)
                    {
                        if (!rems.Horizontal) rems.Flip();
                        topsConnectorList.Add(rems);
                    }
                }


                // The new order is endConnetList, then the chain, then topsConnectorList. Flip is
                // called on chain members that report Horizontal and on side-list members that do
                // not.
                var newConnectorsList = new List<Connector>();
                if (endConnetList.Count > 0 || startConList.Count > 0 || topsConnectorList.Count > 0)
                {
                    foreach(var eConn in endConnetList)
                    {
                        if (!eConn.Horizontal) eConn.Flip();
                        newConnectorsList.Add(eConn);
                    }
                    foreach (var mConn in startConList)
                    {
                        if (mConn.Horizontal) mConn.Flip();
                        newConnectorsList.Add(mConn);
                    }

                    foreach (var tConn in topsConnectorList)
                    {
                        if (!tConn.Horizontal) tConn.Flip();
                        newConnectorsList.Add(tConn);
                    }
                }

                connectors = newConnectorsList;
            }

            // A single first-fit pass with the same scan as VerticalArragement, except that
            // vertical connectors take Y from the row's posY.
            for (int i=0;i<connectors.Count;i++)
            {
                var connector = connectors[i];
                if (settedPass && connector.setted)
                {
                    continue;
                }

                bool bChecked = false;
                if (!connector.Horizontal)
                {
                    for (int y = 0; y < arrRect.Rows.Count; y++)
                    {
                        for (int x = 0; x < arrRect.Rows[y].Cells.Count; x++)
                        {
                            if (!arrRect.Rows[y].Cells[x].occufied)
                            {
                                bool bChk = arrRect.isPossibleVOccufied(y, x, connector.Height, interval_step);
                                if (bChk)
                                {
                                    arrRect.DoVOccufied(y, x, connector.Height, interval_step, connector);
                                    connector.X = arrRect.Rows[y].Cells[x].fromX;
                                    connector.Y = arrRect.Rows[y].posY;
                                    connector.setted = true;
                                    bChecked = true;
                                    break;
                                }
                            }
                        }
                        if (bChecked)
                        {
                            break;
                        }
                    }
                }// "!connector.Horizontal"
                else
                {
                    int yPos = -1;
                    foreach (var row in arrRect.Rows)
                    {
                        yPos++;
                        bool breakY = false;
                        for (int xPos = 1; xPos < row.Cells.Count; xPos++)
                        {
                            var cell = row.Cells[xPos];
                            if (!cell.occufied)
                            {
                                var isPossibleSet = row.isPossibleHOccufied(xPos, connector.Width, areaWidth - interval_step, interval_step);
                                if (isPossibleSet)
                                {
                                    row.DoHOccufied(yPos, xPos, connector.Width, interval_step, connector);
                                    bChecked = true;
                                    breakY = true;
                                    break;
                                }
                            }

                        }
                        if (breakY)
                        {
                            break;
                        }
                    }
                }
            }



            // Chain members left in row 0 move down one row when ConnMoveDownOneStep allows it;
            // one in column 0 stays where it is.
            foreach (var conn in connectors)
            {
                bool IsFirstConn = false;
                foreach(var fstConn in startConList)
                {
                    if (conn.Equals(fstConn))
                    {
                        IsFirstConn = true;
                        break;
                    }
                }
                if (IsFirstConn)
                {
                    if (conn.startRowPos == 0)
                    {

                        ConnMoveDownOneStep(conn, arrRect);
                    }
                }
            }

            List<Connector> retConnList = new List<Connector>();
            foreach (var comp in connectors)
            {
                retConnList.Add(comp);
            }

            return retConnList;
        }


        /// <summary>
        /// Returns the connectors paired with serachConn in ConConnectList, each once, in the order
        /// their pairs appear. Example: pairs {A,B}, {C,A} and {A,B} give [B, C] for A.
        /// </summary>
        private static List<Connector> ConnectorListRowArraged(Connector serachConn, List<Connector[]> ConConnectList)
        {
            List<Connector> connList = new List<Connector>();
            foreach(var pCons in ConConnectList)
            {
                Connector con = null;
                if(pCons[0].Equals(serachConn))
                {
                    con = pCons[1];
                }else if (pCons[1].Equals(serachConn))
                {
                    con = pCons[0];
                }

                if(con != null)
                {
                    bool next = true;
                    foreach(var com in connList)
                    {
                        if (con.Equals(com))
                        {
                            next = false;
                            break;
                        }
                    }
                    if (next) connList.Add(con);
                }
            }

            if (connList.Count > 0) Console.WriteLine("test");
            return connList;
        }

        /// <summary>
        /// Builds the list of linked pairs. Two connectors are paired when either has a pin whose
        /// toConnector is the other, and each unordered pair appears once, oriented as first found.
        /// Example: A with a pin to B and B with a pin to A give the single pair [A, B].
        /// </summary>
        private static List<Connector[]> ConnectedConnector(List<Connector> connectors)
        {
            List<Connector[]> retConnArr = new List<Connector[]>();
            foreach (var conn in connectors)
            {
                foreach (var comp in connectors)
                {
                    if (conn.Equals(comp)) continue;

                    int cnt = 0;
                    bool bConnectd = false;
                    foreach (var pin in conn.Pins)
                    {
                        if (pin.toConnector == null) continue;

                        if (pin.toConnector.Equals(comp))
                        {
                            bConnectd = true;
                            cnt++;
                        }
                    }
                    if (bConnectd)
                    {
                        bool bAdded = true;
                        foreach (var conArr in retConnArr)
                        {
                            if ((conArr[0].Equals(conn) && conArr[1].Equals(comp)) || (conArr[0].Equals(comp) && conArr[1].Equals(conn)))
                            {
                                bAdded = false;
                                break;
                            }
                        }
                        if (bAdded)
                        {
                            Connector[] conObj = new Connector[] { conn, comp };
                            retConnArr.Add(conObj);
                        }
                    }
                }
            }
            return retConnArr;
        }

        /// <summary>
        /// Places connectors after ordering them around a middle slot by their strongest links.
        /// Each connector picks the other connector it has the most pins to, skipping ones already
        /// linked back to it. It records that connector as its right neighbour, or as its left
        /// neighbour if a right one is already set, and sets the reverse link on the partner. The
        /// list is then sorted, and the first connector goes to slot Count/2, with its left chain
        /// filling lower slots and its right chain higher ones. The rest fill the empty slots
        /// before first-fit placement.
        /// </summary>
        private static List<Connector> basicArragement_back(List<Connector> connectors, ArrageRect arrRect, int interval_step, int areaWidth,
            bool settedPass, ref int notSettedCnt)
        {
            foreach (var connector in connectors)
            {
                connector.setted = false;
            }

            foreach (var row in arrRect.Rows)
            {
                foreach (var cell in row.Cells)
                    cell.occufied = false;
            }
            foreach (var connector in connectors)
            {
                connector.HaveToRight = null;
                connector.HaveToLeft = null;
            }


            foreach (var connector in connectors)
            {
                Connector maxConnectedCon = null;
                int maxConCnt = 0;

                foreach (var connect in connectors)
                {
                    if (connector.Equals(connect)) continue;

                    if (connect.HaveToLeft != null && connect.HaveToLeft.Equals(connector)) continue;
                    if (connect.HaveToRight != null && connect.HaveToRight.Equals(connector)) continue;

                    int cnt = 0;

                    bool connected = false;
                    foreach (var pin in connector.Pins)
                    {
                        if (pin.toConnector == null) continue;

                        if (pin.toConnector.Equals(connect))
                        {
                            connected = true;
                            cnt++;
                        }
                    }
                    if (connected)
                    {
                        // A partner replaces the current best only with a strictly higher pin
                        // count, so the first one found wins ties.
                        if (maxConnectedCon == null && maxConCnt == 0)
                        {
                            maxConnectedCon = connect;
                            maxConCnt = cnt;
                        }
                        else
                        {
                            if (maxConCnt < cnt)
                            {
                                maxConnectedCon = connect;
                                maxConCnt = cnt;
                            }
                        }
                    }
                }


                if (maxConnectedCon != null)
                {
                    Console.WriteLine(connector.name + "-- " + maxConnectedCon.name + ", cnt:" + maxConCnt);
                    if (connector.HaveToRight == null)
                    {
                        connector.HaveToRight = maxConnectedCon;
                        connector.HaveToRightConnCnt = maxConCnt;
                        maxConnectedCon.HaveToLeft = connector;
                        maxConnectedCon.HaveToLeftConnCnt = maxConCnt;
                    }
                    else
                    {
                        connector.HaveToLeft = maxConnectedCon;
                        connector.HaveToLeftConnCnt = maxConCnt;
                        maxConnectedCon.HaveToRight = connector;
                        maxConnectedCon.HaveToRightConnCnt = maxConCnt;
                    }
                }
            }

            if (connectors.Count > 0)
            {
                int halfPt = connectors.Count / 2;
                var connList = new List<Connector>(connectors.Count);
                foreach (var connect in connectors) connList.Add(null);

                // The key adds HaveToLeftConnCnt to itself, so the order is by twice that count,
                // largest first; HaveToRightConnCnt does not enter it.
                connectors.Sort((x, y) => {
                    var com = x.HaveToLeftConnCnt + x.HaveToLeftConnCnt;
                    return (y.HaveToLeftConnCnt + y.HaveToLeftConnCnt).CompareTo(com);
                });

                Console.WriteLine("ddd");
                var currCon = connectors[0];

                // Example: with five connectors the middle slot is 2; a left chain of two fills
                // slots 1 and 0, and a right chain of two fills slots 3 and 4.
                int halfPrev = halfPt;
                while (halfPt > -1)
                {
                    connList[halfPt] = currCon;

                    if (currCon.HaveToLeft != null)
                    {
                        currCon = currCon.HaveToLeft;
                        halfPt -= 1;
                    }
                    else
                    {
                        break;
                    }
                }

                halfPt = halfPrev;
                currCon = connList[halfPrev];
                while (halfPt < connList.Count)
                {
                    if (currCon.HaveToRight != null)
                    {
                        currCon = currCon.HaveToRight;
                        halfPt = halfPt + 1;
                        connList[halfPt] = currCon;
                    }
                    else
                    {
                        break;
                    }
                }

                // Connectors that the walks did not place fill the first empty slots, in sorted
                // order.
                halfPt = 0;
                foreach (var con in connectors)
                {
                    bool notSetConn = true;
                    for (int i = 0; i < connList.Count; i++)
                    {

                        if (connList[i] == null) continue;

                        var checkCon = connList[i];
                        if (con.Equals(checkCon))
                        {
                            notSetConn = false;
                            break;
                        }
                    }

                    if (notSetConn)
                    {
                        for (var k = 0; k < connList.Count; k++)
                        {
                            if (connList[k] == null)
                            {
                                halfPt = k;
                                break;
                            }
                        }
                        connList[halfPt] = con;
                    }
                }

                // The caller's list object was sorted in place above, but the slot order reaches
                // the caller only through the returned list.
                connectors = connList;
            }
            foreach (var connector in connectors)
            {
                connector.X = 0;
                connector.Y = 0;
                connector.startColPos = 0;
                connector.startRowPos = 0;
            }
            // notSettedCnt counts the connectors for which no cell was found.
            notSettedCnt = 0;
            for (var i = 0; i < connectors.Count; i++)
            {
                Connector connector = connectors[i];
                if (settedPass && connector.setted)
                {
                    continue;
                }

                bool bChecked = false;
                if (!connector.Horizontal)
                {
                    for (int y = 0; y < arrRect.Rows.Count; y++)
                    {
                        for (int x = 0; x < arrRect.Rows[y].Cells.Count; x++)
                        {
                            if (!arrRect.Rows[y].Cells[x].occufied)
                            {
                                bool bChk = arrRect.isPossibleVOccufied(y, x, connector.Height, interval_step);
                                if (bChk)
                                {
                                    arrRect.DoVOccufied(y, x, connector.Height, interval_step, connector);
                                    connector.X = arrRect.Rows[y].Cells[x].fromX;
                                    connector.Y = arrRect.Rows[y].posY;
                                    connector.setted = true;
                                    bChecked = true;
                                    break;
                                }
                            }
                        }
                        if (bChecked)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    int yPos = -1;
                    foreach (var row in arrRect.Rows)
                    {
                        yPos++;
                        bool breakY = false;
                        for (int xPos = 1; xPos < row.Cells.Count; xPos++)
                        {
                            var cell = row.Cells[xPos];
                            if (!cell.occufied)
                            {
                                var isPossibleSet = row.isPossibleHOccufied(xPos, connector.Width, areaWidth - interval_step, interval_step);
                                if (isPossibleSet)
                                {
                                    row.DoHOccufied(yPos, xPos, connector.Width, interval_step, connector);
                                    bChecked = true;
                                    breakY = true;
                                    break;
                                }
                            }

                        }
                        if (breakY)
                        {
                            break;
                        }
                    }
                }

                if (!bChecked)
                {
                    notSettedCnt++;
                }
            }

            List<Connector> retConnList = new List<Connector>();
            foreach (var comp in connectors)
            {
                retConnList.Add(comp);
            }

            return retConnList;
        }

        public static void RunTest(ICircuitDesign design)
        {
        }
        /// <summary>
        /// Refines an existing layout and regenerates wire points. First the wires drop their
        /// travel points and reset pin directions, and the connectors recompute their offsets. Then
        /// ArragePossFarPos and ArrangeWithOffset adjust positions on the ArrageRect created here.
        /// Offsets and pins are refreshed again before each wire regenerates its points with that
        /// same ArrageRect, all wires and all connectors. The result holds the connectors followed
        /// by the wires.
        /// </summary>
        public static List<object> RunArrage(IApp app, List<Connector> connectors, List<Wire> wires)
        {
            ArrageRect arect = new ArrageRect();


            foreach (var wire in wires) wire.ClearTravelPoints();
            foreach (var wire in wires) wire.SetPinDirection();
            foreach (var conn in connectors) conn.setOffset();

            var design = app.ActiveDesign;

            ArragePossFarPos(ref arect, ref connectors);

            ArrangeWithOffset(ref arect, ref connectors);

            // setOffset and RePositionPin run again because the two passes above may have moved
            // connectors.
            foreach (var conn in connectors)
            {
                conn.setOffset();
                conn.RePositionPin();
            }
            // Each wire is cleared and its pin direction reset again before GeneratePoints, since
            // connector positions may have changed since the first reset.
            foreach (var wire in wires)
            {
                wire.ClearTravelPoints();
                wire.SetPinDirection();
                wire.GeneratePoints(arect, wires, connectors, 60, true);
            }

            List<object> objs = new List<object>();
            foreach (var comp in connectors) objs.Add(comp);
            foreach (var line in wires) objs.Add(line);


            return objs;
        }
    }
}
