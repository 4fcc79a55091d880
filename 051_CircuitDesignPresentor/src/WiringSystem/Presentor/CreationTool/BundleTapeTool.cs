/*
 * Lets the user draw a bundle tape outline around segment figures chosen beforehand, then creates
 * the tape as a model entity. Left clicks collect path points, which are snapped orthogonally to
 * the previous click unless O turns snapping off. Mouse moves rebuild a ghost polygon, offset from
 * the clicked path plus the cursor. Enter turns the clicked points alone into the final figure.
 * CreateTableConnector then packs a new Whpa model, its connectivity record, updated connectivity
 * for each selected segment, the figure and a tree refresh into one EntityOperationInfo and runs
 * it as one MfgComponentCreation command.
 */
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor;

using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;


namespace WiringSystem.Presentor.CreationTool
{
    public class BundleTapeTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Used as the Type of the new Whpa and of its SchmConn, and as the Category of the created
        /// figure.
        /// </summary>
        private const int BundleTapeType = -8994;

        private IApp _App;
        /// <summary>
        /// Path points in model coordinates, in click order, each already refined by
        /// GetRefinementPoint, so every point after the first may be snapped against the one before
        /// it. Initialize clears the list after a successful Create.
        /// </summary>
        private readonly List<PointD> _clickPoints;

        private PolylineFigure _ghostPolyF;
        private PolylineFigure _createF;

        /// <summary>
        /// Segment figures supplied by the caller. Each one's UniqueName goes into the new tape's
        /// match list, and each one's connectivity gets the tape's Id added.
        /// </summary>
        private List<IFigure> _selectSegFs;

        private const int MIN_DRAW_POINT = 2;
        private const int MIN_CREATE_POINT = 2;

        /// <summary>
        /// Read once from the design at construction; every ghost polygon and the final polygon are
        /// built by offsetting the path by this distance.
        /// </summary>
        private readonly double _optionTapeOffset;
        private PointD _intPoint;

        /// <summary>
        /// Toggled with the O key; while true, each new point after the first is passed through
        /// GeometryUtil.SetOrthogonalEndPoint relative to the last click.
        /// </summary>
        private bool _canOrthogonalMode = true;

