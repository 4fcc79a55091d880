/*
 * Draws a set of node and segment figures over the harness view with a translucent red pen, 10
 * units wide with round caps. On any mouse press other than right or middle, it repaints the whole
 * view and restores selection mode. The figures are gathered once in a constructor, either looked
 * up by id from a path or copied from a given sequence. Redraw draws them on each call, and the
 * other input handlers do nothing.
 */
#region

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CreationTool;

#endregion

namespace WiringSystem.Presentor.Helper {
  public class HilightTool : CreateHarnessTool, IController {
    // List<Figure[node, segment]>
    private List<IFigure> m_hilightFigures;

    private readonly Pen m_hilightPen = PenSettingHelper.HilightPen_100Red10Round();

    public HilightTool(IHarnessDesign design,
      Pair<List<Node>, List<Segment>> path)
      : base(design) {
      m_hilightFigures = GetHilightFigures(design, path);
    }

    public HilightTool(IHarnessDesign design,
      IEnumerable<IFigure> hilightFigures)
      : base(design) {
      // The list constructor copies the sequence, so later adds or removes on the caller's
      // collection do not change what is drawn.
      m_hilightFigures = new List<IFigure>(hilightFigures);
    }

    /// <summary>
    /// Node figures come first, then segment figures, with one entry per path item, each found by
    /// its id in the matching layer.
    /// </summary>
    private List<IFigure> GetHilightFigures(IHarnessDesign design, Pair<List<Node>, List<Segment>> path) {
      var nodeLyr = AppHelper.GetLayer(design, HarnessLayerType.Node);
      var segmentLyr = AppHelper.GetLayer(design, HarnessLayerType.Segment);

      List<IFigure> nodeFigures = path.FirstItem.Select(node => nodeLyr.FindFigure(node.Id)).ToList();

      List<IFigure> segmentFigures = path.SecondItem.Select(segment => segmentLyr.FindFigure(segment.Id)).ToList();

      nodeFigures.AddRange(segmentFigures);
      return nodeFigures;
    }

    #region implemented interface:IController

    public void OnMouseDown(MouseEventArgs e) {
      if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle) {
        // Skip
      } else {
        Design.Presentor.View.RenderAll(true);
        Design.Presentor.View.RestoreSelectionMode();
      }
    }

    public void OnMouseDoubleDown(MouseEventArgs e) {
    }

    public void OnMouseMove(MouseEventArgs e) {
    }

    public void OnMouseUp(MouseEventArgs e) {
    }

    public void OnKeyDown(KeyEventArgs e) {
    }

    public void Update() {
    }

    public void Redraw(Graphics graphics) {
      foreach (var figure in m_hilightFigures) {
        figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_hilightPen);
      }
    }

    #endregion
  }
}
