// Written from its caller because no file of the tree held it: ProjectSystem's
// EditCmdMgr.ExecuteObjectManager shows it with the project's options and, on OK, records in one
// transaction what Omi collected: segment lengths/materials/methods by segment id (uptSegMap),
// connectors to add (addPais, each a part and its cavity parts), connector ids to remove (delIds),
// connector updates (uptConnMap) and object updates (uptObjMap). The tree holds the segment manager
// panel (PnlSegmentMgr, which fills UptSegMap); it is shown here and its map is handed on. No panel
// of the tree edits connectors, objects or their options, so those collections stay empty and the
// option list is not used. Layout in code, captions
// plain English.
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CompositeAction;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Manager
{
    /// <summary>
    /// A connector to add: its part and the parts of its cavities.
    /// </summary>
    public class ObjectPartInfo
    {
        public PartAdditionInfo pai;
        public List<PartAdditionInfo> pais = new List<PartAdditionInfo>();
    }

    /// <summary>
    /// The changes the object manager collected.
    /// </summary>
    public class ObjectManagerInfo
    {
        public Dictionary<string, UptSegInfo> uptSegMap = new Dictionary<string, UptSegInfo>();
        public List<ObjectPartInfo> addPais = new List<ObjectPartInfo>();
        public List<string> delIds = new List<string>();
        public Dictionary<string, UptConnInfo> uptConnMap = new Dictionary<string, UptConnInfo>();
        public Dictionary<string, UptObjInfo> uptObjMap = new Dictionary<string, UptObjInfo>();
    }

    public class FrmManagerMain : XtraForm
    {
        private readonly PnlSegmentMgr _segmentMgr;

        public ObjectManagerInfo Omi { get; private set; }

        public FrmManagerMain(IApp app, List<string> optionList)
        {
            Omi = new ObjectManagerInfo();
            _segmentMgr = new PnlSegmentMgr(app) { Dock = DockStyle.Fill };
            var btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            var btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            btnOk.Click += (s, e) => Omi.uptSegMap = _segmentMgr.UptSegMap ?? new Dictionary<string, UptSegInfo>();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(_segmentMgr);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(800, 560);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Object Manager";
        }
    }
}
