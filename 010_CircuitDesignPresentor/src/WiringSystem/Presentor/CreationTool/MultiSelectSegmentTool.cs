/*
 * Provides a controller that holds a map of selected segment figures and exposes their values
 * through SelectedSegments. Any mouse button press triggers a full render of the view, and the
 * other input and drawing handlers do nothing.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WiringSystem.Presentor.CreationTool
{
    public class MultiSelectSegmentTool : CreateHarnessTool, IController
    {
        PointD _movePoint;      
        List<IFigure> _allSegments;        
        /// <summary>
        /// The map is keyed by string, so each key holds at most one figure. SelectedSegments
        /// returns the map's live Values collection.
        /// </summary>
        Dictionary<string, IFigure> _selectedLineIFigureMap;
        
        public delegate void CreateEnableHandler();
        public event CreateEnableHandler EnableCreate;

        Pen _collPen, _selectPen;
        readonly ICollisionChecker _collCheck;

        public MultiSelectSegmentTool(ICircuitDesign design)
            : base(design)
        {
            _movePoint = new PointD(0, 0);                        
            _allSegments = new List<IFigure>();            
            _selectedLineIFigureMap = new Dictionary<string, IFigure>();

            foreach (EntityPack ep
                in _design.CDocument.EntityMgr.Entities.Values)
            {                
            }
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
               
            }

            // This runs for every button, not only for the right button tested above.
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

        public IEnumerable<IFigure> SelectedSegments
        {
            get { return _selectedLineIFigureMap.Values; }
        }

        public void Redraw(Graphics graphics)
        {
        }

        public void Update()
        {
        }
    }
}
