using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.Strategy; (no file declares this namespace)
// using CircuitDesignPresentor.CreateStrategy; (no file declares this namespace)
// using CircuitDesignPresentor.EntityController; (no file declares this namespace)
using CircuitDesignPresentor.ExtendFigure;

using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Controller
{
  // Entity에 의해 움직이되, 이동이 불가능한 피겨,
  // ex) ExplodedSection, SectionTxt 등
  // 단, 부모가 있어야 한다.
  public class NoneSelfMoveController : BaseCircuitController
  {
    /// <summary>
    /// Makes the ancestor check run once per drag; Initialize clears it so the next press checks
    /// again.
    /// </summary>
    private bool _checkExistAncestor;

    public NoneSelfMoveController(ICircuitDesign design, IFigure figure)
      : base(design, figure) { }

    #region IFigureController members

    public override void Initialize()
    {
      _checkExistAncestor = false;
      base.Initialize();
    }

    public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
    {
      // Only resets per-drag state; this controller does no hit test of its own on press.
      Initialize();
    }

    public override void OnMouseMove(MouseEventArgs e)
    {
      if (IsNotControllingTriggered) return;

      if (CanBodyMove)
      {
        // 부모(또는 부모의 부모)가 선택되어 있어야 이동한다.
        if (!_checkExistAncestor)
        {
          // Set before the query so a failed check is not repeated on every later mouse move of
          // the same drag.
          _checkExistAncestor = true;

          if (!BoolQueries.ParentOrParentParentSelected(_design, Figure.UniqueName))
          {
            // Clearing CanBodyMove stops the ghost for the rest of the drag and makes OnMouseUp
            // add no action.
            CanBodyMove = false;
            return; 
          }
        }

        _ghostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
      }
    }

    public override void OnMouseUp(MouseEventArgs e)
    {
      if (CanBodyMove)
        AddFreeAction();
    }

    public override void OnKeyDown(KeyEventArgs e) { }

    /// <summary>
    /// Text figures get a box around their fit box; other figures get an outline highlight.
    /// </summary>
    public override void Redraw(Graphics graphics)
    {
      IText it = _figure as IText;

      // 텍스트 인 경우에는 배경 박스 그리기.
      if (it != null)
      {
        DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, _figure.FitBox);
      }
      else
      {
        _figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);
      }

      if (IsControllingTriggered)
      {
        if (it != null)
        {
          _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _textSelectPen, Brushes.LightGray);
        }
        else
        {
          _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
        }
      }
    }

    #endregion
  }
}
