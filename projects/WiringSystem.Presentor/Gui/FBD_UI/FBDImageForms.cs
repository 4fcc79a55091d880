// Written from their callers because no file of the tree held them (layout in code, captions plain
// English):
//   MultiScreenshotForm  CCJToolingListForm opens it on the tooling list before the connector
//                        specifications are captured: one row per connector of the list (location,
//                        internal number, part name), all checked at first; GetSelectConnectorMap
//                        gives the checked connectors' library housings by internal number (null
//                        when none is checked), and the form closes with OK or Cancel.
//   ZoomInOutImageForm   SpecificationManagementForm shows a jig picture in it with LoadImage; the
//                        wheel zooms, dragging pans.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class MultiScreenshotForm : XtraForm
    {
        private readonly Dictionary<string, ConnectorHousing> m_allConnDBMap;
        private ListView m_list;
        private CheckEdit m_checkAll;
        private SimpleButton m_ok;
        private SimpleButton m_cancel;

        public MultiScreenshotForm(Dictionary<string, ConnectorHousing> allConnDBMap, List<ToolingList> toolingList)
        {
            // The caller's map holds the library housings by part id; the rows go by internal number.
            m_allConnDBMap = (allConnDBMap ?? new Dictionary<string, ConnectorHousing>()).Values.Where(h => !string.IsNullOrEmpty(h.InternalNumber))
                .GroupBy(h => h.InternalNumber).ToDictionary(g => g.Key, g => g.First());
            InitializeComponent();
            var seen = new HashSet<string>();
            foreach (var t in toolingList ?? new List<ToolingList>())
            {
                if (string.IsNullOrEmpty(t.InternalNumber) || !seen.Add(t.InternalNumber)) continue;
                var item = new ListViewItem(new[] { t.LocationNmae, t.InternalNumber, t.PartName }) { Checked = true, Tag = t.InternalNumber };
                if (!m_allConnDBMap.ContainsKey(t.InternalNumber)) item.ForeColor = Color.Gray;
                m_list.Items.Add(item);
            }
        }

        /// <summary>The checked connectors' library housings by internal number; null when none is checked.</summary>
        public Dictionary<string, ConnectorHousing> GetSelectConnectorMap()
        {
            var map = new Dictionary<string, ConnectorHousing>();
            foreach (ListViewItem item in m_list.Items)
            {
                string internalNumber = item.Tag as string;
                if (item.Checked && internalNumber != null && m_allConnDBMap.ContainsKey(internalNumber))
                    map[internalNumber] = m_allConnDBMap[internalNumber];
            }
            return map.Count == 0 ? null : map;
        }

        private void InitializeComponent()
        {
            m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
            m_list.Columns.Add("Location", 120);
            m_list.Columns.Add("Internal number", 150);
            m_list.Columns.Add("Part name", 220);
            m_checkAll = new CheckEdit { Text = "Select all", Checked = true, Width = 100 };
            m_checkAll.CheckedChanged += (s, e) => { foreach (ListViewItem i in m_list.Items) i.Checked = m_checkAll.Checked; };
            m_ok = new SimpleButton { Text = "OK", Width = 80, DialogResult = DialogResult.OK };
            m_cancel = new SimpleButton { Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(4) };
            bottom.Controls.AddRange(new Control[] { m_checkAll, m_ok, m_cancel });
            Controls.Add(m_list);
            Controls.Add(bottom);
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            Text = "Connectors for Specification Capture";
            ClientSize = new Size(540, 460);
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    public class ZoomInOutImageForm : XtraForm
    {
        private Image m_image;
        private float m_zoom = 1f;
        private PointF m_offset = PointF.Empty;
        private Point m_dragStart;
        private bool m_dragging;

        public ZoomInOutImageForm()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            Text = "Image";
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        /// <summary>Shows the image fitted to the window.</summary>
        public void LoadImage(Image image)
        {
            m_image = image;
            if (image != null && image.Width > 0 && image.Height > 0)
            {
                m_zoom = Math.Min((float)ClientSize.Width / image.Width, (float)ClientSize.Height / image.Height);
                m_offset = new PointF((ClientSize.Width - image.Width * m_zoom) / 2, (ClientSize.Height - image.Height * m_zoom) / 2);
            }
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (m_image == null) return;
            float factor = e.Delta > 0 ? 1.25f : 0.8f;
            float newZoom = Math.Max(0.05f, Math.Min(20f, m_zoom * factor));
            // The point under the cursor stays where it is.
            m_offset = new PointF(e.X - (e.X - m_offset.X) * newZoom / m_zoom, e.Y - (e.Y - m_offset.Y) * newZoom / m_zoom);
            m_zoom = newZoom;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) { m_dragging = true; m_dragStart = e.Location; }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!m_dragging) return;
            m_offset = new PointF(m_offset.X + e.X - m_dragStart.X, m_offset.Y + e.Y - m_dragStart.Y);
            m_dragStart = e.Location;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_dragging = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_image == null) return;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(m_image, m_offset.X, m_offset.Y, m_image.Width * m_zoom, m_image.Height * m_zoom);
        }
    }
}
