/*
 * Static helpers for the CAD drawing area. They remap the hit-test rendering order among the
 * connected-area, connector, terminal point and text label layers, and find the controller of a
 * single selected table figure. They also ask the figure container to reorder its display, compute
 * the combined bounds of figures, and grow an aligned text figure's align box to cover a
 * rectangle. The helpers that take a control or IApp return early, or give null or false, when the
 * control or active design is missing.
 */
using System;
using System.Collections.Generic;

using ZenbeNex;
// using ZenbeNex.Ui; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
// using CircuitDesignPackage.Option; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Service; (no file declares this namespace)
using CircuitDesignPackage.Setting;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPresentor.IO;

using ZenbeNex.Kernel;
// using ZenbeNex.Figure; (no file declares this namespace)
using ZenbeNex.Controller;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Windows.Forms;
// using CircuitDesignPresentor.Canvas; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using CircuitDesignPresentor.ShortcutKey; (no file declares this namespace)
// using CircuitDesignPresentor.Data; (no file declares this namespace)

namespace CircuitDesignPresentor.Util
{
    public static class CADUtil
    {
        /// <summary>
        /// 調整從hit test圖檔中檢查的layer順序，避免接點被其它元件遮蔽
        /// </summary>
        /// <param name="cad">CAD繪圖區</param>
        public static void ChangeHitLayerOrders(CadControl cad)
        {
            if (cad == null)
                return;

            // Each of the four categories starts at index 0 and takes the position of its layer in
            // the container. A category with no layer stays at 0.
            var layersToBeAssigned = new Dictionary<string, int>();
            var hitLayerNames = new List<string>()
                {
                    CircuitLayerCategory.ConnectedArea.ToString(),
                    CircuitLayerCategory.Connector.ToString(),
                    CircuitLayerCategory.TerminalPoint.ToString(),
                    CircuitLayerCategory.TextLabel.ToString()
                };
            foreach (var name in hitLayerNames)
            {
                layersToBeAssigned.Add(name, 0);
            }

            // The pairs form a cycle: text label to connected area, connected area to connector,
            // connector to terminal point, and terminal point back to text label.
            var origOrders = new Dictionary<string, string>();
            origOrders.Add(hitLayerNames[3], hitLayerNames[0]);
            origOrders.Add(hitLayerNames[0], hitLayerNames[1]);
            origOrders.Add(hitLayerNames[1], hitLayerNames[2]);
            origOrders.Add(hitLayerNames[2], hitLayerNames[3]);

            var targetToLayer = new Dictionary<int, int>();

            // i counts every layer, named or not, so it stays equal to the layer's position.
            int i = 0;
            foreach (var layer in cad.FigureContainer.Layers)
            {
                var name = layer.Name;
                if (!string.IsNullOrEmpty(name))
                {
                    if (layersToBeAssigned.ContainsKey(name))
                    {
                        layersToBeAssigned[name] = i;
                    }
                }
                i++;
            }

            // Keys and values are layer indices. With connected area, connector, terminal point
            // and text label at 2, 3, 4 and 5, the map becomes 5 to 2, 2 to 3, 3 to 4 and 4 to 5.
            // If two categories are missing, both resolve to 0 and only one pair keyed 0 is kept.
            foreach (var order in origOrders)
            {
                var oName = order.Key;
                var tName = order.Value;
                if (targetToLayer.ContainsKey(layersToBeAssigned[oName]))
                    continue;
                targetToLayer.Add(layersToBeAssigned[oName], layersToBeAssigned[tName]);
            }

            cad.HitTestBitmapRenderingOrders = targetToLayer;
        }

        /// <summary>
        /// 確認表格型的元件是否有被選到
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static bool CanTableCellsOperation(IApp app)
        {
            // True only when exactly one table figure is selected, it has a controller, no cell is
            // being edited and a cell is reported selected.
            TableFigureController tfc = GetTableController(app);
            if (tfc == null)
                return false;
            if (tfc.CellEditing)
                return false;
            return tfc.CellSelected;
        }

        /// <summary>
        /// 取得表格型的元件控件，如果沒有則返回null
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static TableFigureController GetTableController(IApp app)
        {
            if (app == null || app.ActiveDesign == null)
                return null;
            var cad = app.ActiveDesign.Presentor as CadControl;
            if (cad == null)
                return null;
            var figureDic = cad.SelectionService.SelectionFigures;
            // Null unless exactly one figure is selected; the values are copied to a list only to
            // reach that single entry.
            if (figureDic.Count != 1)
                return null;
            var list = new List<IFigure>(figureDic.Values);
            var figure = list[0];
            var tableFigure = figure as TableFigure;
            if (tableFigure == null)
                return null;
            //確認有被選到才進行操作
            if (!cad.SelectionService.FigureControllers.ContainsKey(tableFigure.UniqueName))
                return null;
            // The as-cast also gives null when the registered controller is not a
            // TableFigureController.
            TableFigureController tfc = cad.SelectionService.FigureControllers[tableFigure.UniqueName] as
                TableFigureController;
            return tfc;
        }

