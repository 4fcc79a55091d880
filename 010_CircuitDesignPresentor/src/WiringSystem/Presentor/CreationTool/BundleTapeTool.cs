/*
 * Draws an option tape for a set of schematic segments chosen before the tool starts. Left clicks
 * collect path vertices, each optionally forced orthogonal to the previous click. Each mouse move
 * previews the path, plus the cursor, as a closed polygon offset by the project's tape offset. The
 * O key toggles orthogonal mode. Enter rebuilds the polygon from the clicks alone, then creates a
 * BUNDLETAPE model, its schematic connectivity, matching updates to each selected segment and the
 * figure, all in one MfgComponentCreation. The tool then clears its clicks and returns the view to
 * selection mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.View.MdiForm;
using CircuitDesignPresentor.EventAggregator;
using ZenbeNex.Controller;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using ZenbeNex.Util;
using CircuitDesignPackage.LibraryReader;
using CircuitDesignPresentor.Host;

namespace WiringSystem.Presentor.CreationTool
{
    public class BundleTapeTool : CreateHarnessTool, IController
    {
        const int MIN_DRAW_POINT = 2;
        const int MIN_CREATE_POINT = 2;
        private IApp _App;
        readonly List<PointD> _clickPoints;
        PolylineFigure _ghostPolyF, _createF;

        bool _canOrthogonalMode = true;
        List<IFigure> _selectSegFs;
        /// <summary>
        /// The offset is read once at construction, so a later change to the option does not affect
        /// a running tool.
        /// </summary>
        readonly double _optionTapeOffset;
        PointD _intPoint;

        public BundleTapeTool(IApp app, ICircuitDesign design, List<IFigure> segFList)
            : base(design)
        {
            _App = app;
            _selectSegFs = segFList;

            _clickPoints = new List<PointD>();
            _intPoint = new PointD();
            _optionTapeOffset = AppHelper.GetOptionTapeOffset(design);
        }

        /// <summary>
        /// The point is refined before it is added, so the orthogonal constraint is measured
        /// against the previous click, not against the new one. A copy of the point is stored in
        /// the list.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            IncreaseClickCounter();
            _intPoint = GetRefinementPoint(e.Location);
            _clickPoints.Add(new PointD(_intPoint));
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // The guard matters because MakeGhostPolyline reads the last click and would index
            // into an empty list before the first click.
            if (CanDraw)
            {
                MakeGhostPolyline(e.Location);
                _design.Presentor.View.UpdateDynamicView();
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Only O and Return are handled here. O switches orthogonal snapping for the following
            // points, and Return commits the tape.
            if (e.KeyCode == Keys.O)
            {
                _canOrthogonalMode = !_canOrthogonalMode;
            }
            else if (e.KeyCode == Keys.Return)
            {                
                    Create();
            }
        }

        void Create()
        {           
            // A preview must already exist, which requires a mouse move after a click. At least
            // two clicks are also required.
            if (_ghostPolyF != null && CanMakePolyline(_clickPoints.Count))
            {
                // Rebuilds the polygon from the clicks alone, without the trailing cursor point of
                // the preview. At least two clicks are required, so a single point is never
                // offset into a polygon.
                PointD[] pointDary = new PointD[_clickPoints.Count];

                for (int i = 0; i < _clickPoints.Count; i++)
                {
                    pointDary[i].X = _clickPoints[i].X;
                    pointDary[i].Y = _clickPoints[i].Y;                    
                }

                PointD[] offsettedPoints =
                GeometryUtil.CreateOffsettedPolygon(pointDary, _optionTapeOffset);
        
                _ghostPolyF = new PolylineFigure(offsettedPoints, true);
                // CreateTableConnector uses _ghostPolyF as the figure it creates, so it must run
                // before Initialize clears that reference.
                CreateTableConnector();                

                InitClickCounter();
                Initialize();               
                _design.Presentor.View.RenderAll(false);
                _design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void Update()
        {         
        }

        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                // polyline redraw
                if (_ghostPolyF != null) _ghostPolyF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _defaultPen, null);            
            }
            // The instructions are drawn in a 15x scaled space, so y offsets of 0, 1.2 and 2.4
            // land about 0, 18 and 36 device units down.
            graphics.ScaleTransform(15.0f, 15.0f);

            string strInputMode = "[OptionTape Input Mode]";
            graphics.DrawString(strInputMode, GraphicsFactory.GetFont("Arial"), Brushes.White,
                 0, 0);

            string strStep2 = "Draw OptionTape, and then press the Enter key.";
            graphics.DrawString(strStep2, GraphicsFactory.GetFont("Arial"), Brushes.White,
                0, 1.2f);

            string strCancel = "Cancel : ESC";
            graphics.DrawString(strCancel, GraphicsFactory.GetFont("Arial"), Brushes.White,
                 0, 2.4f);

            // This sets an identity transform, not whatever transform the Graphics had before this
            // method.
            graphics.ResetTransform();        
        }

        public override bool CanDraw
        {
            // Drawing starts after the first click, because the preview needs a last click to
            // extend from.
            get { return _clickPoints.Count >= 1; }
        }

        /// <summary>
        /// Resets only the path state; the base click counter is reset separately by
        /// InitClickCounter in Create.
        /// </summary>
        protected override void Initialize()
        {
            _ghostPolyF = null;
            _clickPoints.Clear();
        }

        protected void MakeGhostPolyline(Point mouseLocation)
        {
            // mouse position modify
            PointD refinementPos = GetRefinementPoint(mouseLocation);
            // When the cursor sits on the last click, the previous preview is kept, so no
            // zero-length final segment is offset.
            if (_clickPoints[_clickPoints.Count - 1].Equals(refinementPos)) return;

            // The clicks are followed by the cursor point. For example, one click at (0,0) with
            // the cursor at (10,0) gives two points, which are offset into a closed polygon around
            // that segment.
            PointD[] points = new PointD[_clickPoints.Count + 1];
            for (int i = 0; i < _clickPoints.Count; i++)
            {
                points[i].X = _clickPoints[i].X;
                points[i].Y = _clickPoints[i].Y;
            }

            points[_clickPoints.Count].X = refinementPos.X;
            points[_clickPoints.Count].Y = refinementPos.Y;

            if (CanMakeMovingPolyline(points.Length))
            {
                PointD[] offsettedPoints = 
                GeometryUtil.CreateOffsettedPolygon(points, _optionTapeOffset);        

                _ghostPolyF = new PolylineFigure(offsettedPoints, true);
            }
            else
            {
                _ghostPolyF = null;
            }
        }

        protected PointD GetRefinementPoint(Point mouseLocation)
        {
            PointD convertedPoint = new PointD(0, 0);
            SetPoint(mouseLocation, ref convertedPoint);

            // The first point has no predecessor, so it is never constrained.
            if (_clickPoints.Count == 0) return convertedPoint;
            if (!_canOrthogonalMode) return convertedPoint;
            // orthogonal

            int lastPointIdx = _clickPoints.Count - 1;
            PointD prevPos = _clickPoints[lastPointIdx];
            // The previous click is projected back to pixels so that SetOrthogonalEndPoint can
            // compare it with the raw mouse location in the same screen space.
            Point prevScreenPos =
                new Point((int)_design.Presentor.View.ViewHandler.XPositionToPixel(prevPos.X),
                (int)_design.Presentor.View.ViewHandler.YPositionToPixel(prevPos.Y));

            GeometryUtil.SetOrthogonalEndPoint(
                prevScreenPos, mouseLocation, prevPos, ref convertedPoint);

            return convertedPoint;
        }

        protected bool CanMakeMovingPolyline(int numOfPoint)
        {
            if (numOfPoint >= 2) return true;
            return false;
        }


        private bool CanMakePolyline(int numOfPoint)
        {
            if (numOfPoint >= 2) return true;
            return false;
        }

        /// <summary>
        /// Collects every change in one EntityOperationInfo and executes it through a single
        /// MfgComponentCreation.
        /// </summary>
        void CreateTableConnector()
        {
            string strLayerName = MfgLayerCategory.BaseMFG.ToString();
            EntityOperationInfo editInfo = new EntityOperationInfo();
            Whpa whpa = new Whpa() { Name = "BUNDLETAPE", Type = (int)EntityType.BUNDLETAPE};
            editInfo.CreateModels.Add(whpa); //createModel ADD
            // The new connectivity record shares the model's Id and lists each selected segment's
            // UniqueName, tagged "BundleTape".
            SchmConn connSchemtic = new SchmConn() { Id = whpa.Id, Type = (int)EntityType.BUNDLETAPE };
            
            foreach (IFigure figSch in _selectSegFs)
            {
                connSchemtic.MatchIds.Add(figSch.UniqueName, "BundleTape");
                // Each segment's existing connectivity record is looked up by the figure's
                // UniqueName.
                SchmConn schCon = FindQueries.Schm(_design, figSch.UniqueName);
                
                //클론생성을 깊은 복사로 생성
                SchmConn schCon2 = new SchmConn(schCon);

                schCon2.AddMatchId(whpa.Id);
                // The pair holds the existing record and its updated copy, which now also matches
                // the new model's Id.
                editInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(schCon, schCon2));
            }
            editInfo.CreateSchemCvties.Add(connSchemtic); //createconnmodel 

            // The preview object itself becomes the created figure. Its bounds are computed, and
            // it is tagged with the model Id and the BUNDLETAPE category before going onto the
            // BaseMFG layer.
            _createF = _ghostPolyF;
            _createF.SetBoundBoxes();

            _createF.UniqueName = whpa.Id;
            _createF.Category = (int)EntityType.BUNDLETAPE;

            editInfo.CreateFigures.Add(new Pair<IFigure, string>(_createF, strLayerName));

            // Adds a tree update action that runs as part of the same creation.
            UpdateTreeAction AppendTreeAction = new UpdateTreeAction(_design, true, false, false);
            editInfo.AddedObjectTreeNodeActions.Add(AppendTreeAction);

            MfgComponentCreation CopyCreation = new MfgComponentCreation(_design, editInfo);
            CopyCreation.Execute();
            
            _design.Presentor.View.RenderAll(true);
        }
    }
}
