/*
 * Implements a picking controller that tests the figure under the cursor with a collision checker
 * and highlights whatever it hits. The constructors differ only in the figures the checker tests
 * (a named layer, one category from the BaseMFG layer, or the whole BaseMFG layer) and in the
 * highlight pen. OnMouseMove runs the checker on every move and requests a dynamic redraw. Redraw
 * then reads the same checker state to draw the hit figure. A left click runs the check again and,
 * on a hit, passes the checker to CollisionOccured subscribers.
 */
using System.Collections.Generic;
using Lemonade.Mathmatics;
using ZenbeNex.Controller;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Drawing;
using ZenbeNex.View;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPresentor.Edit;
// using Lemonade.Geometry; (no file declares this namespace)

namespace CircuitDesignPresentor.CreationTool
{
    public class HilightPickingTool : IController
    {
        readonly ICircuitDesign _design;

        PointD _movePoint;

        readonly Pen _hilightPen;

        readonly ICollisionChecker _collCheck;        
        /// <summary>
        /// Subscribers receive the checker itself, so they read CollisionFigure from the same state
        /// that Redraw highlights.
        /// </summary>
        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);
        public event CollisionOccurHandler CollisionOccured;
        readonly string _selectItem;
        readonly string _strTitle;
        List<NoteGraphics> _ngs;

        /// <summary>
        /// Tests the figures of the named layer, and uses the same name as the text of the
        /// selection note. The pen is 30 wide with alpha 200.
        /// </summary>
        public HilightPickingTool(ICircuitDesign design, string collCheckLayer)
        {   
            _design = design;
            _movePoint = new PointD(0, 0);            
            _selectItem = collCheckLayer;

            _hilightPen = GraphicsFactory.GetPen("HilightPen_100Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 30f;
            _hilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _collCheck =
                new CollisionChecker2(
                    design.Presentor.View,
                    design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer),
                    null);
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, LocalizationPackage.MenuStrings.PROCACOMPORSIZING, collCheckLayer);

        }
        /// <summary>
        /// Builds the same layer-based checker and 30-wide pen as the first constructor, and also
        /// keeps the given title.
        /// </summary>
        public HilightPickingTool(ICircuitDesign design, string collCheckLayer, string title)
        {
            _design = design;
            _strTitle = title;
            _movePoint = new PointD(0, 0);
            _selectItem = collCheckLayer.ToString();

            _hilightPen = GraphicsFactory.GetPen("HilightPen_100Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 30f;
            _hilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _collCheck =
                new CollisionChecker2(
                    design.Presentor.View,
                    design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer),
                    null);
        }

        /// <summary>
        /// Collects only the BaseMFG figures whose Category equals the enum value and gives the
        /// checker that list with no layer. For example, a type named MOLD yields the note text
        /// "Please select MOLD". The pen here is only 5 wide.
        /// </summary>
        public HilightPickingTool(ICircuitDesign design, EntityType type)
        {
            _design = design;
            _movePoint = new PointD(0, 0);
            _hilightPen = GraphicsFactory.GetPen("HilightPen_100Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 5f;
            _hilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _selectItem = "Please select " + type.ToString();
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, LocalizationPackage.MenuStrings.PROCACOMPORSIZING, _selectItem);
            List<IFigure> collFigures = new List<IFigure>();
            ILayer layer = AppHelper.GetLayer(_design, MfgLayerCategory.BaseMFG.ToString());

            foreach (IFigure fig in layer.Figures)
            {
                if (fig.Category == (int)type)
                {
                    collFigures.Add(fig);
                }
            }
            _collCheck =
                new CollisionChecker2(
                    design.Presentor.View,
                    design.Presentor.SelectionService, null, collFigures);
        }

        public HilightPickingTool(ICircuitDesign design)
        {
            _design = design;
            _movePoint = new PointD(0, 0);            
            _selectItem = MfgLayerCategory.BaseMFG.ToString();

            _hilightPen = GraphicsFactory.GetPen("HilightPen_50Round");
            _hilightPen.Color = Color.FromArgb(100, Color.Red);
            _hilightPen.Width = 10f;
            _hilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            var layer = AppHelper.GetLayer(design, MfgLayerCategory.BaseMFG.ToString());
            // Passes both the BaseMFG layer and its figures. The as cast passes null if Figures is
            // not a List<IFigure>.
            _collCheck =
                new CollisionChecker2(
                    design.Presentor.View,
                    design.Presentor.SelectionService, layer, layer.Figures as List<IFigure> );

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, LocalizationPackage.MenuStrings.PROCACOMPORSIZING, MfgLayerCategory.BaseMFG.ToString());
            
        }
        /// <summary>
        /// Converts into a local point, so _movePoint keeps the last hover position.
        /// SetupHitTestInfo runs before Execute so the selection service holds hit data for this
        /// pixel during the check.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            PointD movePoint = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(
                _design.Presentor.View, e.Location, ref movePoint);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            _collCheck.Execute(movePoint);
            
            if (_collCheck.Success)
            {
                if (CollisionOccured != null)
                    CollisionOccured(_collCheck);                
            }
            else
            {
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {            
        }

        /// <summary>
        /// Runs the check on every move so that Success and CollisionFigure follow the hover.
        /// UpdateDynamicView then repaints through Redraw.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(
                _design.Presentor.View, e.Location, ref _movePoint);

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
            //do nothing
        }

        /// <summary>
        /// The note is drawn first, so the highlight is painted over it. The result shown comes
        /// from the most recent Execute call, from either a move or a click.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            if (_collCheck.Success)
            {
               _collCheck.CollisionFigure.HighlightDraw(
                    graphics,
                    _design.Presentor.View.ViewHandler,
                    _hilightPen, null);
               // A MOLD figure also gets a rectangle built from its VisibleBox, drawn with the
               // same pen to mark its bounds.
               if (_collCheck.CollisionFigure.Category == (int)MfgLayerCategory.MOLD)
               {
                   RectangleFigure square = new RectangleFigure(_collCheck.CollisionFigure.VisibleBox);

                   square.HighlightDraw(
                       graphics,
                       _design.Presentor.View.ViewHandler,
                       _hilightPen, null);

               }
            }            
        }

        /// <summary>
        /// Lets a caller read the hit figure outside the event, for example after a click.
        /// </summary>
        public ICollisionChecker CollisionChecker { get { return _collCheck; } }

          public bool CanDraw  
        {
            get { return true; }
        }
    }
}
