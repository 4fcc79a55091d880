/*
 * Offers a toolbar drop-down button whose popup lists sample images of five dash styles, so the
 * user can pick a line pattern. The constructor renders one black sample per style, fills an image
 * list box with them, records index-to-style and style-to-index maps, and hosts the box in a
 * fixed-size popup container. A change of selection in the box is raised again as
 * DropDownMenuClick from this button. Handlers then read SelectedLinePattern or
 * SelectedLinePatternImage, which look up the box's current index.
 */
using CircuitDesignPackage;
using DevExpress.Skins;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPresentor.Gui.Graphic
{
    public class LinePatternBarButtonItem : BarButtonItem
    {
        private ImageListBox _imageListBox;
        public delegate void DropDownMenuClickHander(object sender, System.EventArgs e);
        public event DropDownMenuClickHander DropDownMenuClick;

        public LinePatternBarButtonItem()
        {
            // Together with ActAsDropDown, this makes the button open the popup that is set as
            // DropDownControl at the end of the constructor.
            this.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.ActAsDropDown = true;
            DevExpress.XtraBars.PopupControlContainer pcc = new DevExpress.XtraBars.PopupControlContainer();
            // The order of this list fixes each style's index in the box, in the image list and in
            // both maps; for example, index 2 is DashDot.
            List<DashStyle> lps = new  List<DashStyle>
            {
                DashStyle.Solid,
                DashStyle.Dash,
                DashStyle.DashDot,
                DashStyle.DashDotDot,
                DashStyle.Dot,
            };

            _imageListBox = new ImageListBox();
            _images = CreateLinePatternImages(lps);
            _imageListBox.ImageList = _images;
            // Both maps are filled from the same loop index, so each one is the inverse of the
            // other.
            for (int i = 0; i < lps.Count; i++)
            {
                _linePatterns.Add(i, lps[i]);
                _linePatternToSelIndexMap.Add(lps[i], i);
            }
            // The popup is pinned to the box's reported width and height plus one pixel, with
            // minimum, maximum and current size all equal.
            int w = _imageListBox.MaxWidth + 1;
            int h = _imageListBox.TotalHeight + 1;
            _imageListBox.PopupContainer = pcc;
            pcc.Controls.Add(_imageListBox);
            pcc.ShowCloseButton = false;
            pcc.MinimumSize = new Size(w, h);
            pcc.MaximumSize = new Size(w, h);
            pcc.Size = new Size(w, h);
            pcc.Popup += new EventHandler(pcc_Popup);
            this.DropDownControl = pcc;
            _imageListBox.SelectedIndexChanged += new ImageListBox.SelectedIndexChangedHander(imgListBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Each time the popup opens, the box background is set to the Menu color of the current
        /// default skin, so it follows skin changes made after construction.
        /// </summary>
        void pcc_Popup(object sender, EventArgs e)
        {
            Skin currentSkin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);

            Color skinPopupMenuBorderColor = currentSkin.Colors[CommonColors.Menu];
            _imageListBox.BackColor = skinPopupMenuBorderColor;
        }
        public ImageListBox ImageListBox
        {
            get
            {
                return this._imageListBox;
            }
        }
        /// <summary>
        /// Field initializers run before the constructor body, so these collections already exist
        /// when the constructor fills them.
        /// </summary>
        List<Image> _images = new List<Image>();
        Dictionary<int, DashStyle> _linePatterns = new Dictionary<int, DashStyle>();
        Dictionary<DashStyle, int> _linePatternToSelIndexMap = new Dictionary<DashStyle, int>();

        public DashStyle SelectedLinePattern
        {
            get
            {
                int idx = _imageListBox.SelectedIndex;
                // A negative index means nothing is selected, and Solid is then returned as the
                // default pattern; the image property returns null in the same case.
                if (idx < 0)
                    return DashStyle.Solid;
                return _linePatterns[idx];
            }
        }
        public Image SelectedLinePatternImage
        {
            get
            {
                int idx = _imageListBox.SelectedIndex;
                if (idx < 0)
                    return null;
                return _images[idx];
            }
        }

        /// <summary>
        /// Looks the style up through the style-to-index map; a style not among the five listed
        /// yields null.
        /// </summary>
        public Image GetLinePatternImage( DashStyle ds)
        {
            if (_linePatternToSelIndexMap.ContainsKey(ds) == false)
                return null;
            int idx = _linePatternToSelIndexMap[ds];
            return _images[idx];
        }


        List<Image> CreateLinePatternImages(List<DashStyle> lps)
        {
            List<Image> lpis = new List<Image>();
            Image imgLp;
            foreach (var lp in lps)
            {
                imgLp = GraphicsUtil.CreateLinePatternImage(Color.Black, lp);
                if (imgLp == null)
                    continue;
                lpis.Add(imgLp);
            }
            return lpis;
        }

        /// <summary>
        /// Raises the box's selection change again as DropDownMenuClick, with this button as sender
        /// and empty event args; nothing is raised when no handler is attached.
        /// </summary>
        void imgListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageListBox imgListBox = sender as ImageListBox;

            if (imgListBox != null)
            {
                if (DropDownMenuClick != null) DropDownMenuClick(this, new System.EventArgs());
            }
        }
    }
}
