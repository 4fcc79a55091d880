/*
 * Lets the user pick several figures one click at a time and hands the pick on when Return is
 * pressed. The constructor styles the pens, collects candidate figures from the document layer
 * that are children of pin-layer connections and carry one category value, and builds the
 * collision checker over those candidates. Mouse moves and left clicks both run that checker at
 * the cursor's CAD point. Clicks add each hit figure to a map keyed by unique name. Redraw paints
 * the notes, every candidate, the current hover hit and the picked figures, in that order.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.EmbeddedProperty; (no file declares this namespace)
// using CircuitDesignPackage.RefObj; (no file declares this namespace)
using CircuitDesignPresentor.Edit;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.Contracts.Infra; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary> 로컬라이징 지원가능 </summary>
    public class MultiSelectJigTool : IController
    {
        private readonly ICircuitDesign _design;
        private PointD _movePoint;
        /// <summary>
        /// Keyed by UniqueName, so a figure can be picked only once; readers reach the same
        /// instance through SelFigures.
        /// </summary>
        private readonly Dictionary<string, IFigure> _selFigures = new Dictionary<string, IFigure>();
        private readonly Pen _hilightPen;
        private readonly Pen _selectPen;
        private readonly Pen _hilightPen_target1;
        private readonly Pen _hilightPen_target2;
        private readonly Pen _hilightPen_collision;

        //docking data
        private List<IFigure> _mfgGhostNodeFs;
        private List<string> _usedNodeIds;
        private Dictionary<string, List<IFigure>> _usedNodeFigureMap;


        //hit
        readonly SolidBrush _brush;

        /// <summary>
        /// Raised from OnKeyDown with no arguments; handlers read SelFigures to get the pick.
        /// </summary>
        public delegate void CompleteActionHandler();
        public event CompleteActionHandler Completed;

        readonly ICollisionChecker _collCheck;
        private List<NoteGraphics> _ngs;

        public MultiSelectJigTool(ICircuitDesign design) : this(design, "")
        {
        }

        public MultiSelectJigTool(ICircuitDesign design, string title)
        {
            _design = design;
            _movePoint = new PointD(0, 0);

            _hilightPen = GraphicsFactory.GetPen("HilightPen");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 10;
            _hilightPen.StartCap = LineCap.Round;
            _hilightPen.EndCap = LineCap.Round;

            _hilightPen_target1 = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target1.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target1.Width = 10;
            _hilightPen_target1.StartCap = LineCap.Round;
            _hilightPen_target1.EndCap = LineCap.Round;

            _hilightPen_target2 = GraphicsFactory.GetPen("HilightPen_target2");
            _hilightPen_target2.Color = Color.FromArgb(200, Color.Purple);
            _hilightPen_target2.Width = 5;
            _hilightPen_target2.StartCap = LineCap.Round;
            _hilightPen_target2.EndCap = LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10;
            _hilightPen_collision.StartCap = LineCap.Round;
            _hilightPen_collision.EndCap = LineCap.Round;

            _selectPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _selectPen.Color = Color.FromArgb(200, Color.YellowGreen);
            _selectPen.Width = 10;
            _selectPen.StartCap = LineCap.Round;
            _selectPen.EndCap = LineCap.Round;

            var targetFigures = new List<IFigure>();
            var schmLayer = AppHelper.GetLayer(design, MfgLayerCategory.MfgSchm);
            var docLayer = AppHelper.GetLayer(design, MfgLayerCategory.MfgDoc);
            targetFigures.AddRange(schmLayer.Figures);
            targetFigures.AddRange(docLayer.Figures);

            _collCheck = new CollisionCheckerAll(design.Presentor.View, design.Presentor.SelectionService,
                null, targetFigures);
            _brush = new SolidBrush(Color.Violet);


            // Note graphics painted first in Redraw; they are replaced after each successful pick
            // so the shown count stays current.
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.MultiSelectJigTool, "Jig");

            //1. Pin + MfgDoc
            var pinLayer = AppHelper.GetLayer(_design, MfgLayerCategory.MfgPin);
            List<IFigure> pinLayerFigures = new List<IFigure>();
            if (pinLayer != null)
                pinLayerFigures = pinLayer.Figures.ToList();

            //2. NotUsedNodeIds to Distance - GhostNode 개념
            _mfgGhostNodeFs = new List<IFigure>();
            _usedNodeIds = new List<string>();
            _usedNodeFigureMap = new Dictionary<string, List<IFigure>>();



            // For each pin figure, looks up its connection and keeps the document-layer children
            // whose category matches; children not found on that layer are skipped.
            foreach (var pinLayerFigure in pinLayerFigures)
            {
                var conn = FindQueries.Schm(_design, pinLayerFigure.UniqueName);

                foreach (var child in conn.ChildIds)
                {
                    var schemFigure = docLayer.FindFigure(child.Key);
                    if (schemFigure == null) continue;

                    if (schemFigure.Category == -7997)
                    {
                        _mfgGhostNodeFs.Add(schemFigure);
                    }
                }
            }
           
            // The checker kept for hover and click tests is this one, so only the gathered
            // candidates can be hit and picked.
            _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService,
               null, _mfgGhostNodeFs);
        }
        public void OnKeyDown(KeyEventArgs e)
        {
            // Completion needs Return plus at least one picked figure; with an empty pick, or no
            // subscriber, the key does nothing.
            if (e.KeyCode == Keys.Return)
            {
                if (_selFigures.Count > 0)
                {
                    if (Completed != null)
                    {
                        Completed();
                    }
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button picks; other buttons leave the selection as it is.
            if (e.Button != MouseButtons.Left) return;

            #region 점찍기

            PointD point = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref point);

            // Hit-test info is set up from the screen location before the checker runs at the CAD
            // point, matching the order used in OnMouseMove.
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(point);
            if (_collCheck.Success)
            {
                IFigure f = _collCheck.CollisionFigure;
                if (f != null)
                {
                    // Clicking a figure that is already picked changes nothing; there is no toggle
                    // off.
                    if (!(_selFigures.ContainsKey(f.UniqueName)))
                    {
                        _selFigures.Add(f.UniqueName, f);
                        // The note is rebuilt with the new count, e.g. a third pick shows 3, and a
                        // full render shows the new highlight at once.
                        _ngs = NoteCreator.CreateJigChange(_design.Project.Setting, MenuStrings.MultiSelectJigTool, _selFigures.Count);
                        _design.Presentor.View.RenderAll(false);
                    }
                }
            }
            #endregion
        }
        public void OnMouseMove(MouseEventArgs e)
        {
            // Writes the CAD point into the field so the checker and later draws use the latest
            // cursor position.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePoint);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            // Runs on every move so Redraw can outline the candidate under the cursor before it is
            // clicked.
            _collCheck.Execute(_movePoint);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        { }

        /// <summary>
        /// Later draws paint over earlier ones, so a picked figure's select pen covers its hover
        /// and candidate outlines.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_mfgGhostNodeFs != null)
            {
                foreach (var f in _mfgGhostNodeFs)
                {
                    // Candidates get the thinner purple pen, width 5, so they stay distinct from
                    // the width-10 hover and select outlines.
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target2, _brush);
                }
            }

            // Success reflects the last Execute call, from either a move or a click, so the hover
            // outline follows the most recent cursor test.
            if (_collCheck.Success)
            {
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, _brush);
            }

            foreach (IFigure f in _selFigures.Values)
            {
                f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, _brush);
            }

        }

        public void Update()
        {
        }

        public bool CanDraw => true;

        /// <summary>
        /// The live map, not a copy; changes made by callers show up in later draws and in the
        /// count used on the next pick.
        /// </summary>
        public Dictionary<string, IFigure> SelFigures => _selFigures;
    }
}
