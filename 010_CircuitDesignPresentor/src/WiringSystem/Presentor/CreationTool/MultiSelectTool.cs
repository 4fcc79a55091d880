/*
 * Mouse and keyboard controller that lets the user pick several figures in the view. Each mouse
 * move runs the collision checker at the cursor so Redraw can highlight the figure under it. A
 * left click adds the hit figure to a selection keyed by unique name. Enter raises Completed once
 * at least one figure has been picked. Redraw paints the prompt notes, the hover hit in red with
 * its visible box, and the picked figures in green. The constructor chosen sets the hit-test
 * scope: either one named layer, or the figures of the Link and Splice layers.
 */
using WiringSystem.Helper;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex;

using System.Drawing;
using CircuitDesignPresentor.Helper;
using LocalizationPackage;
using LayoutAlgorithm;
using CircuitDesignPresentor.Edit;
using CircuitDesignPackage.Etc;

namespace WiringSystem.Presentor.CreationTool
{
    public class MultiSelectTool : IController
    {
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Cursor position in CAD coordinates, overwritten on every mouse move.
        /// </summary>
        private PointD _movePoint;        

        readonly Pen _hilightPen;
        readonly Pen _selectPen;
        readonly SolidBrush _brush;
        readonly ICollisionChecker _collCheck;
        public delegate void CompleteActionHandler();
        public event CompleteActionHandler Completed;
        readonly string _selectItem;
        readonly string _title;

        List<NoteGraphics> _ngs;

        /// <summary>
        /// Keyed by UniqueName, so clicking the same figure again does not add it twice.
        /// </summary>
        readonly Dictionary<string, IFigure> _selFigures = new Dictionary<string, IFigure>();

        //부품과 배선의 부모가 되는 형상을 추출하기 위함
        IFigure _baseFigure;

        /// <summary>
        /// Same as the three-argument constructor with an empty title.
        /// </summary>
        public MultiSelectTool(ICircuitDesign design, string collCheckLayer)
            : this(design, collCheckLayer, "")
        {

        }

        /// <summary>
        /// Hit tests are limited to the layer named collCheckLayer, and the prompt note uses the
        /// same name. _brush is not set here, so highlights are drawn with a null brush.
        /// </summary>
        public MultiSelectTool(ICircuitDesign design, string collCheckLayer, string title)
        {
            _design = design;
            _title = title;
            _movePoint = new PointD(0, 0.0);
            _selectItem = collCheckLayer;

            _hilightPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 10;
            _hilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _selectPen = GraphicsFactory.GetPen("SelectPen_200Round");
            _selectPen.Color = Color.FromArgb(200, Color.LawnGreen);
            _selectPen.Width = 10;
            _selectPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _selectPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _collCheck = new CollisionChecker2(design.Presentor.View,
                                              design.Presentor.SelectionService,
                                              AppHelper.GetLayer(design, collCheckLayer),
                                              null);
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.msg_id_0689, collCheckLayer);
        }

        /// <summary>
        /// The candidates are the Link and Splice figures copied into a list at construction time.
        /// Figures added to those layers later are not hit-tested. Pens are 5 wide here, compared
        /// with 10 in the layer-based constructor.
        /// </summary>
        public MultiSelectTool(ICircuitDesign design)
        {
            _design = design;
            _movePoint = new PointD(0, 0.0);

            List<IFigure> trgtFigures = new List<IFigure>();
            ILayer layer1 = AppHelper.GetLayer(design, MfgLayerCategory.Link);
            ILayer layer2 = AppHelper.GetLayer(design, MfgLayerCategory.Splice);
            trgtFigures.AddRange(layer1.Figures);
            trgtFigures.AddRange(layer2.Figures);


            _hilightPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 5;
            _hilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _selectPen = GraphicsFactory.GetPen("SelectPen_200Round");
            _selectPen.Color = Color.FromArgb(200, Color.LawnGreen);
            _selectPen.Width = 5;
            _selectPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _selectPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _collCheck = new CollisionCheckerAll(design.Presentor.View,
                                              design.Presentor.SelectionService,
                                              null,
                                              trgtFigures);
            _brush = GraphicsFactory.GetSolidBrush("AnnotationTextBrush");
            // The brush colour is set only when GetSolidBrush returns a brush.
            if (_brush != null) _brush.Color = Color.LawnGreen;
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.msg_id_0689, "부모형상선택");
        }

        #region IController 멤버

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            PointD devCadLocation = new PointD(0, 0);
            // The click is converted to CAD coordinates for the checker, while the hit-test info
            // is set up from the screen location before Execute.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref devCadLocation);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(devCadLocation);
            if (_collCheck.Success)
            {
                IFigure f = _collCheck.CollisionFigure;
                if (f != null)
                {
                    // The full view is re-rendered only when a new figure is added, not on repeat
                    // clicks.
                    if (!_selFigures.ContainsKey(f.UniqueName))
                    {
                        _selFigures.Add(f.UniqueName, f);
                        _design.Presentor.View.RenderAll();
                    }
                }
            }
            
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePoint);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            // Execute updates Success and CollisionFigure, which Redraw reads for the hover
            // highlight.
            _collCheck.Execute(_movePoint);

            // 화면출력
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter with nothing picked does nothing. Completed is raised without clearing
                // _selFigures, so handlers can still read SelFigures.
                if (_selFigures.Count > 0)
                {
                    if (Completed != null)
                    {
                        Completed();
                    }
                }
            }
            
        }

        public void Update()
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            // Layer에 Collision확인
            if (_collCheck.Success)
            {
                // The hovered figure is drawn with the red pen, and its visible box is drawn as a
                // separate rectangle.
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen, _brush);

                RectangleFigure bf = new RectangleFigure(_collCheck.CollisionFigure.VisibleBox);
                bf.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen, null);
            }
            // Picked figures are drawn after the hover highlight, so the green pen paints over the
            // red where they overlap.
            foreach (IFigure f in _selFigures.Values)
            {
                f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, _brush);
            }
        }

        public ICollisionChecker CollisionChecker { get { return _collCheck; } }


        /// <summary>
        /// Always true, so the view always calls Redraw for this tool.
        /// </summary>
        public bool CanDraw { get { return true; } }

        #endregion

        public Dictionary<string, IFigure> SelFigures { get { return _selFigures; } }
        public IFigure BaseFigure { get => _baseFigure; set => _baseFigure = value; }
    }

}