        /// <summary>
        /// 重新配置drawingOBJs, application框架中會直接根據cad元件含有的所有元件
        /// <para>比如說GenericRelationFigure 會檢查所連入的繪圖元件的parent是否為cad元件，如果不是會直接null exception</para>
        /// </summary>
        /// <param name="app">應用程式框架</param>
        public static void ReorderDrawingObjs(IApp app)
        {
            if (app == null || app.ActiveDesign == null)
                return;
            // Delegates to the presentor overload, which acts only when the figure container
            // implements IDisplayOrder.
            ReorderDrawingObjs(app.ActiveDesign.Presentor);
        }

        /// <summary>
        /// 重新配置drawingOBJs, application框架中會直接根據cad元件含有的所有元件
        /// <para>比如說GenericRelationFigure 會檢查所連入的繪圖元件的parent是否為cad元件，如果不是會直接null exception</para>
        /// </summary>
        /// <param name="cad">cad繪圖區</param>
        public static void ReorderDrawingObjs(ICadPresentor cad)
        {
            if (cad == null)
                return;
            var id = cad.FigureContainer as IDisplayOrder;
            if (id == null)
                return;
            id.Reorder(true);            
        } 
                
        /// <summary>
        /// 取得圖片的邊界
        /// </summary>
        /// <param name="fs">圖片元件</param>
        /// <returns>邊界</returns>
        public static Rectangle2D GeometryBoundary(IEnumerable<IFigure> fs)
        {
            // Top is taken as the larger y and bottom as the smaller. Boxes spanning x 0..2, y
            // 0..1 and x 1..4, y -1..3 give left 0, right 4, bottom -1 and top 3. The result is
            // then built from (0, -1) with width 4 and height 4.
            double left = double.MaxValue;
            double right = double.MinValue;
            double top = double.MinValue;
            double bottom = double.MaxValue;
            foreach (var f in fs)
            {
                var fitBox = f.FitBox;
                if (fitBox.Left < left)
                    left = fitBox.Left;
                if (fitBox.Right > right)
                    right = fitBox.Right;
                if (fitBox.Top > top)
                    top = fitBox.Top;
                if (fitBox.Bottom < bottom)
                    bottom = fitBox.Bottom;
            }
            // With no figures the seeds are never replaced, so the width and height come out as
            // negative infinity.
            return new Rectangle2D(left, bottom, right - left, top - bottom);
        }

        /// <summary>
        /// 修改AlignBoxTextFigure，擴大它的對齊框，此時不移動位置
        /// </summary>
        /// <param name="atf"></param>
        /// <param name="bnd"></param>
        public static void EnlargeAlignTextBox(AlignBoxTextFigure atf, IRectangle2D bnd)
        {
            // The align box corners are turned back about the text anchor by the rotation angle,
            // widened in that unrotated frame, then turned again. So bnd is read in the unrotated
            // frame, with p1 acting as the lower-left corner and p2 as the upper-right.
            var center = new PointD(atf.X, atf.Y);
            double angle = atf.RotationAngle;
            var p1 = new PointD(atf.AlignBoxX1, atf.AlignBoxY1);
            var p2 = new PointD(atf.AlignBoxX2, atf.AlignBoxY2);
            bool rotated = false;
            // Angles within 0.0001 of zero count as no rotation and skip both turns.
            if (Math.Abs(angle) > 0.0001)
            {
                rotated = true;
                p1 = GeometryUtil.GetRotatePointByAngle(center, p1, -angle);
                p2 = GeometryUtil.GetRotatePointByAngle(center, p2, -angle);
            }
            // Each side only moves outward. A box (0,0)-(10,5) with bnd left -2, bottom 1, right
            // 8, top 7 becomes (-2,0)-(10,7).
            if (bnd.Left < p1.X)
                p1.X = bnd.Left;
            if (bnd.Bottom < p1.Y)
                p1.Y = bnd.Bottom;
            if (bnd.Right > p2.X)
                p2.X = bnd.Right;
            if (bnd.Top > p2.Y)
                p2.Y = bnd.Top;
            if (rotated)
            {
                p1 = GeometryUtil.GetRotatePointByAngle(center, p1, angle);
                p2 = GeometryUtil.GetRotatePointByAngle(center, p2, angle);
            }
            atf.AlignBoxX1 = p1.X;
            atf.AlignBoxY1 = p1.Y;
            atf.AlignBoxX2 = p2.X;
            atf.AlignBoxY2 = p2.Y;
        }
    }
}
