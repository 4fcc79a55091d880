/*
 * Shared base for drawing tools. It keeps the view, figure container, selection service and snap
 * controller, and it prepares the preview pen plus the cyan text pen and brush for dimension
 * labels. Clicks are tracked in m_clickCounter, which starts at -1. Subclasses override MakeFigure
 * and CanDraw, and ProcessMove drives both on each mouse move. CreateFigureAction and
 * CreateFiguresAction commit finished figures as undoable actions. The snap helpers look the
 * controller up through the view on every call and fall back to fixed results when the view is not
 * an ICadPresentor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace ZenbeNex.Controller
{
  public abstract class BaseDrawTool
  {
    protected IFigureContainer m_figureCtner;
    protected ISelectionService m_selService;
    protected ISnapController m_snapController;
    protected IView m_view;

    protected PointD m_startPoint = PointD.Empty;
    protected PointD m_endPoint = PointD.Empty;

    protected Pen m_defaultPen = null;
    protected Pen m_textPen = null;
    protected SolidBrush m_textBrush = null;

    protected bool m_isDisposed;
    protected Color m_strokeColor;
    /// <summary>
    /// -1 means no click yet; the first IncreaseClickCounter makes it 0, which subclasses read as
    /// the start-point click.
    /// </summary>
    protected int m_clickCounter = -1;
    protected TextBox m_textBox = null;

    protected TextFigure m_distanceTxtFigure = null;
    protected CadControl m_activeCadcontrol;

    protected BaseDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view, Color strokeColor)
    {
      m_selService = selSvc;
      m_figureCtner = ctner;
      m_view = view;

      var view_ctrl = m_view as Control;
      string key = GraphicsHelper.GetResourceId(view_ctrl, "DrawToolID");

      // On a WinForms view the preview pen takes the complementary color of the background;
      // otherwise it takes a fixed style color. Both use width 1.2.
      if (view_ctrl!=null)
      {
        Color backColor = view_ctrl.BackColor;
        m_defaultPen = GraphicsFactory.GetPen(key);
        m_defaultPen.Color = GraphicsHelper.GetComplementaryColor(backColor);
        m_defaultPen.Width = 1.2f;
      }
      else
      {
        m_defaultPen = GraphicsFactory.GetPen(key);
        m_defaultPen.Color = GraphicsStyle.DrawFigurePenColor;
        m_defaultPen.Width = 1.2f;
      }

      m_strokeColor = strokeColor;
      m_snapController = ((ICadPresentor)view).SnapController;

      m_activeCadcontrol = view as CadControl;
      m_textBrush = GraphicsFactory.GetSolidBrush("Txt Dimension Brush");
      m_textBrush.Color = DrawUtil.ReverseColor(view.SurfaceColor);

      m_textPen = GraphicsFactory.GetPen("Txt Dimension Pen");
      m_textPen.Color = Color.Cyan;
      m_textPen.Width = 1;
    }

    protected BaseDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view)
      : this(selSvc, ctner, view, DrawUtil.ReverseColor(view.SurfaceColor))
    {
    }

    protected BaseDrawTool(ICadPresentor cp)
      : this(cp.SelectionService, cp.FigureContainer, cp.View)
    {
    }

    /// <summary>
    /// Chains to the constructor that derives the stroke color from the surface, then overwrites it
    /// with the given color.
    /// </summary>
    public BaseDrawTool(ICadPresentor cp, Color strokeColor)
      : this(cp.SelectionService, cp.FigureContainer, cp.View)
    {
      m_strokeColor = strokeColor;
      m_activeCadcontrol = cp.View as CadControl;
    }

    public virtual bool CanDraw
    {
      get { return false; }
    }

    /// <summary>
    /// Runs the controller's check at the pixel position and reports whether a snap point was
    /// found; returns false when there is no controller.
    /// </summary>
    protected bool CheckSnap(int x, int y)
    {
      ISnapController snapController = GetSnapController();
      if (snapController == null) return false;
      
      snapController.Check(new Point(x,y));
      return snapController.ExistSnapPoint;
    }
   
    protected void InitClickCounter()
    {
      m_clickCounter = -1;
    }

    protected void IncreaseClickCounter()
    {
      ++m_clickCounter;
    }

    /// <summary>
    /// The stroke color is applied before the figure is shown and recorded, so the recorded figure
    /// already carries it.
    /// </summary>
    protected void CreateFigureAction(IFigure figure)
    {
      figure.StrokeColor = m_strokeColor;

      m_view.AddVisibleFigure(figure);

      m_figureCtner.ActionManager.RecordAction(new CreateFigureAction(figure, m_figureCtner, m_selService));
    }

    /// <summary>
    /// All figures are recorded inside one action-manager transaction, so they are grouped together
    /// rather than kept as separate actions.
    /// </summary>
    protected void CreateFiguresAction(IEnumerable<IFigure> fs)
    {
      var action_mng = m_figureCtner.ActionManager;
      using (action_mng.CreateTransaction())
      {
        foreach (IFigure figure in fs)
        {
          figure.StrokeColor = m_strokeColor;

          m_view.AddVisibleFigure(figure);

          action_mng.RecordAction(new CreateFigureAction(figure, m_figureCtner, m_selService));
        }
      }
    }

    protected virtual void Initialize()
    {
    }

    protected virtual void MakeFigure(Point mouseLocation, bool endAction = false)
    {
    }

    protected void SetCursor(string cursorName, byte[] resource)
    {
      var cadCtrl = m_view as CadControl;
      if (cadCtrl == null) return;
      if (m_view == null) return;
      // No cursor is set while the gravity snap box or a crosshair style is shown. A cursor is
      // loaded from the resource bytes only the first time its name is seen; after that it is
      // fetched by name.
      if (cadCtrl.ShowGravitySnapbox) return;
      if (cadCtrl.CrossHairStyle!=CrossHairStyle.None) return;

      if (!GraphicsFactory.ExistCursor(cursorName))
      {
        GraphicsFactory.AddCursor(cursorName, new System.IO.MemoryStream(resource));
      }
      m_view.CurrentCursor = GraphicsFactory.GetCursor(cursorName);
    }

    /// <summary>
    /// Order matters here. The snap check and CanSnap are read before the subclass builds its
    /// preview, and the controller is re-initialised at the pointer afterwards, so the category
    /// read next reflects that initialisation.
    /// </summary>
    protected void ProcessMove(Point p)
    {
      var isSnap = CheckSnap(p.X, p.Y);
      var canSnap = CanSnap();

      PrepareGeomWhenMouseMove(p);

      InitSnapController(p.X,p.Y);
      var snapCatg = SnapCatg();

      bool draw = false;

      // The label box follows the pointer while drawing or on an End snap; it also follows on a
      // Near snap when not drawing.
      if (CanDraw || (isSnap && snapCatg == SnapPointCategory.End))
      {
        draw = true;
        UpdateFollowingText(p);
      }

      var snapCtler = GetSnapController();
      if (!draw && snapCtler!= null && snapCtler.ExistSnapPoint && snapCatg == SnapPointCategory.Near)
      {
        UpdateFollowingText(p);
      }

      // The dynamic view is redrawn only when a preview, the gravity box or an available snap may
      // have changed it.
      bool update = CanDraw || ShowGravityBox || canSnap;
      if (update) m_view.UpdateDynamicView();
    }
    
    protected virtual void UpdateFollowingText(Point p)
    {
      // This runs only after the first click. The box sits 20 pixels right of the pointer and
      // keeps focus, so typed digits go to it.
      if (m_textBox != null && m_clickCounter>=0)
      {
        m_textBox.Location = new Point(p.X + 20, p.Y);
        m_textBox.Focus();
        m_textBox.Refresh();
      }
    }

    protected virtual void PrepareGeomWhenMouseMove(Point p)
    {
      if(CanDraw) MakeFigure(p);
    }

    protected void DestroyBasicFollowText()
    {
      if (m_textBox == null) return;

      var ctrl = m_view as CadControl;
      if (ctrl != null)
      {
        if (ctrl.Controls.Contains(m_textBox))
        {
          ctrl.Controls.Remove(m_textBox);
        }
      }

      // Setting the field to null makes later null checks skip the disposed box.
      m_textBox.Text = "";
      m_textBox.Dispose();
      m_textBox = null;
    }

    protected ISnapController GetSnapController()
    {
      var cp = m_view as ICadPresentor;
      if (cp == null) return null;

      ISnapController ret = cp.SnapController;
      return ret;
    }

    protected SnapPointCategory SnapCatg()
    {
      var cp = m_view as ICadPresentor;
      // With no snap controller the category falls back to End.
      if (cp == null) return SnapPointCategory.End;

      ISnapController snapCtler = cp.SnapController;
      if (snapCtler == null) return SnapPointCategory.End;

      return snapCtler.SnapCategory;
    }

    protected bool CanSnap()
    {
      var cp = m_view as ICadPresentor;
      if (cp == null) return false;

      ISnapController snapCtler = cp.SnapController;
      if (snapCtler == null) return false;

      return snapCtler.CanSnap;
    }

    protected bool InitSnapController(int mouseX, int mouseY)
    {
      ISnapController snapController = GetSnapController();
      if (snapController != null)
      {
        bool ret = snapController.Init(mouseX, mouseY);
        return ret;
      }
      else
      {
        // With no controller, initialisation counts as succeeded.
        return true;
      }
    }

    protected double GetShowTxtHeight()
    {
      // Converts a 20-pixel span on the X axis into logical units; subtracting the value at pixel
      // 0 removes the view's offset. Example: if pixel 0 maps to 100.0 and pixel 20 to 104.0,
      // labels are 4.0 units high, which keeps them a steady size on screen.
      double y2 = m_view.ViewHandler.XPixelToPosition(20);
      double y1 = m_view.ViewHandler.XPixelToPosition(0);

      return y2 - y1;
    }

    protected bool ShowGravityBox
    {
      get
      {
        var cad_ctrl = m_view as CadControl;
        if (cad_ctrl != null && cad_ctrl.ShowGravitySnapbox) return true;
        return false;
      }
    }
  }
}
