/*
 * Lays connector groups out on a sheet figure by first-fit nesting on a boolean grid whose cells
 * are gridUnit drawing units wide, with column x running right and row y running down from the
 * sheet's top edge. Construction works out each group's bounding edges and sizes the grid to the
 * sheet. RunNest rebuilds the grid and reserves the fixed blocks given to AddFixedFigure along the
 * sheet's top and bottom right. It then sorts the groups largest first, pads each with a margin of
 * cells, and scans for the first free rectangle, recording a move vector and setting Nested.
 * ChangeScale rescales the group figures; RunNest has to run again to get new positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;

namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// 에디터 중첩 실행 결과 관리
    /// </summary>
    public class LorlevelNest
    {
        public IFigure _form = null;                   //코팅지        
        public List<GroupConnectorData> _connDatas = null;
        public List<FixedFigureData> _fixedDatas = null;
        bool[,] _arry = null;              //좌표계에 코팅지 칸(모눈종이) 설정
        int _arrXCnt = 0;
        int _arrYCnt = 0;
        /// <summary>
        /// Current scale relative to the groups' original figures; ChangeScale divides by it and
        /// GetFigureDataList derives _mar from it.
        /// </summary>
        public double _scale = 1;
        /// <summary>
        /// Drawing units per grid cell; every size is divided by it and then rounded to a whole
        /// number of cells.
        /// </summary>
        double _gridUnit = 0;
        /// <summary>
        /// Recomputed as round(4 * _scale), with a minimum of 1, each time RunNest runs.
        /// </summary>
        int _mar = 4;           //여백(격자 칸 수)

        public LorlevelNest(IFigure form, List<GroupConnectorData> connDatas, double gridUnit)
        {
            _form = form;
            _connDatas = connDatas;
            _gridUnit = gridUnit;
            // Each parallel task writes only the edge fields of its own element, so the elements
            // can be processed at the same time.
            _connDatas.AsParallel().ForAll(d =>
            {
                var figs = d.FigureMapInConnector.Values.AsEnumerable();
                d.Left = MFGHelper.GetPtLeft(figs); d.Top = MFGHelper.GetPtTop(figs);
                d.Right = MFGHelper.GetPtRight(figs); d.Bottom = MFGHelper.GetPtBottom(figs);
            });
            _fixedDatas = new List<FixedFigureData>();
            _arry = CreateArry(_form);
        }

        /// <summary>
        /// A null figure is ignored. The type value is not checked, and only types 1 to 7 get a
        /// position in SetFixedFigure.
        /// </summary>
        public void AddFixedFigure(IFigure f, int position)
        {
            if (f == null) return;
            FixedFigureData item = new FixedFigureData(f, position);
            _fixedDatas.Add(item);
        }
        /// <summary>
        /// Runs in two passes. The first records each type's size in cells and its width in drawing
        /// units. The second uses those sizes to reserve grid cells and set Vector, so neighbouring
        /// blocks can be packed toward the right edge. If a type appears more than once, the last
        /// block of that type sets the sizes.
        /// </summary>
        private void SetFixedFigure()
        {
            double leftXidx = 0;
            int leftX = 0, leftY = 0;
            double leftIdxDy = 0;
            int leftIdxX = 0, leftIdxY = 0;
            double rightBotDy = 0;
            int rightBotX = 0, rightBotY = 0;
            double rightIdxDy = 0;
            int rightIdxX = 0, rightIdxY = 0;
            double rightXidx = 0;
            int rightX = 0, rightY = 0;
            double rightLabelXidx = 0;
            int rightLabelX = 0, rightLabelY = 0;
            foreach (var item in _fixedDatas)
            {
                if (item.Figure == null)
                {
                    continue;
                }
                // Adds 2 units of padding before dividing: a 38-unit-wide block on a 4-unit grid
                // takes (38+2)/4 = 10 columns.
                int xCnt = Convert.ToInt32((item.Figure.FitBox.Right - item.Figure.FitBox.Left + 2) / _gridUnit);
                int yCnt = Convert.ToInt32((item.Figure.FitBox.Top - item.Figure.FitBox.Bottom + 2) / _gridUnit);
                if (item.Type == 2) //왼쪽 인덱스
                {
                    leftIdxX = xCnt;
                    leftIdxY = yCnt;
                    // The *Dy and *idx values hold widths (Right - Left) in drawing units, used to
                    // offset blocks from the sheet's right edge.
                    leftIdxDy = item.Figure.FitBox.Right - item.Figure.FitBox.Left;
                }
                else if (item.Type == 3) //오른쪽 인덱스
                {
                    rightIdxX = xCnt;
                    rightIdxY = yCnt;
                    rightIdxDy = item.Figure.FitBox.Right - item.Figure.FitBox.Left;
                }
                else if (item.Type == 4) //오른쪽 안내
                {
                    rightBotX = xCnt;
                    rightBotY = yCnt;
                    rightBotDy = item.Figure.FitBox.Right - item.Figure.FitBox.Left;
                }
                else if (item.Type == 5) //오른쪽 아래 x
                {
                    leftX = xCnt;
                    leftY = yCnt;
                    leftXidx = item.Figure.FitBox.Right - item.Figure.FitBox.Left;
                }
                else if (item.Type == 6) //오른쪽 아래 작업지시서
                {
                    rightX = xCnt;
                    rightY = yCnt;
                    rightXidx = item.Figure.FitBox.Right - item.Figure.FitBox.Left;
                }
                else if (item.Type == 7) //오른쪽 아래 공정라벨
                {
                    rightLabelX = xCnt;
                    rightLabelY = yCnt;
                    rightLabelXidx = item.Figure.FitBox.Right - item.Figure.FitBox.Left;
                }
            }
            foreach (var item in _fixedDatas)
            {
                if (item.Figure == null)
                {
                    continue;
                }
                // Vector moves the block's top-left corner, except for type 1, which anchors its
                // bottom-left corner instead.
                PointD fixFigStrPt = new PointD(item.Figure.FitBox.Left, item.Figure.FitBox.Top);
                double mar = 2;
                if (item.Type == 1) //왼쪽 아래
                {
                    fixFigStrPt = new PointD(item.Figure.FitBox.Left, item.Figure.FitBox.Bottom);
                    // Puts the block's bottom-left corner on the sheet's top-left corner, so it
                    // sits above the sheet, and reserves no grid cells.
                    item.Vector = new Vector2D(_form.FitBox.Left - fixFigStrPt.X, _form.FitBox.Top - fixFigStrPt.Y);
                }
                else if (item.Type == 2) //왼쪽 인덱스
                {
                    // Takes the rightmost top cells and moves the block so its top-left lands at
                    // (Right - width - 2, Top - 2), 2 units inside the corner.
                    SetArryRange(item.Type, _arrXCnt - leftIdxX, 0, leftIdxX, leftIdxY);
                    PointD pt2 = new PointD(_form.FitBox.Right - leftIdxDy, _form.FitBox.Top);
                    item.Vector = new Vector2D(pt2.X - fixFigStrPt.X - mar, pt2.Y - fixFigStrPt.Y - mar);
                }
                else if (item.Type == 3) //오른쪽 인덱스
                {
                    // Placed directly left of the type 2 block, in both grid columns and drawing
                    // offset.
                    SetArryRange(item.Type, _arrXCnt - (leftIdxX + rightIdxX), 0, rightIdxX, rightIdxY);
                    PointD pt2 = new PointD(_form.FitBox.Right - leftIdxDy - rightIdxDy - mar - mar, _form.FitBox.Top - mar);
                    item.Vector = new Vector2D(pt2.X - fixFigStrPt.X, pt2.Y - fixFigStrPt.Y);
                }
                else if (item.Type == 4) //오른쪽 안내
                {
                    // Goes left of the type 3 block, or directly left of type 2 when there is no
                    // type 3 (zero width).
                    if (rightIdxDy == 0)
                    {
                        SetArryRange(item.Type, _arrXCnt - (leftIdxX + rightBotX), 0, rightBotX, rightBotY);
                        PointD pt2 = new PointD(_form.FitBox.Right - leftIdxDy - rightBotDy - mar - mar, _form.FitBox.Top - mar);
                        item.Vector = new Vector2D(pt2.X - fixFigStrPt.X, pt2.Y - fixFigStrPt.Y);
                    }
                    else
                    {
                        SetArryRange(item.Type, _arrXCnt - (leftIdxX + rightIdxX + rightBotX), 0, rightBotX, rightBotY);
                        PointD pt2 = new PointD(_form.FitBox.Right - leftIdxDy - rightIdxDy - rightBotDy - mar - mar - mar, _form.FitBox.Top - mar);
                        item.Vector = new Vector2D(pt2.X - fixFigStrPt.X, pt2.Y - fixFigStrPt.Y);
                    }
                }
                else if (item.Type == 5) //오른쪽 아래 공정라벨
                {
                    // Takes the bottom-right cells. The target top is Bottom + height + 2, so the
                    // block's bottom rests 2 units above the sheet's bottom.
                    SetArryRange(item.Type, _arrXCnt - leftX, _arrYCnt - leftY, leftX, leftY);
                    PointD pt2 = new PointD(_form.FitBox.Right - leftXidx - mar, _form.FitBox.Bottom + (item.Figure.FitBox.Top - item.Figure.FitBox.Bottom) + mar);
                    item.Vector = new Vector2D(pt2.X - fixFigStrPt.X, pt2.Y - fixFigStrPt.Y);
                }
                else if (item.Type == 6) //오른쪽 아래 작업지시서
                {
                    // Both the grid range and the drawing offset shift left when a type 7 block
                    // exists.
                    if (rightLabelXidx == 0)
                    {
                        // No type 7 block: placed directly left of the type 5 block.
                        SetArryRange(item.Type, _arrXCnt - (leftX + rightX), _arrYCnt - rightY, rightX, rightY);
                        PointD pt2 = new PointD(_form.FitBox.Right - leftXidx - rightXidx - mar - mar, _form.FitBox.Bottom + (item.Figure.FitBox.Top - item.Figure.FitBox.Bottom) + mar);
                        item.Vector = new Vector2D(pt2.X - fixFigStrPt.X, pt2.Y - fixFigStrPt.Y);
                    }
                    else
                    {
                        SetArryRange(item.Type, _arrXCnt - (leftX + rightX + rightLabelX), _arrYCnt - rightY, rightX, rightY);
                        PointD pt2 = new PointD(_form.FitBox.Right - leftXidx - rightXidx - rightLabelXidx - mar - mar, _form.FitBox.Bottom + (item.Figure.FitBox.Top - item.Figure.FitBox.Bottom) + mar);
                        item.Vector = new Vector2D(pt2.X - fixFigStrPt.X, pt2.Y - fixFigStrPt.Y);
                    }
                }
                else if (item.Type == 7) //오른쪽 아래 공정라벨
                {
                    // Reserved where it is drawn: at the bottom, between the type 5 and type 6 blocks.
                    SetArryRange(item.Type, _arrXCnt - (leftX + rightLabelX), _arrYCnt - rightLabelY, rightLabelX, rightLabelY);
                    // Sits left of the type 5 block, with its bottom 2 units above the sheet's
                    // bottom.
                    PointD pt2 = new PointD(_form.FitBox.Right - leftXidx - rightLabelXidx - mar - mar, _form.FitBox.Bottom + (item.Figure.FitBox.Top - item.Figure.FitBox.Bottom) + mar);
                    item.Vector = new Vector2D(pt2.X - fixFigStrPt.X, pt2.Y - fixFigStrPt.Y);
                }
            }
        }

        /// <summary>
        /// 중첩 실행
        /// </summary>
        /// <returns></returns>
        public List<GroupConnectorData> RunNest()
        {
            // Starts from a fresh grid on every run, so reservations left by an earlier run or
            // scale do not carry over; fixed blocks must be reserved before the groups are placed.
            _arry = CreateArry(_form);

            SetFixedFigure();
            GetFigureDataList();
            SetNestFigure();

            return _connDatas;
        }

        /// <summary>
        /// Returns true only when every group has Nested set, and true for an empty list.
        /// </summary>
        public bool IsNestingSuccess()
        {
            foreach (var data in _connDatas)
            {
                if (!data.Nested) return false;
            }
            return true;
        }

        #region Private Method
        /// <summary>
        /// 중첩 검색을 위한 Array 생성
        /// </summary>
        /// <param name="form"></param>
        private bool[,] CreateArry(IFigure form)
        {
            // The width and height are rounded to whole cells; if either rounds to 0, no grid is
            // made and null is returned.
            _arrXCnt = Convert.ToInt32(form.FitBox.Width / _gridUnit);
            _arrYCnt = Convert.ToInt32(form.FitBox.Height / _gridUnit);
            if (_arrXCnt == 0 || _arrYCnt == 0) return null;
            bool[,] arry = new bool[_arrXCnt, _arrYCnt]; //좌표계에 코팅지 칸(모눈종이) 설정
            return arry;
        }
        #region 신규 규격변경
        /// <summary>
        /// 신규기능 : 버튼으로 스케일 조정
        /// </summary>
        public void ChangeScale(double scale)
        {
            // Builds new group objects rather than changing the existing ones. Only the listed
            // fields and the scaled figures are carried over, so XCnt, MoveVector and Nested have
            // to be produced again by RunNest.
            var result = new List<GroupConnectorData>(); //임시저장
            var oldScale = _scale;
            foreach (var connData in _connDatas)
            {
                var result_connData = new GroupConnectorData()
                {
                    OriConnId = connData.OriConnId,
                    IsCompleteConnector = connData.IsCompleteConnector,
                    IsDuplicateConnector = connData.IsDuplicateConnector,
                    Left = connData.Left,
                    Top = connData.Top,
                };

                foreach (var figureMap in connData.FigureMapInConnector)
                {
                    // The factor is relative to the current scale, so going 1 to 0.5 scales by 0.5
                    // and then 0.5 to 2 scales by 4. Scaling is about (Left, Top), so those two
                    // edges stay as they were.
                    IFigure tmpFig = figureMap.Value.ScaleAt((1 / oldScale) * scale, new PointD(connData.Left, connData.Top));
                    tmpFig.Tag = figureMap.Value.Tag;
                    // CopyConnId is remapped to the scaled figure's UniqueName so it still names a
                    // figure in the new map.
                    if (figureMap.Value.UniqueName == connData.CopyConnId)
                        result_connData.CopyConnId = tmpFig.UniqueName;
                    result_connData.FigureMapInConnector.Add(figureMap.Key, tmpFig);
                }
                // Only Right and Bottom move under scaling about the top-left anchor, so only
                // those two are recomputed.
                var figs = result_connData.FigureMapInConnector.Values;
                result_connData.Right = MFGHelper.GetPtRight(figs);
                result_connData.Bottom = MFGHelper.GetPtBottom(figs);
                result.Add(result_connData);
            }

            _connDatas = result;
            _scale = scale;
        }

        #endregion
        /// <summary>
        /// 중첩 분석을 위해 코팅지 사이즈 정보 산출
        /// </summary>
        private void GetFigureDataList()
        {
            // The parameters are swapped on purpose, which sorts by bounding area in descending
            // order so the largest groups claim space first.
            _connDatas.Sort(delegate (GroupConnectorData f2, GroupConnectorData f1) { return ((f1.Right - f1.Left) * (f1.Top - f1.Bottom)).CompareTo((f2.Right - f2.Left) * (f2.Top - f2.Bottom)); });
            _mar = Convert.ToInt32(4 * _scale);
            if (_mar == 0) _mar = 1;
            foreach (var data in _connDatas)
            {
                // Example: a group 30 units wide on a 2-unit grid at scale 1 needs 15 + 4 = 19
                // columns.
                int x = Convert.ToInt32((data.Right - data.Left) / _gridUnit);
                int y = Convert.ToInt32((data.Top - data.Bottom) / _gridUnit);
                data.XCnt = x + _mar;
                data.YCnt = y + _mar;
            }
        }

        /// <summary>
        /// 중첩 배치
        /// </summary>
        private void SetNestFigure()
        {
            // Groups are tried in sorted order. A group that finds no room keeps its previous
            // Nested value and MoveVector.
            for (int i = 0; i < _connDatas.Count; i++)
            {
                bool isNestSuccess = SetArryPosition(_connDatas[i], ref _arry);
                if (isNestSuccess)
                {
                    _connDatas[i].Nested = true;
                }
            }
        }

        /// <summary>
        /// First-fit search that scans each row left to right, from the top row down, and takes the
        /// first start cell where the whole padded rectangle is free.
        /// </summary>
        private bool SetArryPosition(GroupConnectorData data, ref bool[,] m_arry)
        {
            for (int y = 0; y < _arrYCnt; y++)
            {
                for (int x = 0; x < _arrXCnt; x++)
                {
                    // An occupied start cell cannot begin a free rectangle, so the full check is
                    // skipped there.
                    if (m_arry[x, y] == true)
                    {
                        continue;
                    }

                    //사이즈 비교
                    bool result = CalculateArryRange(x, y, data.XCnt, data.YCnt);

                    if (!result)
                    {
                        continue;
                    }
                    // The cells are marked as taken, so later groups, which are smaller or equal
                    // in area, cannot overlap this one.
                    SetArryRange(99, x, y, data.XCnt, data.YCnt);
                    PointD formStr = new PointD(_form.FitBox.Left, _form.FitBox.Top);
                    PointD figStr = new PointD(data.Left, data.Top);
                    // Half the margin in cells is added as an inset, so the padding is split on
                    // both sides. With _mar 4 the group starts 2 cells in; with _mar 1, integer
                    // division gives 0.
                    PointD mvStr = new PointD(formStr.X + ((x + (_mar / 2)) * _gridUnit), formStr.Y - ((y + (_mar / 2)) * _gridUnit));
                    data.MoveVector = new Vector2D(mvStr.X - figStr.X, mvStr.Y - figStr.Y);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 코팅지 사이즈 비교
        /// </summary>
        /// <param name="xPt"></param>
        /// <param name="yPt"></param>
        /// <param name="figureXcnt"></param>
        /// <param name="figureYcnt"></param>
        /// <returns></returns>
        private bool CalculateArryRange(int xPt, int yPt, int figureXcnt, int figureYcnt)
        {
            // The end indices are exclusive. A rectangle that would run past the grid is rejected:
            // at x=40 with 12 columns on a 50-column grid, endX is 52.
            int endX = xPt + figureXcnt;
            int endY = yPt + figureYcnt;
            if (endX > _arrXCnt || endY > _arrYCnt) return false;
            for (int y = yPt; y < endY; y++)
            {
                for (int x = xPt; x < endX; x++)
                {
                    //중첩체크
                    if (_arry[x, y]) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tap 이너 코팅지 후보 위치 셋팅
        /// </summary>
        /// <param name="type"></param>
        /// <param name="xPt"></param>
        /// <param name="yPt"></param>
        /// <param name="figureXcnt"></param>
        /// <param name="figureYcnt"></param>
        private void SetArryRange(int type, int xPt, int yPt, int figureXcnt, int figureYcnt)
        {
            // Marks the cells in the given rectangle as taken. Type 99 is used for nested groups;
            // the other values are fixed block types.
            int arrylen = _arry.GetLength(0);
            int arrylen2 = _arry.GetLength(1);
            for (int y = yPt; y < (yPt + figureYcnt); y++)
            {
                for (int x = xPt; x < (xPt + figureXcnt); x++)
                {
                    // A negative start column is clamped to 0, which shortens the span instead of
                    // shifting it.
                    if (x < 0)
                        x = 0;
                    // For type 99, cells beyond the grid are skipped here. For fixed types they
                    // fall through to the write below.
                    if (x > (arrylen - 1) ||
                        y > (arrylen2 - 1))
                    {
                        if (type == 99)
                        {
                            continue;
                        }
                    }
                    // A write outside the grid raises an exception that is swallowed here, so only
                    // in-range cells end up marked.
                    try
                    { _arry[x, y] = true; }
                    catch { }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds a block registered with AddFixedFigure, together with its type code and the offset
    /// that SetFixedFigure computes during RunNest for moving it into place.
    /// </summary>
    public class FixedFigureData
    {
        public IFigure Figure;
        public int Type;
        public Vector2D Vector;
        public FixedFigureData(IFigure figure, int fixType)
        {
            this.Figure = figure;
            this.Type = fixType;
            this.Vector = new Vector2D();
        }
    }
}
