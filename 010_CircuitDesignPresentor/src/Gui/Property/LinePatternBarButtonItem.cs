using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using System.Drawing;
using CircuitDesignPackage;
using System.Drawing.Drawing2D;

namespace CircuitDesignPresentor.Gui.Property
{
    /// <summary>
    /// Toolbar drop-down button that shows one preview image per dash style and raises
    /// DropDownMenuClick when the selection changes.
    /// </summary>
    public class LinePatternBarButtonItem : BarButtonItem
    {
        public delegate void DropDownMenuClickHander(object sender, EventArgs e);
        public event DropDownMenuClickHander DropDownMenuClick;

        private List<Image> _images = new List<Image>();
        /// <summary>
        /// List box index to dash style; it must stay in step with _images, which is built from the
        /// same list in the same order.
        /// </summary>
        private Dictionary<int, DashStyle> _linePatterns = new Dictionary<int, DashStyle>();
        // map from line pattern to index into _images
        private Dictionary<DashStyle, int> _linePatternToSelIndexMap = new Dictionary<DashStyle, int>();
        private ImageListBox _imageListBox;

        public LinePatternBarButtonItem()
            : base()
        {
            // Both the DropDown style and ActAsDropDown are set, so a click on the button body
            // also opens the popup.
            this.ButtonStyle = BarButtonStyle.DropDown;
            this.ActAsDropDown = true;

            // Create the popup control container.
            DevExpress.XtraBars.PopupControlContainer container = new PopupControlContainer();

            // Create the ImageListBox and intialize it with a set of images.
            List<DashStyle> lineStyles = new List<DashStyle>() { 
                DashStyle.Solid, DashStyle.Dash, DashStyle.DashDot, DashStyle.DashDotDot, DashStyle.Dot
            };
            // The images are assigned before the size is measured, because MaxWidth and
            // TotalHeight depend on the loaded images.
            _imageListBox = new ImageListBox();
            _images = CreateLinePatternImages(lineStyles);
            _imageListBox.ImageList = _images;

            // Both maps share the position in lineStyles as the key, so index 0 is Solid and index
            // 4 is Dot; a repeated style would throw on Add.
            for (int i = 0; i < lineStyles.Count; ++i)
            {
                _linePatterns.Add(i, lineStyles[i]);
                _linePatternToSelIndexMap.Add(lineStyles[i], i);
            }

            // One pixel is added to each side; minimum, maximum and current size are set alike so
            // the popup cannot be resized.
            int width = _imageListBox.MaxWidth + 1;
            int height = _imageListBox.TotalHeight + 1;

            // Add the image list box to the container's list of controls
            // so that it is displayed within it when the container is shown.
            _imageListBox.PopupContainer = container;
            container.Controls.Add(_imageListBox);
            container.ShowCloseButton = false;
            container.MinimumSize = new Size(width, height);
            container.MaximumSize = new Size(width, height);
            container.Size = new Size(width, height);
            container.Popup += new EventHandler(pcc_Popup);

            // Assign the container to the Bar Menu Item.
            DropDownControl = container;

            // Subscribe to the SelectedIndexChanged event of
            // the image list box.
            _imageListBox.SelectedIndexChanged += new ImageListBox.SelectedIndexChangedHander(imgListBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Menu skin color is read at each popup because the active skin is only known at run time.
        /// </summary>
        void pcc_Popup(object sender, EventArgs e)
        {
            // we need to compute the skin color here because the skin is determined in _imageListBox.OnPaint(),
            // that means it is run time event.
            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            Color col = skin.Colors[DevExpress.Skins.CommonColors.Menu];
            _imageListBox.BackColor = col;
        }

        public ImageListBox ImageListBox
        {
            get { return _imageListBox; }
        }

        /// <summary>
        /// Falls back to Solid while nothing is selected, so callers always get a usable style.
        /// </summary>
        public DashStyle SelectedLinePattern
        {
            get
            {
                int idx = _imageListBox.SelectedIndex;
                if (idx < 0)
                    return DashStyle.Solid;
                else
                    return _linePatterns[idx];
            }
        }

        /// <summary>
        /// Unlike SelectedLinePattern, this returns null when nothing is selected.
        /// </summary>
        public Image SelectedLinePatternImage
        {
            get
            {
                int idx = _imageListBox.SelectedIndex;
                if (idx < 0)
                    return null;
                else
                    return _images[idx];
            }
        }

        /// <summary>
        /// Returns null for any dash style not in the list, for example Custom.
        /// </summary>
        public Image GetLinePatternImage(DashStyle ds)
        {
            if (!_linePatternToSelIndexMap.ContainsKey(ds))
                return null;

            int idx = _linePatternToSelIndexMap[ds];
            return _images[idx];
        }

        private List<Image> CreateLinePatternImages(List<DashStyle> lps)
        {
            List<Image> ret = new List<Image>();
            Image img;
            foreach (DashStyle ds in lps)
            {
                img = GraphicsUtil.CreateLinePatternImage(Color.Black, ds);
                ret.Add(img);
            }
            return ret;
        }

        /// <summary>
        /// Any change of index raises the event, including one made in code; handlers read
        /// SelectedLinePattern for the new value.
        /// </summary>
        private void imgListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageListBox imgListBox = sender as ImageListBox;
            if (imgListBox != null)
            {
                // notify the owner the drop down menu item was selected
                if (DropDownMenuClick != null)
                    DropDownMenuClick(this, new EventArgs());
            }
        }
    }
}
