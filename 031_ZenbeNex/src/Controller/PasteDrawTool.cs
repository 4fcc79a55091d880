/*
 * Previews copied figures at the cursor and pastes copies of them on each left click. An
 * IFiguresMover moves the preview list on mouse move, and Redraw draws it highlighted in
 * IndianRed. Paste records one create action per figure inside a single undo transaction. The
 * preview list itself is never added, so the tool stays ready for further pastes.
 */
namespace ZenbeNex.Controller
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Command;
  using GuiLabs.Undo;
  using Kernel;
  using Util;
  using View;

  public class PasteDrawTool : BaseDrawTool, IController
  {
    public PasteDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view                 //!< 특정 생성자에서 다른 생성자를 부를때 사용하는 문법.
      , IList<IFigure> copyFigures, bool moveGridStep)
      : base(selSvc, ctner, view)
    {
      m_copyFigures = copyFigures;
      // The default mover is a CenterPointFiguresMover built from the grid-step flag and the
      // selection service's move offset.
      m_figuresMover = new CenterPointFiguresMover(view, copyFigures, moveGridStep, selSvc.FigureMoveOffset);
    }

    public PasteDrawTool(ICadPresentor cp, IList<IFigure> copyFigures, bool moveGridStep = false)
      : this(cp.SelectionService, cp.FigureContainer, cp.View, copyFigures, moveGridStep)
    {
    }

    /// <summary>
    /// Lets a caller supply its own mover instead of the default one.
    /// </summary>
    public PasteDrawTool(ICadPresentor cp, IList<IFigure> copyFigures, IFiguresMover fm) : base(cp.SelectionService, cp.FigureContainer, cp.View)
    {
      m_copyFigures = copyFigures;
      m_figuresMover = fm;
    }

    #region ICommandHandler Implement

    public void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;

      // Rendering the whole view afterwards shows the newly added figures.
      Paste();
      m_view.RenderAll(true);
    }

    public void OnMouseDoubleDown(MouseEventArgs e)
    {
    }

    public void OnMouseMove(MouseEventArgs e)
    {
      m_figuresMover.Move(e.Location);
      m_view.UpdateDynamicView();
    }

    public void OnMouseUp(MouseEventArgs e)
    {
    }

    public void OnKeyDown(KeyEventArgs e)
    {
    }

    public void Update()
    {
    }

    public void Redraw(Graphics graphics)
    {
      foreach (IFigure figure in m_copyFigures)
      {
        figure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
      }
    }

    #endregion //ICommandHandler Implement

    public virtual void Paste()
    {
      // Copies are pasted rather than the previews, so each click adds independent figures.
      List<IFigure> pasteFigures = m_copyFigures.Select(copyFigure => copyFigure.Copy()).ToList();

      ActionManager actManager = m_figureCtner.ActionManager;

      ILayer annoLayer = m_figureCtner.GetLayer("Annotation");

      // All creations share one transaction, so a single undo removes the whole paste.
      using (Transaction.Create(actManager))
      {
        foreach (IFigure copyFigure in pasteFigures)
        {
          ArcFigure tmp = copyFigure as ArcFigure;
          if (tmp != null)
          {
            // Arcs with an infinite center are skipped.
            if (Double.IsInfinity(tmp.CenterX))
            {
              continue;
            }
          }

          // Background-filled text figures go onto the Annotation layer; every other figure goes
          // into the container.
          BackFillTextFigure txtFigure = copyFigure as BackFillTextFigure;
          if (txtFigure != null)
          {
            m_figureCtner.ActionManager.RecordAction(new CreateFigureOnLayerAction(copyFigure, annoLayer, m_selService));
          }
          else
          {
            m_figureCtner.ActionManager.RecordAction(new CreateFigureAction(copyFigure, m_figureCtner, m_selService));
          }
        }
      }
    }

    private readonly IList<IFigure> m_copyFigures;     //!< 타입다를때와 같을때 모두 사용해야 하므로 IList<T>으로 만들었다.
    private readonly IFiguresMover m_figuresMover;
  }
}
