/*
 * Static helpers for DevExpress screens: they keep tree-list focus in step with right-clicks, find
 * the inner WinForms TextBox of a TextEdit, rebuild the background-color and grid-step ribbon
 * galleries, refresh line-style preview images, and collect the ids of expanded tree nodes. The
 * two gallery methods read the active design's sheet and the main menus through the AboveApp's
 * Guis. On every call they clear and rebuild the gallery's group and image collections. Each
 * item's image index matches its position, and the item matching the sheet's current value is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Logic;
using CircuitDesignPackage.Setting;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;

namespace ProjectSystem.Util
{
    public static class DevxGuiUtil
    {
        #region PopupMenu Device

        /// <summary>
        /// Focuses the node under a right-click so that menu commands act on it. If that node is
        /// already focused, nothing changes, so an existing multi-selection survives. Otherwise, in
        /// multi-select mode the selection shrinks to the hit node alone. A click outside any row
        /// does nothing.
        /// </summary>
        public static void ReSelectionOnCxtMenu(TreeList treeList, Point location)
        {
            TreeListNode hitNode = HitNode(treeList, location);
            if (hitNode != null)
            {
                TreeListNode focusedNode = treeList.FocusedNode;
                if (focusedNode != null)
                {
                    if (hitNode.Equals(focusedNode)) return;
                }
                treeList.FocusedNode = hitNode;
                if (treeList.OptionsSelection.MultiSelect)
                {
                    treeList.Selection.Clear();
                    treeList.Selection.Add(hitNode);
                }
            }
        }

        /// <summary>
        /// Yields a node only for hits on a cell, a row body or the row indicator; headers, empty
        /// space and other areas give null.
        /// </summary>
        public static TreeListNode HitNode(TreeList treeList, Point location)
        {
            TreeListHitInfo hitTest = treeList.CalcHitInfo(location);
            if (hitTest.HitInfoType == HitInfoType.Cell || hitTest.HitInfoType == HitInfoType.Row || hitTest.HitInfoType == HitInfoType.RowIndicator)
            {
                TreeListNode hitNode = hitTest.Node;
                return hitNode;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Focuses the node with the smallest Id; an empty list does nothing. Example: Ids 7, 3, 5
        /// give topIdx 1, so the node with Id 3 is focused. Because the comparison is a strict
        /// less-than, a tie keeps the earlier node.
        /// </summary>
        public static void SelectNodesOnTopPosition(DevExpress.XtraTreeList.TreeList treeList, List<TreeListNode> nodes)
        {
            if (nodes.Count == 0) return;
            int topIdx = 0;
            int minZOrder = Int32.MaxValue;
            for (int i = nodes.Count, idx = 0; idx < i; idx++)
            {
                int zOrder = nodes[idx].Id;
                if (zOrder < minZOrder)
                {
                    topIdx = idx;
                    minZOrder = zOrder;
                }
            }

            treeList.SetFocusedNode(nodes[topIdx]);
        }

        #endregion

        #region XtraEdit.TextEd

        /// <summary>
        /// Searches the editor's direct child controls and returns the first WinForms TextBox. It
        /// returns null when the editor is null or has no such child.
        /// </summary>
        public static System.Windows.Forms.TextBox GetTextBox(TextEdit editor)
        {
            if (editor != null)
            {
                foreach (System.Windows.Forms.Control con in editor.Controls)
                {
                    if (con is System.Windows.Forms.TextBox) return (con as System.Windows.Forms.TextBox);
                }
            }

            return null;
        }

        #endregion

        #region Ribbon

        /// <summary>
        /// 배경색을 변경하는 Ribbon갤러리의 아이템을 갱신한다. CircuitDesignPackage에서 가져옴.
        /// One-Line 설계의 Sheet 정보의 CanvasColorKey와 연동한다.
        /// </summary>
        public static bool UpdateBackColorGallery(IApp app)
        {
            // Without an active design the gallery is left as it was and false is returned.
            if (app.ActiveDesign == null) return false;

            AppGuis guis = (app as AboveApp).Guis;
            MenuGuis ms = guis.MainMenus;

            // A new ProjectSetting stands in when the project or its setting is missing, so the
            // loop below always has a ColorSets collection to enumerate.
            ProjectSetting projectSetting = new ProjectSetting();
            if (app.ActiveDesign.Project != null)
            {
                if (app.ActiveDesign.Project.Setting != null)
                {
                    projectSetting = app.ActiveDesign.Project.Setting;
                }
            }

            GalleryItemGroup gig = new GalleryItemGroup();
            // Clearing before adding keeps repeated calls from stacking duplicate groups and
            // items.
            ms.BackColorGalleryItem.Gallery.Groups.Clear();
            ms.BackColorGalleryItem.Gallery.Groups.Add(gig);

            ms.BackColorGalleryItem.Gallery.AllowHoverImages = true;
            ms.BackColorGalleryItem.Gallery.ColumnCount = 3;

            ImageCollection imageSrc = new ImageCollection();
            ImageCollection hoverImageSrc = new ImageCollection();
            // These fresh collections replace the previous images; the ImageIndex values set below
            // index into them.
            ms.BackColorGalleryItem.Gallery.Images = imageSrc;
            ms.BackColorGalleryItem.Gallery.HoverImages = hoverImageSrc;

            int imageIdx = 0;
            Size imageSize = new Size(16, 16);
            Size hoverImageSize = new Size(16, 16);

            CircuitSheet circuitSheet = new CircuitSheet();
            if (app.ActiveDesign.Sheet != null) circuitSheet = app.ActiveDesign.Sheet;
            // When the design has no sheet, the key comes from a default CircuitSheet.
            string checkedKey = circuitSheet.CanvasColorKey;

            // With no color sets, one default ColorSet is added under the current key, so the
            // gallery shows a single, checked item. When projectSetting is the project's own
            // setting, this change stays in the project.
            if (projectSetting.ColorSets.Count == 0) projectSetting.ColorSets.Add(checkedKey, new ColorSet());

            foreach (KeyValuePair<string, ColorSet> kvp in projectSetting.ColorSets)
            {
                // BackgroundColor and DotColor are stored as ARGB integers.
                Color bg = Color.FromArgb(kvp.Value.BackgroundColor);
                Color dot = Color.FromArgb(kvp.Value.DotColor);
                imageSrc.AddImage(GraphicsUtil.CreateDotRectImage(imageSize, bg, dot));
                hoverImageSrc.AddImage(GraphicsUtil.CreateDotRectImage(hoverImageSize, bg, dot));

                GalleryItem gi = new GalleryItem();
                gi.Caption = kvp.Key;
                // Both collections receive exactly one image per color set in the same order, so
                // the normal and hover images share an index.
                gi.ImageIndex = gi.HoverImageIndex = imageIdx;
                // Dictionary keys are unique, so at most one item is checked.
                if (gi.Caption == checkedKey) gi.Checked = true;
                gig.Items.Add(gi);

                imageIdx++;
            }

            return true;
        }

        /// <summary>
        /// 줄자눈금간격을 변경하는 Ribbon갤러리의 아이템을 갱신한다. CircuitDesignPackage에서 가져옴.
        /// </summary>
        public static bool UpdateGridStepGallery(IApp app)
        {
            // As with the color gallery, nothing is rebuilt and false is returned when no design
            // is active.
            if (app.ActiveDesign == null) return false;
            AppGuis guis = (app as AboveApp).Guis;
            MenuGuis ms = guis.MainMenus;

            GalleryItemGroup gig = new GalleryItemGroup();
            ms.GridStepGalleryItem.Gallery.Groups.Clear();
            ms.GridStepGalleryItem.Gallery.Groups.Add(gig);

            ms.GridStepGalleryItem.Gallery.AllowHoverImages = true;
            ms.GridStepGalleryItem.Gallery.ColumnCount = 3;

            ImageCollection imageSrc = new ImageCollection();
            ImageCollection hoverImageSrc = new ImageCollection();
            ms.GridStepGalleryItem.Gallery.Images = imageSrc;
            ms.GridStepGalleryItem.Gallery.HoverImages = hoverImageSrc;

            CircuitSheet circuitSheet = new CircuitSheet();
            if (app.ActiveDesign.Sheet != null) circuitSheet = app.ActiveDesign.Sheet;

            int imageIdx = 0;
            // Fixed step values. Each item's caption is the bare number, while its image shows the
            // text "G: " plus the number.
            int[] numbers = new int[] { 1, 2, 4, 8, 16 };
            Font imageFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Color fontColor = Color.Black;
            Color bgColor = Color.White;
            foreach (int number in numbers)
            {
                string inch = number.ToString();
                string caption = "G: " + inch;
                imageSrc.AddImage(GraphicsUtil.CreateGridStepImage(caption, imageFont, bgColor, fontColor));
                hoverImageSrc.AddImage(GraphicsUtil.CreateGridStepImage(caption, imageFont, bgColor, fontColor));

                GalleryItem gi = new GalleryItem();
                gi.Caption = inch;
                gi.ImageIndex = gi.HoverImageIndex = imageIdx;

                // Only GridStepX is compared. For example, a GridStepX of 4 checks the "4" item. A
                // value outside 1, 2, 4, 8, 16 leaves every item unchecked.
                if (gi.Caption == circuitSheet.GridStepX.ToString()) gi.Checked = true;

                gig.Items.Add(gi);
                imageIdx++;
            }

            return true;
        }

        #endregion

        #region MainForm

        /// <summary>
        /// Enables the three line drop-downs and shows preview images for the stroke thickness,
        /// pattern and color combined over the figures. An empty list returns before anything in
        /// the UI changes.
        /// </summary>
        public static void UpdateLineStylesUI(AboveApp app, List<IFigure> fs)
        {
            if (fs.Count == 0) return;
            MenuGuis mg = app.Guis.MainMenus;

            //UI Enable
            mg.LineColorDropDownItem.Enabled = true;
            mg.LineThicknessDropDownItem.Enabled = true;
            mg.LinePatternDropDownItem.Enabled = true;

            //count is 3
            Dictionary<int, bool> upHit = new Dictionary<int, bool>();
            // All three flags are true, so each preview below is gated only by its own value
            // check.
            upHit.Add(0, true);
            upHit.Add(1, true);
            upHit.Add(2, true);

            double tol = app.Settings.Tolerence;

            Color realStrokeColor = GraphicsUtil.RealStrokeColor(fs);
            float realStrokeThickness = GraphicsUtil.RealStrokeThickness(fs);
            System.Drawing.Drawing2D.DashStyle realStrokePattern = GraphicsUtil.RealStrokePattern(fs);

            Color strokeImageColor = app.SkinCustomColor(DevExpress.Skins.CommonColors.ControlText);
            // The preview outline thickness comes from the Tolerence setting, the same value as
            // tol.
            float strokeImageColorLineThickness = (float)app.Settings.Tolerence;

            // A thickness of zero or less skips the update, so the previous preview image stays.
            if (upHit[0] && realStrokeThickness > 0)
            {
                Image image = GraphicsUtil.CreateLineThicknessRectImage(strokeImageColor, realStrokeThickness, strokeImageColorLineThickness);
                if (image != null)
                {
                    mg.ShowLineThicknessImageItem.EditValue = image;
                }
            }

            // DashStyle.Custom skips the pattern preview and leaves the old image in place.
            if (upHit[1] && realStrokePattern != System.Drawing.Drawing2D.DashStyle.Custom)
            {
                Image image = GraphicsUtil.CreateLinePatternImage(strokeImageColor, realStrokePattern);
                if (image != null)
                {
                    mg.ShowLinePatternImageItem.EditValue = image;
                }
            }

            // Color.Empty skips the color preview and leaves the old image in place.
            if (upHit[2] && !realStrokeColor.Equals(Color.Empty))
            {
                Image image = GraphicsUtil.CreateFillRectImage(realStrokeColor);
                if (image != null)
                {
                    mg.ShowLineColorImageItem.EditValue = image;
                }
            }

        }

        #endregion

        /// <summary>
        /// Returns the ids of the expanded nodes in the subtree rooted at n, including n itself.
        /// Each id is read from column idIdx, and every value is 0, so the dictionary serves as a
        /// set.
        /// </summary>
        public static Dictionary<string, int> GetExpandedNodeKeysOnChilds(TreeList tl, TreeListNode n, int idIdx)
        {
            Dictionary<string, int> expandedNodeKeys = new Dictionary<string,int>();
            AddExpandedNodeKeysOnChilds(tl, n, idIdx, expandedNodeKeys);
            return expandedNodeKeys;
        }

        private static void AddExpandedNodeKeysOnChilds(TreeList tl, TreeListNode n, int idIdx, Dictionary<string, int> expandedNodeKeys)
        {
            if (n.Expanded)
            {
                // The key is the column value's string form. A repeated id is added only once.
                string id = n.GetValue(tl.Columns[idIdx]).ToString();
                if (!expandedNodeKeys.ContainsKey(id)) { expandedNodeKeys.Add(id, 0); }
            }

            // Recursion enters every child whether or not the parent is expanded, so expanded
            // nodes under collapsed ancestors are also collected.
            foreach (var o in n.Nodes)
            {
                TreeListNode cn = o as TreeListNode;
                AddExpandedNodeKeysOnChilds(tl, cn, idIdx, expandedNodeKeys);
            }
        }


    }
}
