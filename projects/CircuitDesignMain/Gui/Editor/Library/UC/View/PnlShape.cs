// Written from its callers because no file of the tree held it: the shape view of a part that the
// library viewer's detail panels (PnlHousingDetail, PnlWiringDetail, PnlOtherDetail) put in their
// shape area. They call InitSymbol once, InitRadioGroup after setting the part type, ClearShape, and
// for a part: Id and Type, InitializeData, SetRadioGroup, then the part's symbol ids, image ids and
// image files with SetSymbolTrackBar and SetImageTrackBar. The view shows one symbol drawing (read by
// id as the property panel's symbol preview reads it: a canvas with no figure controllers, zoomed to
// the drawing) or one image file at a time; the radio group switches between the two and the track
// bar steps through the part's symbols or images.
// Chosen for this build: a part of type "Wire" or "Cable" (a wire has no symbol drawing) offers only
// the image view. Layout in code, captions plain English.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using NetDataPkg;
using ZenbeNex;

namespace CircuitDesignMain.Gui.Editor.Library.UC.View
{
    public class PnlShape : XtraUserControl
    {
        private RadioButton _rdSymbol;
        private RadioButton _rdImage;
        private TrackBar _trackBar;
        private Label _lblPosition;
        private Panel _viewPanel;
        private PictureBox _picture;
        private CadControl _cad;

        public PnlShape()
        {
            InitializeComponent();
            SymbolIds = new List<string>();
            ImageIds = new List<string>();
            ImageMap = new List<SzImageFile>();
        }

        /// <summary>The library id of the part shown.</summary>
        public string Id { get; set; }

        /// <summary>The part type (the library's Type: Housing, Wire, Terminal ...).</summary>
        public string Type { get; set; }

        public List<string> SymbolIds { get; set; }

        public List<string> ImageIds { get; set; }

        /// <summary>The part's image files; ImageIds gives their order.</summary>
        public List<SzImageFile> ImageMap { get; set; }

        /// <summary>Whether the part type has symbol drawings.</summary>
        private bool HasSymbolView
        {
            get { return Type != "Wire" && Type != "Cable"; }
        }

        /// <summary>Creates the drawing canvas the symbols are shown on.</summary>
        public void InitSymbol()
        {
            if (_cad != null) return;
            _cad = new CadControl();
            _cad.Dock = DockStyle.Fill;
            _cad.Visible = false;
            _viewPanel.Controls.Add(_cad);
        }

        /// <summary>Offers the views the part type has.</summary>
        public void InitRadioGroup()
        {
            _rdSymbol.Enabled = HasSymbolView;
            if (!HasSymbolView) _rdImage.Checked = true;
        }

        /// <summary>Forgets the previous part's symbols and images.</summary>
        public void InitializeData()
        {
            SymbolIds = new List<string>();
            ImageIds = new List<string>();
            ImageMap = new List<SzImageFile>();
            ClearShape();
        }

        /// <summary>Selects the symbol view where the part type has one, else the image view.</summary>
        public void SetRadioGroup()
        {
            InitRadioGroup();
            if (HasSymbolView) _rdSymbol.Checked = true;
            else _rdImage.Checked = true;
        }

        /// <summary>Empties the view and the track bar.</summary>
        public void ClearShape()
        {
            if (_cad != null) _cad.Visible = false;
            _picture.Image = null;
            _trackBar.Maximum = 0;
            _trackBar.Value = 0;
            _lblPosition.Text = string.Empty;
        }

        public void SetSymbolTrackBar()
        {
            if (_rdSymbol.Checked) ShowCurrent(0);
        }

        public void SetImageTrackBar()
        {
            if (_rdImage.Checked) ShowCurrent(0);
        }

        /// <summary>Sets the track bar to the current view's items and shows the one at index.</summary>
        private void ShowCurrent(int index)
        {
            int count = _rdSymbol.Checked ? (SymbolIds ?? new List<string>()).Count : (ImageIds ?? new List<string>()).Count;
            ClearShape();
            if (count == 0) return;
            index = Math.Max(0, Math.Min(count - 1, index));
            _trackBar.Maximum = count - 1;
            _trackBar.Value = index;
            _lblPosition.Text = (index + 1) + " / " + count;
            if (_rdSymbol.Checked) ShowSymbol(SymbolIds[index]);
            else ShowImage(ImageIds[index]);
        }

