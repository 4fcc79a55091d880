/*
 * Helpers for DevExpress controls in the main window: tree-list hit testing, focus and expansion
 * bookkeeping, ribbon galleries for canvas colors and grid steps, and line-style preview items.
 * The tree helpers only read or change focus and selection of the TreeList passed in. The gallery
 * and line-style methods reach the ribbon through AboveApp.Guis.MainMenus and rebuild their
 * content from the active design's setting and sheet. They mark the entry matching the current
 * value as checked. Each gallery call clears and rebuilds its items, so it can be called again
 * after the active design changes.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System;

using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;

namespace ProjectSystem.Util
{
    public static class DevxGuiUtil
    {
        /// <summary>
        /// Moves focus to the node under the pointer before a context menu opens, so the menu acts
        /// on that node. Clicking the already focused node returns at once, keeping any
        /// multi-selection. A different node becomes focused and, with multi-select on, the only
        /// selected node. Points outside a row leave focus and selection unchanged.
        /// </summary>
        public static void ReSelectionOnCxtMenu( TreeList treeList, Point location )
        {
            TreeListNode current = HitNode( treeList, location );

            if ( current != null )
            {
                // update focused node
                var focused = treeList.FocusedNode;
                if ( focused != null )
                {
                    if ( current.Equals( focused ) )
                        return;
                }

                treeList.FocusedNode = current;
                if ( treeList.OptionsSelection.MultiSelect )
                {
                    treeList.Selection.Clear();
                    treeList.Selection.Add( current );
                }
            }
        }

        /// <summary>
        /// Counts a hit only on a row, its expand button or its indent area; a point on a header,
        /// the empty area or anywhere else gives null.
        /// </summary>
        public static TreeListNode HitNode( TreeList treeList, Point location )
        {
            TreeListHitInfo hit = treeList.CalcHitInfo( location );
            if ( hit.HitInfoType == HitInfoType.Row
                || hit.HitInfoType == HitInfoType.Button
                || hit.HitInfoType == HitInfoType.RowIndent )
            {
                TreeListNode resultNode = hit.Node;
                return resultNode;
            }

            return null;
        }

        /// <summary>
        /// Focuses the node with the smallest Id, not the one drawn highest. With Ids 7, 3, 5 the
        /// loop ends with idx 1; on equal Ids the strict &lt; keeps the first. An empty list
        /// returns without touching focus.
        /// </summary>
        public static void SelectNodesOnTopPosition( TreeList treeList, List<TreeListNode> nodes )
        {
            if ( nodes.Count == 0 )
                return;

            int idx = 0;
            int id = int.MaxValue;
            int count = nodes.Count;
            for ( int i = 0; i < count; ++i )
            {
                int curId = nodes[i].Id;
                if ( curId < id )
                {
                    idx = i;
                    id = curId;
                }
            }

            treeList.SetFocusedNode( nodes[idx] );
        }

        /// <summary>
        /// Returns the first child control of the editor that is a TextBox, or null when the editor
        /// is null or has none.
        /// </summary>
        public static TextBox GetTextBox( TextEdit editor )
        {
            if ( editor != null )
            {
                foreach ( Control control in editor.Controls )
                {
                    if ( control == null )
                        continue;

                    if ( control is TextBox )
                        return ( TextBox )control;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false with no active design and otherwise true; the app must be an AboveApp,
        /// since its Guis are read through a cast.
        /// </summary>
        public static bool UpdateBackColorGallery( CircuitDesignPackage.Document.IApp app )
        {
            if (app.ActiveDesign == null)
                return false;

            AppGuis appGuis = ( app as ProjectSystem.AboveApp ).Guis;
            
            MenuGuis menuGui = appGuis.MainMenus;

            CircuitDesignPackage.Setting.ProjectSetting setting = 
                new CircuitDesignPackage.Setting.ProjectSetting();

            // Without a project or its setting, a new ProjectSetting is used, so the gallery is
            // still built.
            if( app.ActiveDesign.Project != null )
            {
                if ( app.ActiveDesign.Project.Setting != null )
                {
                    setting = app.ActiveDesign.Project.Setting;
                }
            }

            GalleryItemGroup group = new GalleryItemGroup();

            // Groups are cleared before the new group is added, so repeated calls replace the
            // items instead of stacking them.
            menuGui.BackColorGalleryItem.Gallery.Groups.Clear();
            menuGui.BackColorGalleryItem.Gallery.Groups.Add( group );

            menuGui.BackColorGalleryItem.Gallery.AllowHoverImages = true;

            menuGui.BackColorGalleryItem.Gallery.ColumnCount = 3;

            ImageCollection images = new ImageCollection();
            ImageCollection hoverImages = new ImageCollection();

            menuGui.BackColorGalleryItem.Gallery.Images = images;
            menuGui.BackColorGalleryItem.Gallery.HoverImages = hoverImages;
            menuGui.BackColorGalleryItem.Gallery.ShowItemText = true;

            int index = 0;

            Size size = new Size( 16, 16 );
            Size sizeHover = new Size( 16, 16 );

            // When the design has no sheet, the selected key comes from a new CircuitSheet.
            CircuitDesignPackage.Document.CircuitSheet activeSheet = new CircuitDesignPackage.Document.CircuitSheet();

            if ( app.ActiveDesign.Sheet != null )
                activeSheet = app.ActiveDesign.Sheet;

            String selectedKey = activeSheet.CanvasColorKey;

            // With no color sets, one default ColorSet is added under the selected key; when the
            // setting came from the project, that entry stays in the project's setting.
            if (setting.ColorSets.Count == 0)
                setting.ColorSets.Add(selectedKey, new CircuitDesignPackage.Setting.ColorSet());

            // Each set adds one image to both collections at the position given by index, so item
            // n shows image n normally and on hover. Only the item whose caption equals the
            // sheet's key is checked; if none matches, none is.
            foreach ( KeyValuePair<String, CircuitDesignPackage.Setting.ColorSet> pair in setting.ColorSets )
            {
                String name = pair.Key;
                // The stored colors are ARGB integers for the swatch's background and its dots.
                Color c = Color.FromArgb(pair.Value.BackgroundColor);
                Color cr = Color.FromArgb(pair.Value.DotColor);

                images.AddImage( CircuitDesignPackage.GraphicsUtil.CreateDotRectImage( size, c, cr ) );
                hoverImages.AddImage( CircuitDesignPackage.GraphicsUtil.CreateDotRectImage( sizeHover, c, cr ) );

                GalleryItem item = new GalleryItem();

                item.Caption = name;
                item.ImageIndex = item.HoverImageIndex = index;

                if ( item.Caption == selectedKey )
                    item.Checked = true;

                group.Items.Add( item );
                ++index;

            }

            return true;
        }

        /// <summary>
        /// Returns false with no active design, else true after building five grid-step items.
        /// </summary>
        public static bool UpdateGridStepGallery(CircuitDesignPackage.Document.IApp app)
        {
            if (app.ActiveDesign == null)
                return false;

            AppGuis appGuis = (app as ProjectSystem.AboveApp).Guis;
            
            MenuGuis menuGui = appGuis.MainMenus;
            
            if (app.ActiveDesign == null)
            {
                menuGui.GridStepGalleryItem.Gallery.Groups.Clear();
                return false;
            }

            GalleryItemGroup group = new GalleryItemGroup();

            menuGui.GridStepGalleryItem.Gallery.Groups.Clear();
            menuGui.GridStepGalleryItem.Gallery.Groups.Add( group );

            menuGui.GridStepGalleryItem.Gallery.AllowHoverImages = true;

            menuGui.GridStepGalleryItem.Gallery.ColumnCount = 3;

            ImageCollection images = new ImageCollection();
            ImageCollection hoverImages = new ImageCollection();

            menuGui.GridStepGalleryItem.Gallery.Images = images;
            menuGui.GridStepGalleryItem.Gallery.HoverImages = hoverImages;

            // Set the Activesheet
            CircuitDesignPackage.Document.CircuitSheet activeSheet = new CircuitDesignPackage.Document.CircuitSheet();

            if (app.ActiveDesign.Sheet != null)
                activeSheet = app.ActiveDesign.Sheet;

            int index = 0;

            // Captions are the bare numbers and images read "G: n". An item is checked when its
            // caption equals the sheet's GridStepX as text: GridStepX 4 checks "4", while 3
            // matches nothing and leaves all unchecked. GridStepY is not compared.
            int[] gridSteps = { 1, 2, 4, 8, 16 };
            Font f = new Font( FontFamily.GenericSansSerif,10, FontStyle.Regular, GraphicsUnit.Pixel );
            Color fontColor = Color.Black;
            Color backColor = Color.White;

            foreach ( int step in gridSteps )
            {
                string name = step.ToString();
                string stepText = "G: " + name;

                images.AddImage( CircuitDesignPackage.GraphicsUtil.CreateGridStepImage( stepText, f, backColor, fontColor ) );
                hoverImages.AddImage( CircuitDesignPackage.GraphicsUtil.CreateGridStepImage( stepText, f, backColor, fontColor ) );
                
                GalleryItem item = new GalleryItem();

                item.Caption = name;
                item.ImageIndex = item.HoverImageIndex = index;

                if ( item.Caption == activeSheet.GridStepX.ToString() )
                    item.Checked = true;

                group.Items.Add( item );
                ++index;
            }

            return true;
        }

        /// <summary>
        /// An empty figure list returns before anything is enabled. Otherwise the three line
        /// controls are enabled and each preview is refreshed from the selected figures' stroke
        /// values.
        /// </summary>
        public static void UpdateLineStylesUI( AboveApp app, List<ZenbeNex.IFigure> fs )
        {
            if ( fs.Count == 0 )
                return;

            MenuGuis mGui = app.Guis.MainMenus;

            mGui.LineThicknessDropDownItem.Enabled = true;
            mGui.LinePatternDropDownItem.Enabled = true;
            mGui.LineColorEditItem.Enabled = true;
            mGui.LineColorEditItem.Buttons[0].Enabled = true;

            // Flags 0, 1 and 2 gate the thickness, pattern and color previews; all are set true
            // here.
            Dictionary<int, bool> enableRefreshImageIndex = new Dictionary<int, bool>();
            enableRefreshImageIndex.Add( 0, true );
            enableRefreshImageIndex.Add( 1, true );
            enableRefreshImageIndex.Add( 2, true );

            // Update the previous values.
            double scale = app.Settings.Tolerence;

            Color selectedStrokeColor = CircuitDesignPackage.GraphicsUtil.RealStrokeColor( fs );
            float selectedStrokeThickness = CircuitDesignPackage.GraphicsUtil.RealStrokeThickness( fs );
            DashStyle selectedStrokeStyle = CircuitDesignPackage.GraphicsUtil.RealStrokePattern( fs );

            var color = app.SkinCustomColor( CommonColors.ControlText );
            // The app's Tolerence setting is passed to the thickness image as its third argument,
            // beside the skin's control-text color.
            float thickness = ( float )app.Settings.Tolerence;


            // A thickness of zero or less leaves the previous thickness preview in place; likewise
            // a Custom dash style and an empty color skip their previews below.
            if ( enableRefreshImageIndex[0] && selectedStrokeThickness > 0.0f )
            {
                var image = CircuitDesignPackage.GraphicsUtil.CreateLineThicknessRectImage( color, selectedStrokeThickness, thickness );
                if ( image != null )
                {
                    mGui.ShowLineThicknessImageItem.EditValue = image;
                }
            }

            if ( enableRefreshImageIndex[1] && selectedStrokeStyle != DashStyle.Custom )
            {
                var pattern = CircuitDesignPackage.GraphicsUtil.CreateLinePatternImage( color, selectedStrokeStyle );
                if ( pattern != null )
                {
                    mGui.ShowLinePatternImageItem.EditValue = pattern;
                }
            }

            if ( enableRefreshImageIndex[2] &&
                 !selectedStrokeColor.Equals( Color.Empty ) )
            {
                mGui.ShowLineColorImageItem.EditValue = selectedStrokeColor;
            }
        }

        /// <summary>
        /// Collects the keys of n and every descendant that is expanded, read as strings from
        /// column idIdx. Values are all 0; the dictionary only serves as a set of keys.
        /// </summary>
        public static Dictionary<string, int> GetExpandedNodeKeysOnChilds( TreeList tl, TreeListNode n, int idIdx )
        {
            Dictionary<string, int> expandedKeys = new Dictionary<string, int>();
            AddExpandedNodeKeysOnChilds( tl, n, idIdx, expandedKeys );
            return expandedKeys;
        }

        /// <summary>
        /// Walks depth first and also visits children of collapsed nodes, so an expanded node below
        /// a collapsed one is still collected. A key already present is not added again, and a null
        /// cell value throws on ToString.
        /// </summary>
        private static void AddExpandedNodeKeysOnChilds( TreeList tl, TreeListNode n, int idIdx, Dictionary<string, int> expandedNodeKeys )
        {
            if( n.Expanded )
            {
                string nodeKey = n.GetValue( tl.Columns[idIdx] ).ToString();

                if( !expandedNodeKeys.ContainsKey( nodeKey ) )
                {
                    expandedNodeKeys.Add( nodeKey, 0 );
                }
            }

            foreach( TreeListNode item in n.Nodes )
            {
                TreeListNode node = item as TreeListNode;
                AddExpandedNodeKeysOnChilds( tl, node, idIdx, expandedNodeKeys );
            }
        }

    }
}
