/*
 * A DevExpress drop-down bar button whose popup lists one image per line thickness from the
 * settings map. Picking an entry raises DropDownMenuClick. The handler then reads the choice
 * through SelectedLineThickness or SelectedLineThicknessImage.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CircuitDesignPresentor.Gui.Property
{
    public class LineThicknessBarButtonItem : BarButtonItem
    {
        public delegate void DropDownMenuClickHander(object sender, EventArgs e);
        public event DropDownMenuClickHander DropDownMenuClick;

        private ImageListBox _imageListBox;
        private List<Image> _images = new List<Image>();
        /// <summary>
        /// Maps each list index to its thickness. It is filled in the same loop as _images, so the
        /// same index finds a thickness and its image.
        /// </summary>
        private Dictionary<int, float> _lineThickness = new Dictionary<int, float>();

        #region 생성자

        public LineThicknessBarButtonItem()
        {
            this.ButtonStyle = BarButtonStyle.DropDown;
            this.ActAsDropDown = true;

            PopupControlContainer pcc = new PopupControlContainer();
            _imageListBox = new ImageListBox();

            _images = new List<Image>();
            var dicLineThick = CircuitDesignPackage.Setting.SettingFactory.CreateLineThinknessMap();

            int count = dicLineThick.Count;

            // Reads the settings map with keys 0 to count-1. The loop index becomes both the image
            // position and the _lineThickness key.
            for (short i = 0; i < count; i++)
            {
                float lineThickness = dicLineThick[i];
                Image img = CircuitDesignPackage.GraphicsUtil.CreateLineThicknessRectImage(lineThickness);
                _images.Add(img);

                _lineThickness.Add(i, lineThickness);
            }

            _imageListBox.ImageList = _images;

            // The size is read after ImageList is assigned, so it fits all the images, plus one
            // pixel. Equal minimum and maximum sizes keep the popup from resizing.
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
        /// Sets the list background from the current skin's menu color each time the popup opens,
        /// so it follows skin changes.
        /// </summary>
        void pcc_Popup(object sender, EventArgs e)
        {
            Skin skin = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            Color color = skin.Colors[CommonColors.Menu];

            _imageListBox.BackColor = color;
        }

        #endregion

        #region 속성

        public ImageListBox ImageListBox
        {
            get { return _imageListBox; }
        }

        /// <summary>
        /// 선두께
        /// </summary>
        public float SelectedLineThickness
        {
            get
            {
                int index = _imageListBox.SelectedIndex;

                // With no selection (index -1), it returns a default thickness of 1.
                if (index < 0) return 1f;

                return _lineThickness[index];
            }
        }

        /// <summary>
        /// 선두께 이미지
        /// </summary>
        public Image SelectedLineThicknessImage
        {
            get
            {
                int index = _imageListBox.SelectedIndex;

                if (index < 0) return null;

                return _images[index];
            }
        }
        #endregion

        /// <summary>
        /// t 와 b 의 근사값(tor)이내 비교 : true 비근사 : false
        /// </summary>
        public bool AreEqual(float t, float b, float tor)
        {
            float min = b - tor;
            float max = b + tor;

            if (t > min && t < max) return true;

            return false;
        }

        /// <summary>
        /// Raises DropDownMenuClick with this bar item as the sender, not the list box. It fires
        /// only when the sender really is an ImageListBox.
        /// </summary>
        private void imgListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageListBox imgListBox = sender as ImageListBox;

            if (imgListBox != null)
            {
                if (DropDownMenuClick != null)
                    DropDownMenuClick(this, new EventArgs());
            }
        }
    }
}
