/*
 * Static helpers for DevExpress tree lists, text editors and the main-menu ribbon galleries. The
 * tree helpers hit-test a point to find the node under it, move focus and selection to that node
 * for context menus, focus the node with the lowest Id in a list, and recursively collect the key
 * values of expanded nodes. The two gallery updaters clear and rebuild the back-colour and
 * grid-step galleries from the active design's project settings and sheet, and return false when
 * no design is active. UpdateLineStylesUI compares stroke thickness, pattern and colour across the
 * given figures and updates each preview image only where the figures agree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace ProjectSystem
{
    public static class DevxGuiUtil
    {
        /// <summary>
        /// Does nothing when the point hits no row. If the hit node already has focus it returns at
        /// once, so an existing multi-selection survives a right-click on one of its nodes.
        /// Otherwise focus moves to the hit node and, in multi-select mode, the selection shrinks
        /// to just that node.
        /// </summary>
        public static void ReSelectionOnCxtMenu(TreeList treeList, Point location)
        {
            TreeListNode hn = HitNode(treeList, location);
            if (hn != null)
            {
                TreeListNode fn = treeList.FocusedNode;
                if (fn != null)
                {
                    if (hn.Equals(fn)) return;
                }
                treeList.FocusedNode = hn;

                if (treeList.OptionsSelection.MultiSelect)
                {
                    treeList.Selection.Clear();
                    treeList.Selection.Add(hn);
                }
            }
        }

        /// <summary>
        /// Only state-image, cell and row-preview hits count as hitting a node; any other hit type
        /// yields null.
        /// </summary>
        public static TreeListNode HitNode(TreeList treeList, Point location)
        {
            TreeListHitInfo hi = treeList.CalcHitInfo(location);
            if (hi.HitInfoType == HitInfoType.StateImage 
                || hi.HitInfoType == HitInfoType.Cell
                || hi.HitInfoType == HitInfoType.RowPreview)
            {
                TreeListNode clickedNode = hi.Node;
                return clickedNode;
            }
            else return null;
        }

        /// <summary>
        /// Focuses the node with the smallest Id; the strict comparison keeps the earliest index on
        /// ties. For example, Ids 7, 3, 3 give sti = 1. An empty list leaves focus unchanged.
        /// </summary>
        public static void SelectNodesOnTopPosition(TreeList treeList, List<TreeListNode> nodes)
        {
            if (nodes.Count == 0) return;

            int sti = 0;
            int rowNum = int.MaxValue;
            int i, cnt;
            for (i = 0, cnt = nodes.Count; i < cnt; i++)
            {
                TreeListNode node = nodes[i];
                int id = node.Id;
                if (id < rowNum)
                {
                    sti = i;
                    rowNum = id;
                }
            }

            treeList.SetFocusedNode(nodes[sti]);
        }

        /// <summary>
        /// Returns the first child control that is a TextBox. Returns null when the editor is null
        /// or has no such child.
        /// </summary>
        public static TextBox GetTextBox(TextEdit editor)
        {
            if (editor != null)
            {
                foreach (Control ctl in editor.Controls)
                {
                    if (ctl is TextBox) return ctl as TextBox;
                }
            }
            return null;
        }

        /// <summary>
        /// Requires app to be an AboveApp. Otherwise the `as` cast yields null and reading Guis
        /// throws NullReferenceException.
        /// </summary>
        public static bool UpdateBackColorGallery(IApp app)
        {
            if (app.ActiveDesign == null) return false;

            AppGuis guis = (app as AboveApp).Guis;
            MenuGuis menuGuis = guis.MainMenus;
            
            // A new ProjectSetting stands in when the design has no project or no setting, so the
            // loop below still has a ColorSets collection to read.
            ProjectSetting projSetting = new ProjectSetting();
            if (app.ActiveDesign.Project != null)
            {
                if (app.ActiveDesign.Project.Setting != null)
                {
                    projSetting = app.ActiveDesign.Project.Setting;
                }
            }

            GalleryItemGroup group = new GalleryItemGroup();
            // Clearing the groups first keeps repeated calls from stacking duplicate groups in the
            // gallery.
            menuGuis.BackColorGalleryItem.Gallery.Groups.Clear();
            menuGuis.BackColorGalleryItem.Gallery.Groups.Add(group);

            ((BaseGallery)menuGuis.BackColorGalleryItem.Gallery).AllowHoverImages = true;
            ((BaseGallery)menuGuis.BackColorGalleryItem.Gallery).ColumnCount = 3;
            // New image collections are attached on every call. The normal and hover images are
            // added in the same loop, so index i points at matching images in both.
            ImageCollection imgColngular = new ImageCollection();
            ImageCollection imgColHover = new ImageCollection();
            ((BaseGallery)menuGuis.BackColorGalleryItem.Gallery).Images = imgColngular;
            ((BaseGallery)menuGuis.BackColorGalleryItem.Gallery).HoverImages = imgColHover;

            int i = 0;
            Size Dimensions = new Size(16, 16);
            Size HoverDimensions = new Size(16, 16);
            // When the design has no sheet, a new CircuitSheet supplies the canvas colour key used
            // to pick the checked item.
            CircuitSheet sheet = new CircuitSheet();
            if (app.ActiveDesign.Sheet != null) sheet = app.ActiveDesign.Sheet;
            string activeKey = sheet.CanvasColorKey;
            // With no colour sets, a default ColorSet is added under the active key so the gallery
            // shows at least one item. When projSetting is the project's own setting, this changes
            // that setting.
            if(projSetting.ColorSets.Count == 0) projSetting.ColorSets.Add(activeKey, new ColorSet());
            foreach (KeyValuePair<string, ColorSet> kvp in projSetting.ColorSets)
            {
                // The colour set stores colours as ARGB integers.
                Color backColor = Color.FromArgb(kvp.Value.BackgroundColor);
                Color dotColor = Color.FromArgb(kvp.Value.DotColor);
                imgColngular.AddImage(GraphicsUtil.CreateDotRectImage(Dimensions, backColor, dotColor));
                imgColHover.AddImage(GraphicsUtil.CreateDotRectImage(HoverDimensions, backColor, dotColor));
                GalleryItem item = new GalleryItem();
                item.Caption = kvp.Key;
                item.ImageIndex = item.HoverImageIndex = i;
                // Only the entry whose key equals the sheet's canvas colour key is shown as
                // checked.
                if (item.Caption == activeKey) item.Checked = true;
                group.Items.Add(item);
                i++;
            }

            return true;
        }

        public static bool UpdateGridStepGallery(IApp app)
        {
            if (app.ActiveDesign == null) return false;

            AppGuis guis = (app as AboveApp).Guis;
            MenuGuis menuGuis = guis.MainMenus;

            GalleryItemGroup group = new GalleryItemGroup();
            menuGuis.GridStepGalleryItem.Gallery.Groups.Clear();
            menuGuis.GridStepGalleryItem.Gallery.Groups.Add(group);

            ((BaseGallery)menuGuis.GridStepGalleryItem.Gallery).AllowHoverImages = true;
            ((BaseGallery)menuGuis.GridStepGalleryItem.Gallery).ColumnCount = 3;
            ImageCollection imgColngular = new ImageCollection();
            ImageCollection imgHover = new ImageCollection();
            ((BaseGallery)menuGuis.GridStepGalleryItem.Gallery).Images = imgColngular;
            ((BaseGallery)menuGuis.GridStepGalleryItem.Gallery).HoverImages = imgHover;
            
            CircuitSheet sheet = new CircuitSheet();
            if (app.ActiveDesign.Sheet != null) sheet = app.ActiveDesign.Sheet;
            int i = 0;
            // The gallery currently offers a single grid step, 2. Its caption is "2" and its image
            // text is "G: 2".
            int[] itemValues = new int[] { 2 };
            // One 10-pixel bold sans-serif font is shared by the normal and hover images.
            Font fnt = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold, GraphicsUnit.Pixel);
            Color txtColor = Color.Black;
            Color bgColor = Color.White;
            foreach (int itemValue in itemValues)
            {
                string val = itemValue.ToString();
                string text = "G: " + val;
                imgColngular.AddImage(GraphicsUtil.CreateGridStepImage(text, fnt, bgColor, txtColor));
                imgHover.AddImage(GraphicsUtil.CreateGridStepImage(text, fnt, bgColor, txtColor));
                GalleryItem item = new GalleryItem();
                item.Caption = val;
                item.ImageIndex = item.HoverImageIndex = i;
                // The checked state is decided only by GridStepX. A sheet with GridStepX 2 checks
                // the item whatever its Y step is.
                if (item.Caption == sheet.GridStepX.ToString()) item.Checked = true;
                group.Items.Add(item);
                i++;
            }

            return true;
        }

        public static void UpdateLineStylesUI(AboveApp app, List<IFigure> fs)
        {
            // An empty list, or any text or image figure in the list, returns before the
            // drop-downs are enabled or any preview changes.
            if (fs.Count == 0) return;
            
            foreach(IFigure f in fs) 
            {
                IFigure entity = f;
                IText txt = entity as IText;
                if (txt != null) return;

                ImageFigure imgFigure = entity as ImageFigure;
                if (imgFigure != null) return;
            }

            MenuGuis menuGuis = app.Guis.MainMenus;
            menuGuis.LineColorDropDownItem.Enabled = true;
            menuGuis.LineThicknessDropDownItem.Enabled = true;
            menuGuis.LinePatternDropDownItem.Enabled = true;

            // Keys 0, 1 and 2 flag whether thickness, pattern and colour are still equal across
            // the figures; each flag starts true.
            Dictionary<int, bool> equalBools = new Dictionary<int, bool>();
            equalBools.Add(0, true);
            equalBools.Add(1, true);
            equalBools.Add(2, true);
            double tolerance = app.Settings.Tolerence;

            // The first figure is the reference. Each later figure is compared with it, and once a
            // flag turns false the && skips further comparisons for that property.
            Color fstStrokeColor = GraphicsUtil.RealStrokeColor(fs[0]);
            float fstStrokeThickness = GraphicsUtil.RealStrokeThickness(fs[0]);
            DashStyle fstStrokePattern = GraphicsUtil.RealStrokePattern(fs[0]);
            int lc = fs.Count;
            for (int i = 1; i < lc; ++i)
            {
                IFigure nextEnt = fs[i];
                // Thickness is compared through GeometryUtil.AreEqual using the tolerance from the
                // app settings, not by exact equality.
                if (equalBools[0] && !GeometryUtil.AreEqual((double)fstStrokeThickness, (double)nextEnt.StrokeThickness, tolerance)
                    ) equalBools[0] = false;
                if (
                    equalBools[1] && !nextEnt.StrokeDashStyle.Equals(fstStrokePattern)
                    ) equalBools[1] = false;

                Color nextStrokeColor = GraphicsUtil.RealStrokeColor(nextEnt);
                if (equalBools[2] && !nextStrokeColor.Equals(fstStrokeColor)
                    ) equalBools[2] = false;
            }

            // Preview lines are drawn in the current default skin's control-text colour so they
            // match the ribbon's theme.
            Skin skn = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            Color skinTextColor = skn.Colors[DevExpress.Skins.CommonColors.ControlText];

            float t = (float)app.Settings.Tolerence;

            // For example, with three figures of equal thickness and colour where one is dashed,
            // only flag 1 turns false. The thickness and colour previews update, and the pattern
            // preview keeps its previous image.
            if (equalBools[0] && fstStrokeThickness > 0f)
            {                
                Image imgThicknessDropImg = GraphicsUtil.CreateLineThicknessRectImage(skinTextColor, fstStrokeThickness, t);
                menuGuis.ShowLineThicknessImageItem.EditValue = imgThicknessDropImg;
            }

            // A Custom dash style is never rendered as a preview.
            if (equalBools[1] && fstStrokePattern != DashStyle.Custom)
            {                
                Image imgStyleDropImg = GraphicsUtil.CreateLinePatternImage(skinTextColor, fstStrokePattern);
                menuGuis.ShowLinePatternImageItem.EditValue = imgStyleDropImg;
            }

            // An empty colour leaves the colour preview unchanged.
            if (equalBools[2] && !fstStrokeColor.Equals(Color.Empty))
                menuGuis.ShowLineColorImageItem.EditValue = GraphicsUtil.CreateFillRectImage(fstStrokeColor);
        }

        /// <summary>
        /// Collects the key-column text of n and of every descendant that is expanded. The
        /// dictionary serves as a set, so all values are 0.
        /// </summary>
        public static Dictionary<string, int> GetExpandedNodeKeysOnChilds(TreeList tl, TreeListNode n, int idIdx)
        {
            Dictionary<string, int> rns = new Dictionary<string, int>();
            AddExpandedNodeKeysOnChilds(tl, n, idIdx, rns);
            return rns;
        }
        /// <summary>
        /// Recurses into every child, collapsed or not, so an expanded node under a collapsed
        /// parent is still reported. A repeated key is stored only once.
        /// </summary>
        private static void AddExpandedNodeKeysOnChilds(TreeList tl, TreeListNode n, int idIdx, Dictionary<string, int> expandedNodeKeys)
        {
            if (n.Expanded)
            {
                // A null cell value in the key column makes ToString throw.
                string k = n.GetValue(tl.Columns[idIdx]).ToString();
                if (!expandedNodeKeys.ContainsKey(k))
                {
                    expandedNodeKeys.Add(k, 0);
                }
            }
            foreach (object item in n.Nodes)
            {
                TreeListNode next = item as TreeListNode;
                AddExpandedNodeKeysOnChilds(tl, next, idIdx, expandedNodeKeys);
            }
        }
    }
}
