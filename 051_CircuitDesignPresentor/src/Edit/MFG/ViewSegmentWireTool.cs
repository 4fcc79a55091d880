/*
 * Lets the user pick a bundle segment and view the wires routed through it. The constructor copies
 * every figure on the segment-wire layer into ghosts for a collision checker and sets up the
 * highlight pens. Under a wait form it then builds _map from segment name to wire names, and it
 * finally creates the status note. Mouse moves run the checker at the cursor's CAD position. A
 * left click on a hit stores it in _selectF; for Category -6999 it opens FrmMFGSegmentWire
 * modelessly at _fLocation, or reports that the bundle has no wires. Redraw highlights the hovered
 * segment in red and the selected one in yellow-green.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraSplashScreen;
using ZenbeNex;
using ZenbeNex.Contractors;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.DataBind; (no file declares this namespace)
using Lemonade.Mathmatics;
using NHibernate.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenbeNex.Controller;
using LocalizationPackage;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class ViewSegmentWireTool : CreationTool.CreateHarnessTool , IController
    {
        PointD _clickPoint = new PointD(0.0, 0.0);
        PointD _movePt = new PointD();

        private ICircuitDesign _design;

        private List<IFigure> _ghostSegFs;
        private ICollisionChecker _collCheck;

        private Pen _hilightPen_target;
        private Pen _hilightPen_collision;
        List<NoteGraphics> _ngs;

        /// <summary>sleecte figure when user'slecte</summary>
        IFigure _selectF;

        /// key is segment, value is wire names in set
        Dictionary<string, List<string>> _map = new Dictionary<string, List<string>>();
        /// <summary>
        /// Screen position of the wire form, applied because the form's StartPosition is set to
        /// Manual; public and (0, 0) until something assigns it.
        /// </summary>
        public Point _fLocation = new Point(0, 0);

        public ViewSegmentWireTool(ICircuitDesign design)
            : base(design)
        {
            _design = design;

            // Collision setup and pens run before the wait form opens; only the wire-name map is
            // built while it is shown.
            this.InitCollision();
            this.InitPen();

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Analyzing bundle...");
            // Replaces the empty dictionary from the field initializer.
            _map = MFGHelper.GetSegmentWireNameMap(_design);
            SplashScreenManager.CloseForm();


            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.StatusBar_Load_Select_Button, "Segment");
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            _clickPoint = new PointD(0.0, 0.0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _clickPoint);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_clickPoint);

            if (_collCheck.Success)
            {
                // Any hit becomes the selection, whatever its Category, and Redraw keeps it
                // highlighted after the mouse moves away.
                _selectF = _collCheck.CollisionFigure;
                string segId = _collCheck.CollisionFigure.UniqueName;

                if (_collCheck.CollisionFigure.Category == -6999)
                {
                    /// show
                    if (_map.ContainsKey(segId))
                    {
                        // Show is modeless, so each qualifying click opens another form, all
                        // placed at the same _fLocation.
                        var f = new FrmMFGSegmentWire(_design, _map[segId], true);
                        f.StartPosition = FormStartPosition.Manual;
                        f.Location = _fLocation;
                        f.Show();
                    }
                    else
                    {
                        // A segment that is not a key in the map gets a message box instead of a
                        // wire form.
                        XtraMessageBox.Show("No wires in the bundle.");
                    }
                }
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePt);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            // Executing on every move keeps Success and CollisionFigure current for Redraw.
            _collCheck.Execute(_movePt);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_collCheck.Success)
            {
                // The hovered segment gets the red pen only when it is not the selected one; the
                // selected one is drawn below in yellow-green, so it never gets both colours.
                if (_selectF != null && _selectF == _collCheck.CollisionFigure) { }
                else
                {
                    // hilight the collision figure
                    _collCheck.CollisionFigure.HighlightDraw(graphics,
                                                    _design.Presentor.View.ViewHandler,
                                                    _hilightPen_target);
                }
            }

            if (_selectF != null)
                _selectF.HighlightDraw(graphics,
                                        _design.Presentor.View.ViewHandler,
                                        _hilightPen_collision);
        }

        public void Update()
        {
        }

        #region "Internal-Uses"

        private void InitCollision()
        {
            // The layer is looked up by the enum value's string name; a missing layer leaves
            // segFigures empty, so the checker is given no figures.
            ILayer segLayer = CircuitDesignPackage.AppHelper.GetLayer(_design, CircuitDesignPackage.MfgLayerCategory.SegmentWire.ToString());

            List<IFigure> segFigures = new List<IFigure>();
            if (segLayer != null) segFigures = segLayer.Figures.ToList();

            _ghostSegFs = new List<IFigure>();
            foreach (var item in segFigures)
            {
                // Unscaled copies keep UniqueName, Tag and Category, so a hit's name is a key into
                // _map and the -6999 check still applies. SetBoundBoxes refreshes each copy's
                // bounds.
                var copy = item.Copy();
                copy.UniqueName = item.UniqueName;
                copy.Tag = item.Tag;
                copy.Category = item.Category;
                copy.SetBoundBoxes();
                _ghostSegFs.Add(copy);
            }

            // The checker receives its own list object holding the same ghost references.
            List<IFigure> temp = new List<IFigure>();
            temp.AddRange(_ghostSegFs);
            _collCheck = new CollisionChecker2(_design.Presentor.View,
                                                _design.Presentor.SelectionService,
                                                null,
                                                temp);
        }

        private void InitPen()
        {
            // Red, 10 wide, round caps, alpha 200 of 255: the pen for the hovered segment.
            _hilightPen_target = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target.Width = 10.0f;
            _hilightPen_target.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            // Yellow-green with the same width, caps and alpha: the pen for the selected segment.
            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10.0f;
            _hilightPen_collision.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_collision.EndCap = System.Drawing.Drawing2D.LineCap.Round;
        }

        #endregion
    }
}
