/*
 * Builds and shows a popup menu with three commands: view route, insert object and property.
 * Inserting collects the selected figures that map to WhpaContact entities and asks for values
 * once through FrmInsertObject. It then writes those values into a new entity for each selected
 * one and records every change in a single transaction on the design's action manager. Both the
 * menu and the handlers read everything they need from the shared _app.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CircuitDesignPackage.Document; 
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.ObjExplorer.Gui;
using CircuitDesignPresentor.Gui.MFG.Etc;

using DevExpress.LookAndFeel;
using DevExpress.Utils.Menu;

using GuiLabs.Undo;
using ZenbeNex;

using LocalizationPackage;
using CircuitDesignPresentor.Action;
using ProjectSystem.Util;


namespace ProjectSystem.ContextMenuController
{
    class ContactCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;

        public ContactCxtMenuController(IApp app)
        {
            _app = app;
        }

        /// <summary>
        /// Nothing is shown if no menu is built; the look-and-feel and menu manager arguments are
        /// passed as null.
        /// </summary>
        public void Do(Point location, Control ownerControl)
        {
            var menu = CreateCxtMenu();
            if (menu is null)
                return;

            MenuManagerHelper.ShowMenu(menu, (UserLookAndFeel)null, (IDXMenuManager)null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu contextMenu = new DXPopupMenu();

            // The cast requires _app to be an AboveApp, or it throws InvalidCastException.
            var guis = ((AboveApp)_app).Guis;
            var ContextMenuImgList = guis.ContextMenuImgList.Images;
            var localizer = _app.Localizer;

            {
                //노선 보기 기능

                {
                    var guiRouteViewer = localizer.GetMenu(MenuStrings.MView);
                    contextMenu.Items.Add(new DXMenuItem(guiRouteViewer.Caption, new EventHandler(ViewRoute_Click)));
                }

                //객체 입력


                var guiInsertObject = localizer.GetMenu(MenuStrings.InsertObject);

                var value1_1 = true;

                contextMenu.Items.Add(new DXMenuItem(guiInsertObject.Caption, new EventHandler(InsertObject_Click)) { Visible = value1_1 });

                //속성 표시
                var guiProperty = localizer.GetMenu(MenuStrings.Property);
                // BeginGroup starts a new group, so the property item sits apart from the two
                // items above it.
                contextMenu.Items.Add(new DXMenuItem(guiProperty.Caption, new EventHandler(Property_Click)) { BeginGroup = true });
            }

            return contextMenu;
        }

        private void InsertObject_Click(object sender, EventArgs e)
        {
            var design = _app.ActiveDesign;
            if (design is null)
                return;


            var objs = new List<WhpaContact>();
            // ToList takes a snapshot of the selected figures, so later changes to the selection
            // do not affect this loop.
            var rawFigs = design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            foreach (var rawFig in rawFigs)
            {
                var guid = rawFig.UniqueName;
                // A figure is skipped if its UniqueName finds no schematic connection or if that
                // connection's Id finds no WhpaContact; skipped figures are not updated.
                var schmConn = CircuitDesignPackage.FindQueries.Schm(design, guid);
                if (schmConn is null)
                    continue;

                var entity = CircuitDesignPackage.FindQueries.EntityById<WhpaContact>(design, schmConn.Id);
                if (entity is null)
                    continue;

                objs.Add(entity);

            }
            // With no usable contact selected, no dialog opens and nothing is recorded.
            if (objs.Count == 0)
                return;

            // The form receives all collected contacts, and its one set of answers applies to
            // every contact.
            var frm = new FrmInsertObject(objs);
            var sel = frm.ShowDialog();
            if (sel != DialogResult.OK)
                return;

            var actions = new List<AbstractAction>();
            foreach (var obj in objs)
            {
                // The new entity is built from obj and gets the edits, while obj is handed to
                // UpdateEntityAction unchanged next to it.
                var newobj = new WhpaContact(obj);
                // Each key is overwritten if present and added if missing, so every entity ends up
                // with PartNo, IG1, IG2 and Press equal to the form values.
                if (newobj.InsertInfo.ContainsKey("PartNo"))
                    newobj.InsertInfo["PartNo"] = frm.PartNo;
                else
                    newobj.InsertInfo.Add("PartNo", frm.PartNo);

                if (newobj.InsertInfo.ContainsKey("IG1"))
                    newobj.InsertInfo["IG1"] = frm.InsertGroup1;
                else
                    newobj.InsertInfo.Add("IG1", frm.InsertGroup1);

                if(newobj.InsertInfo.ContainsKey("IG2"))
                    newobj.InsertInfo["IG2"] = frm.InsertGroup2;
                else
                    newobj.InsertInfo.Add("IG2",frm.InsertGroup2);

                if (newobj.InsertInfo.ContainsKey("Press"))
                    newobj.InsertInfo["Press"] = frm.Press;
                else
                    newobj.InsertInfo.Add("Press", frm.Press);


                actions.Add(new UpdateEntityAction(design.CDocument.EntityMgr, obj, newobj));
            }

            var actman = design.ActionManager;
            // Actions recorded inside the using block belong to one transaction, which ends when
            // the block closes.
            using (Transaction.Create(actman))
                foreach (var act in actions)
                    actman.RecordAction(act);


        }

        private void ViewRoute_Click(object sender, EventArgs e)
        {
            // A non-AboveApp app gives null here, and the click does nothing.
            var above = _app as AboveApp;
            if (above is null)
                return;

            above.UtilCmds.ViewRoute();
        }

        private void Property_Click(object sender, EventArgs e)
        {
            ContextMenuHelper.PropertyPanelControl(_app);
        }
    }
}
