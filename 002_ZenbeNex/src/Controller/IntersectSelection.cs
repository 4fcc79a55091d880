/*
 * Selects figures that cross the border of a dragged clip rectangle by reading the view's hit-test
 * bitmap, where a pixel's colour maps to a figure hash id. Select orders and clamps the
 * rectangle's corners, then walks only its four edges. Each pixel unlike the background is decoded
 * to an id, examined once, resolved to its group or to a figure on an editable layer, filtered,
 * and added both to the caller's selection dictionary and to the selection service. The view is
 * told of the clip selection when the dictionary grew since construction, or still holds figures
 * under the shift rules.
 */
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ZenbeNex.Controller
{
    //Bug Found::IntersectSelection could not select trans-parent area,
    //the reason is it select by hit index.
    public class IntersectSelection
    {
        private Color m_backColor;
        private readonly CadControl m_cad;
        private readonly ISelectionService m_svc;
        private bool m_filterByShiftKey;
        private int m_filterCatg;
        private readonly IClipRectDraw m_clipDraw;
        /// <summary>
        /// The constructor replaces this with the caller's dictionary, so figures added here are
        /// seen by whoever passed it in.
        /// </summary>
        private Dictionary<string, IFigure> m_selFigures = new Dictionary<string, IFigure>();
        /// <summary>
        /// Selection count at construction. Select compares against it to tell whether this pass
        /// added anything.
        /// </summary>
        private int m_prevSelCount;
        private int m_hitDbgImgCounter;
        /// <summary>
        /// Hash ids already examined in the current Select, cleared at its start. Many border
        /// pixels share one id, and this map makes sure each id is resolved and filtered at most
        /// once.
        /// </summary>
        private Dictionary<int, int> m_hashIdMap = new Dictionary<int, int>();

        public IntersectSelection(IView view, ISelectionService svc, IClipRectDraw clipDraw, Dictionary<string, IFigure> clipSelFigures, bool filterByShift, int catg)
        {
            m_svc = svc;
            m_cad = view as CadControl;
            m_clipDraw = clipDraw;
            m_selFigures = clipSelFigures;
            m_filterByShiftKey = filterByShift;
            m_filterCatg = catg;
            m_prevSelCount = clipSelFigures.Count;
            m_hitDbgImgCounter = 0;
        }

        public void Select()
        {
            var pnt1 = m_clipDraw.Point1;
            var pnt2 = m_clipDraw.Point2;
            int l = pnt1.X;
            int r = pnt2.X;
            int t = pnt1.Y;
            int b = pnt2.Y;

            // Corners may come in any drag direction. For example, Point1 (50, 40) and Point2 (10,
            // 20) become l 10, r 50, t 20, b 40.
            if (l > r)
            {
                l = pnt2.X;
                r = pnt1.X;
            }

            if (t > b)
            {
                t = pnt2.Y;
                b = pnt1.Y;
            }


            if (m_cad == null) return;
            m_hashIdMap.Clear();
            //removeBG
            m_backColor = m_cad.HitTestBackColor;

            // Edges outside the bitmap are pulled back to its borders: a negative left or top
            // becomes 0, and a right or bottom beyond the image becomes the last column or row.
            var bitmap = m_cad.HitTestBitmap;
            int w = bitmap.Width;
            int h = bitmap.Height;
            if (w < 1 || h < 1) return;
            if (l < 0) l = 0;
            if (t < 0) t = 0;
            if (r >= w) r = w - 1;
            if (b >= h) b = h - 1;

            //top and bottom line
            CheckHorizontalLine(ref bitmap, t, l, r);
            // Only the border is sampled, so a figure lying wholly inside the rectangle leaves no
            // pixel on it and is not picked. Corner pixels are visited twice, but the id map
            // ignores the repeat.
            CheckHorizontalLine(ref bitmap, b, l, r);
            CheckVerticalLine(ref bitmap, l, t, b);
            CheckVerticalLine(ref bitmap, r, t, b);

            //"check Swlection figures count changed or not");
            if (m_selFigures.Count > m_prevSelCount)
            {
                m_cad.OnClipSelect(new List<IFigure>(m_selFigures.Values));
            }
            else if (m_selFigures.Count > 1 && m_filterByShiftKey)
            {
                m_cad.OnClipSelect(new List<IFigure>(m_selFigures.Values));
            }
            else if (m_selFigures.Count > 0 && !m_filterByShiftKey)
            {
                m_cad.OnClipSelect(new List<IFigure>(m_selFigures.Values));
            }
        }

        private void CheckHorizontalLine(ref Bitmap bitmap, int y, int x1, int x2)
        {
            for (int x = x1; x <= x2; x++)
            {
                var f = Check(ref bitmap, x, y);
                SetController(f);
            }
        }

        private void CheckVerticalLine(ref Bitmap bitmap, int x, int y1, int y2)
        {
            for (int y = y1; y <= y2; y++)
            {
                var f = Check(ref bitmap, x, y);
                SetController(f);
            }
        }

        //return if different from back color
        private IFigure Check(ref Bitmap bitmap, int x, int y)
        {
            var c = bitmap.GetPixel(x, y);
            // Only red, green and blue are compared, so a pixel that differs from the background
            // only in alpha counts as background.
            if ((c.R ^ m_backColor.R) != 0 || (c.G ^ m_backColor.G) != 0 || (c.B ^ m_backColor.B) != 0)
            {
                int id = DrawUtil.ColorToHashID(c);
                if (m_hashIdMap.ContainsKey(id)) return null;
                m_hashIdMap.Add(id, id);

                var root = m_cad.FigureContainer.FindFigure(id);
                if (root != null)
                {
                    // Ids listed in the group map resolve to the group figure rather than to the
                    // member that painted the pixel.
                    if (m_cad.ToGroupColorHashIds.ContainsKey(id))
                    {
                        int groupId = m_cad.ToGroupColorHashIds[id];
                        var gf = m_cad.FigureContainer.FindFigure(groupId);
                        return gf;
                    }
                    return root;
                }

                // When the id is not found at the container root, the layers are searched from the
                // last index down, and the first layer that holds the id decides the result. If
                // that layer cannot edit figures, the pixel yields nothing, even if an earlier
                // layer holds the same id.
                int layerCnt = m_cad.FigureContainer.Layers.Count;
                for (int i = layerCnt - 1; i >= 0; i--)
                {
                    var layer = m_cad.FigureContainer.Layers[i];
                    var f = layer.FindFigure(id);
                    if (f != null)
                    {
                        if (!layer.CanEditFigure) return null;

                        return f;
                    }
                }
            }
            return null;
        }

        private void SetController(IFigure f)
        {
            if (f != null)
            {
                if (Addable(f))
                {
                    AddSelectFigure(f);
                }
            }
        }

        private void AddSelectFigure(IFigure f)
        {
            // Rejections are checked in this order: an excluded category, a figure already in this
            // selection, and then, with shift held, any category other than the filter category.
            if (m_svc.ExceptClipSelections.ContainsKey(f.Category)) return;

            bool notFound = !m_selFigures.ContainsKey(f.UniqueName);
            if (!notFound) return;

            //"when shift key pressed, filter monagamous selection");
            if (m_filterByShiftKey && f.Category != m_filterCatg) return;

            m_selFigures.Add(f.UniqueName, f);
            m_svc.AddFigureController(f);
            // Figures with a non-negative category switch the shared move offset to grid-step
            // moves.
            if (f.Category >= 0)
                m_svc.FigureMoveOffset.MoveMode = MoveMode.GridStep;
        }

        /// <summary>
        /// A figure already selected or marked uneditable is refused. When a filter is set it
        /// decides outright, and IsFilterd returning true lets the figure be selected.
        /// </summary>
        private bool Addable(IFigure f)
        {
            if (m_svc.SelectionFigures.ContainsKey(f.UniqueName)) return false;
            else if (m_svc.UnEditableFigureIds.ContainsKey(f.UniqueName)) return false;
            else if (m_svc.SelectFigureFilter != null)
            {
                if (m_svc.SelectFigureFilter.IsFilterd(f)) return true;
                else return false;
            }
            return true;
        }
    }
}
