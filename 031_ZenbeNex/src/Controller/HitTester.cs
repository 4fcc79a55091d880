/*
 * Finds which drawn figures lie under a screen point, a box or a line by reading pixels from the
 * control's hit-test bitmap, where each figure is painted in a color that DrawUtil.ColorToHashID
 * turns into a hash used to look the figure up. Point queries scan a square clipped to the bitmap,
 * skip pixels matching HitTestBackColor, and resolve hashes through the figure container, its
 * layers, and the ToGroupColorHashIds map that lifts a member figure to its group. Line queries
 * walk the pixels of a segment, and the intersection scan pairs touching figures across the whole
 * bitmap. Every bitmap path needs the view to be a CadControl; ForSnapHit alone falls back to the
 * figures' own HitTest when there is no bitmap.
 */
namespace ZenbeNex.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    // using Cad; (Cad is ZenbeNex here, already in scope)
    using Lemonade;
    using ZenbeNex.View;

    public class HitTester
    {
        /// <summary>
        /// The view being tested; bitmap lookups go through it only when it is a CadControl.
        /// </summary>
        readonly IView m_view;
        readonly int m_collisionSize;
        /// <summary>
        /// Integer half of the collision size, so an odd size keeps its width (7 gives 3, a 7-pixel
        /// box) and an even size grows by one (8 gives 4, a 9-pixel box).
        /// </summary>
        readonly int m_halfCollisionSize;

        /// <summary>
        /// Scratch list that ForSnapHits clears and returns on every call, so callers share one
        /// instance and must copy it before the next call if they keep it.
        /// </summary>
        List<IFigure> m_hits;
        /// <summary>
        /// Used only as a set of UniqueName keys to drop duplicate figures in ForSnapHits; the
        /// stored values are always 0.
        /// </summary>
        Dictionary<string, int> m_hitMap;

        public HitTester(IView view, int collisionSize)
        {
            m_view = view;
            m_collisionSize = collisionSize;
            m_halfCollisionSize = collisionSize / 2;
            m_hits = new List<IFigure>();
            m_hitMap = new Dictionary<string, int>();
        }

        /// <summary>히트 테스트 비팅 버퍼가 있을 경우만 히트 테스트가 가능하다.</summary>
        public bool CanHitTest
        {
            // Checks the same two preconditions the bitmap-based hit methods use before reading
            // any pixel.
            get
            {
                CadControl cadctl = m_view as CadControl;
                if (cadctl == null) return false;
                Bitmap bitmap = cadctl.HitTestBitmap;
                if (bitmap == null) return false;
                return true;
            }
        }

        /// <summary>
        /// Returns true when some pixel in the collision box has f's own hash, or has a hash of a
        /// figure in the container whose group hash in ToGroupColorHashIds equals f's hash. A point
        /// outside the bitmap is a miss, not an error.
        /// </summary>
        public bool Hit(IFigure f, int px, int py)
        {
            CadControl cadctl = m_view as CadControl;
            if (cadctl == null) return false;
            Bitmap bitmap = cadctl.HitTestBitmap;
            if (bitmap == null) return false;
            int bitmapWidth = bitmap.Width;
            int bitmapHeight = bitmap.Height;
            // Without this early exit CollisionHitRange could produce an empty or inverted box;
            // here an outside point is simply a miss.
            if (!InArrayRange(px, bitmapWidth) || !InArrayRange(py, bitmapHeight)) return false;

            int startX = 0, endX = 0, startY = 0, endY = 0;
            CollisionHitRange(px, py, bitmapWidth, bitmapHeight, m_halfCollisionSize, out startX, out endX, out startY, out endY);
            Color backColor = cadctl.HitTestBackColor;
            for (int iy = startY; iy <= endY; iy++)
            {
                for (int ix = startX; ix <= endX; ix++)
                {
                    Color c = bitmap.GetPixel(ix, iy);
                    if (NoneHitTestBackground(c, backColor))
                    {
                        int hash = DrawUtil.ColorToHashID(c);
                        if (hash == f.HashId) return true;

                        // The looked-up figure is only checked for null, so a group mapping is
                        // followed only for hashes that name a figure in the container.
                        IFigure t = cadctl.FigureContainer.FindFigure(hash);
                        if (t != null)
                        {
                            if (cadctl.ToGroupColorHashIds.ContainsKey(hash))
                            {

                                int groupHash = cadctl.ToGroupColorHashIds[hash];
                                if (groupHash == f.HashId) return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        #region - Point Hit -

        /// <summary> 스냅 기능을 위한 히트 테스트 </summary>
        /// <returns> 히트 도형들 </returns>
        public List<IFigure> ForSnapHits(IHitTestInfo hitInfo, int hitBoxHalfSize)
        {
            // Both scratch collections are reset here, which is why the returned list from an
            // earlier call changes too.
            m_hits.Clear();
            m_hitMap.Clear();
            int px = hitInfo.ScreenPointX;
            int py = hitInfo.ScreenPointY;
            
            CadControl cadctl = m_view as CadControl;
            Bitmap bitmap = null;
            if (cadctl != null)
            {
                bitmap = cadctl.HitTestBitmap;
            }
            if (bitmap != null)
            {
                int bitmapWidth = bitmap.Width;
                int bitmapHeight = bitmap.Height;
                // The point must lie inside the bitmap; otherwise the empty, just-cleared list is
                // returned.
                if (!InArrayRange(px, bitmapWidth) || !InArrayRange(py, bitmapHeight)) return m_hits;

                int startX = 0, endX = 0, startY = 0, endY = 0;
                CollisionHitRange(px, py, bitmapWidth, bitmapHeight, hitBoxHalfSize, out startX, out endX, out startY, out endY);
                Color backColor = cadctl.HitTestBackColor;
                for (int iy = startY; iy <= endY; iy++)
                {
                    for (int ix = startX; ix <= endX; ix++)
                    {
                        Color c = bitmap.GetPixel(ix, iy);
                        if (NoneHitTestBackground(c, backColor))
                        {
                            int hash = DrawUtil.ColorToHashID(c);
                            // The container is tried first; only a hash it does not know is
                            // searched layer by layer.
                            IFigure f = cadctl.FigureContainer.FindFigure(hash);
                            if (f != null)
                            {
                                // Many pixels of one figure fall in the box, so the UniqueName set
                                // keeps each figure once.
                                if (m_hitMap.ContainsKey(f.UniqueName)) continue;
                                m_hitMap.Add(f.UniqueName, 0);
                                m_hits.Add(f);
                            }
                            else
                            {
                                int layerCount = cadctl.FigureContainer.Layers.Count;
                                // Unlike InPixelInfo, this loop does not stop at the first layer
                                // holding the hash: every layer from last to first is checked,
                                // figures on layers that cannot be edited are skipped, and the
                                // search carries on below them.
                                for (int i = layerCount - 1; i >= 0; i--)
                                {
                                    ILayer layer = cadctl.FigureContainer.Layers[i];
                                    IFigure figure = layer.FindFigure(hash);
                                    if (figure != null)
                                    {
                                        if (layer.CanEditFigure == false) continue;
                                        if (m_hitMap.ContainsKey(figure.UniqueName)) continue;
                                        m_hitMap.Add(figure.UniqueName, 0);
                                        m_hits.Add(figure);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return m_hits;
        }
        /// <summary> 도형 선택시 히트 테스트 </summary>
        /// <returns> 히트 도형들 </returns>
        public List<IFigure> Hits(IHitTestInfo hitInfo)
        {
            // Reuses the snap scan with the collision box, so the list it returns is the shared
            // m_hits instance.
            List<IFigure> pickFigures = ForSnapHits(hitInfo, m_halfCollisionSize);
            if (pickFigures.Count == 0) return pickFigures;

            CadControl cadctl = m_view as CadControl;
            Dictionary<int, int> resultFigs = new Dictionary<int, int>();
            List<IFigure> hits = new List<IFigure>();
            foreach (IFigure f in pickFigures)
            {
                // A figure that belongs to a group is replaced by its group figure; resultFigs
                // holds group hashes already handled so a group touched by several members is
                // added once, and a group hash the container cannot find adds nothing.
                if (m_view.ToGroupColorHashIds.ContainsKey(f.HashId))
                {
                    int groupHash = m_view.ToGroupColorHashIds[f.HashId];
                    if (resultFigs.ContainsKey(groupHash))
                    {
                        continue;
                    }
                    else
                    {
                        resultFigs.Add(groupHash, 0);
                        IFigure h = cadctl.FigureContainer.FindFigure(groupHash);
                        if (h != null) hits.Add(h);
                    }
                }
                else
                {
                    // Ungrouped figures need no extra check, because ForSnapHits already removed
                    // duplicates by UniqueName.
                    hits.Add(f);
                }
            }

            return hits;
        }
        #endregion

        #region - Line Hit -

        /// <summary> 히트 가능한 뷰 도형라인이 그려지는 경로의 좌표의 위치 </summary>
        public List<Pair<IFigure, Point>> LineHits(int x0, int y0, int x1, int y1, LockBitmap bmp)
        {
            List<Pair<IFigure, Point>> infos = new List<Pair<IFigure, Point>>();
            // Bresenham setup: a steep line swaps x and y so the loop always steps along the
            // longer axis, and the later swap makes x increase from x0 to x1.
            bool steep = Math.Abs(y1 - y0) > Math.Abs(x1 - x0);

            if (steep)
            {
                UsefulUtil.Swap<int>(ref x0, ref y0);
                UsefulUtil.Swap<int>(ref x1, ref y1);
            }

            if (x0 > x1)
            {
                UsefulUtil.Swap<int>(ref x0, ref x1);
                UsefulUtil.Swap<int>(ref y0, ref y1);
            }

            int dx = x1 - x0;
            int dy = Math.Abs(y1 - y0);

            // Worked trace for (0,0) to (4,2): dx is 4, dy is 2, err starts at 2, and the visited
            // points are (0,0), (1,0), (2,1), (3,1), (4,2); y steps each time err drops below
            // zero.
            int err = dx / 2;
            int ystep = (y0 < y1) ? 1 : -1;
            int y = y0;

            CadControl cadctl = m_view as CadControl;
            if (cadctl == null) return infos;
            if (bmp == null) return infos;

            // Hashes already seen, kept even when the container has no figure for them, so each
            // color is looked up at most once per line.
            Dictionary<int, int> hits = new Dictionary<int, int>();
            int px = 0, py = 0;
            int bw = bmp.Width, bh = bmp.Height;
            Color backColor = cadctl.HitTestBackColor;
            for (int x = x0; x <= x1; x++)
            {
                px = x;
                py = y;
                if (steep)
                {
                    // Undo the steep swap so bitmap coordinates are read in their real
                    // orientation.
                    px = y;
                    py = x;
                }

                // Points outside the bitmap are stepped over without testing, so the walk goes on
                // and tests the line again where it comes back inside.
                if (!InBmpArea(px, py, bw, bh))
                {
                    err -= dy;
                    if (err < 0)
                    {
                        y += ystep;
                        err += dx;
                    }
                    continue;
                }

                // Each line point is tested with a 5 by 5 neighbourhood clipped to the bitmap, so
                // figures within two pixels of the path count, and each figure is reported with
                // the first pixel where its color was met.
                for (int i = py - 2; i <= py + 2; i++)
                {
                    for (int j = px - 2; j <= px + 2; j++)
                    {
                        if (!InBmpArea(j, i, bw, bh)) { continue; }
                        Color c = bmp.GetPixel(j, i);
                        if (NoneHitTestBackground(c, backColor) == false) continue;

                        int hash = DrawUtil.ColorToHashID(c);
                        if (hits.ContainsKey(hash)) continue;
                        hits.Add(hash, hash);
                        IFigure f = cadctl.FigureContainer.FindFigure(hash);
                        if (f != null) infos.Add(new Pair<IFigure, Point>(f, new Point(j, i)));
                    }
                }

                // This error update must run for every x, including skipped outside points, or the
                // path would drift away from the true line.
                err -= dy;
                if (err < 0)
                {
                    y += ystep;
                    err += dx;
                }
            }

            return infos;
        }

        #endregion

        #region - 객체 획득 -
        /// <summary> 스냅 기능을 위한 히트 테스트 
        /// 가장 가깝다고 판정되는 하나의 히트 도형을 반환한다.</summary>
        /// <returns> 히트 도형 </returns>
        private IFigure ForSnapHit(IHitTestInfo hitInfo, int hitBoxHalfSize)
        {
            int px = hitInfo.ScreenPointX;
            int py = hitInfo.ScreenPointY;
            
            CadControl cadctl = m_view as CadControl;
            Bitmap bitmap = null;
            if (cadctl != null)
            {
                bitmap = cadctl.HitTestBitmap;
            }
            if (bitmap != null)
            {
                int bitmapWidth = bitmap.Width;
                int bitmapHeight = bitmap.Height;
                if (!InArrayRange(px, bitmapWidth) || !InArrayRange(py, bitmapHeight)) return null;

                // The bitmap path gathers one entry per distinct figure hash with its layer index,
                // then picks the entry with the highest index.
                Color backColor = cadctl.HitTestBackColor;
                int startX = 0, endX = 0, startY = 0, endY = 0;
                CollisionHitRange(px, py, bitmapWidth, bitmapHeight, hitBoxHalfSize, 
                    out startX, out endX, out startY, out endY);
                List<Pair<IFigure, int>> infos = new List<Pair<IFigure, int>>();
                Dictionary<int, int> hits = new Dictionary<int, int>();

                for (int iy = startY; iy <= endY; iy++)
                {
                    for (int ix = startX; ix <= endX; ix++)
                    {
                        Color c = bitmap.GetPixel(ix, iy);
                        int hash = DrawUtil.ColorToHashID(c);
                        // Only hashes that produced a figure are recorded, so background pixels
                        // and hashes on locked layers are evaluated again at every pixel.
                        if (hits.ContainsKey(hash)) continue;

                        Pair<IFigure, int> pi = InPixelInfo(cadctl, c, hash, backColor);
                        if (pi == null) continue;
                        if (pi.FirstItem != null)
                        {
                            //제일 마지막 히트된 도형이 중첩된 앞의 도형 우선으로 선택됨
                            hits.Add(hash, hash);
                            infos.Add(pi);
                        }
                    }
                }
                // SortPixelInfo orders by ascending layer index, so the last entry comes from the
                // highest layer; figures found only in the container carry -1 and win only when no
                // layer figure was hit.
                infos.Sort(SortPixelInfo);
                if (infos.Count > 0) return infos[infos.Count - 1].FirstItem;
                return null;
            }
            else
            {
                // With no hit-test bitmap, visible layers are tried from last to first and the
                // first figure whose own HitTest succeeds is returned.
                int visibleLayerCount = m_view.NumberOfVisibleLayerCount;
                for (int i = visibleLayerCount - 1; i >= 0; i--)
                {
                    foreach (IFigure f in m_view.GetHitTestableVisibleFigures(i))
                    {
                        ICompoundFigure compoundFigure = f as ICompoundFigure;
                        if (compoundFigure == null)
                        {
                            if (f.HitTest(hitInfo, m_view.ViewHandler)) return f;
                        }
                        else
                        {
                            // For a compound figure the result is a hit child found by
                            // HitTestForGroup, never the compound itself.
                            IFigure hitTestFigure = HitTestForGroup(f, hitInfo);
                            if (hitTestFigure != null) return hitTestFigure;
                        }
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Depth-first search over a compound's children: each child is tested itself before its
        /// own children, and the first hit is returned. A non-compound figure yields null.
        /// </summary>
        private IFigure HitTestForGroup(IFigure f, IHitTestInfo hitInfo)
        {
            ICompoundFigure compoundFigure = f as ICompoundFigure;

            if (compoundFigure != null)
            {
                foreach (IFigure i in compoundFigure.Figures)
                {
                    if (i.HitTest(hitInfo, m_view.ViewHandler)) return i;

                    IFigure figure = HitTestForGroup(i, hitInfo);
                    if (figure != null) return figure;
                }
            }
            return null;
        }
        /// <summary> 객체 선택시 히트 테스트 
        /// 가장 가깝다고 판정되는 하나의 히트 도형을 반환한다.</summary>
        /// <returns> 히트 도형 </returns>
        public IFigure Hit(IHitTestInfo hitInfo)
        {
            // Picks the single top figure, then lifts it to its group figure when
            // ToGroupColorHashIds maps its hash; that lookup returns null when the container has
            // no figure for the group hash.
            IFigure f = ForSnapHit(hitInfo, m_halfCollisionSize);
            if (f == null) return f;
            if (m_view.ToGroupColorHashIds.ContainsKey(f.HashId))
            {
                CadControl cadctl = m_view as CadControl;
                int groupHash = m_view.ToGroupColorHashIds[f.HashId];
                IFigure h = cadctl.FigureContainer.FindFigure(groupHash);
                return h;
            }
            else
            {
                return f;
            }
        }

        /// <summary>
        /// Scans every pixel of the bitmap and, wherever two differently colored non-background
        /// pixels are 8-neighbours, records that figure pair once, together with the neighbour's
        /// coordinate as the candidate point.
        /// </summary>
        public List<Triple<IFigure, IFigure, Point>> IntersectCandidates(LockBitmap bmp)
        {
            List<Triple<IFigure, IFigure, Point>> triples = new List<Triple<IFigure, IFigure, Point>>();
            Dictionary<int, List<int>> hitDict = new Dictionary<int, List<int>>();
            CadControl cadctl = m_view as CadControl;
            if (cadctl == null) return triples;

            int bw = bmp.Width;
            int bh = bmp.Height;
            Color backColor = cadctl.HitTestBackColor;

            for (int iy = 0; iy < bh; iy++)
            {
                for (int ix = 0; ix < bw; ix++)
                {
                    Color c0 = bmp.GetPixel(ix, iy);
                    // Background pixels cannot start a pair, which skips the 3 by 3 neighbour
                    // check for most of the image.
                    if (NoneHitTestBackground(c0, backColor) == false) continue;
                    
                    int sx = ix - 1, ex = ix + 1;
                    int sy = iy - 1, ey = iy + 1;
                    int hash0 = DrawUtil.ColorToHashID(c0);
                    for (int y = sy; y <= ey; y++)
                    {
                        for (int x = sx; x <= ex; x++)
                        {
                            if (!InBmpArea(x, y, bw, bh)) continue;
                            Color c1 = bmp.GetPixel(x, y);
                            if (NoneHitTestBackground(c1, backColor) == false) continue;

                            int hash1 = DrawUtil.ColorToHashID(c1);
                            if (hash0 == hash1) continue;

                            if (!hitDict.ContainsKey(hash0)) hitDict.Add(hash0, new List<int>());
                            if (!hitDict.ContainsKey(hash1)) hitDict.Add(hash1, new List<int>());
                            
                            List<int> hashList0 = hitDict[hash0];
                            List<int> hashList1 = hitDict[hash1];

                            // Both hashes' lists are updated together below, so checking only
                            // hash0's list also catches the pair seen earlier in reverse order.
                            bool check = true;
                            foreach (int h in hashList0)
                            {
                                if (h == hash1)
                                {
                                    check = false;
                                    break;
                                }
                            }
                            if (check)
                            {
                                IFigure f0 = cadctl.FigureContainer.FindFigure(hash0);
                                IFigure f1 = cadctl.FigureContainer.FindFigure(hash1);
                                // A pair is stored only when both hashes name figures; otherwise
                                // nothing is marked and the same pair is examined again at later
                                // pixels.
                                if (f0 != null && f1 != null)
                                {
                                    hashList0.Add(hash1);
                                    hashList1.Add(hash0);
                                    triples.Add(new Triple<IFigure, IFigure, Point>(f0, f1, new Point(x, y)));
                                }
                            }
                        }
                    }
                }
            }
            return triples;
        }
        #endregion
        #region - Util -

        /// <summary>
        /// Ascending comparison on the layer index held in SecondItem, used by ForSnapHit to put
        /// the top layer last.
        /// </summary>
        private int SortPixelInfo(Pair<IFigure, int> pi1, Pair<IFigure, int> pi2)
        {
            if (pi1.SecondItem < pi2.SecondItem)
            {
                return -1;
            }
            else if (pi1.SecondItem > pi2.SecondItem)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Resolves a pixel to a figure and its layer index: a null result means the figure's top
        /// layer cannot be edited, a null FirstItem means background or an unknown hash, and -1
        /// marks a figure found only in the container.
        /// </summary>
        Pair<IFigure, int> InPixelInfo(CadControl cadCtl, Color color, int hash, Color backColor)
        {
            if (((color.R ^ backColor.R) != 0 || 
                 (color.G ^ backColor.G) != 0 || 
                 (color.B ^ backColor.B) != 0))
            {
                int layerCount = cadCtl.FigureContainer.Layers.Count;
                // The search stops at the highest-indexed layer holding the hash, even when that
                // layer is locked, and does not look lower.
                for (int i = layerCount - 1; i >= 0; i--)
                {
                    ILayer layer = cadCtl.FigureContainer.Layers[i];
                    IFigure figure = layer.FindFigure(hash);
                    if (figure != null)
                    {
                        if (layer.CanEditFigure == false) return null;
                        return new Pair<IFigure,int>(figure, i);
                    }
                }

                IFigure f = cadCtl.FigureContainer.FindFigure(hash);
                if (f != null)
                {
                    return new Pair<IFigure, int>(f, -1);
                }
            }

            return new Pair<IFigure, int>(null, -1);
        }

        private bool InArrayRange(int idx, int count)
        {
            if (idx >= 0 && idx < count) return true;
            return false;
        }
        
        private bool InBmpArea(int x, int y, int w, int h)
        {
            if (x >= 0 && x < w && y >= 0 && y < h) return true;
            return false;
        }
        /// <summary>
        /// Builds an inclusive square of halfSize around the point, clipped to the bitmap; for
        /// example point (3,10) with halfSize 5 on a 100 by 8 bitmap gives x 0 to 8 and y 5 to 7.
        /// </summary>
        private void CollisionHitRange(int mouseX, int mouseY, int pw, int ph, int halfSize,
            out int sx, out int ex, out int sy, out int ey)
        {
            sx = mouseX - halfSize;
            sy = mouseY - halfSize;
            ex = mouseX + halfSize;
            ey = mouseY + halfSize;

            if (sx < 0) sx = 0;
            if (sy < 0) sy = 0;
            if (ex >= pw) ex = pw - 1;
            if (ey >= ph) ey = ph - 1;
        }

        /// <summary>
        /// XOR of two channels is nonzero exactly when they differ, so any RGB difference counts as
        /// not background; alpha is ignored.
        /// </summary>
        private bool NoneHitTestBackground(Color color, Color backColor)
        {
            if (((color.R ^ backColor.R) != 0 || 
                 (color.G ^ backColor.G) != 0 || 
                 (color.B ^ backColor.B) != 0))
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
