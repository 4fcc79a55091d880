/*
 * Places symbol pins. Each mouse move snaps the cursor and rebuilds a row of ghost pin circles,
 * whose count and direction come from a popup panel hosted in the CAD control. Redraw draws those
 * ghosts with provisional names and numbers, taken from a working copy of the symbol document. A
 * left click hands the ghosts, the popup's pin type and that copy to SymbolPinCreator. Escape
 * closes the popup, after which only a single ghost pin is shown and clicks create nothing.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.LibraryReader;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPresentor.Create.Text.Symbol;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui.Symbol;
using CircuitDesignPresentor.View.MdiForm;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CircuitDesignPresentor.CreationTool
{
    public class SymbolPinDrawTool : CreateHarnessTool, IController
    {
        PointD _point = PointD.Empty;
        CadControl _cadCon;
        List<IFigure> _ghostPinFigs;
        List<NoteGraphics> _ngs;
        PnlSymbolPinPopup _popup;
        /// <summary>
        /// This starts as a copy of the design's symbol document, or a new one if there is none.
        /// While the popup exists, it is replaced by the popup's UpdatedSymDoc, and Redraw advances
        /// its pin counter.
        /// </summary>
        SymbolDocument _cacheSymDoc;
        
        public SymbolPinDrawTool(ICircuitDesign design)
            : base(design)
        {
            // Presentor must be a CadControl. Otherwise the as cast leaves _cadCon null and adding
            // the popup below throws.
            _cadCon = design.Presentor as CadControl;
            _ghostPinFigs = new List<IFigure>();
     
            // The note graphics are built from a freshly constructed ProjectSetting rather than
            // from the design's project setting.
            ProjectSetting userSetting = new ProjectSetting();
            _ngs = NoteCreator.CreateSymbolPin(userSetting);

            _popup = new PnlSymbolPinPopup(design);
            _cadCon.Controls.Add(_popup);

            _cacheSymDoc = new SymbolDocument();
            if (_design.SymDocument != null)
            {
                _cacheSymDoc = new SymbolDocument(_design.SymDocument);
            }                            
        }
    
        /// <summary>
        /// Commits the ghost pins from the last move, then renders the whole view so the new pins
        /// appear.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            CreatorSymbolPin();
            _cadCon.View.RenderAll(true);                        
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {            
        }

        public void OnMouseMove(MouseEventArgs e)
        {   
            // Check must run before GetPoint, because GetPoint reads ExistSnapPoint and the snap
            // coordinates that it sets.
            _snapController.Check(e.Location);
            _point = GetPoint(e.Location);
            SetGhostFigure(_point);                                              
            _cadCon.View.UpdateDynamicView();            
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The popup is destroyed at most once. With it gone, SetGhostFigure stops after
                // the first pin and CreatorSymbolPin returns without creating anything.
                if (_popup == null) return;
                _popup.DestroyPopup();
                _popup = null;
            } 
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            // The working copy is refreshed from the popup on each repaint, so the labels follow
            // the current popup settings.
            if (_popup != null) _cacheSymDoc = _popup.UpdatedSymDoc();
            foreach (IFigure item in _ghostPinFigs)
            {
                // Each ghost advances the counter before its labels are built. Consecutive ghosts
                // therefore read consecutive values of NumOfPinCreated, and the name is
                // PrefixPinName followed by that value.
                _cacheSymDoc.IncreasePin();
                item.HighlightDraw(graphics, CadView, _drawPen, null);
                string strName = _cacheSymDoc.PrefixPinName + _cacheSymDoc.NumOfPinCreated;
                string strNumber = _cacheSymDoc.NumOfPinCreated.ToString();

                SymbolPinTextCreator nameCreator =
                    new SymbolPinTextCreator(_design, null, item.FitBox, 0);
                IFigure figName = nameCreator.Create(strName, "Name");
                IFigure figNumber = nameCreator.Create(strNumber, "Number");
                if (figName != null) figName.HighlightDraw(graphics, CadView, _drawPen, _brush);
                if (figNumber != null) figNumber.HighlightDraw(graphics, CadView, _drawPen, _brush);

            }

            DrawSnapPoint(graphics, _point);
            DrawCrossHair(graphics, _point);         
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// Holding Ctrl uses the snap point if one exists; otherwise the raw cursor position is
        /// kept. Without Ctrl, both axes are snapped to the Grid spacing.
        /// </summary>
        PointD GetPoint(Point mouseLocation)
        {
            double dblX, dblY;

            dblX = CadView.XPixelToPosition(mouseLocation.X);
            dblY = CadView.YPixelToPosition(mouseLocation.Y);

            bool bIsCtrlDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            if (bIsCtrlDown)
            {
                if (_snapController.ExistSnapPoint)
                {
                    dblX = _snapController.SnapPointX;
                    dblY = _snapController.SnapPointY;
                }
            }
            else
            {
                double dblGridSpaceX, dblGridSpaceY;
                dblGridSpaceX = Grid;
                dblGridSpaceY = Grid;
          
                dblX = GeometryUtil.SnapToGrid(dblX, dblGridSpaceX);
                dblY = GeometryUtil.SnapToGrid(dblY, dblGridSpaceY);
            }
      
            return new PointD(dblX, dblY);
        }

        /// <summary>
        /// Always starts with one pin at the cursor, then adds the remaining pins one grid step
        /// apart. For example, from (10,20) with a count of 3 and GridStepX 5, a horizontal row
        /// gives (10,20), (15,20), (20,20). A vertical row gives (10,20), (10,15), (10,10). A count
        /// of 1 or less leaves only the first pin.
        /// </summary>
        void SetGhostFigure(PointD point)
        {
            _ghostPinFigs = new List<IFigure>();
            _ghostPinFigs.Add(new PixelCircleFigure(point, CircuitAppSettings.PinPixelRadius));
            if (_popup == null) return;
            _cacheSymDoc = _popup.UpdatedSymDoc();
            int num = _popup.PinCount();
            bool bHorizon = _popup.IsHorizon();

            for (int i = 1; num > i; i++)
            {
                double step;
           
                if (bHorizon) {
                  
                    step = _cacheSymDoc.Sheet.GridStepX;
                    point.X += step;
                    _ghostPinFigs.Add(new PixelCircleFigure(point,
                        CircuitAppSettings.PinPixelRadius));
                }
                else
                {
                    // The vertical direction also steps by GridStepX and moves downward,
                    // decreasing Y.
                    step = _cacheSymDoc.Sheet.GridStepX;
                    point.Y -= step;
                    _ghostPinFigs.Add(new PixelCircleFigure(point,
                         CircuitAppSettings.PinPixelRadius));
                }
            }
        }    

        /// <summary>
        /// Nothing is created without an open popup or at least one ghost. The popup is refreshed
        /// only when the creator reports success.
        /// </summary>
        void CreatorSymbolPin()
        {            
            if (_popup == null || _ghostPinFigs == null || _ghostPinFigs.Count == 0) return;
            _cacheSymDoc = _popup.UpdatedSymDoc();
      
            EntityType type = _popup.PinType();
            SymbolPinCreator symCreator = new SymbolPinCreator(_design, _ghostPinFigs, type, _cacheSymDoc);
            if (symCreator.Do())
            {
                _popup.Refresh();                          
            }              
        }
    }
}