        private void ShowSymbol(string symbolId)
        {
            if (_cad == null) InitSymbol();
            BasicFigureContainer fc = NetObjGetter.GetSymbolFcBySymbolId(symbolId);
            if (fc == null) return;
            _cad.FigureContainer = fc;
            // No figure controllers: the preview can't be edited.
            _cad.FigureControllerFactory = new EmptyControllerFactory(_cad);
            IOHelper.SetImagesForSymbol(_cad);
            _cad.Visible = true;
            _cad.ZoomDocumentArea();
        }

        private void ShowImage(string imageId)
        {
            SzImageFile file = ImageMap == null ? null : ImageMap.FirstOrDefault(f => f != null && f.Id == imageId);
            if (file == null || file.Content == null) return;
            _picture.Image = Lemonade.ImageUtil.ByteArrayToImage(file.Content);
        }

        private void View_CheckedChanged(object sender, EventArgs e)
        {
            var rd = sender as RadioButton;
            if (rd == null || !rd.Checked) return;
            ShowCurrent(0);
        }

        private void TrackBar_Scroll(object sender, EventArgs e)
        {
            ShowCurrent(_trackBar.Value);
        }

        private void InitializeComponent()
        {
            var top = new FlowLayoutPanel();
            var bottom = new TableLayoutPanel();
            _rdSymbol = new RadioButton();
            _rdImage = new RadioButton();
            _trackBar = new TrackBar();
            _lblPosition = new Label();
            _viewPanel = new Panel();
            _picture = new PictureBox();
            top.SuspendLayout();
            bottom.SuspendLayout();
            _viewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_trackBar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_picture).BeginInit();
            SuspendLayout();
            //
            // top: the view choice
            //
            top.Dock = DockStyle.Top;
            top.Height = 28;
            top.Controls.Add(_rdSymbol);
            top.Controls.Add(_rdImage);
            _rdSymbol.Name = "RdSymbol";
            _rdSymbol.Text = "Symbol";
            _rdSymbol.AutoSize = true;
            _rdSymbol.Checked = true;
            _rdSymbol.CheckedChanged += View_CheckedChanged;
            _rdImage.Name = "RdImage";
            _rdImage.Text = "Image";
            _rdImage.AutoSize = true;
            _rdImage.CheckedChanged += View_CheckedChanged;
            //
            // bottom: the track bar and the position
            //
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 36;
            bottom.ColumnCount = 2;
            bottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            bottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            bottom.Controls.Add(_trackBar, 0, 0);
            bottom.Controls.Add(_lblPosition, 1, 0);
            _trackBar.Name = "TrackShape";
            _trackBar.Dock = DockStyle.Fill;
            _trackBar.Minimum = 0;
            _trackBar.Maximum = 0;
            _trackBar.Scroll += TrackBar_Scroll;
            _lblPosition.Name = "LblPosition";
            _lblPosition.Dock = DockStyle.Fill;
            _lblPosition.TextAlign = ContentAlignment.MiddleCenter;
            //
            // view
            //
            _viewPanel.Dock = DockStyle.Fill;
            _viewPanel.Controls.Add(_picture);
            _picture.Name = "PicImage";
            _picture.Dock = DockStyle.Fill;
            _picture.SizeMode = PictureBoxSizeMode.Zoom;
            //
            // PnlShape
            //
            Controls.Add(_viewPanel);
            Controls.Add(bottom);
            Controls.Add(top);
            Name = "PnlShape";
            Size = new Size(300, 260);
            ((System.ComponentModel.ISupportInitialize)_picture).EndInit();
            ((System.ComponentModel.ISupportInitialize)_trackBar).EndInit();
            _viewPanel.ResumeLayout(false);
            bottom.ResumeLayout(false);
            top.ResumeLayout(false);
            top.PerformLayout();
            ResumeLayout(false);
        }
    }
}
