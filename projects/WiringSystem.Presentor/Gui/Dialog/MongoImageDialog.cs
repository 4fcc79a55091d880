// Written from its caller because no file of the tree holds it: the image dialog of the ImageFan
// viewer. FullScreenImage (053 ImageFan/FullScreenImage.cs) gets it with the thumbnail panel and the
// viewed tile, pages through the panel's tiles and, on closing, gives the tile it ended on back with
// SelectImage(viewer, index). The dialog shows the images it is given (each with its blob id) as
// thumbnail tiles; a click picks a tile, a double click opens it full screen, and SelectedImageId is
// the picked image when the dialog closes with OK.
using System;
using System.Drawing;
using System.Windows.Forms;
using beldazo.TumbnailDotnet;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Gui.Dialog
{
    public class MongoImageDialog : XtraForm
    {
        private const int TileSize = 120;
        private ThumbnailFlowLayoutPanel m_thumbnailPanel;
        private SimpleButton m_ok;
        private SimpleButton m_cancel;

        /// <summary>Id of the picked image, or null.</summary>
        public string SelectedImageId { get; private set; }

        public MongoImageDialog()
        {
            InitializeComponent();
        }

        /// <summary>Adds one image as a thumbnail tile.</summary>
        public void AddImage(Image image, string imageId)
        {
            var viewer = new ImageViewer();
            viewer.LoadImage(image, imageId, TileSize, TileSize);
            viewer.Click += (s, e) => SelectImage(viewer, m_thumbnailPanel.Controls.IndexOf(viewer));
            viewer.DoubleClick += (s, e) =>
            {
                int index = m_thumbnailPanel.Controls.IndexOf(viewer);
                new ImageFan.FullScreenImage(this, m_thumbnailPanel, viewer, index).Show(this);
            };
            m_thumbnailPanel.Controls.Add(viewer);
        }

        /// <summary>Makes the tile at index the picked one and scrolls it into view.</summary>
        public void SelectImage(ImageViewer viewer, int index)
        {
            foreach (Control c in m_thumbnailPanel.Controls)
                if (c is ImageViewer v) v.IsActive = false;
            if (viewer == null) return;
            viewer.IsActive = true;
            SelectedImageId = viewer.ImageFileId;
            m_thumbnailPanel.ScrollControlIntoView(viewer);
        }

        private void InitializeComponent()
        {
            m_thumbnailPanel = new ThumbnailFlowLayoutPanel { Dock = DockStyle.Fill };
            m_ok = new SimpleButton { Text = "OK", Width = 80, DialogResult = DialogResult.OK };
            m_cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { m_cancel, m_ok });
            Controls.Add(m_thumbnailPanel);
            Controls.Add(buttons);
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            Text = "Images";
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
