using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.DesignProgram;
using CADvizor.Tests.Network;
using CircuitDesignMain.Gui.Editor.Library.UC;
using CircuitDesignMain.Gui.Editor.Library.UI;
using CircuitDesignMain.Gui.Editor.Library.UI.Mvc.Input;
using CircuitDesignPresentor.Helper.Library;
using DevExpress.XtraEditors;
using Gui.Editor;
using LocalizationPackage;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Library
{
    [Collection(ServerStandIn.Collection)]
    public class LibraryEditorJobTests
    {
        // Edit parts in the built-in library editor (008 variant): nothing in the tree opens
        // LibraryEditor, so the test opens it as code would, with the design program's application.
        // Insert (Ctrl+A) on the Recent tab opens the part form for the chosen type; the part typed
        // there and saved (Ctrl+S) is stored in the library; Update (Ctrl+U) changes it. Insert
        // before a type is chosen only says that a type is needed.
        [Fact]
        public void PartInsertedAndUpdatedInTheLibraryEditorIsStored()
        {
            string domain = AccessConfiguration.Domain;
            Form main = null;
            LibraryEditor editor = null;
            try
            {
                main = DesignSession.LogInAndOpen();
                var app = main.Controls.OfType<PackageEditor>().Single().App;
                editor = new LibraryEditor(app);
                editor.Init();
                editor.Show();
                var said = LibraryTool.WhenNoticed();
                Key(editor, Keys.Control | Keys.A);
                Assert.Equal(app.Localizer.GetCaption(MenuStrings.NoTypeMsg), said());
                Assert.Empty(Application.OpenForms.OfType<FrmPart>());

                var recent = Field<ucNew>(editor, "_new");
                recent.cb_Type.EditValue = "Terminal";
                Key(editor, Keys.Control | Keys.A);
                var part = Application.OpenForms.OfType<FrmPart>().Single();
                var input = LibraryTool.All(part).OfType<PnlPartStandardInfo>().Single();
                Field<TextEdit>(input, "te_SerialNo").Text = "S-74";
                Field<TextEdit>(input, "te_PartNo").Text = "P-74";
                Field<TextEdit>(input, "te_Cost").Text = "1.5";
                string id = app.LibraryManager.Data.LibBase.Id;
                Key(part.PartMgr, Keys.Control | Keys.S);
                part.Close();
                var stored = DBCommand.GetAllDataById(id, "Terminal");
                Assert.Equal(("S-74", "P-74", 1.5, "Terminal"), (stored.LibBase.SerialNo, stored.LibBase.PARTNo, stored.LibBase.Cost, stored.LibBase.Type));

                // Update (Ctrl+U) opens the focused part of the list; its saved change is stored (no
                // revision record of the part is kept, so the form warns and keeps its revision).
                recent.GridView.FocusedRowHandle = recent.GridView.LocateByValue("Id", id);
                Key(editor, Keys.Control | Keys.U);
                part = Application.OpenForms.OfType<FrmPart>().Single();
                input = LibraryTool.All(part).OfType<PnlPartStandardInfo>().Single();
                Field<TextEdit>(input, "te_PartNo").Text = "P-74B";
                said = LibraryTool.WhenNoticed();
                Key(part.PartMgr, Keys.Control | Keys.S);
                Assert.Equal("Please check the revision.", said());
                Assert.Equal("P-74B", DBCommand.GetAllDataById(id, "Terminal").LibBase.PARTNo);
            }
            finally
            {
                editor?.Dispose();
                DesignSession.End(main, domain);
            }
        }

        // On save the part form reads its property tree back into the part (GetTreeData), whose
        // rows are told apart by their captions (the shipped English ones here). A Terminal's pin
        // rows, as the form lays them out, come back as the same pin, with its name, connected
        // pins and the part as its parent.
        [Fact]
        public void PinOfAPartIsReadBackFromThePropertyTree()
        {
            CADvizor.Tests.Reports.EnglishCaptions.Install();
            var part = new CircuitDesignPackage.Data.LibraryInfo();
            part.SetId("T-pin");
            part.SetType("Terminal");
            var pin = new NetDataPkg.LibBaseData.PinData { ParentId = "T-pin", PinNo = 1, PinName = "A" };
            pin.ConnectionPin.Add("2");
            part.PinDatas.Add(pin);
            part.RelationData.PinIds.Add(pin.Id);
            var tree = new DevExpress.XtraTreeList.TreeList { DataSource = PropertyTreeData.GetTreeListData(part, "Terminal") };

            var read = new CircuitDesignPackage.Data.LibraryInfo();
            global::Gui.Library.Event.MainFormEvent.GetTreeData(tree, read, "Terminal");

            var back = Assert.Single(read.PinDatas);
            Assert.Equal((pin.Id, "A", "T-pin"), (back.Id, back.PinName, back.ParentId));
            Assert.Equal(new[] { "2" }, back.ConnectionPin);
        }

        // The revision form of a part with a child part shows the Type column in its relation grid;
        // the editor's shared column settings, which hide Type, are left as they were.
        [Fact]
        public void RevisionFormLeavesTheSharedTypeColumnHidden()
        {
            string user = AccessConfiguration.User, domain = AccessConfiguration.Domain;
            try
            {
                Assert.Equal(NetDataAccess.Handshakes.Success, CircuitDesignPresentor.Network.NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
                var child = new CircuitDesignPackage.Data.LibraryInfo();
                child.SetId("rev-child");
                child.SetType("Terminal");
                Assert.True(DBCommand.UpdateDatas(new System.Collections.Generic.List<CircuitDesignPackage.Data.LibraryInfo> { child }));
                var lm = new CircuitDesignPackage.Data.LibraryManager();
                lm.Attr.Set();
                var rev = new CircuitDesignPackage.Data.LibraryInfo();
                rev.RelationData.ChildId.Add("S/rev-child");
                using (var form = new CircuitDesignMain.Gui.Editor.Library.UI.RevisionUI.ui_revisionInfo(rev, lm))
                    form.SetRevisionInfo();
                Assert.False(lm.Attr.Visible[CircuitDesignPackage.Data.CommonCol.Type]);
            }
            finally
            {
                AccessConfiguration.User = user;
                AccessConfiguration.Domain = domain;
            }
        }

        // The library's XML import (the editor's convert window) reads a new device part's cavities
        // as its pins, with their numbers and names, listed in its relation record.
        [Fact]
        public void DevicePartImportedFromXmlKeepsItsCavitiesAsPins()
        {
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<chssystem><devicepart groupname=\"Device\" partnumber=\"D-31\" cavityqt=\"1\"><librarycavity cavityname=\"A\" sortorder=\"1\"/></devicepart></chssystem>");
            var parts = global::CircuitDesignPresentor.Helper.Circuit.XmlHelper.GetLibraryInfosFromXML(doc, new System.Collections.Generic.List<CircuitDesignPackage.Data.LibraryInfo>(), out _);

            var pin = Assert.Single(Assert.Single(parts).PinDatas);
            Assert.Equal((1, "A"), (pin.PinNo, pin.PinName));
            Assert.Equal(new[] { pin.Id }, parts[0].RelationData.PinIds);
        }

        /// <summary>A shortcut key as the control's window receives it.</summary>
        private static void Key(Control target, Keys keys)
        {
            var msg = new Message();
            target.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { msg, keys });
        }
    }
}
