/*
 * Implements a mouse tool that lets the user click segment figures on the manufacturing segment
 * layer and open a form for the strings mapped to that segment. The constructor copies the segment
 * layer's figures into a private list for a collision checker, builds two highlight pens, and
 * builds a name map from segment to string list while a progress splash form is shown. Mouse move
 * hit-tests at the cursor and asks the view to repaint. Redraw then draws the note graphics, draws
 * the hovered figure in red unless it is the selected one, and draws the last clicked figure in
 * yellow-green. Mouse down records the hit figure. For segment-category hits it opens the form at
 * _fLocation, or shows a message when the map has no entry for that segment.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.Command; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using ZenbeNex.Tool; (no file declares this namespace)
using ZenbeNex.Util;
// using ZenbeNex.Util.Figure; (no file declares this namespace)
// using ZenbeNex.Util.FigureUtil; (no file declares this namespace)
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Primitives; (no file declares this namespace)
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using LocalizationPackage;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class ViewSegmentWireTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Category value that marks a figure as a segment; only hits with this category open the
        /// form.
        /// </summary>
        private const int SegmentCategory = -6999;

        private ICircuitDesign _design;
        /// <summary>
        /// Copies of the segment layer figures; each copy keeps its source's UniqueName, which is
        /// the lookup key into _map.
        /// </summary>
        private List<IFigure> _ghostSegFs;
        /// <summary>
        /// Shared by OnMouseDown, OnMouseMove and Redraw; its Success and CollisionFigure reflect
        /// whichever Execute call ran last.
        /// </summary>
        private ICollisionChecker _collCheck;

        private PointD _clickPoint = new PointD(0, 0);
        private PointD _movePt;
        private Pen _hilightPen_target;
        private Pen _hilightPen_collision;

        private List<NoteGraphics> _ngs; 

        /// <summary>
        /// Keyed by figure UniqueName and built once in the constructor; each value list is passed
        /// as is to FrmMFGSegmentWire.
        /// </summary>
        Dictionary<string, List<string>> _map = new Dictionary<string, List<string>>();

        /// <summary>
        /// Set by any successful left-click hit, segment or not, and redrawn with the collision pen
        /// on every Redraw.
        /// </summary>
        IFigure _selectF;

        public Point _fLocation = new Point(0, 0);

        public ViewSegmentWireTool(ICircuitDesign design)
            : base(design)
        {
            this._design = design;

            // Must run before any mouse or redraw call, since those dereference _collCheck.
            InitCollision();
            InitPen();

            // Closes any splash form already open so that only the progress form below is shown
            // while the map is built.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(Gui.FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Analyzing bundle...");
            _map = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetSegmentWireNameMap(_design);
            SplashScreenManager.CloseForm();

            _ngs = NoteCreator.CreateSelection(design.Project.Setting, MenuStrings.ViewNoteD, "Segment");

        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
            
        }

        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Resets the point and then converts from screen to CAD coordinates, so the hit test
            // uses drawing units.
            this._clickPoint = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref this._clickPoint);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_clickPoint);

            if (_collCheck.Success == true)
            {
                _selectF = _collCheck.CollisionFigure;
                string key = _collCheck.CollisionFigure.UniqueName;

                // Hits that are not segments still become _selectF and get highlighted, but they
                // open nothing.
                if (_collCheck.CollisionFigure.Category == SegmentCategory)
                {
                    if (_map.ContainsKey(key))
                    {
                        // A new non-modal form is created on each click, so forms from earlier
                        // clicks stay open.
                        FrmMFGSegmentWire frmS = new FrmMFGSegmentWire(_design, _map[key], true);
                        frmS.StartPosition = FormStartPosition.Manual;
                        frmS.Location = _fLocation;
                        frmS.Show();
                    }
                    else
                    {
                        XtraMessageBox.Show("No wires in the bundle.");
                    }
                }
            }
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePt);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_movePt);

            // Forces a repaint so that Redraw shows the result of the hit test just run.
            _design.Presentor.View.UpdateDynamicView();

        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {

            // Note 표시
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_collCheck.Success)
            {
                // When the hovered figure is the selected one, the red pass is skipped so that
                // only the yellow-green highlight shows.
                if (_selectF != null && _selectF == _collCheck.CollisionFigure)
                {

                }
                else
                {
                    _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target, null);
                }
            }

            // Drawn last, so the selection sits on top of the hover highlight.
            if (_selectF != null)
                _selectF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, null);
        }

        public void Update()
        {

        }

        void InitCollision()
        {
            var layer = AppHelper.GetLayer(_design, MfgLayerCategory.Segment.ToString());
            List<IFigure> fs = new List<IFigure>();

            // With no segment layer the list stays empty, so the checker never succeeds and clicks
            // do nothing.
            if (layer != null)
                fs = layer.Figures.ToList();

            _ghostSegFs = new List<IFigure>();
            foreach (var f in fs)
            {
                // Copy does not carry UniqueName, Tag and Category here, so they are set
                // explicitly; the map lookup and the category test depend on them. SetBoundBoxes
                // refreshes the copy's bounds for hit testing.
                var item = f.Copy();
                item.UniqueName = f.UniqueName;
                item.Tag = f.Tag;
                item.Category = f.Category;

                item.SetBoundBoxes();

                _ghostSegFs.Add(item);
            }

            var iList = new List<IFigure>();
            iList.AddRange(_ghostSegFs);

            _collCheck = new CollisionChecker2(_design.Presentor.View, _design.Presentor.SelectionService, null, iList);
        }

        void InitPen()
        {
            // Each pen is fetched by name and then given its own colour: alpha 200 makes it
            // translucent, with width 10 and round caps so it surrounds the figure's outline.
            _hilightPen_target = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target.Width = 10;
            _hilightPen_target.StartCap = LineCap.Round;
            _hilightPen_target.EndCap = LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10;
            _hilightPen_collision.StartCap = LineCap.Round;
            _hilightPen_collision.EndCap = LineCap.Round;
        }
    }
}
