/*
 * Finds figures under a mouse position in a design's CAD view. Execute asks the view's hit tester
 * for hits in a 12-pixel square around the point and keeps only figures whose category equals the
 * filter category. ExecuteNode instead converts the point to CAD coordinates, scales every figure
 * of the node layer about its fit-box center and returns the first scaled copy whose circle
 * contains the point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using System.Windows.Forms;
using CircuitDesignPackage.Geometry;
using System.Drawing;
using ZenbeNex.Util;

namespace CircuitDesignPresentor.Collision
{
  public class DefaultCollisionChecker
  {
    #region MemberVariable
    protected ICircuitDesign _design;
    protected HitTestInfo _hitInfo;
    int _filterCategory;
    #endregion

    #region Constructor & Init
    /// <summary>
    /// This constructor leaves _hitInfo unset and the filter category at zero, so Execute needs the
    /// two-argument constructor; ExecuteNode uses neither field.
    /// </summary>
    public DefaultCollisionChecker(ICircuitDesign design)
    {
      _design = design;
    }

    public DefaultCollisionChecker(ICircuitDesign design, int filterCategory)
    {
      _design = design;
      // The hit info is built once and reused, and each Execute call only overwrites its screen
      // point.
      _hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0, 0), new Rectangle2D(0, 0, 0, 0))
      {
        HitTestRectHalfPixelWidth = 6.0,
        HitTestRectPixelWidth = 12.0
      };
      _filterCategory = filterCategory;
    }
    #endregion

    #region Methods
    public List<IFigure> Execute(Point mouseLocation)
    {
      List<IFigure> result = new List<IFigure>();
      CadControl cc = _design.Presentor.View as CadControl;
      // Returns an empty list, not null, when the view is not a CadControl or cannot hit test yet.
      if (cc == null) return result;
      if (!cc.HitTester.CanHitTest) return result;
      _hitInfo.ScreenPointX = mouseLocation.X;
      _hitInfo.ScreenPointY = mouseLocation.Y;
      List<IFigure> matches = cc.HitTester.Hits(_hitInfo);
      IEnumerable<IFigure> filted = matches.Where(f => f.Category == _filterCategory);
      return new List<IFigure>(filted);
    }

    public List<IFigure> ExecuteNode(Point mouseLocation, double nodeScale = 10)
    {
      PointD mlp = new PointD();
      ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, out mlp);
      ILayer nodeLyr = AppHelper.GetLayer(_design, MfgLayerCategory.NodeLayer);
      // Unlike the other exits, a missing node layer yields null rather than an empty list.
      if (nodeLyr == null) return null;
      List<IFigure> nfs = nodeLyr.Figures.ToList();
      Dictionary<IFigure, IFigure> mnfs = new Dictionary<IFigure, IFigure>();
      IFigure sf;
      foreach (IFigure nf in nfs)
      {
        // Each copy is scaled by nodeScale about the original's fit-box center and gets the
        // original's name, tag and category, so it can stand in for the node.
        sf = nf.ScaleAt(nodeScale, new PointD(nf.FitBox.CenterX, nf.FitBox.CenterY));
        sf.UniqueName = nf.UniqueName;
        sf.Tag = nf.Tag;
        sf.Category = nf.Category;
        sf.SetBoundBoxes();
        // The dictionary maps each scaled copy back to its original node, but the list that is
        // returned holds the copy (the key), not the original.
        mnfs.Add(sf, nf);
      }
      bool and;
      foreach (KeyValuePair<IFigure, IFigure> mnf in mnfs)
      {
        // The loop ends at the first copy that contains the point, so overlapping enlarged nodes
        // resolve to whichever copy is enumerated first.
        and = GeometryUtil.Contains(mnf.Key as ICircle, mlp.X, mlp.Y);
        if (and)
          return new List<IFigure>() { mnf.Key };
      }
      return new List<IFigure>();
    }
    #endregion
  }
}
