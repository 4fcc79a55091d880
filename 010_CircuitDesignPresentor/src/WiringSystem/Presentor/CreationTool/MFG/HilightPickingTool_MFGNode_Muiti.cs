/*
 * Lets the user click figures on one named layer to toggle them into a selection, then press Enter
 * to confirm. The constructor chooses the hit-test targets. For the Comp layer it builds enlarged
 * clones of each figure, which keep the originals' names, tags and categories. For any other layer
 * it uses the layer's own figures, and either way it passes the targets to CollisionChecker2.
 * Mouse moves and clicks convert the cursor to CAD coordinates, set up hit-test info on the
 * selection service, and run the checker. A click toggles the hit figure in _selFigures, keyed by
 * unique name. Redraw outlines the selected ghosts and the current hit. Enter raises Completed,
 * and callers then read SelFigures.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.CreationTool;
// using CircuitDesignPresentor.CowlMember; (no file declares this namespace)
using CircuitDesignPresentor.Edit;
// using CircuitDesignPresentor.Typicals; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.Geometry.Kernel; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using LocalizationPackage;

namespace WiringSystem.Presentor.CreationTool.MFG
{
    public class HilightPickingTool_MFGNode_Muiti : IController
    {
        public delegate void CompleteActionHandler();
        /// <summary>
        /// Raised only from OnKeyDown on Return when at least one figure is selected, and it
        /// carries no arguments.
        /// </summary>
        public event CompleteActionHandler Completed;

        readonly ICircuitDesign _design;

        PointD _movePoint;

        /// <summary>        
        /// 회로 설계에서 물리 배선은 배선 층 내부에 database되어 있으나, 실제 배선 심벌들은 cadview에 도면 배치되어 있다. 
        ///     1) 728 도면 layer를 통해 배치되는 mfg node에 대해 HitTest해야 한다.
        ///         1 layer provides 1 node type like connector, cavity for 728 product type.
        /// </summary>
        readonly ICollisionChecker _collCheck;

        /// <summary>
        /// Layer name used to look up the layer whose figures are cloned in Comp mode.
        /// </summary>
        readonly string _selectItem;

        /// <summary>
        /// Keyed by UniqueName, so a second click on the same figure removes it. In Comp mode the
        /// values are the ghost clones.
        /// </summary>
        readonly Dictionary<string, IFigure> _selFigures = new Dictionary<string, IFigure>();

        List<NoteGraphics> _ngs;

        readonly Pen _hilightPen_target1;
        readonly Pen _hilightPen_collision;

        /// <summary>
        /// hit test를 MFGNode를 도형으로만 하기 위해 ghost 심볼이다.
        /// selection tool에서 선택하는 도면 layer를 통해
        /// 배치되는 mfg node 기준으로 hittest한다.
        /// </summary>
        List<IFigure> _mfgGhostNodeFs;

        /// <summary>
        /// collCheckLayer both names the layer to hit-test and, when it equals the Comp category
        /// name, switches to ghost clones.
        /// </summary>
        public HilightPickingTool_MFGNode_Muiti(ICircuitDesign design, string collCheckLayer)
        {
            this._design = design;
            this._movePoint = new PointD(0, 0);

            this._selectItem = collCheckLayer;

            this._ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.discrete_node_select_notice , collCheckLayer);

            // The current-hit pen is red and the selected-figure pen is yellow-green, both 10 wide
            // with round caps and alpha 200.
            _hilightPen_target1 = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target1.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target1.Width = 10f;
            _hilightPen_target1.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target1.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10f;
            _hilightPen_collision.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_collision.EndCap = System.Drawing.Drawing2D.LineCap.Round;       

            if (collCheckLayer == MfgLayerCategory.Comp.ToString())
            {
                ILayer layer = AppHelper.GetLayer(this._design, this._selectItem);
                List<IFigure> fs = new List<IFigure>();
                // A missing layer leaves an empty list, so the checker gets no ghost figures.
                if (layer != null)
                    fs = layer.Figures.ToList();

                this._mfgGhostNodeFs = new List<IFigure>();
                foreach (IFigure fig in fs)
                {
                    SchmConn schmconn = FindQueries.Schm(this._design, fig.UniqueName);

                    double scaleScale = 20;

                    // Each clone is scaled twenty times about its fit-box centre, which gives a
                    // larger hit area than the original symbol.
                    IFigure figClone = fig.ScaleAt(scaleScale, new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY));
                    // Copying UniqueName lets the selection keys and Redraw's ContainsKey lookup
                    // match the original figures' names.
                    figClone.UniqueName = fig.UniqueName;
                    figClone.Tag = fig.Tag;
                    figClone.Category = fig.Category;
                    figClone.SetBoundBoxes();
                    this._mfgGhostNodeFs.Add(figClone);
                }

                // Comp mode passes a null layer with the ghost list, and other layers pass the
                // layer with a null list.
                _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, null, this._mfgGhostNodeFs);
            }
            else
            {
                _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer), null);
            }

        }

        #region IController Members

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            PointD movePoint = new PointD(0, 0);
            // The click point goes into a local PointD, which leaves _movePoint as set by the last
            // move.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref movePoint);
            
            // Hit-test info is prepared before Execute, in the same order as OnMouseMove.
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            this._collCheck.Execute(movePoint);

            if (this._collCheck.Success)
            {
                IFigure fig = this._collCheck.CollisionFigure;
                if (fig != null)
                {
                    // A figure not yet selected is added, and an already selected one is removed;
                    // both cases re-render.
                    if (!_selFigures.ContainsKey(fig.UniqueName))
                    {
                        _selFigures.Add(fig.UniqueName, fig);

                        _design.Presentor.View.RenderAll();
                    }
                    else
                    { 
                        // do something already selected
                        _selFigures.Remove(fig.UniqueName);
                        _design.Presentor.View.RenderAll();
                    }
                    
                }
            }

        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { }

        public void OnMouseMove(MouseEventArgs e)
        {
            // 현재 마우스 위치를 CAD 좌표로 변환하여 얻음
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref this._movePoint);
            // maek hit test info
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            // hiit test
            this._collCheck.Execute(this._movePoint);

            // dynamic draw
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Only the Return key confirms, and an empty selection is ignored.
            if (e.KeyCode != Keys.Return) return;
            if (_selFigures.Count > 0)
            {
                if (Completed != null)
                {
                    Completed();
                }
            }
        }

        public void Update()
        { }

        public void Redraw(Graphics graphics)
        {
            // draw notes
            EditHelper.DrawNoteGraphics(graphics, this._ngs);

            // Only Comp mode has ghosts, so this loop outlines selected figures only in that mode.
            if (this._mfgGhostNodeFs != null)
            {
                foreach (IFigure fig in this._mfgGhostNodeFs)
                {
                    if (_selFigures.ContainsKey(fig.UniqueName))
                    {
                        fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, this._hilightPen_collision, null);
                    }
                }
            }

            // 배선이 체크된 경우: 배선에 빨강으로 highlight
            if (_collCheck.Success)
            {
                // The current hit is drawn after the selection outlines, so it is painted over
                // them. Success reflects the last Execute from either a move or a click.
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target1, null); // default 먹에서 빨강으로
            }
        }
        #endregion

        public ICollisionChecker CollisionChecker
        {
            get { return this._collCheck; }
        }

        public bool CanDraw
        {
            // Always true.
            get { return true; }
        }

        public Dictionary<string, IFigure> SelFigures
        {
            get { return _selFigures; }
        }

        IFigure _baseFigure;
        /// <summary>
        /// Stored only for callers; this class never reads or writes it itself.
        /// </summary>
        public IFigure BaseFigure
        {
            get { return _baseFigure; }
            set { _baseFigure = value; }
        }
    }
}
