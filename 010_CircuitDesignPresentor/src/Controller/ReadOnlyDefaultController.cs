using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using ZenbeNex.View.Draw; (no file declares this namespace)
// using Lemonade.Geometry.Intersection; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage;
// using CircuitDesignPresentor.Controller.Links; (no file declares this namespace)
// using CircuitDesignPresentor.Symbol; (no file declares this namespace)
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Symbol.Entity; (no file declares this namespace)
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Controller.Symbol;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// Selected but inert figure: draws the highlight and ignores keyboard and mouse, so it can
    /// never be moved.
    /// </summary>
    public class ReadOnlyDefaultController : BaseCircuitController
    {
        public ReadOnlyDefaultController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void SetRelationControllers()
        { }

        public override void OnKeyDown(KeyEventArgs e)
        {
            
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        { }

        public override void OnMouseMove(MouseEventArgs e)
        { }

        public override void OnMouseUp(MouseEventArgs e)
        { }

        public override void Redraw(Graphics graphics)
        {
            // Draws with CadView and the select pen so read-only figures still show as selected.
            _figure.HighlightDraw(graphics, CadView, _selectPen);
        }

        public override void Update()
        {
            
        }
    }
}
