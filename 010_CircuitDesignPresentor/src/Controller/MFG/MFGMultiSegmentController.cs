/*
 * Drag controller for a figure that, while being moved, shows guide segments from its center to
 * each related figure on the decoration layer. Initialize and a body hit on mouse down copy the
 * figure's boxes into the ghost and rebuild one segment per key in the figure's connection
 * MatchIds. While moving, the ghost shifts by the per-tick offset and each segment's first end
 * follows the ghost center. Mouse up records the move, and Redraw shows the ghost and segments
 * only while controlling.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

// using CircuitDesignPresentor.Display; (no file declares this namespace)

using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Controller;
// using Lemonade.Debug; (no file declares this namespace)

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Controller.MFG
{
    public class MFGMultiSegmentController : BaseCircuitController
    {
        /// <summary>
        /// One entry per MatchIds key, in the dictionary's enumeration order; an id not found on
        /// the layer leaves its entry at zero coordinates, but it stays in the list.
        /// </summary>
        private List<SegmentFigure> _links = new List<SegmentFigure>();
        private SegmentFigure _linkFig;
        /// <summary>
        /// True only when SetRelationFigure found both the decoration layer and a non-empty
        /// MatchIds; it gates both the segment updates and their drawing.
        /// </summary>
        private bool _showLink;

        #region Public Properties
        /// <summary>
        /// Component 관련 이동을 하는 경우 true가 된다.
        /// </summary>
        public bool CanSelfMove { get; set; } // MFG Component Controller에 의해 Move할 수 없는 상태로 빠질 수도 있음.
        #endregion Public Properties

        public MFGMultiSegmentController(ICircuitDesign design, IFigure figure) : base(design, figure)
        {
            _linkFig = new SegmentFigure(0, 0, 0, 0);
            _showLink = false;
        }

        public override void Initialize()
        {
            base.Initialize();

            _ghostFigure.FitBox.Set(Figure.FitBox);
            _ghostFigure.VisibleBox.Set(Figure.VisibleBox);

            _showLink = SetRelationFigure();
        }

        private bool SetRelationFigure()
        {
            ILayer ly = AppHelper.GetLayer(_design, MfgLayerCategory.DECORATION.ToString());
            // Early returns leave the previous _links untouched, but the false result stops them
            // from being used or drawn.
            if(ly == null) return false;

            SchmConn conn = FindQueries.Schm(_design, Figure.UniqueName);
            if(conn == null) return false;
            if(conn.MatchIds.Count == 0) return false;

            _links.Clear();
            int total = conn.MatchIds.Count;

            // The list is filled before the loop so that index k lines up with the key order; k
            // advances even when a figure is missing.
            for(int i = 0; i < total; i++) { _links.Add(new SegmentFigure(0, 0, 0, 0)); }
            int k = 0;

            double cx = Figure.FitBox.CenterX;
            double cy = Figure.FitBox.CenterY;

            foreach(string id in conn.MatchIds.Keys)
            {
                IFigure fig = ly.FindFigure(id);

                if(fig != null)
                {
                    _links[k].X1 = cx;
                    _links[k].Y1 = cy;

                    _links[k].X2 = fig.FitBox.CenterX;
                    _links[k].Y2 = fig.FitBox.CenterY;
                }

                k++;
            }

            return true;
        }
        /// <summary>
        /// 자식 Controller에 대한 설정을 한다.
        /// 드래그를 시작할 때마다 호출된다.
        /// </summary>
        public override void SetRelationControllers()
        {
            // This is set to true only; nothing in this class resets it to false.
            if (_selService.SelectionFigures.ContainsKey(Figure.UniqueName)) CanSelfMove = true;

            // Shift Ortho를 하는 자식 Controller의 이벤트를 무시하지 않도록 한다.
            CircuitControlAgent.SetMfgChilds(_design, this, Figure);
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

			if (IsNotSizeControlling)
			{
	            // On a hit, SetRelationFigure runs a second time after Initialize, using the same
	            // figure position.
	            if (HitTest(e.X, e.Y))
				{
					CanBodyMove = true;
					_showLink = SetRelationFigure();
				}
			}
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;

            if (CanBodyMove)
            {
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
                if(_showLink)
                {
                    // Only the first ends move; the second ends keep the matched figures' centers.
                    // For example, with the ghost center at (10,5) and a tick of (2,0), every X1
                    // becomes 12.
                    double x = GhostFigure.FitBox.CenterX; double y = GhostFigure.FitBox.CenterY;

                    foreach(SegmentFigure fig in _links)
                    {
                        fig.X1 = x;
                        fig.Y1 = y;
                    }
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // Only body moves record an action; a press that missed the figure records nothing.
            if (CanBodyMove) AddFreeAction();
        }

		public override void OnKeyDown(KeyEventArgs e)
		{
			
		}

        public override void Redraw(Graphics graphics)
        {
            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);

            if (IsControllingTriggered)
            {
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
                if(_showLink)
                {
                    foreach(SegmentFigure fig in _links)
                    {
                        fig.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen, null);
                    }
                }
            }
        }
    }
}
