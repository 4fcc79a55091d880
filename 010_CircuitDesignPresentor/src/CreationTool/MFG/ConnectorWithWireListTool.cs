/*
 * Places a connector, built from a connector manager, with a single left click. The constructor
 * first creates the connector figure into the manager, then hands that figure to a mover that
 * keeps its centre on the cursor. Redraw highlights the figure while CanDraw holds. A click runs a
 * creation operation and executes it, records the tool's id in the design's executed ids, and
 * returns the view to selection mode.
 */
using CircuitDesignPackage.Document;
using ZenbeNex;
using System.Windows.Forms;
using System.Drawing;
// using CircuitDesignPresentor.Editor; (no file declares this namespace)
using ZenbeNex.Controller;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using Lemonade.Mathmatics;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.CreationTool.MFG
{
    public class ConnectorWithWireListTool : CreateHarnessTool, IController
    {
        /// <summary>Member of Connector Manager</summary>
        private ConnectorManager _cm;
        private string _id;

        /// <summary>
        /// Bound to the figure created just before it, so CreateConnectorFigure must run first in
        /// the constructor.
        /// </summary>
        private readonly IFigureMover _figureMover;
        /// <summary>
        /// Only ever set to Empty, so OnMouseMove moves the figure on every call while CanDraw
        /// holds.
        /// </summary>
        private readonly PointD _fixPoint;
        /// <summary>Constructor of class</summary>
        /// <param name="design">It has document method</param>
        public ConnectorWithWireListTool(ICircuitDesign design, ConnectorManager cm, string id)
            : base(design)
        {
            _cm = cm;
            _id = id;

            CreateConnectorFigure();
            _figureMover = new CenterPointFigureMover(design.Presentor.View, cm.ConnectorFig);
            _fixPoint = PointD.Empty;
        }
        private void CreateConnectorFigure()
        {
            _cm.ConnectorFig = CircuitDesignPresentor.Create.CreationHelper.CreateConnectorFigure(_design, _cm);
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
            CreateConnector();
            IncreaseClickCounter();
            InitClickCounter();
            // Selection mode is restored after every click, also after the early exit in
            // CreateConnector, so each click ends with the view back in selection mode.
            _design.Presentor.View.RenderAll(false);
            _design.Presentor.View.RestoreSelectionMode();
        }
        private void CreateConnector()
        {
            var op = Operator();
            var eoi = op.Operate();
            // A null result means there is nothing to create; the view is reset and nothing is
            // recorded under _id.
            if (eoi == null)
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
                return;
            }
            var execute = new CircuitComponentCreation(_design, eoi);
            execute.Execute();
            if (_design.ExecuteIds != null)
            {
                // The id is stored as both key and value and added only once, so repeated
                // creations with the same id leave a single entry; a null ExecuteIds skips
                // recording.
                if (!_design.ExecuteIds.ContainsKey(_id))
                    _design.ExecuteIds.Add(_id, _id);
            }
            _design.Presentor.View.RenderAll(true);
        }

        /// <summary>Execute operation</summary>
        private IOperation Operator()
        {
            return new ConnectorWithWireListCreator(_design, _cm);
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if(CanDraw)
            {
                if (_fixPoint.IsEmpty)
                {
                    _figureMover.Move(e.Location);
                }
                _design.Presentor.View.UpdateDynamicView();
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            
        }


        public void Update()
        {
            
        }


        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                if (_cm.ConnectorFig != null)
                    _cm.ConnectorFig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collistionPen, _brush);
            }
        }

        public override bool CanDraw
        {
            get
            {
                // True for any counter from -1 upward, so moving and drawing continue unless the
                // counter drops below -1.
                return (_clickCounter >= -1);
            }
        }

        bool CanCreate
        {
            // Holds only when the counter is exactly 0.
            get { return _clickCounter == 0; }
        }
    }
}
