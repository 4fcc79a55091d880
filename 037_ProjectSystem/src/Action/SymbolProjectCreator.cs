/*
 * Creates a new symbol project as a level-0 node of the symbol tree structure. Do shows the
 * project form, builds a node with the entered name and category, and lets CVTreeStructureUpdate
 * queue the change in a NetMessage. After a successful send, it appends the node to the tree
 * control. A cancelled form or an empty name returns false with nothing sent.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using NetDataAccess;
using System;
using LocalizationPackage;
using System.Windows.Forms;
using ProjectSystem.UI;
using AccessConfigService;
using NetDataPkg;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Update;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using CommPackage;
using ACS = AccessConfigService;

namespace ProjectSystem.Action
{
    public class SymbolProjectCreator : IProjectAction{
        private readonly IApp _app;

        public SymbolProjectCreator(IApp app)
        {
            _app = app;
        }

        public bool Do()
        {
            var frm = new FrmSymbolProject();
            frm.Text = _app.Localizer.GetCaption(MenuStrings.rbbnSubMenuAddProject);
            if (frm.ShowDialog() != DialogResult.OK) return false;

            var name = frm.GetName;
            if (string.IsNullOrEmpty(name)) return false;

            var nm = new NetMessage(ACS.AccessConfiguration.User);   //{init nm}
            var db = DatabaseNames.GetName(ACS.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());

            var cvt = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree");
            // When no stored tree structure exists yet, a new one with the fixed id "SymbolTree"
            // is made and flagged as first created.
            if (cvt == null) cvt = new CVTreeStructure() { Id = "SymbolTree", FirstCreate = true };

            // {tree update}
            var symProject = new CVTreeNode();
            symProject.Name = name;
            symProject.Level = 0;
            symProject.Catg = frm.GetCategory;

            var updator = new CVTreeStructureUpdate(nm, cvt, symProject, db);
            updator.Add();
            
            //{save}
            var ms = new MessageSender(nm);
            var retnm = ms.Send(true);
            // A null reply or a negative handshake gives false, and the tree control is then left
            // untouched.
            if (retnm == null || retnm.Handshake < 0) return false;

            //{tree update}
            var tree = _app.SymbolProjectTree as DevxSymbolMainTree;
            // The tree control is checked only after the send, so a missing control returns false
            // after the project has already been sent.
            if (tree == null) return false;
            tree.AppendCountNode(symProject, (int) CVImageIndex.Project);
            return true;

        }
    }
}
