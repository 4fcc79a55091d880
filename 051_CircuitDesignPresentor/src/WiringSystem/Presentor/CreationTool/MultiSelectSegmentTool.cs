/*
 * Holds a string-keyed map of selected segment figures and exposes its values through
 * SelectedSegments. The constructor creates the map and the segment list empty, and no member of
 * this class adds to them. OnMouseDown is the only handler that acts: it rerenders the whole view
 * on any button. Redraw and Update draw nothing.
 */
using System.Collections;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using CircuitDesignPackage.Connectivity.LineTable; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CreationTool;
using System.Windows.Forms;
using CircuitDesignPackage;
// using ZenbeNex.PickTools; (no file declares this namespace)
using System.Drawing;
// using CircuitDesignPackage.Entity.Property.Line; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Mathmatics.Util; (no file declares this namespace)
using CircuitDesignPackage.Entity.MFG;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Multi Selcet Segment Tool
    /// </summary>
    public class MultiSelectSegmentTool : CreateHarnessTool, IController
    {
        private PointD _movePoint;
        private List<IFigure> _allSegments;
        /// <summary>
        /// Keyed by string, so at most one figure is kept per key; its Values are what
        /// SelectedSegments returns.
        /// </summary>
        private Dictionary<string, IFigure> _selectedLineIFigureMap;
        private readonly ICollisionChecker _collCheck;
        private Pen _collPen;
        private Pen _selectPen;

        /// <summary>
        /// 생성시 Enable 처리
        /// </summary>
        public delegate void CreateEnableHandler();
        public event CreateEnableHandler EnableCreate;

        #region 생성자

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="design"></param>
        public MultiSelectSegmentTool(ICircuitDesign design)
            : base(design)
        {
            _movePoint = new PointD(0, 0);

            _allSegments = new List<IFigure>();
            _selectedLineIFigureMap = new Dictionary<string, IFigure>();

            foreach (EntityPack pack in _design.CDocument.EntityMgr.Entities.Values)
            {
            }

        }
        #endregion

        #region IController 멤버

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
            }

            // Runs for every button, right clicks included, because the right-button branch holds
            // no code.
            _design.Presentor.View.RenderAll(true);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }
        #endregion

        #region 선택된 Segment
        public IEnumerable<IFigure> SelectedSegments
        {
            // Returns the dictionary's live value collection, not a copy, so callers see later
            // changes, and changing the map while a caller enumerates it makes that enumeration
            // throw.
            get { return _selectedLineIFigureMap.Values; }
        }
        #endregion

        #region Drawable 멤버

        public void Redraw(Graphics graphics)
        {
        }


        public void Update()
        {
        }
        #endregion
    }
}
