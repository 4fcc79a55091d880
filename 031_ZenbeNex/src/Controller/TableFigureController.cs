/*
 * Handles mouse and keyboard work on a table figure in a CAD view. This covers picking and
 * stepping between cells, dragging row and column lines to resize, moving the whole table, and
 * typing cell text in a WinForms TextBox laid over the cell. Mouse down picks a grid line (kept in
 * m_selIdx), the table body or a cell. Mouse moves reshape the ghost copy of the table, and mouse
 * up queues actions on the selection service so the cell texts move or resize to match. Cell texts
 * are separate figures whose ids are keys of the table's CellTextIds, and each carries a tag of
 * the form TABLE;name;row;col that every lookup parses to find its cell. Editing state lives in
 * m_currCell, m_cellTf and m_cellEditing: ShowTextEdit must run before the text box's KeyDown
 * handler can commit through AddCellTxt or ChangeCellTxt, and HideTextEdit ends the session.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

using GuiLabs.Undo;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Keeps the selected cell and the line being dragged across mouse events. The table itself is
    /// reached through m_figure, and the table being dragged through m_ghostFigure; both come from
    /// the base class.
    /// </summary>
    public class TableFigureController : BaseFigureController
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        private const uint WM_CHAR = 0x0102;
        private const int VK_Q = 0x51;

        /// <summary>
        /// Outline pen for the table highlight. Its brush is replaced by the hatch brush in the
        /// constructor.
        /// </summary>
        private readonly Pen m_selectPen;
        private readonly Brush m_highlightBrush;
        /// <summary>
        /// Index into TableInfos of the row or column line being dragged, or -1 when no line is
        /// being dragged. It is reset to -1 on mouse up, on Keys.Cancel, and when SetSelIdx lands
        /// on a locked first line.
        /// </summary>
        private int m_selIdx;
        private int m_rows;
        /// <summary>
        /// Column count taken when the controller is built. Limit compares a column line's Index
        /// against it to spot the last column line.
        /// </summary>
        private int m_cols;
        private Cell m_currCell;
        /// <summary>
        /// Cells to shade in Redraw. Every path that fills this list clears it first and then adds
        /// a single cell, so it holds zero or one entry and mirrors m_currCell.
        /// </summary>
        private List<Cell> m_selCells = new List<Cell>();
        private SolidBrush m_cellBrush;
        private bool m_cellEditing = false;
        /// <summary>
        /// World height for a newly created cell text. ShowTextEdit sets it to 75% of the cell
        /// height, or to the height of the existing text.
        /// </summary>
        private double m_txHeight;
        /// <summary>
        /// Existing text figure of the cell being edited. It is null when the cell has no text yet,
        /// which makes Return create a new text instead of changing one.
        /// </summary>
        private TextFigure m_cellTf;
        private TextBox m_txBox;
        /// <summary>
        /// Last snapped world point already applied while dragging a line. Each mouse move adds
        /// only the distance from this point, so the ghost lines move by deltas rather than by the
        /// total drag.
        /// </summary>
        private PointD m_movePoint;

        public TableFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            // The hatch brush fills both the table highlight and the select pen below.
            m_highlightBrush = GraphicsFactory.GetHatchBrush(HatchStyle.ForwardDiagonal, Color.NavajoWhite, Color.SlateGray);

            m_selectPen = GraphicsFactory.GetPen("TableSelectPen");
            m_selectPen.Brush = m_highlightBrush;
            m_selectPen.Width = 3;
            m_selectPen.StartCap = LineCap.Round;
            m_selectPen.EndCap = LineCap.Round;

            m_cellBrush = GraphicsFactory.GetSolidBrush("CellBrush");
            // Half-transparent (alpha 128) sky blue. Redraw sets the same colour again before each
            // fill because editing repaints this brush with the text box colour.
            m_cellBrush.Color = Color.FromArgb(128, Color.SkyBlue.R, Color.SkyBlue.G, Color.SkyBlue.B);

            // Row and column counts are read only when the figure really is a TableFigure;
            // otherwise they stay 0.
            TableFigure tbl = m_figure as TableFigure;
            if (tbl != null)
            {
                m_rows = tbl.Rows;
                m_cols = tbl.Cols;
            }

            m_txBox = new TextBox();
            m_movePoint = new PointD(0, 0);
        }

        public Cell ActivateCell
        {
            get
            {
                return m_currCell;
            }
        }

        public void InitSelectedCell()
        {
            m_currCell = null;
            m_selCells.Clear();
            m_cellEditing = false;
        }

        /// <summary>
        /// Makes the cell at (row, col) the only selected cell. GetCell returns null for indices
        /// outside the grid, so an out-of-range call leaves m_currCell null.
        /// </summary>
        public void SetActiveCell(int row, int col)
        {
            m_currCell = GetCell(row, col);
            if (m_selCells == null)
                m_selCells = new List<Cell>();
            m_selCells.Clear();
            m_selCells.Add(m_currCell);
        }

        /// <summary>
        /// While true, a mouse down that misses every line does not pick a cell. OnMouseUp resets
        /// it to false.
        /// </summary>
        public bool HitTestDirty { set; get; } 

        /// <summary>
        /// Only attached while the text box is shown. Escape drops the typed text without recording
        /// anything, and Return commits it. Whether Return changes or creates a text depends on
        /// whether ShowTextEdit found an existing text for the cell.
        /// </summary>
        private void m_txBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_currCell == null)
                return;

            if (e.KeyCode == Keys.Escape)
            {
                HideTextEdit(m_view as CadControl);
            }
            else if (e.KeyCode == Keys.Return)
            {
                if (m_cellTf != null)
                {
                    ChangeCellTxt();
                }
                else
                {
                    AddCellTxt();
                }
            }
        }

        /// <summary>
        /// Creates a new text figure for the current cell from the text box contents. Empty input
        /// does nothing and leaves the box open.
        /// </summary>
        private void AddCellTxt()
        {
            string str = m_txBox.Text;
            if (string.IsNullOrEmpty(str))
                return;

            string sp = ";";
            // Tag layout is TABLE;tableName;row;col. For example, row 2, column 3 of a table named
            // T1 gives TABLE;T1;2;3, and FindCellText and MoveCellTextsByTableSizing read fields 2
            // and 3 back as the row and column.
            string tag = "TABLE" + sp + m_figure.UniqueName + sp 
                + m_currCell.RowIdx.ToString() + sp + m_currCell.ColIdx.ToString();
            // Create text figure
            double ht = m_currCell.Boundary.Top - m_currCell.Boundary.Bottom;
            // The baseline sits 15% of the cell height above the cell bottom. A cell 10 units tall
            // puts the start point 1.5 units up from its bottom-left corner.
            double marginBt = ht * 0.15;
            PointD ptLocalBeginPt = new PointD(m_currCell.Boundary.Left, m_currCell.Boundary.Bottom + marginBt);
            double fSize = m_view.ViewHandler.XPixelToPosition(m_txBox.Font.Size) - m_view.ViewHandler.XPixelToPosition(0);

            AlignBoxTextFigure alignboxTF = new AlignBoxTextFigure(str, ptLocalBeginPt, m_txHeight) { Tag = tag};

            IViewHandler viewH = m_view.ViewHandler;
            Rectangle2D rectBoundBox = FigureItemUtil.GetTextBoundBox(alignboxTF, viewH);
            // The bound box has to be set before the align box and the move vector are computed,
            // because GetAlignBoxTextMoveVector works from the text's current extent.
            alignboxTF.SetBoundBoxes(rectBoundBox);

            TextAlignBox ab = TextAlignBox.FromRect(m_currCell.Boundary);
            alignboxTF.SetAB(ab);

            Vector2D v = FigureItemUtil.GetAlignBoxTextMoveVector(alignboxTF, viewH, ab, 0.0, alignboxTF.AlignCategory);
            // Moves the text inside the align box built from the cell boundary, following the
            // figure's own AlignCategory.
            alignboxTF.MoveSelfOnly(v);

            // 창닫기
            CadControl cad = m_view as CadControl;
            // Nothing is added when the view is not a CadControl, because the undo manager is
            // reached through it.
            if (cad != null)
            {
                // The text was already copied into str, so hiding the box (which clears its text)
                // does not lose the input.
                HideTextEdit(cad);

                // 텍스트 추가
                m_view.AddVisibleFigure(alignboxTF, 0);

                // 취소기능 부여
                ActionManager manager = cad.FigureContainer.ActionManager;
                // Figure creation and the table link are recorded in one transaction, so a single
                // undo removes the text and its entry in the table together.
                using (Transaction.Create(manager))
                {
                    manager.RecordAction(new CreateFigureAction(alignboxTF, cad.FigureContainer, cad.SelectionService, -1));
                    manager.RecordAction(new AddTableCellTextLinkAction(m_figure as TableFigure, alignboxTF.UniqueName));
                }

                // After a commit, selection steps to the cell below, so repeated typing and Return
                // fills a column downward. The bottom row stays selected.
                MoveBelowCell();
                m_view.RenderAll(false);
            }
        }

        /// <summary>
        /// Commits an edit of an existing cell text. The caller only reaches this when m_cellTf is
        /// not null.
        /// </summary>
        private void ChangeCellTxt()
        {
            // 창닫기
            CadControl cad = m_view as CadControl;
            if (cad == null)
                return;

            ActionManager manager = cad.FigureContainer.ActionManager;
            string cellTxt = m_txBox.Text;
            // Clearing the text deletes the text figure and removes its link from the table in one
            // undoable transaction. m_cellTf is then cleared because the figure no longer belongs
            // to the cell.
            if (string.IsNullOrEmpty(cellTxt))
            {
                using (Transaction.Create(manager))
                {
                    manager.RecordAction(new DeleteFigureAction(m_cellTf, m_figureContainer, m_selSvc, -1));
                    manager.RecordAction(new RmvTableCellTextLinkAction(m_figure as TableFigure, m_cellTf.UniqueName));
                }
                m_cellTf = null;
            }
            else
            {
                // A change action is recorded only when the text really differs, so pressing
                // Return on unchanged text adds nothing to the undo history.
                if (!cellTxt.Equals(m_cellTf.Text))
                    manager.RecordAction(new ChangeTextAction<TextFigure>(m_cellTf, m_txBox.Text, m_view.ViewHandler));
            }

            HideTextEdit(cad);

            MoveBelowCell();
            m_view.RenderAll(true);
        }

        /// <summary>
        /// Selects the cell one row down in the same column. On the last row GetCell returns null
        /// and the selection stays where it is.
        /// </summary>
        private void MoveBelowCell()
        {
            if (m_currCell == null)
                return;

            Cell nextCell = GetCell(m_currCell.RowIdx + 1, m_currCell.ColIdx);
            if (nextCell != null)
            {
                m_selCells.Clear();
                m_selCells.Add(nextCell);
                m_currCell = nextCell;
            }
        }

        public TableFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        /// <summary>
        /// Order matters here. Any open editor is closed first, then the click point and the move
        /// point are both set to the pressed world position. MoveColumnOrRowSegment measures from
        /// m_movePoint and MoveCellTextsByTableSizing from m_clickPoint.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
            HideTextEdit(m_view as CadControl);

            // 마우스 다운 시점으로 클릭 포인트 설정
            m_clickPoint.X = m_view.ViewHandler.XPixelToPosition(e.X);
            m_clickPoint.Y = m_view.ViewHandler.YPixelToPosition(e.Y);
            m_movePoint.X = m_clickPoint.X;
            m_movePoint.Y = m_clickPoint.Y;

            WriteLineWrapper.Println("TableController MouseDown()");

            if (HitTest(hitInfo, e.X, e.Y))
            {
                // SetSelIdx returns true whenever any line is hit, including the locked first row
                // or column line, where m_selIdx stays -1. In that case the press starts a body
                // move rather than a resize.
                bool bHit = SetSelIdx(hitInfo);
                if (bHit && IsNotSizeControlling)
                {
                    CanBodyMove = true;
                }
                else if (!bHit && !HitTestDirty)
                {
                    // A press that hits the table but no line falls through to cell picking,
                    // unless HitTestDirty is set.
                    Cell cell = GetHitCell(new PointD(hitInfo.WorldPointX, hitInfo.WorldPointY));
                    if (cell != null)
                    {
                        // 이미 cell이 선택됨 && 히트된 cell이 선택된 cell과 다름 -> active cell 갱신
                        if (m_currCell != null)
                        {
                            WriteLineWrapper.Println("Cur cell: Row " + m_currCell.RowIdx + ", Col " + m_currCell.ColIdx);
                            WriteLineWrapper.Println("Hit cell: Row " + cell.RowIdx + ", Col " + cell.ColIdx);

                            // 이미 cell이 선택됨 && 히트된 cell이 선택된 cell과 같음 -> cell edit 행동 개시
                            if (m_currCell.RowIdx == cell.RowIdx && m_currCell.ColIdx == cell.ColIdx)
                            {
                                ShowTextEdit();
                            }
                            else
                            {
                                m_currCell = cell;
                                m_selCells.Clear();
                                m_selCells.Add(cell);
                            }
                        }
                        else
                        {
                            m_currCell = cell;
                            m_selCells.Clear();
                            m_selCells.Add(cell);
                        }
                    }
                }
            }
            else
            {
                // A press outside the table drops the cell selection.
                m_currCell = null;
                m_selCells.Clear();
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            // Keys.Cancel ends any line drag in progress.
            if (e.KeyCode == Keys.Cancel)
                m_selIdx = -1;

            if (m_txBox.Focused)    // text편집 상태인 경우, 아래 문장에 의해서 텍스트가 숨겨지게 됨
                return;

            // With more than one controller in the selection service, cell navigation and typing
            // are skipped so keys do not act on this table while several figures are selected.
            int cnt = m_selSvc.FigureControllers.Count;
            if (cnt > 1)            // 선택된 controller가 하나 이상이면 아래 문장을 수행하지 않음. controller가 0개 일때는 본 controller만 선택했을 때임
                return;

            if (e.KeyCode == Keys.F2)
            {
                ShowTextEdit();
            }
            else
            {
                // Arrow keys are consumed by MoveCell even at the grid edge, so they never open
                // the editor. Any other key may start editing with that key's character.
                bool bMove = MoveCell(e.KeyCode);
                if (bMove)
                    return;

                ActivateTextBox(e);
            }
        }

        public bool CellSelected
        {
            get
            {
                return m_selCells.Count > 0;
            }
        }

        public bool CellEditing
        {
            get
            {
                return m_cellEditing;
            }
        }

        /// <summary>
        /// Converts an arrow key to a step of one cell. Left and Right change the column, and Up
        /// and Down change the row index. Returns false for non-arrow keys or when no cell is
        /// current, and returns true for any arrow key even when the target is off the grid and
        /// nothing moves.
        /// </summary>
        private bool MoveCell(Keys key)
        {
            if (m_currCell == null)
                return false;

            int dx = 0;
            int dy = 0;
            switch(key)
            {
                case Keys.Left:
                    dx = -1;
                    break;
                case Keys.Right:
                    dx = 1;
                    break;
                case Keys.Up:
                    dy = -1;
                    break;
                case Keys.Down:
                    dy = 1;
                    break;
            }

            if (dx == 0 && dy == 0)
                return false;

            Cell cell = GetCell(m_currCell.RowIdx + dy, m_currCell.ColIdx + dx);
            if (cell != null)
            {
                m_currCell = cell;
                m_selCells.Clear();
                m_selCells.Add(cell);

                // The view is redrawn only when the selection actually moved.
                m_view.RenderAll(false);
            }
            return true;
        }

        /// <summary>
        /// Starts editing from a plain keystroke. The editor is opened first, which focuses the
        /// text box, and the key's character is then sent with SendKeys so it becomes the first
        /// character typed. Control combinations and non-character keys are ignored.
        /// </summary>
        private bool ActivateTextBox(KeyEventArgs e)
        {
            if (!CanTypeChar(e.KeyCode))
                return false;

            if (e.Control)     // 컨트롤키 조합일 경우는 텍스트 박스가 반응하지 않게 한다.
                return false;

            string strKeyString = ConvertKeyCodeToString(e.KeyCode, e.Shift);

            ShowTextEdit();
            SendKeys.Send(strKeyString);
            return true;
        }

        /// <summary>
        /// Accepts Keys values 48–90 (digits D0–D9 and letters A–Z), 96–111 (numeric keypad digits
        /// and keypad operators) and 186–226 (the OEM punctuation keys). Anything else, such as
        /// arrows or function keys, returns false.
        /// </summary>
        private bool CanTypeChar(Keys keyCode)
        {
            int keyValue = (int)keyCode;
            if (keyValue >= 48 && keyValue <= 90)
                return true;
            else if (keyValue >= 96 && keyValue <= 111)
                return true;
            else if (keyValue >= 186 && keyValue <= 226)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds the character to send for a key. Comma and period are mapped directly, and other
        /// keys use the KeysConverter name with any NumPad prefix removed. Without Shift the result
        /// is lower-cased, so Keys.A gives a, Shift+A gives A, and NumPad5 gives 5.
        /// </summary>
        private string ConvertKeyCodeToString(Keys keyCode, bool shiftPressed)
        {
            string keyStr = "";
            switch(keyCode)
            {
                case Keys.Oemcomma:
                    keyStr = ",";
                    break;
                case Keys.OemPeriod:
                    keyStr = ".";
                    break;
                default:
                    keyStr = new KeysConverter().ConvertToString(keyCode);
                    break;
            }
            

            if(keyStr.Contains("NumPad"))
            {
                keyStr = keyStr.Replace("NumPad", "");
            }

            if (keyStr.Equals("Space"))
            {
                keyStr = " ";
            }

            if (!shiftPressed)
            {
                keyStr = keyStr.ToLower();
            }

            return keyStr;
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            UpdateGeometry(e);
        }

        /// <summary>
        /// The final geometry update uses endAction so snapping is applied for the release. The
        /// text moves are queued only when the base class reports that an action can be added.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            UpdateGeometry(e, true);

            HitTestDirty = false;

            AddAction();

            if (CanAddAction)
            {
                if (CanBodyMove)
                {
                    // A body move shifts every linked cell text by the same total offset. A line
                    // drag resizes or shifts texts according to their row or column, and then
                    // queues the new boundary of the selected cell.
                    MoveCellTextsByTableMoving();
                }
                else
                {
                    MoveCellTextsByTableSizing(e.Location, true);
                    UpdateCellBoundary();
                }
            }
            m_selIdx = -1;
        }

        /// <summary>
        /// Draws the table highlight, then the ghost table while a drag is active, then the cell
        /// selection on top.
        /// </summary>
        public override void Redraw(Graphics graphics)
        {
            SetDefaultPenColor();
            m_figure.HighlightDraw(graphics, m_view.ViewHandler, m_selectPen, m_highlightBrush);
            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, m_highlightBrush);
            }

            if (!CellEditing)
            {
                foreach (Cell cell in m_selCells)
                {
                    m_cellBrush.Color = Color.FromArgb(128, Color.SkyBlue.R, Color.SkyBlue.G, Color.SkyBlue.B);
                    DrawUtil.DrawFillBox(graphics, m_cellBrush, m_view.ViewHandler, cell.Boundary);
                }
            }
            else
            {
                // While editing, the current cell is filled with the text box background so the
                // cell area matches the editor lying over it.
                if (m_currCell != null && CellEditing)
                {
                    m_cellBrush.Color = m_txBox.BackColor;
                    DrawUtil.DrawFillBox(graphics, m_cellBrush, m_view.ViewHandler, m_currCell.Boundary);
                }
            }
        }

        /// <summary>
        /// Shifts the editor by a pixel offset the caller supplies, keeping its size.
        /// </summary>
        public void UpdateTextBoxLocation(int dx, int dy)
        {
            Point pt = m_txBox.Location;
            pt.X += dx;
            pt.Y += dy;

            Point ptn = new Point(pt.X, pt.Y);
            m_txBox.Location = ptn;
        }

        public void HideTextBox()
        {
            m_txBox.Hide();
        }

        public void ShowTextBox()
        {
            m_txBox.Show();
        }

        /// <summary>
        /// Finds which row or column line of the table the hit falls on. The first matching entry
        /// in TableInfos wins.
        /// </summary>
        protected bool SetSelIdx(IHitTestInfo hitInfo)
        {
            m_selIdx = -1;

            TableFigure tbl = m_figure as TableFigure;
            if (tbl == null)
                return false;

            int cnt = tbl.TableInfos.Count;
            for (int i = 0; i < cnt; i++)
            {
                if (tbl.TableInfos[i].Figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    m_selIdx = i;
                    break;
                }
            }

            // SizeCatagory is set from the raw hit before the lock check, then reset to -1 below
            // when the line is locked.
            SizeCatagory = m_selIdx;

            if (m_selIdx < 0)
                return false;

            if (m_selIdx >= 0)
            {
                bool bLockLine = false;
                if (tbl.TableInfos[m_selIdx].TableCatg == TableCatg.Row 
                    && tbl.TableInfos[m_selIdx].Index == 0)
                {
                    bLockLine = true;
                }
                else if (tbl.TableInfos[m_selIdx].TableCatg == TableCatg.Col
                        && tbl.TableInfos[m_selIdx].Index == 0)
                {
                    bLockLine = true;
                }

                if (bLockLine)
                {
                    SizeCatagory = -1;
                    m_selIdx = -1;
                }
            }

            return true;
        }

        /// <summary>
        /// Drags one grid line on the ghost table by the snapped distance since the last move.
        /// Moving a row line shifts every row line after it by the same dy and stretches the column
        /// lines' Y2 ends. Moving a column line shifts every later column line and stretches the
        /// row lines' X2 ends. The cell before the line therefore changes size, the cells after it
        /// keep theirs, and the whole table grows or shrinks.
        /// </summary>
        protected void MoveColumnOrRowSegment(Point mouseLocation, bool endAction = false)
        {
            if (m_selIdx < 0)
                return;

            TableFigure tbl = m_ghostFigure as TableFigure;
            if (tbl == null)
                return;

            SetSnapPoint(mouseLocation, endAction);

            double dx = m_snapMovePoint.X - m_movePoint.X;
            double dy = m_snapMovePoint.Y - m_movePoint.Y;

            TableInfo ti = tbl.TableInfos[m_selIdx];
            int idx = ti.Index;

            double left = double.MinValue;
            double right = double.MaxValue;
            // Bounds start unlimited, and Limit narrows them from the neighbouring lines of the
            // original table. A move that would reach a bound is dropped whole, so m_movePoint is
            // not advanced either.
            Limit(ti, m_selIdx, ref left, ref right);

            if (ti.TableCatg == TableCatg.Row)
            {
                double newPos = ti.Figure.Y1 + dy;

                if (newPos <= left || newPos >= right)
                    return;

                // When the dragged row line is the last one there are no later row lines to shift.
                if (idx != tbl.Rows)
                {
                    foreach (TableInfo tiR in tbl.TableInfos)
                    {
                        if (tiR.TableCatg == TableCatg.Row 
                            && tiR.Index > idx)
                        {
                            tiR.Figure.Y1 += dy;
                            tiR.Figure.Y2 += dy;
                        }
                    }
                }

                // Column 선의 y 좌표 길이 갱신
                foreach (TableInfo tiC in tbl.TableInfos)
                {
                    if (tiC.TableCatg == TableCatg.Col)
                    {
                        tiC.Figure.Y2 += dy;
                    }
                }

                ti.Figure.Y1 = newPos;
                ti.Figure.Y2 = newPos;
            }
            else
            {
                double newPos = ti.Figure.X1 + dx;

                // Column lines are only checked against the left bound.
                if (newPos <= left)
                    return;
                    
                ti.Figure.X1 = newPos;
                ti.Figure.X2 = newPos;

                foreach (TableInfo tiC in tbl.TableInfos)
                {
                    if (tiC.TableCatg == TableCatg.Col
                        && tiC.Index > idx)
                    {
                        tiC.Figure.X1 += dx;
                        tiC.Figure.X2 += dx;
                    }

                    if (tiC.TableCatg == TableCatg.Row)
                    {
                        tiC.Figure.X2 += dx;
                    }
                }
            }

            // The applied point is stored only after a move succeeds. The next mouse move then
            // measures from here, not from the press point.
            m_movePoint.X = m_snapMovePoint.X;
            m_movePoint.Y = m_snapMovePoint.Y;
        }

        /// <summary>
        /// Narrows l and r to the positions of the neighbouring lines in TableInfos, at selIdx-1
        /// and selIdx+1. Those entries must be the adjacent lines of the same kind. The first
        /// column line gets only a right limit, the last one (Index equal to m_cols) only a left
        /// limit, and inner ones both. A row line with Index 1 or more gets r set to the Y1 of the
        /// line before it.
        /// </summary>
        protected void Limit(TableInfo ti, int selIdx, ref double l, ref double r)
        {
            TableFigure tbl = m_figure as TableFigure;
            if (tbl == null)
                return;

            int idx = ti.Index;
            if (ti.TableCatg == TableCatg.Col)
            {
                if (idx == 0)
                {
                    r = tbl.TableInfos[selIdx + 1].Figure.X1;
                }
                else if (idx == m_cols)
                {
                    l = tbl.TableInfos[selIdx - 1].Figure.X1;
                }
                else
                {
                    l = tbl.TableInfos[selIdx - 1].Figure.X1;
                    r = tbl.TableInfos[selIdx + 1].Figure.X1;
                }
            }
            else
            {
                if (idx >= 1)
                {
                    r = tbl.TableInfos[selIdx - 1].Figure.Y1;
                }
            }
        }

        /// <summary>
        /// Queues, for mouse-up execution, the same offset for the current cell boundary and for
        /// each linked cell text. Texts whose id is already a key in the selection's
        /// FigureControllers are skipped. Ids with no figure in the container are ignored.
        /// </summary>
        private void MoveCellTextsByTableMoving()
        {
            TableFigure tbl = m_figure as TableFigure;
            if (tbl == null)
                return;

            Vector2D v = null;
            // The micro-grid total is used when the move was made on the micro grid, otherwise the
            // plain logical total.
            if (m_selSvc.FigureMoveOffset.MicroGridMove)
                v = new Vector2D(m_selSvc.FigureMoveOffset.TotalMicroGridLogicalMovement);
            else
                v = new Vector2D(m_selSvc.FigureMoveOffset.TotalLogicalMovement);

            if (m_currCell != null)
                m_selSvc.AfterMouseUpActions.Add(new MoveAction(m_currCell.Boundary, v));

            foreach (String txFigId in tbl.CellTextIds.Keys)
            {
                IFigure figure = m_figureContainer.FindFigure(txFigId);
                if (figure == null)
                    continue;

                if (m_selSvc.FigureControllers.ContainsKey(txFigId))
                    continue;

                m_selSvc.AfterMouseUpActions.Add(new MoveAction(figure, v));
            }
        }

        /// <summary>
        /// Adjusts linked cell texts after a line drag, using the total snapped distance from the
        /// press point rather than the per-move delta.
        /// </summary>
        private void MoveCellTextsByTableSizing(Point mouseLocation, bool endAction)
        {
            if (m_selIdx < 0)
                return;

            TableFigure tbl = m_figure as TableFigure;
            if (tbl == null)
                return;

            SetSnapPoint(mouseLocation, endAction);

            double dx = m_snapMovePoint.X - m_clickPoint.X;
            double dy = m_snapMovePoint.Y - m_clickPoint.Y;

            IViewHandler vh = m_view.ViewHandler;
            TableInfo ti = tbl.TableInfos[m_selIdx];
            int idx = ti.Index;

            string[] sep = new string[] { ";" };
            Vector2D v = new Vector2D(dx, 0);
            Vector2D v2 = new Vector2D(0, dy);
            List<AbstractAction> actions = new List<AbstractAction>();

            TableCatg tableCatg = ti.TableCatg;

            Debug.WriteLine("Table select index:" + idx);
            foreach (String txFigId in tbl.CellTextIds.Keys)
            {
                TextFigure txt = m_figureContainer.FindFigure(txFigId) as TextFigure;
                if (txt == null)
                    continue;

                string tag = txt.Tag as string;
                if (string.IsNullOrEmpty(tag))
                    continue;

                // Fields 2 and 3 of the tag are the text's row and column. For the tag
                // TABLE;T1;2;3, txRIdx is 2 and txCIdx is 3.
                string[] arrVal = tag.Split(sep, StringSplitOptions.RemoveEmptyEntries);

                int txRIdx = Convert.ToInt32(arrVal[2]);
                int txCIdx = Convert.ToInt32(arrVal[3]);

                if (tableCatg == TableCatg.Row)
                {
                    if (txRIdx >= idx)
                    {
                        actions.Add(new MoveAction(txt, v2));
                    }
                    else
                    {
                        if (idx - 1 == txRIdx)
                        {
                            AlignBoxTextFigure abtx = txt as AlignBoxTextFigure;
                            if (abtx != null)
                            {
                                TextAlignBox ab = abtx.GetAB();
                                ab.Y1 += v2.Y;

                                actions.Add(new TextAlignBoxSizeUpdateAction(abtx, vh, ab));
                            }
                        }
                    }
                }
                else
                {
                    if (txCIdx >= idx)
                    {
                        actions.Add(new MoveAction(txt, v));
                    }
                    else
                    {
                        if (idx - 1 == txCIdx)
                        {
                            AlignBoxTextFigure abtx = txt as AlignBoxTextFigure;
                            if (abtx != null)
                            {
                                TextAlignBox ab = abtx.GetAB();
                                ab.X2 += v.X;

                                actions.Add(new TextAlignBoxSizeUpdateAction(abtx, vh, ab));
                            }
                        }
                    }
                }
            }

            // Actions are gathered first and then handed to the selection service, which runs them
            // after mouse up.
            foreach (AbstractAction act in actions)
            {
                m_selSvc.AfterMouseUpActions.Add(act);
            }
        }

        /// <summary>
        /// Queues an update that gives the current cell the boundary of the same row and column in
        /// the ghost table, so the selection follows the resized grid.
        /// </summary>
        private void UpdateCellBoundary()
        {
            if (m_currCell == null)
                return;

            Cell ghostCell = GetCell(m_currCell.RowIdx, m_currCell.ColIdx, m_ghostFigure as TableFigure);
            if (ghostCell != null)
            {
                m_selSvc.AfterMouseUpActions.Add(new UpdateCellBoundaryAction(m_figure.UniqueName, m_selSvc, m_currCell, ghostCell.Boundary));
            }
        }

        private Cell GetCell(int row, int col)
        {
            TableFigure tbl = m_figure as TableFigure;
            return GetCell(row, col, tbl);
        }

        /// <summary>
        /// Builds a cell from the sorted row and column lines. Cell row r lies between row lines r
        /// and r+1, and column c between column lines c and c+1. With 4 row lines there are 3 cell
        /// rows, so row 3 or more returns null, as do negative indices.
        /// </summary>
        private Cell GetCell(int row, int col, TableFigure tbl)
        {
            if (row < 0 || col < 0)
                return null;

            if (tbl == null)
                return null;

            List<TableInfo> rowList = Rows(tbl);
            List<TableInfo> colList = Cols(tbl);

            int rows = rowList.Count;
            int cols = colList.Count;

            if (row >= rows - 1 || col >= cols - 1)
                return null;

            TableInfo ti1 = rowList[row];
            TableInfo ti2 = rowList[row + 1];
            TableInfo ti3 = colList[col];
            TableInfo ti4 = colList[col + 1];
            double x1 = ti3.Figure.X1;
            double x2 = ti4.Figure.X1;
            double y1 = ti1.Figure.Y1;
            // Y1 of the upper row line is the top edge and Y2 of the lower one the bottom. The
            // rectangle starts at the bottom-left corner, and its height is top minus bottom.
            double y2 = ti2.Figure.Y2;

            return new Cell(row, col, new Rectangle2D(x1, y2, x2 - x1, y1 - y2));
        }

        /// <summary>
        /// Finds the cell containing a world point by scanning row bands, then column bands, over
        /// the sorted lines. Points outside the table's FitBox return null.
        /// </summary>
        private Cell GetHitCell(PointD p)
        {
            TableFigure tbl = Figure as TableFigure;
            if (tbl == null)
                return null;

            if (!tbl.FitBox.Contains(p))
                return null;

            List<TableInfo> rowList = Rows(tbl);
            List<TableInfo> colList = Cols(tbl);

            int rows = rowList.Count;
            int cols = colList.Count;

            for (int i = 0; i < rows - 1; i++)
            {
                int row1 = i;
                int row2 = i + 1;
                double y1 = rowList[row1].Figure.Y1;
                double y2 = rowList[row2].Figure.Y1;
                // Row lines go downward in Y as their index grows, so a point is in band i when it
                // lies between line i+1 below and line i above. Points exactly on a row line count
                // as inside.
                if (p.Y > y1 || p.Y < y2)
                    continue;

                for (int j = 0; j < cols - 1; j++)
                {
                    int col1 = j;
                    int col2 = j + 1;
                    double x1 = colList[col1].Figure.X1;
                    double x2 = colList[col2].Figure.X1;
                    // Points exactly on a column line match no column and give no cell.
                    if (p.X > x1 && p.X < x2)
                    {
                        // hit
                        Rectangle2D rect = new Rectangle2D(x1, y2, x2 - x1, y1 - y2);
                        return new Cell(row1, col1, rect);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Column lines of the table in Index order. Rows does the same for row lines. Both return
        /// new lists, so sorting never reorders TableInfos.
        /// </summary>
        private List<TableInfo> Cols(TableFigure tbl)
        {
            List<TableInfo> list = new List<TableInfo>();
            foreach (TableInfo ti in tbl.TableInfos)
            {
                if (ti.TableCatg == TableCatg.Col)
                {
                    list.Add(ti);
                }
            }

            list.Sort(CompareTableInfo);

            return list;
        }

        private List<TableInfo> Rows(TableFigure tbl)
        {
            List<TableInfo> list = new List<TableInfo>();
            foreach (TableInfo ti in tbl.TableInfos)
            {
                if (ti.TableCatg == TableCatg.Row)
                {
                    list.Add(ti);
                }
            }

            list.Sort(CompareTableInfo);

            return list;
        }

        /// <summary>
        /// Orders lines by ascending Index. The comparison never returns 0.
        /// </summary>
        private int CompareTableInfo(TableInfo ti1, TableInfo ti2)
        {
            if (ti1.Index < ti2.Index)
                return -1;
            else
                return 1;
        }

        /// <summary>
        /// Opens the editor over the current cell. It clears the editing state, attaches the key
        /// and text handlers, and looks up the cell's existing text. It then sizes and places the
        /// text box in pixels, adds it to the CadControl, and focuses it with the caret at the end.
        /// Nothing happens when no cell is current.
        /// </summary>
        private void ShowTextEdit()
        {
            m_cellEditing = false;
            m_cellTf = null;
            Cell cell = m_currCell;
            if (cell == null)
                return;

            m_txBox.KeyDown += new KeyEventHandler(m_txBox_KeyDown);
            m_txBox.TextChanged += new EventHandler(m_txBox_TextChanged);

            m_cellTf = FindCellText(cell);

            double ht = cell.Boundary.Top - cell.Boundary.Bottom;

            // 텍스트 중심을 기준으로 중심을 잡자
            double y1 = cell.Boundary.Bottom;
            double y2 = cell.Boundary.Top;
            if (m_cellTf != null)
            {
                m_txHeight = m_cellTf.Height;

                // With an existing text the box spans from a third of the text height below its Y
                // up to a full height above it. For example, height 3 and Y 10 give a span from 9
                // to 13.
                y1 = m_cellTf.Y - m_cellTf.Height * 0.33333333333333;
                y2 = y1 + m_cellTf.Height * 1.3333333333333333;
            }
            else
            {
                m_txHeight = ht * 0.75;
            }

            int marginAdj = 3;
            double x1 = m_view.ViewHandler.XPositionToPixel(cell.Boundary.Left);
            double x2 = m_view.ViewHandler.XPositionToPixel(cell.Boundary.Right);
            // Screen Y runs downward, so the upper world edge y2 gives the smaller pixel Y and
            // becomes the box top.
            double y_1 = m_view.ViewHandler.YPositionToPixel(y2);
            double y_2 = m_view.ViewHandler.YPositionToPixel(y1);
            // The width loses 3 pixels, which are added to the left offset, so the box stays
            // inside the cell's right edge.
            int w = (int)(x2 - x1) - marginAdj;
            int h = (int)(y_2 - y_1);

            CadControl cad = m_view as CadControl;
            if (cad != null)
                cad.Controls.Add(m_txBox);

            if (m_cellTf != null)
            {
                m_txBox.ForeColor = m_cellTf.FillColor;
                m_txBox.Text = m_cellTf.Text;
            }
            else
            {
                m_txBox.ForeColor = DrawUtil.ReverseColor(m_view.SurfaceColor);
            }

            m_txBox.BorderStyle = BorderStyle.None;
            m_txBox.Location = new Point((int)x1 + marginAdj, (int)y_1);
            m_txBox.BackColor = m_view.SurfaceColor;
            m_txBox.Font = GetFontForTextBoxHeight(h, m_txBox.Font);
            m_txBox.Width = w;
            m_txBox.Height = h;

            // The TextBox may settle on a height smaller than requested. Half the shortfall is
            // added to the top so the box stays vertically centred. For example, 30 requested and
            // 24 given moves it down 3 pixels.
            int txboxH = m_txBox.Height;
            int gap = h - txboxH;
            int adj = gap / 2;
            if (adj > 0)
                m_txBox.Location = new Point(m_txBox.Location.X, m_txBox.Location.Y + adj);

            // The editing flag is set just before the box is shown, so Redraw fills the cell with
            // the box colour only once the editor is in place.
            m_cellEditing = true;
            m_txBox.Show();
            m_txBox.Focus();
            m_txBox.SelectionStart = m_txBox.Text.Length;

            m_view.UpdateDynamicView();
        }

        /// <summary>
        /// cad may be null, in which case only the text box is hidden. Text is cleared before the
        /// handlers are removed, and the TextChanged handler ignores empty text.
        /// </summary>
        private void HideTextEdit(CadControl cad)
        {
            m_cellEditing = false;
            m_txBox.Text = "";
            m_txBox.KeyDown -= new KeyEventHandler(m_txBox_KeyDown);
            m_txBox.TextChanged -= new EventHandler(m_txBox_TextChanged);
            m_txBox.Hide();
            if (cad != null)
            {
                // Taking the box off the control and focusing the CadControl sends later keys back
                // to the view, and so to OnKeyDown.
                cad.Controls.Remove(m_txBox);
                cad.Focus();
            }
        }

        /// <summary>
        /// Returns the first linked text whose tag holds the cell's row and column, scanning all of
        /// CellTextIds. Ids with no text figure, or texts without a string tag, are skipped.
        /// </summary>
        private TextFigure FindCellText(Cell cell)
        {
            if (cell == null)
                return null;

            TableFigure tbl = m_figure as TableFigure;
            if (tbl == null)
                return null;

            string[] sep = new string[] { ";" };
            int row = cell.RowIdx;
            int col = cell.ColIdx;
            foreach (String txFigId in tbl.CellTextIds.Keys)
            {
                TextFigure txt = m_figureContainer.FindFigure(txFigId) as TextFigure;
                if (txt == null)
                    continue;

                string tag = txt.Tag as string;
                if (tag == null)
                    continue;

                string[] arrVal = tag.Split(sep, StringSplitOptions.RemoveEmptyEntries);

                int txRIdx = Convert.ToInt32(arrVal[2]);
                int txCIdx = Convert.ToInt32(arrVal[3]);

                if (txRIdx == row && txCIdx == col)
                    return txt;
            }

            return null;
        }

        /// <summary>
        /// Re-fits the open editor to the current cell's full pixel bounds with a 1-pixel margin,
        /// resizes the font to the new height, and then widens the box to its text. Does nothing
        /// unless a cell is being edited.
        /// </summary>
        private void UpdateTextBoxGeometry()
        {
            Cell cell = m_currCell;
            if (cell == null)
                return;

            if (!CellEditing)
                return;

            int marginAdj = 1;
            double x1 = m_view.ViewHandler.XPositionToPixel(cell.Boundary.Left);
            double x2 = m_view.ViewHandler.XPositionToPixel(cell.Boundary.Right);
            double y1 = m_view.ViewHandler.YPositionToPixel(cell.Boundary.Top);
            double y2 = m_view.ViewHandler.YPositionToPixel(cell.Boundary.Bottom);
            int w = (int)(x2 - x1) - marginAdj;
            int h = (int)(y2 - y1);

            m_txBox.Location = new Point((int)x1 + marginAdj, (int)y1);
            m_txBox.Font = GetFontForTextBoxHeight(h, m_txBox.Font);
            m_txBox.Height = h;
            UpdateTextBoxWidth();
        }

        /// <summary>
        /// Empty text is ignored, which also keeps UpdateTextBoxWidth from dividing by a zero
        /// length, as when HideTextEdit clears the box.
        /// </summary>
        private void m_txBox_TextChanged(object sender, EventArgs e)
        {
            if (m_txBox.TextLength == 0)
                return;

            UpdateTextBoxWidth();
        }

        /// <summary>
        /// Sets the width to the measured text width plus one average character width. For example,
        /// four characters measuring 40 pixels give a gap of 10 and a width of 50, which leaves
        /// room for the next character.
        /// </summary>
        private void UpdateTextBoxWidth()
        {
            Size size = TextRenderer.MeasureText(m_txBox.Text, m_txBox.Font);
            int gap = size.Width / m_txBox.TextLength;

            m_txBox.Width = size.Width + gap;
        }

        /// <summary>
        /// Picks a pixel font size whose line fits the given box height. Heights under 8 are raised
        /// to 8, 7 pixels are subtracted, and the rest is scaled by the family's em height over its
        /// line spacing. For example, height 30 with a ratio of 0.8 gives (30 − 7) × 0.8 = 18.4
        /// pixels.
        /// </summary>
        private Font GetFontForTextBoxHeight(int textBoxHeight, Font originalFont)
        {
            float fontHeight = textBoxHeight;
            Font fontAdj = new Font(originalFont.FontFamily, originalFont.Size, originalFont.Style, GraphicsUnit.Pixel);
            if (fontHeight < 8)
                fontHeight = 8;

            // reference about pixcel & font size in pixcel:  
            // http://forum.ragezone.com/f693/textbox-text-not-showing-all-590934/
            float hEm = fontAdj.FontFamily.GetEmHeight(fontAdj.Style);  // em = 24 for 나눔고딕
            float hLineSpacing = fontAdj.FontFamily.GetLineSpacing(fontAdj.Style);  // 28 for 나눔고딕
            const int gapAdjust = 7;    // textbox height에 비해 문자의 높이는 7 pixel이 작다. 이 값을 보정해준다.

            float newHeight = (fontHeight - gapAdjust) * hEm / hLineSpacing;
            fontAdj = new Font(fontAdj.FontFamily, newHeight, fontAdj.Style, GraphicsUnit.Pixel);

            return fontAdj;
        }

        /// <summary>
        /// Drives the ghost while a drag is active: a selected line is moved by
        /// MoveColumnOrRowSegment, otherwise the whole ghost moves when a body move was started on
        /// mouse down. endAction is passed on so the final call on mouse up applies its snap.
        /// </summary>
        private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
        {
            if (IsNotControllingTriggered)
                return;

            if (m_selIdx >= 0)
            {
                MoveColumnOrRowSegment(e.Location, endAction);
            }
            else if (CanBodyMove)
            {
                MoveGhost();
            }
        }
    }
}
