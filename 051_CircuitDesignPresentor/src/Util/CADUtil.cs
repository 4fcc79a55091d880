/*
 * Static helpers for a CAD control: they remap the hit-test rendering order of four circuit
 * layers, find the controller of a single selected table, reorder the figure container, merge
 * figure bounding boxes and grow a possibly rotated text alignment box. They share no state and
 * return early on null inputs.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
namespace CircuitDesignPresentor.Util
{
    public static class CADUtil
    {
        public static void ChangeHitLayerOrders(CadControl cad)
        {
            if (cad == null) return;
            // Each layer name maps to its position in the container's layer list; names never
            // found stay at 0.
            var lyrs = new Dictionary<string, int>();
            var lyrNames = new List<string>
            {
                CircuitLayerCategory.ConnectionPoint.ToString(),
                CircuitLayerCategory.ManualAddText.ToString(),
                CircuitLayerCategory.CircuitSegment.ToString(),
                CircuitLayerCategory.CircuitBodies.ToString()
            };
            foreach (var ln in lyrNames)
            {
                lyrs.Add(ln, 0);
            }
            // The pairs form a cycle: bodies to connection points, connection points to manual
            // text, manual text to segments, and segments back to bodies.
            var map = new Dictionary<string, string>();
            map.Add(lyrNames[3], lyrNames[0]);
            map.Add(lyrNames[0], lyrNames[1]);
            map.Add(lyrNames[1], lyrNames[2]);
            map.Add(lyrNames[2], lyrNames[3]);

            var newOrders = new Dictionary<int, int>();

            int ord = 0;
            foreach (var lyr in cad.FigureContainer.Layers)
            {
                var name = lyr.Name;
                if (!string.IsNullOrEmpty(name) && lyrs.ContainsKey(name))
                {
                    lyrs[name] = ord;
                }
                ord++;
            }

            // For positions 2, 5, 7 and 9 (connection points, manual text, segments, bodies) this
            // yields 9→2, 2→5, 5→7 and 7→9.
            foreach (var kv in map)
            {
                var n = kv.Key;
                var swap = kv.Value;
                // Missing layers all share position 0, so only the first pair enumerated for a
                // shared position is kept; Add would otherwise throw on the duplicate key.
                if (!newOrders.ContainsKey(lyrs[n]))
                    newOrders.Add(lyrs[n], lyrs[swap]);
            }

            cad.HitTestBitmapRenderingOrders = newOrders;
        }

        public static bool CanTableCellsOperation(IApp app)
        {
            var tfc = GetTableController(app);
            if (tfc == null) return false;
            if (tfc.CellEditing) return false;
            return tfc.CellSelected;
        }
        public static TableFigureController GetTableController(IApp app)
        {
            if (app == null || app.ActiveDesign == null) return null;

            var cad = app.ActiveDesign.Presentor as CadControl;
            if (cad == null) return null;

            var fs = cad.SelectionService.SelectionFigures;
            // Only a one-figure selection qualifies; the controller is looked up by the table's
            // UniqueName, and the as-cast returns null if a controller of another type is
            // registered under it.
            if (fs.Count != 1) return null;
            var f = new List<IFigure>(fs.Values)[0];
            var tf = f as TableFigure;
            if (tf == null) return null;
            if (!cad.SelectionService.FigureControllers.ContainsKey(tf.UniqueName)) return null;
            var tfc = cad.SelectionService.FigureControllers[tf.UniqueName] as TableFigureController;
            return tfc;
        }

        public static void ReorderDrawingObjs(IApp app)
        {
            if (app == null || app.ActiveDesign == null) return ;
            ReorderDrawingObjs(app.ActiveDesign.Presentor);
        }
        public static void ReorderDrawingObjs(ICadPresentor cad)
        {
            if (cad == null) return ;
            var cadControl = cad.FigureContainer as IDisplayOrder;
            if (cadControl == null) return ;
            cadControl.Reorder(true);
        }
        public static Rectangle2D GeometryBoundary(IEnumerable<IFigure> fs)
        {
            // Inverted sentinels let the first figure set every bound; an empty sequence leaves
            // them untouched, giving a negative infinite width and height.
            var minX = Double.MaxValue;
            var maxX = Double.MinValue;
            var maxY = Double.MinValue;
            var minY = Double.MaxValue;
            foreach (var f in fs)
            {
                var fb = f.FitBox;
                if (fb.Left < minX) minX = fb.Left;
                if (fb.Right > maxX) maxX = fb.Right;
                // Top is the larger Y, so the rectangle starts at (minX, minY): boxes 0..10 by
                // 0..5 and 4..20 by -3..2 give origin (0,-3) and size 20 by 8.
                if (fb.Top > maxY) maxY = fb.Top;
                if (fb.Bottom < minY) minY = fb.Bottom;
            }
            return new Rectangle2D(minX, minY, maxX - minX, maxY - minY);
        }
        public static void EnlargeAlignTextBox(AlignBoxTextFigure atf, IRectangle2D bnd)
        {
            var start = new Lemonade.Mathmatics.PointD(atf.X, atf.Y);
            var rotateAngle = atf.RotationAngle;
            var apL = new Lemonade.Mathmatics.PointD(atf.AlignBoxX1, atf.AlignBoxY1);
            var apR = new Lemonade.Mathmatics.PointD(atf.AlignBoxX2, atf.AlignBoxY2);
            var invertedRotate = false;
            // Angles within 0.0001 of zero skip this; otherwise the corners are rotated back about
            // the anchor (X, Y) so bnd is compared with them in the text's unrotated frame.
            if (Math.Abs(rotateAngle) > 0.0001)
            {
                invertedRotate = true;
                apL = ZenbeNex.Util.GeometryUtil.GetRotatePointByAngle(start, apL, -rotateAngle);
                apR = ZenbeNex.Util.GeometryUtil.GetRotatePointByAngle(start, apR, -rotateAngle);
            }
            // The box only grows, corner 1 left and down and corner 2 right and up: corners (0,0)
            // and (10,5) with bnd spanning -2..8 in X and 1..7 in Y become (-2,0) and (10,7).
            if (bnd.Left < apL.X) apL.X = bnd.Left;
            if (bnd.Bottom < apL.Y) apL.Y = bnd.Bottom;
            if (bnd.Right > apR.X) apR.X = bnd.Right;
            if (bnd.Top > apR.Y) apR.Y = bnd.Top;
            if (invertedRotate)
            {
                apL = ZenbeNex.Util.GeometryUtil.GetRotatePointByAngle(start, apL, rotateAngle);
                apR = ZenbeNex.Util.GeometryUtil.GetRotatePointByAngle(start, apR, rotateAngle);
            }
            atf.AlignBoxX1 = apL.X;
            atf.AlignBoxY1 = apL.Y;
            atf.AlignBoxX2 = apR.X;
            atf.AlignBoxY2 = apR.Y;
        }
    }
}
