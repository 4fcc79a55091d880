/*
 * Finds figures under screen points using a hit-test bitmap owned by CadControl. In that bitmap
 * each figure is drawn in a color that DrawUtil.ColorToHashID turns into the figure's hash id, and
 * pixels matching HitTestBackColor in RGB are empty. The methods scan a clamped square around a
 * point, a Bresenham line widened to 5×5 pixels, or the whole bitmap for touching pixels of
 * different colors. Hit and Hits map group members to their group through ToGroupColorHashIds.
 * Without a bitmap, single-figure selection falls back to vector tests, visible layer by visible
 * layer from the last index down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.View;
// using Lemonade.Geometry.Geometry2D; (no file declares this namespace)

namespace ZenbeNex.Controller
{
	/// <summary>
	/// 도형 선택 시 도형을 판단해 주는 객체
	/// </summary>
	public class HitTester
	{
		#region ========== 생성자 / 소멸자 ==========
		/// <summary>
		/// The half size uses integer division. A collision size of 7 gives 3, a scanned square of
		/// 7×7 pixels; a size of 8 gives 4, a square of 9×9.
		/// </summary>
		public HitTester(View.IView view, int collisionSize)
		{
			m_view = view;

			m_collisionSize = collisionSize;
			m_halfCollisionSize = collisionSize / 2;

			m_hits = new List<IFigure>();
			m_hitMap = new Dictionary<string, int>();
		}
		#endregion
		#region ========== 속성 ==========
		/// <summary>
		/// 현재 히트 테스트가 가능한지.
		/// </summary>
		/// <remarks>
		/// 이 속성이 false 인 경우에는 오랜 시간이 걸리는 경우에도
		/// 벡터로 처리한다. 
		/// true 면 비트맵을 이용하여 처리 하기 때문에 빠르다.
		/// </remarks>
		public bool CanHitTest
		{
			// Only reports whether a bitmap exists; methods that take a point read the bitmap
			// again themselves.
			get
			{
				CadControl cadCtl = m_view as CadControl;
				if (cadCtl == null)
				{
					return false;
				}
				if (cadCtl.HitTestBitmap == null)
				{
					return false;
				}
				return true;
			}
		}
		#endregion
		#region ========== 멤버 함수 ==========

		/// <summary>
		/// Returns true when a non-background pixel near (px, py) carries f's own id. It also
		/// returns true when the pixel's figure is in the container and mapped to a group whose id
		/// is f's.
		/// </summary>
		public bool Hit(IFigure f, int px, int py)
		{
			CadControl cadCtl = m_view as CadControl;
			if (cadCtl == null) return false;
			Bitmap bmp = cadCtl.HitTestBitmap;
			if (bmp == null) return false;
			int pw = bmp.Width;
			int ph = bmp.Height;
			// An out-of-bitmap point is rejected before clamping, so a point just off the edge
			// never hits, even when its square would overlap the bitmap.
			if (!InArrayRange(px, pw) || !InArrayRange(py, ph)) return false;
			int sx = 0, ex = 0, sy = 0, ey = 0;
			CollisionHitRange(px, py, pw, ph, m_halfCollisionSize, out sx, out ex, out sy, out ey);
			Color backColor = cadCtl.HitTestBackColor;
			for (int y = sy; y <= ey; y++)
				for (int x = sx; x <= ex; x++)
				{
					Color color = bmp.GetPixel(x, y);
					if (NoneHitTestBackground(color, backColor))
					{
						int hitId = DrawUtil.ColorToHashID(color);
						if (hitId == f.HashId) return true;
						IFigure nf = cadCtl.FigureContainer.FindFigure(hitId);
						if (nf != null)
						{
							if (cadCtl.ToGroupColorHashIds.ContainsKey(hitId))
							{
								int groupHash = cadCtl.ToGroupColorHashIds[hitId];
								if (groupHash == f.HashId) return true;
							}
						}
					}
				}
			return false;
		}

		/// <summary>
		/// Collects every distinct figure whose pixels lie in the square of the given half size,
		/// removing duplicates by UniqueName. The returned list is the shared m_hits, which the
		/// next call clears.
		/// </summary>
		public List<IFigure> ForSnapHits(IHitTestInfo hitInfo, int hitBoxHalfSize)
		{	
			m_hits.Clear();
			m_hitMap.Clear();
			int px = hitInfo.ScreenPointX;
			int py = hitInfo.ScreenPointY;
			CadControl cadCtl = m_view as CadControl;
			Bitmap bmp = null;
			if (cadCtl != null)
			{
				bmp = cadCtl.HitTestBitmap;
			}
			if (bmp != null)
			{
				int pw = bmp.Width;
				int ph = bmp.Height;
				if (!InArrayRange(px, pw) || !InArrayRange(py, ph)) return m_hits;
				int sx = 0, ex = 0, sy = 0, ey = 0;
				CollisionHitRange(px, py, pw, ph, hitBoxHalfSize, out sx, out ex, out sy, out ey);
				Color backColor = cadCtl.HitTestBackColor;
				for (int y = sy; y <= ey; y++)
					for (int x = sx; x <= ex; x++)
					{
						Color color = bmp.GetPixel(x, y);
						if (NoneHitTestBackground(color, backColor))
						{
							int hitId = DrawUtil.ColorToHashID(color);
							IFigure f = cadCtl.FigureContainer.FindFigure(hitId);
							if(f != null)
							{
								if (m_hitMap.ContainsKey(f.UniqueName)) continue;
								m_hitMap.Add(f.UniqueName, 0);
								m_hits.Add(f);
							}
							else
							{
								// An id the container cannot find is searched in every layer from
								// the last index down. Layers that cannot edit figures are
								// skipped, and matches from more than one layer are all added.
								int layerCount = cadCtl.FigureContainer.Layers.Count;
								for (int k = layerCount - 1; k >= 0; k--)
								{
									ILayer l = cadCtl.FigureContainer.Layers[k];
									IFigure sf = l.FindFigure(hitId);
									if (sf != null)
									{
										if (!l.CanEditFigure) continue;
										if (m_hitMap.ContainsKey(sf.UniqueName)) continue;
										m_hitMap.Add(sf.UniqueName, 0);
										m_hits.Add(sf);
									}
								}
							}
						}
					}
			}
			return m_hits;
		}

		/// <summary>
		/// 현재 마우스 위치에 히트된 도형들을 반환.
		/// </summary>
		/// <param name="hitInfo">마우스 위치 정보</param>
		/// <returns>현재 마우스 위치에 히트된 도형들</returns>
		public List<IFigure> Hits(IHitTestInfo hitInfo)
		{
			// Each hit group member is replaced by its group once, in the order of its first
			// member. A group id the container cannot find drops those members entirely.
			List<IFigure> hitFigures = this.ForSnapHits(hitInfo, m_halfCollisionSize);
			if (hitFigures.Count == 0) return hitFigures;

			CadControl cadCtl = m_view as CadControl;
			Dictionary<int, int> usedGroupIds = new Dictionary<int, int>();
			List<IFigure> tfigs = new List<IFigure>();
			foreach (IFigure sf in hitFigures)
			{
				if (m_view.ToGroupColorHashIds.ContainsKey(sf.HashId))
				{
					int groupHash = m_view.ToGroupColorHashIds[sf.HashId];
					if (usedGroupIds.ContainsKey(groupHash)) continue;
					usedGroupIds.Add(groupHash, 0);
					IFigure group = cadCtl.FigureContainer.FindFigure(groupHash);
					if (group != null) tfigs.Add(group);
				}
				else
				{
					tfigs.Add(sf);
				}
			}
			return tfigs;
		}
		/// <summary>
		/// Walks the Bresenham line from (x0, y0) to (x1, y1) and examines a 5×5 square around each
		/// step. It returns each figure found once, with the first pixel it was seen at. For (0,0)
		/// to (4,2), deltax is 4, deltay is 2 and error starts at 2. That visits (0,0), (1,0),
		/// (2,1), (3,1), (4,2), with y stepping each time error drops below zero.
		/// </summary>
		public List<Pair<IFigure, Point>> LineHits(int x0, int y0, int x1, int y1, LockBitmap bmp)
		{
            List<Pair<IFigure, Point>> hits = new List<Pair<IFigure, Point>>();
			const int halfLockBitmapWidth = 2;
			const int halfLockBitmapHeight = 2;

			// Steep lines swap x and y so the loop always advances along the longer axis. The
			// second swap makes x increase, so the walk may run from the given end back to the
			// start.
			bool steep = Math.Abs(y1 - y0) > Math.Abs(x1 - x0);
			if (steep)
			{
				var tx0 = x0;
				x0 = y0;
				y0 = tx0;

				var tx1 = x1;
				x1 = y1;
				y1 = tx1;
			}
			if (x0 > x1)
			{
				var tx0 = x0;
				x0 = x1;
				x1 = tx0;

				var ty0 = y0;
				y0 = y1;
				y1 = ty0;
			}

			int deltax = x1 - x0;
			int deltay = Math.Abs(y1 - y0);
			int error = deltax / 2;
			int yStep = (y0 < y1) ? 1 : -1;
			int y = y0;
			
			CadControl cadCtl = m_view as CadControl;
			if(cadCtl == null) return hits;
			if (bmp == null) return hits;

			int pw = bmp.Width;
			int ph = bmp.Height;
			Dictionary<int, int> hashMap = new Dictionary<int,int>();
			Color backColor = cadCtl.HitTestBackColor;
			for (int x = x0; x <= x1; x++)
			{
				int lockBitmapStepX = x;
				int lockBitmapStepY = y;

				if (steep)
				{
					// When the axes were swapped, the loop's (x, y) is swapped back to get real
					// bitmap coordinates.
					lockBitmapStepX = y;
					lockBitmapStepY = x;
				}

				if (!InBmpArea(lockBitmapStepX, lockBitmapStepY, pw, ph))
				{
					// The walk stops at the first step outside the bitmap; later steps are not
					// examined even if they would fall inside again.
					break;
				}
				for (int sy = lockBitmapStepY - halfLockBitmapHeight; sy <= lockBitmapStepY + halfLockBitmapHeight; sy++)
					for (int sx = lockBitmapStepX - halfLockBitmapWidth; sx <= lockBitmapStepX + halfLockBitmapWidth; sx++)
					{
						if (!InBmpArea(sx, sy, pw, ph)) continue;
						Color color = bmp.GetPixel(sx, sy);
						if (!NoneHitTestBackground(color, backColor)) continue;
						int hitId = DrawUtil.ColorToHashID(color);
						// Ids are recorded even when no figure is found, so each color is looked
						// up at most once per call.
						if (hashMap.ContainsKey(hitId)) continue;
						hashMap.Add(hitId, hitId);
						IFigure f = cadCtl.FigureContainer.FindFigure(hitId);
                        if (f != null) hits.Add(new Pair<IFigure, Point>(f, new Point(sx, sy)));
					}
				error -= deltay;
				if(error < 0)
				{
					y = y + yStep;
					error = error + deltax;
				}
			}
            return hits;
		}
		/// <summary>
		/// 도형을 선택하는 함수
		/// </summary>
		/// <param name="hitInfo">마우스 위치 정보</param>
		/// <param name="hitBoxHalfSize">히트 영역 크기의 절반</param>
		private IFigure ForSnapHit(IHitTestInfo hitInfo, int hitBoxHalfSize)
		{
			int px = hitInfo.ScreenPointX;
			int py = hitInfo.ScreenPointY;
			CadControl cadCtl = m_view as CadControl;
			Bitmap bmp = null;
			if (cadCtl != null)
			{
				bmp = cadCtl.HitTestBitmap;
			}
			if (bmp != null)
			{
				int pw = bmp.Width;
				int ph = bmp.Height;
				if (!InArrayRange(px, pw) || !InArrayRange(py, ph)) return null;
				Color backColor = cadCtl.HitTestBackColor;
				int sx = 0, ex = 0, sy = 0, ey = 0;
				CollisionHitRange(px, py, pw, ph, hitBoxHalfSize, out sx, out ex, out sy, out ey);
				List<Pair<IFigure, int>> pixelList = new List<Pair<IFigure, int>>();
				Dictionary<int, int> usedHash = new Dictionary<int, int>();
				for (int y = sy; y <= ey; y++)
					for (int x = sx; x <= ex; x++)
					{
						Color color = bmp.GetPixel(x, y);
						int hitId = DrawUtil.ColorToHashID(color);
						// Only ids that gave a figure are marked used, so a background or
						// non-editable pixel's id is evaluated again at every pixel that carries
						// it.
						if (usedHash.ContainsKey(hitId)) continue;
						Pair<IFigure, int> pixelInfo = InPixelInfo(cadCtl, color, hitId, backColor);
						if (pixelInfo == null) continue;
						if (pixelInfo.FirstItem != null)
						{
							usedHash.Add(hitId, hitId);
							pixelList.Add(pixelInfo);
						}
					}
				pixelList.Sort(new Comparison<Pair<IFigure, int>>(SortPixelInfo));
				if (pixelList.Count > 0) return pixelList[pixelList.Count - 1].FirstItem;
				return null;
			}
			else
			{
				// The vector path returns the first figure, from the last visible layer down, that
				// passes its own HitTest. For compound figures it returns the hit member, not the
				// group.
				int layerCount = m_view.NumberOfVisibleLayerCount;
				for (int n = layerCount - 1; n >= 0; n--)
				{
					foreach (IFigure f in m_view.GetHitTestableVisibleFigures(n))
					{
						ICompoundFigure compoundFigure = f as ICompoundFigure;
						if (compoundFigure == null)
						{
							if (f.HitTest(hitInfo, m_view.ViewHandler))
								return f;
						}
						else
						{
							IFigure firstHitFigure = HitTestForGroup(f, hitInfo);
							if (firstHitFigure != null)
								return firstHitFigure;
						}
					}
				}
				return null;
			}
		}
		/// <summary>
		/// 그룹 내 도형 중 하나만 히트된 경우에는 는 그 도형이 반환되어야 한다.
		/// </summary>
		private IFigure HitTestForGroup(IFigure f, IHitTestInfo hitInfo)
		{
			ICompoundFigure compoundFigure = f as ICompoundFigure;
			if (compoundFigure != null)
			{
				foreach (IFigure nf in compoundFigure.Figures)
				{
					if (nf.HitTest(hitInfo, m_view.ViewHandler)) return nf;
					IFigure firstHitFigure = HitTestForGroup(nf, hitInfo);
					if (firstHitFigure != null) return firstHitFigure;
				}
			}
			return null;
		}
		/// <summary>
		/// 도형을 선택하는 함수
		/// </summary>
		/// <param name="hitInfo">마우스 위치 정보</param>
		public IFigure Hit(IHitTestInfo hitInfo)
		{
			IFigure f = this.ForSnapHit(hitInfo, m_halfCollisionSize);
			if (f == null) return f;
			if (m_view.ToGroupColorHashIds.ContainsKey(f.HashId))
			{
				CadControl cadCtl = m_view as CadControl;
				int hash = m_view.ToGroupColorHashIds[f.HashId];
				IFigure sf = cadCtl.FigureContainer.FindFigure(hash);
				return sf;
			}
			else
			{
				return f;
			}
		}

		/// <summary>
		/// 겹치는지 검사해야 하는 후보 도형 목록
		/// </summary>
		public List<Triple<IFigure, IFigure, Point>> IntersectCandidates(LockBitmap bmp)
		{
			List<Triple<IFigure, IFigure, Point>> candList = new List<Triple<IFigure, IFigure, Point>>();
			Dictionary<int, List<int>> used = new Dictionary<int, List<int>>();
			CadControl cadCtl = m_view as CadControl;
			if (cadCtl == null) return candList;
			int pw = bmp.Width;
			int ph = bmp.Height;
			Color backColor = cadCtl.HitTestBackColor;

			for (int y = 0; y < ph; y++)
				for (int x = 0; x < pw; x++)
				{
					Color color = bmp.GetPixel(x, y);
					if (!NoneHitTestBackground(color, backColor)) continue;
					int sx = (x - 1);
					int ex = (x + 1);
					int sy = (y - 1);
					int ey = (y + 1);
					int hash1 = DrawUtil.ColorToHashID(color);
					for (int ry = sy; ry <= ey; ry++)
						for (int rx = sx; rx <= ex; rx++)
						{
							if (InBmpArea(rx, ry, pw, ph))
							{
								Color c = bmp.GetPixel(rx, ry);
								if (!NoneHitTestBackground(c, backColor)) continue;
								int hash2 = DrawUtil.ColorToHashID(c);
								if (hash1 == hash2) continue;
								// Partners are stored in both directions, so finding the pair from
								// either color's pixels skips it afterwards. Pairs are stored only
								// when both figures exist.
								if (!used.ContainsKey(hash1)) used.Add(hash1, new List<int>());
								if (!used.ContainsKey(hash2)) used.Add(hash2, new List<int>());
								List<int> h1prt = used[hash1];
								List<int> h2prt = used[hash2];
								bool add = true;
								foreach (int i in h1prt)
								{
									if (i == hash2)
									{
										add = false;
										break;
									}
								}
								if (add)
								{
									IFigure f1 = cadCtl.FigureContainer.FindFigure(hash1);
									IFigure f2 = cadCtl.FigureContainer.FindFigure(hash2);
									if (f1 != null && f2 != null)
									{
										h1prt.Add(hash2);
										h2prt.Add(hash1);
										candList.Add(new Triple<IFigure, IFigure, Point>(f1, f2, new Point(rx, ry)));
									}
								}
							}
						}
				}
			return candList;
		}
		#endregion

		#region ========== 도우미 ==========
		/// <summary>
		/// Orders by layer index ascending, so the highest index ends up last.
		/// </summary>
		private int SortPixelInfo(Pair<IFigure, int> pi1, Pair<IFigure, int> pi2)
		{
			if (pi1.SecondItem < pi2.SecondItem) return -1;
			else if (pi1.SecondItem > pi2.SecondItem) return 1;
			return 0;
		}
		/// <summary>
		/// Returns null when the first layer (from the last index down) holding the id cannot edit
		/// figures. It returns the layer's figure with its index, a container figure with -1, or a
		/// null figure for background or unknown ids.
		/// </summary>
		private Pair<IFigure, int> InPixelInfo(CadControl cadCtl, Color color, int hash, Color backColor)
		{
			if ((color.R ^ backColor.R) != 0 || (color.G ^ backColor.G) != 0 || (color.B ^ backColor.B) != 0)
			{
				int layerCount = cadCtl.FigureContainer.Layers.Count;
				for (int i = layerCount - 1; i >= 0; i--)
				{
					ILayer l = cadCtl.FigureContainer.Layers[i];
					IFigure sf = l.FindFigure(hash);
					if (sf != null)
					{
						if (!l.CanEditFigure) return null;
						return new Pair<IFigure, int>(sf, i);
					}
				}
				IFigure nf = cadCtl.FigureContainer.FindFigure(hash);
				if (nf != null)
				{
					return new Pair<IFigure, int>(nf, -1);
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
		/// Clamps the square to the bitmap. A mouse at (1, 1) with half size 3 on a 100×100 bitmap
		/// gives x and y from 0 to 4.
		/// </summary>
		private void CollisionHitRange(int mouseX, int mouseY, int pw, int ph, int halfSize, out int sx, out int ex, out int sy, out int ey)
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
		/// An XOR is nonzero only when two channels differ, so this is RGB inequality; alpha is
		/// ignored.
		/// </summary>
		private bool NoneHitTestBackground(Color color, Color backColor)
		{
			if ((color.R ^ backColor.R) != 0 || (color.G ^ backColor.G) != 0 || (color.B ^ backColor.B) != 0)
			{
				return true;
			}
			return false;
		}
		#endregion
		#region ========== 필드 ==========
		private readonly IView m_view;
		private int m_collisionSize;
		private int m_halfCollisionSize;
		/// <summary>
		/// Reused across ForSnapHits calls together with m_hitMap, which holds the UniqueName of
		/// each figure already added.
		/// </summary>
		private List<IFigure> m_hits;
		private Dictionary<string, int> m_hitMap;
		#endregion
	}
}
