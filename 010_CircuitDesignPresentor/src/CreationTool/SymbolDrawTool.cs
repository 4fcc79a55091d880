/*
 * Places a set of symbol figures, either at their own size following the cursor or scaled into a
 * rectangle picked with two clicks; the S key switches between the two modes. Each mouse move
 * stores the cursor in _endPoint through CPSettingSnapPoint. In fixed mode, CPSettingSnapPoint
 * centers the figures' non-text bound on the cursor and then snaps the first pin. In rectangle
 * mode, it scales copies so their bound spans the rectangle's width. A left click rebuilds the
 * preview at the click point and calls CreateSymbol. That method recolors the ghosts against the
 * view surface and either hands them to a device creator or pastes them. The click counter, pens,
 * tolerance and start and end points come from CreateHarnessTool.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using Rectangle2D = ZenbeNex.Kernel.Rectangle2D;

namespace CircuitDesignPresentor.CreationTool
{
    public class SymbolDrawTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Kept normalized by CPSettingSnapPoint, so X1 &lt;= X2 and Y1 &lt;= Y2 once the end point
        /// is set.
        /// </summary>
        private readonly RectangleFigure _rectFig;
        /// <summary>
        /// In fixed mode these figures are moved in place by FixedSymbol; in rectangle mode they
        /// stay as the source for ScaleAt.
        /// </summary>
        private List<IFigure> _originSymbols;
        /// <summary>
        /// What Redraw previews and CreateSymbol creates; it is replaced on each placement or
        /// scale.
        /// </summary>
        private List<IFigure> _ghostSymbols;

        private SymbolDocument _symdoc;
        /// <summary>
        /// Only passed on to the device creator.
        /// </summary>
        private Dictionary<string, string> _unvisibleIds;

        /// <summary>
        /// True means the symbol keeps its size and follows the cursor; false means it is scaled
        /// into a rectangle picked with two clicks.
        /// </summary>
        private bool _fixedSizeMode;
        private List<Edit.NoteGraphics> _ngs; 

        public SymbolDrawTool(CircuitDesignPackage.Document.ICircuitDesign design, List<IFigure> fs,SymbolDocument symdoc, Dictionary<string,string> unvisibleIds) : base(design)
        {
            this._rectFig = new RectangleFigure(0, 0, 0, 0);
            this._originSymbols = fs;
            // A separate list, so clearing the ghosts does not empty the originals.
            this._ghostSymbols = new List<IFigure>(fs);

            this._symdoc = symdoc;
            this._unvisibleIds = unvisibleIds;

            this._fixedSizeMode = true;

            // The note graphics depend on the mode and are rebuilt whenever S toggles it.
            this._ngs = Edit.NoteCreator.CreateSymbol(_design.Project.Setting, _fixedSizeMode);
        }

        public SymbolDrawTool(CircuitDesignPackage.Document.ICircuitDesign design, List<IFigure> fs)
            : this(design, fs, null,null) {}

        public void OnKeyDown(KeyEventArgs e)
        {
            bool mode = this._fixedSizeMode;

            if (e.KeyCode == Keys.S)
            {
                // Clearing the ghosts and the counter means neither mode keeps the other's preview
                // or a half-picked rectangle.
                _ghostSymbols.Clear();
                this.InitClickCounter();
                if (!mode)
                {
                    _fixedSizeMode = true;
                    // Placing at the last cursor point brings the preview back at once; in
                    // rectangle mode the ghosts stay empty until a valid rectangle exists.
                    this.FixedSymbol(_endPoint);
                }
                else
                {
                    _fixedSizeMode = false;
                }
                this._ngs = Edit.NoteCreator.CreateSymbol(_design.Project.Setting, _fixedSizeMode);
                _design.Presentor.View.UpdateDynamicView();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            bool canDraw = false;
            if (!_fixedSizeMode)
            {
                // The counter advances before the point is stored, so CanSetStartPoint and
                // CanSetEndPoint test the count including this click.
                this.IncreaseClickCounter();
                this.SetRectangleFigurePoint(e.Location);

                // The rectangle collapses onto the new start point, so a rectangle left from
                // earlier moves cannot pass CanDrawRect.
                if (CanSetStartPoint)
                {
                    _rectFig.X1 = _startPoint.X;
                    _rectFig.Y1 = _startPoint.Y;
                    _rectFig.X2 = _startPoint.X;
                    _rectFig.Y2 = _startPoint.Y;
                }

                if (CanSetEndPoint)
                {
                    // A later click completes only if the rectangle is big enough; otherwise the
                    // tool keeps waiting for another click.
                    if (CanDrawRect())
                    {
                        canDraw = true;
                    }
                }
            }
            else
            {
                // In fixed mode every left click places the symbol.
                canDraw = true;
            }			
            if (!canDraw) return;

            // Rebuilds the ghosts at the exact click location before they are created.
            this.CPSettingSnapPoint(e.Location);
            this.InitClickCounter();
            if (this.CreateSymbol())
            {
                // The view re-renders and leaves this tool only when creation succeeded; otherwise
                // the tool stays active.
                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode(); // 심볼 생성후 다시 Selection 모드로 전환
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            this.CPSettingSnapPoint(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            Edit.EditHelper.DrawNoteGraphics(graphics, _ngs);
            if (!_fixedSizeMode)
            {
                // In rectangle mode the preview is hidden until the rectangle passes its size
                // check, while the notes are still shown.
                if (!CanDrawRect()) return;
            }

            foreach (IFigure f in _ghostSymbols)
            {
                f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _defaultPen,
                                _brush);
            }
        }

        public void Update()
        {
        }

        private bool CanSetStartPoint
        {
            get { return (this._clickCounter == 0); }
        }

        private bool CanSetEndPoint
        {
            get { return (this._clickCounter > 0); }
        }

        public override bool CanDraw
        {
            get { return (this._clickCounter >= 0); }
        }

        private bool CanDrawRect()
        {
            if (!CanDraw) return false;

            double w = _rectFig.X2 - _rectFig.X1;
            double h = _rectFig.Y2 - _rectFig.Y1;
            // A rectangle with zero width or height, within tolerance Tor, is rejected.
            if (GeometryUtil.AreEqual(w, 0.0, Tor) || GeometryUtil.AreEqual(h, 0.0, Tor)) return false;
            double gridX = _design.Sheet.GridStepX;
            // The minimum is two horizontal grid steps, and a rectangle is rejected only if both
            // sides fall under it. With a grid of 10, a 15×30 rectangle passes and a 15×15 one
            // fails.
            double mingridHeight = gridX*2 - Tor;
            if (_rectFig.Height < mingridHeight && _rectFig.Width < mingridHeight)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 마우스의 위치를 이용하여 x2,y2 위치의 좌표값을 수정한다.
        /// </summary>
        /// <param name="mouseLocation"></param>
        private void SetRectangleFigurePoint(Point mouseLocation)
        {
            // The first click fills the start point; later clicks fill the end point.
            if (CanSetStartPoint) ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, ref _startPoint);
            if (CanSetEndPoint) ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, ref _endPoint);
        }

        protected override bool CPSettingSnapPoint(Point mouseLocation)
        {
            // The end point is updated even when nothing can be drawn, so a later S toggle places
            // the symbol at the latest cursor position.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, ref _endPoint);
            
            if (!_fixedSizeMode)
            {
                if (!CanDraw) return false;
                _rectFig.X1 = _startPoint.X;
                _rectFig.Y1 = _startPoint.Y;
                _rectFig.X2 = _endPoint.X;
                _rectFig.Y2 = _endPoint.Y;

                // revY records that start Y exceeded end Y. For example, start (10,50) and end
                // (40,20) give X1=10, X2=40, Y1=20, Y2=50 and revY true.
                bool revY = false;
                if (_startPoint.X > _endPoint.X)
                {
                    _rectFig.X1 = _endPoint.X;
                    _rectFig.X2 = _startPoint.X;
                }
                if (_startPoint.Y > _endPoint.Y)
                {
                    _rectFig.Y1 = _endPoint.Y;
                    _rectFig.Y2 = _startPoint.Y;
                    revY = true;
                }

                ScaleSymbol(revY);
            }
            else
            {
                FixedSymbol(_endPoint);
            }
            return true;
        }

        private bool FixedSymbol(PointD movePoint)
        {
            Rectangle2D bound = ResetBoundBox(_originSymbols);
            if (bound == null) return false;
            // This vector carries the current bound center onto the cursor, e.g. center (5,5) and
            // cursor (12,9) give (7,4). Because the bound is measured from the already-moved
            // originals, repeated calls do not add up offsets.
            Vector2D v = new Vector2D(movePoint.X - bound.CenterX, movePoint.Y - bound.CenterY);
            List<IFigure> newFigures = new List<IFigure>();
            PinFigure fixPin = null;

            foreach (IFigure f in _originSymbols)
            {
                IFigure nf = f;
                nf.Move(v);
                newFigures.Add(nf);

                // The first pin in list order becomes the anchor for snapping.
                if (fixPin == null)
                {
                    PinFigure pf = nf as PinFigure;
                    if (pf == null) continue;
                    fixPin = pf;
                }
            }

            if (fixPin != null)
            {
                PointD p = new PointD(fixPin.CenterX, fixPin.CenterY);
                // The anchor pin is shifted onto its snap point, and every figure gets the same
                // shift, so the layout keeps its shape while that pin lands on the snap.
                PointD snap = GetSnapPoint(p);
                Vector2D sv = new Vector2D(snap.X - p.X, snap.Y - p.Y);

                newFigures.Clear();
                foreach (IFigure f in _originSymbols)
                {
                    IFigure nf = f;
                    nf.Move(sv);
                    newFigures.Add(nf);
                }
            }

            this._ghostSymbols = newFigures;
            return true;
        }

        private bool ScaleSymbol(bool revY)
        {
            Rectangle2D bound = ResetBoundBox(_originSymbols);
            if (bound == null) return false;
            if (!CanDrawRect()) return false;

            // Scale comes from width alone and is applied to both axes, e.g. a bound width of 40
            // and a rectangle width of 80 give 2. The height follows the symbol's own proportions.
            double newBoundWidth = _rectFig.X2 - _rectFig.X1;
            double scale = newBoundWidth/bound.Width;
            
            // revY 는 Y1,Y2를 서로 바꾸었는지에 대한 변수, 왜냐하면 reverse되었다면 원점 Left, Top 기준으로 심볼을 스케일해야하며
            // Move거리 또한 bound의 CenterY 와 Y1의 Y1값 기준으로 이동해야하고 아니라면 원점과 이동기준을 반대로 적용해야한다.
            PointD scalePoint = new PointD(0, 0);
            Vector2D v = new Vector2D(0, 0);
            if (revY)
            {
                scalePoint = new PointD(bound.Left, bound.Top);
                v = new Vector2D(_rectFig.X1 - bound.Left, _rectFig.Y2 - bound.Top);
            }
            else
            {
                scalePoint = new PointD(bound.Left, bound.Bottom);
                v = new Vector2D(_rectFig.X1 - bound.Left, _rectFig.Y1 - bound.Bottom);
            }

            List<IFigure> newFigures = new List<IFigure>();
            foreach (IFigure f in _originSymbols)
            {
                // ScaleAt returns a new figure, so the identity fields are copied across for the
                // later creation step.
                IFigure nf = f.ScaleAt(scale, scalePoint);
                nf.Move(v);
                nf.UniqueName = f.UniqueName;
                nf.Category = f.Category;
                nf.Tag = f.Tag;

                newFigures.Add(nf);
            }

            this._ghostSymbols = newFigures;
            return true;
        }
        
        private Rectangle2D ResetBoundBox(List<IFigure> figures)
        {
            // Null for an empty list or an all-text list; callers then return false and keep the
            // previous ghosts.
            if (figures.Count==0) return null;

            List<IFigure> nonTextGroup = new List<IFigure>();
            foreach (IFigure f in figures)
            {
                if (f is IText) continue;

                nonTextGroup.Add(f);
            }

            if (nonTextGroup.Count == 0) return null;
            return FigureItemUtil.GetBoundBox(nonTextGroup.ToArray());
        }

        /// <summary>
        /// 심볼 생성 함수
        /// </summary>
        /// <returns></returns>
        private bool CreateSymbol()
        {
            // With no ghosts nothing is created, and the caller stays in this tool.
            if (_ghostSymbols.Count == 0) return false;
            Color viewSurfaceColor = _design.Presentor.View.SurfaceColor;

            bool isDevice = false;
            foreach (IFigure f in _ghostSymbols)
            {
                // Any pin among the ghosts marks the symbol as a device.
                if (f is PinFigure) isDevice = true;
                // Stroke and fill colors are adjusted against the current surface color; text
                // backgrounds are set to that surface color.
                f.StrokeColor = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(viewSurfaceColor, f.StrokeColor);
                if (f is IText)
                {
                    IText t = f as IText;
                    t.FillColor = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(viewSurfaceColor, t.FillColor);
                    BackFillTextFigure tf = f as BackFillTextFigure;
                    if (tf != null) tf.BackgroundColor = viewSurfaceColor;
                }
                if (f is IFillFigure)
                {
                    IFillFigure fillf = f as IFillFigure;
                    fillf.FillColor = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(viewSurfaceColor, fillf.FillColor);
                }
            }


            // The device creator is used only when the active module matches, a symbol document
            // was given and a pin is present; its result is returned as is.
            if (AccessConfigService.AccessConfiguration.ActiveModule.Equals(CommPackage.Apps.TpBuilder.ToString()))
            {
                if(_symdoc != null)
                    if (isDevice)
                    {
                        CircuitDesignPresentor.Create.Symbol.SymbolDeviceCreator symbolDeviceCreator =
                            new Create.Symbol.SymbolDeviceCreator(this._design, this._symdoc, this._ghostSymbols,this._unvisibleIds);
                        return symbolDeviceCreator.Do();
                    }                
            }

            // Every other case pastes the ghosts and reports success.
            AbovePasterExternal paster = new AbovePasterExternal(this._design, this._ghostSymbols);
            paster.Paste();
            return true;
            
        }
    }
}