        public BundleTapeTool(IApp app, ICircuitDesign design, List<IFigure> segFList)
            : base(design)
        {
            _App = app;
            _selectSegFs = segFList;
            _clickPoints = new List<PointD>();
            _intPoint = default(PointD);

            _optionTapeOffset = AppHelper.GetOptionTapeOffset(design);
        }
        #region IController 멤버

        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (CanDraw)
            {
                MakeGhostPolyline(e.Location);
                _design.Presentor.View.UpdateDynamicView();
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            // Only the left button adds a point, and the click counter is raised before the point
            // is stored.
            if (e.Button != MouseButtons.Left) return;

            IncreaseClickCounter();
            _intPoint = GetRefinementPoint(e.Location);
            _clickPoints.Add(new PointD(_intPoint));
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.O)
            {
                _canOrthogonalMode = !_canOrthogonalMode;
            }
            else if (e.KeyCode == Keys.Return)
            {
                
                // Enter is the only key that ends input; Create does nothing when there is no
                // ghost yet or only one click.
                Create();
            }
        }
        #endregion

        private void Create()
        {
            // A single click is only one point and cannot form a path, so it is rejected.
            // _ghostPolyF is set only after the mouse has moved with at least one click stored.
            // Example: clicks at (0,0) and (10,0) give two points, which are offset into the final
            // polygon.
            if (_ghostPolyF != null && _clickPoints.Count != 1)
            {
                #region 그려진 포인터 리스트를 변수로 옮기기
                PointD[] point = new PointD[_clickPoints.Count];
                PointD[] offsetPoints;
                for (int i = 0; i < _clickPoints.Count; i++)
                {
                    point[i].X = _clickPoints[i].X;
                    point[i].Y = _clickPoints[i].Y;
                }
                // The final outline uses only the clicked points, so the trailing cursor point of
                // the ghost is dropped and the ghost figure is rebuilt.
                offsetPoints = GeometryUtil.CreateOffsettedPolygon(point, _optionTapeOffset);

                _ghostPolyF = new PolylineFigure(offsetPoints, true);

                // Must run before Initialize, because CreateTableConnector takes _ghostPolyF as
                // the new figure, and Initialize nulls it and clears the points.
                CreateTableConnector();
                InitClickCounter();
                Initialize();

                _design.Presentor.View.RenderAll(false);
                _design.Presentor.View.RestoreSelectionMode();
                #endregion
            }
        }

        #region Drawable 멤버

        public void Update()
        {

        }

        /// <summary>
        /// The ghost is drawn only while CanDraw holds and a polygon exists; the instruction text
        /// is drawn on every call.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                if (_ghostPolyF != null)
                    _ghostPolyF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _defaultPen, null);
            }

            // Text is drawn at 15x scale, so the line offsets 0, 1.2 and 2.4 land at 0, 18 and 36
            // device units. ResetTransform afterwards removes this scale, and with it any
            // transform set earlier on this Graphics.
            graphics.ScaleTransform(15.0f, 15.0f);


            string lineOne = "[OptionTape Input Mode]";
            graphics.DrawString(lineOne, GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 0.0f);

            // 두 번째 줄 : 그래픽 수정 가능을 알림
            string lineTwo = "Draw OptionTape, and then press the Enter key.";
            graphics.DrawString(lineTwo, GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 1.2f);

            // 그래픽 수정 취소 안내
            string thrieLine = "Cancel : ESC";
            graphics.DrawString(thrieLine, GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 2.4f);

            graphics.ResetTransform();
        }

        public override bool CanDraw
        {
            // MIN_DRAW_POINT - 1 is 1, so drawing starts after the first click, and the cursor
            // then supplies the second point of the ghost.
            get { return _clickPoints.Count >= MIN_DRAW_POINT - 1; }
        }
        #endregion

        /// <summary>
        /// Returns the tool to its no-click state; CanDraw is false again until the next click.
        /// </summary>
        protected override void Initialize()
        {

            _ghostPolyF = null;
            _clickPoints.Clear();

        }

        /// <summary>
        /// Within this class it is called only while CanDraw holds, so at least one click exists
        /// and the last index is valid. If the refined cursor equals the last click, the previous
        /// ghost is kept. Otherwise the ghost path is the clicks plus the cursor: clicks (0,0) and
        /// (10,0) with the cursor at (10,5) give three points, which are offset into the ghost
        /// polygon.
        /// </summary>
        protected void MakeGhostPolyline(Point mouseLocation)
        {
            PointD ghostPoint = GetRefinementPoint(mouseLocation);

            if (_clickPoints[_clickPoints.Count - 1].Equals(ghostPoint)) return;

            PointD[] ghostPoints = new PointD[_clickPoints.Count + 1];
            PointD[] offsetPoints;

            for (int i = 0; i < _clickPoints.Count; i++)
            {
                ghostPoints[i].X = _clickPoints[i].X;
                ghostPoints[i].Y = _clickPoints[i].Y;
            }
            ghostPoints[_clickPoints.Count].X = ghostPoint.X;
            ghostPoints[_clickPoints.Count].Y = ghostPoint.Y;

            if (CanMakeMovingPolyline(ghostPoints.Length))
            {

                offsetPoints = GeometryUtil.CreateOffsettedPolygon(ghostPoints, _optionTapeOffset);

                _ghostPolyF = new PolylineFigure(offsetPoints, true);
            }
            else
            {
                _ghostPolyF = null;
            }
        }

        /// <summary>
        /// Converts the mouse location to a model point through SetPoint. When orthogonal mode is
        /// on and a previous click exists, it also converts that click to pixels, then passes the
        /// pixel positions of the click and the mouse, plus the click's model point, to
        /// SetOrthogonalEndPoint, which adjusts the result.
        /// </summary>
        protected PointD GetRefinementPoint(Point mouseLocation)
        {
            PointD refinementPoint = new PointD(0, 0);
            SetPoint(mouseLocation, ref refinementPoint);

            // The first point has nothing to be orthogonal to, so it is returned as converted.
            if (_clickPoints.Count == 0) return refinementPoint;
            if (_canOrthogonalMode == false) return refinementPoint;

            Int32 lastClickIndex = _clickPoints.Count - 1;
            PointD startPoint = _clickPoints[lastClickIndex];
            Point startLocation = new Point()
            {
                X = (int)_design.Presentor.View.ViewHandler.XPositionToPixel(startPoint.X),
                Y = (int)_design.Presentor.View.ViewHandler.YPositionToPixel(startPoint.Y)
            };

            /*
                프로젝트에서 사용하는 ViewType.System 이라 좌표 좌측 상단에 원점이 있다. GeometryUtil.SetOrthogonalEndPoint 메서드에서 x,y좌표 부분을 직교좌표계로 수정(+를 
                -로 수정)

            */
            GeometryUtil.SetOrthogonalEndPoint(startLocation, mouseLocation, startPoint, ref refinementPoint);


            return refinementPoint;
        }

        protected bool CanMakeMovingPolyline(Int32 numOfPoint)
        {
            if (numOfPoint < MIN_DRAW_POINT) return false;
            return true;
        }

        private bool CanMakePolyline(Int32 numOfPoint)
        {
            if (numOfPoint < MIN_CREATE_POINT) return false;
            return true;
        }

        /// <summary>
        /// Collects the new model, its connectivity, the updated segment connectivity, the figure
        /// and the tree update in one EntityOperationInfo, and hands them all to a single
        /// MfgComponentCreation command.
        /// </summary>
        private void CreateTableConnector()
        {
            // 레이어
            string layerUniqName = MfgLayerCategory.Wire.ToString();

            EntityOperationInfo info = new EntityOperationInfo();

            // 새로 생성할 모델
            Whpa connector = new Whpa
            {
                Name = "BUNDLETAPE"
               ,
                Type = BundleTapeType
            };
            info.CreateModels.Add(connector);

            // 새로 생성할 연결 정보
            SchmConn newSchmCvty = new CircuitDesignPackage.Connectivity.SchmConn()
            {
                Id = connector.Id
               ,
                Type = BundleTapeType
            };

            // For each selected segment, a new SchmConn is built from its existing record with the
            // tape's Id added, and stored as an (existing, updated) pair.
            foreach (IFigure fig in _selectSegFs)
            {
                newSchmCvty.MatchIds.Add(fig.UniqueName, "BundleTape");
                // Schem 기존 정보
                SchmConn existSchmCvty = FindQueries.Schm(_design, fig.UniqueName);

                // 업데이트할 정보
                SchmConn updateSchmCvty = new SchmConn(existSchmCvty);
                updateSchmCvty.AddMatchId(connector.Id);
                info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(existSchmCvty, updateSchmCvty));
            }
            // 새로 생성할 Schem
            info.CreateSchemCvties.Add(newSchmCvty);

            // 새로 생성할 그래픽
            _createF = _ghostPolyF;
            _createF.SetBoundBoxes();
            _createF.UniqueName = connector.Id;
            _createF.Category = BundleTapeType;
            info.CreateFigures.Add(new Pair<IFigure, string>(_createF, layerUniqName));

            // 트리 갱신정보
            UpdateTreeAction treeAction = new UpdateTreeAction(_design, true, false, false);
            info.AddedObjectTreeNodeActions.Add(treeAction);

            // 명령
            MfgComponentCreation command = new MfgComponentCreation(_design, info);
            command.Execute();

            #region 구조트리
            _design.Presentor.View.RenderAll(true);
            #endregion
        }
    }
}
