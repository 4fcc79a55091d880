/*
 * Lets the user hover over and click figures in the circuit view, and highlights whatever figure
 * the collision checker finds under the cursor. Each constructor sets up a highlight pen and a
 * CollisionChecker2 that is limited to a named layer, to a prebuilt figure list, or to both. A
 * mouse move reruns the checker and asks for a dynamic repaint, so Redraw shows the current hit. A
 * left click reruns the checker at the click point and, if it succeeds, passes the checker to
 * CollisionOccured subscribers, which read the picked figure from it.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
using LocalizationPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
// using CircuitDesignPackage.Document.DataBase; (no file declares this namespace)

namespace CircuitDesignPresentor.CreationTool
{
    public class HilightPickingTool : IController
    {
        /// <summary>
        /// Subscribers get the checker itself rather than the figure, so they read CollisionFigure
        /// and any other result from it. The event is raised only after a successful left click.
        /// </summary>
        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);
        public event CollisionOccurHandler CollisionOccured;

        private readonly ICircuitDesign _design;
        private PointD _movePoint;
        private readonly Pen _hilightPen;
        private readonly ICollisionChecker _collCheck;
        private readonly string _selectItem;
        private readonly string _strTitle;
        private List<NoteGraphics> _ngs;

        /// <summary>
        /// Limits picking to the layer named by collCheckLayer and shows a selection note built
        /// from the same name. The checker gets no explicit figure list.
        /// </summary>
        public HilightPickingTool(ICircuitDesign design, string collCheckLayer)
        {
            _design = design;
            _movePoint = new PointD(0, 0);
            _selectItem = collCheckLayer;
            _hilightPen = GraphicsFactory.GetPen("HilightPen_100Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 30.0f;
            _hilightPen.StartCap = LineCap.Round;
            _hilightPen.EndCap = LineCap.Round;
            _collCheck = new CollisionChecker2(design.Presentor.View,
                                                design.Presentor.SelectionService,
                                                AppHelper.GetLayer(design, collCheckLayer),
                                                null);

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.InstallPickUp, collCheckLayer);
        }
        /// <summary>
        /// Same layer-based setup and 30-wide pen as the first constructor, but it keeps the given
        /// title and builds no selection note.
        /// </summary>
        public HilightPickingTool(ICircuitDesign design, string collCheckLayer, string title)
        {
            _design = design;
            _strTitle = title;
            _movePoint = new PointD(0, 0);
            _selectItem = collCheckLayer.ToString();
            _hilightPen = GraphicsFactory.GetPen("HilightPen_100Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 30.0f;
            _hilightPen.StartCap = LineCap.Round;
            _hilightPen.EndCap = LineCap.Round;
            _collCheck = new CollisionChecker2(design.Presentor.View,
                                                design.Presentor.SelectionService,
                                                AppHelper.GetLayer(design, collCheckLayer),
                                                null);
        }
        /// <summary>
        /// Picks only figures of the given entity type. It scans the Circuit layer, keeps figures
        /// whose Category equals the enum's integer value, and gives that list to the checker with
        /// no layer. The pen is thinner (5), and the note shows a prompt built from the type name.
        /// </summary>
        public HilightPickingTool(ICircuitDesign design, EntityType type)
        {
            _design = design;
            _movePoint = new PointD(0, 0);
            _hilightPen = GraphicsFactory.GetPen("HilightPen_100Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 5.0f;
            _hilightPen.StartCap = LineCap.Round;
            _hilightPen.EndCap = LineCap.Round;
            _selectItem = "Please select " + type.ToString();

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.InstallPickUp, _selectItem);

            List<IFigure> figs = new List<IFigure>();

            ILayer layer = AppHelper.GetLayer(_design, MfgLayerCategory.Circuit.ToString()); //Circuit만

            foreach (IFigure fig in layer.Figures)
            {
                if (fig.Category == (int)type)
                {
                    figs.Add(fig);
                }
            }

            _collCheck = new CollisionChecker2(design.Presentor.View,
                                                design.Presentor.SelectionService,
                                                null,
                                                figs);
        }

        /// <summary>
        /// Gives the checker both the Circuit layer and its Figures. The 'as' cast yields null if
        /// Figures is not a List&lt;IFigure&gt;, which leaves only the layer. Uses a fainter (alpha
        /// 100), 10-wide pen.
        /// </summary>
        public HilightPickingTool(ICircuitDesign design)
        {
            _design = design;
            _movePoint = new PointD(0, 0);            
            _selectItem = MfgLayerCategory.Circuit.ToString();
            _hilightPen = GraphicsFactory.GetPen("HilightPen_50Round");
            _hilightPen.Color = Color.FromArgb(100, Color.Red);
            _hilightPen.Width = 10.0f;
            _hilightPen.StartCap = LineCap.Round;
            _hilightPen.EndCap = LineCap.Round;

            ILayer layerSaveMfg = AppHelper.GetLayer(design, MfgLayerCategory.Circuit.ToString());
            _collCheck = new CollisionChecker2(design.Presentor.View,
                                            design.Presentor.SelectionService,
                                            layerSaveMfg,
                                            layerSaveMfg.Figures as List<IFigure>);

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.InstallPickUp, MfgLayerCategory.Circuit.ToString());

        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // A local point is used so a click does not overwrite _movePoint. The selection
            // service's hit-test info is prepared from the same screen location before the checker
            // runs on the CAD-space point.
            PointD cadPoint = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref cadPoint);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(cadPoint);

            // Only a successful check raises the event; a miss is ignored.
            if (_collCheck.Success)
            {
                if (CollisionOccured != null)
                {
                    CollisionOccured(_collCheck);
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Hover runs the same conversion and check as a click, but keeps the point in
            // _movePoint and only asks the view to refresh its dynamic layer. Redraw then shows
            // the figure under the cursor without the event being raised.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePoint);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_movePoint);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {

        }
        public void Redraw(Graphics graphics)
        {
            // Notes are drawn first so the highlight paints over them.
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            if (_collCheck.Success)
            {
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen, null);
                // MOLD figures also get a rectangle around their VisibleBox, drawn with the same
                // pen on top of their own highlight.
                if (_collCheck.CollisionFigure.Category == (int)MfgLayerCategory.MOLD)
                {
                    RectangleFigure rectf = new RectangleFigure(_collCheck.CollisionFigure.VisibleBox);
                    rectf.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen, null);
                }
            }
        }
        /// <summary>
        /// Exposes the checker so callers can read the last hover or click result outside the
        /// event.
        /// </summary>
        public ICollisionChecker CollisionChecker
        {
            get { return _collCheck; }
        }

        public bool CanDraw
        {
            get { return true; }
        }
    }
}
