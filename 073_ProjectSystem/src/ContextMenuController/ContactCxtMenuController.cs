/*
 * Builds the contact popup menu with view route, insert object, optional additional-properties and
 * property items. The insert-object path resolves each selected figure to its schematic connection
 * and then to a WhpaContact entity, and shows FrmInsertObject for them. On OK it writes the dialog
 * values into new contact objects and records one UpdateEntityAction per contact inside a single
 * undo transaction. Unlike the cavity menu, Do shows this menu regardless of the design's
 * read-only state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Gui.MFG.Etc;
using DevExpress.Utils.Menu;
using GuiLabs.Undo;
using ZenbeNex;
using LocalizationPackage;
using Localization;

namespace ProjectSystem.ContextMenuController
{
    class ContactCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;

        public ContactCxtMenuController(IApp app)
        {
            _app = app;
        }

        public void Do(System.Drawing.Point location, Control ownerControl)
        {
            var contextMenu = CreateCxtMenu();
            if (contextMenu == null) return;

            MenuManagerHelper.ShowMenu(contextMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu contextMenu = new DXPopupMenu();

            AppGuis guis = (_app as AboveApp).Guis;
            DevExpress.Utils.Images cxtMenuImgs = guis.ContextMenuImgList.Images;

            MenuLocalizer menuLoc = _app.Localizer;
            bool showFunction = true;
            LocMenu menu;
            //============================================================================
            menu = menuLoc.GetMenu(MenuStrings.ViewRoute);
            contextMenu.Items.Add(new DXMenuItem(menu.Caption, ViewRoute_Click));
            //============================================================================

            menu = menuLoc.GetMenu(MenuStrings.InsertObject);
            contextMenu.Items.Add(new DXMenuItem(menu.Caption, InsertObject_Click) { Visible = showFunction });

            //============================================================================

            if (Util.EditUtil.CanAddAdditionalProperties(_app.ActiveDesign))
            {
                menu = menuLoc.GetMenu(MenuStrings.EditAdditionalProperties);
                contextMenu.Items.Add(new DXMenuItem(menu.Caption, EditAdditionalProperties_Click));
            }
            //============================================================================
            menu = menuLoc.GetMenu(MenuStrings.Property);
            // BeginGroup puts a separator above the Property item, setting it apart from the
            // editing commands.
            contextMenu.Items.Add(new DXMenuItem(menu.Caption, Property_Click) { BeginGroup = true });

            return contextMenu;
        }

        //============================================================================
        //============================================================================
        private void InsertObject_Click(object sender, System.EventArgs e)
        {
            var design = _app.ActiveDesign;
            if (design == null) return;

            List<WhpaContact> contactEnts = new List<WhpaContact>();

            // SelectionFigures yields key/value pairs, and only the figures (values) are used.
            List<IFigure> select = design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            foreach (IFigure f in select)
            {
                string schemaUniqueName = f.UniqueName;
                SchmConn schmConn = FindQueries.Schm(design, schemaUniqueName);
                // Figures without a schematic connection, or whose connection id maps to no
                // contact entity, are skipped silently.
                if (schmConn == null) continue;

                WhpaContact contactEnt = FindQueries.EntityById<WhpaContact>(design, schmConn.Id);
                if (contactEnt == null) continue;

                contactEnts.Add(contactEnt);
            }
            // When no selected figure resolves to a contact, no dialog is shown.
            if (contactEnts.Count == 0) return;

            FrmInsertObject frm = new FrmInsertObject(contactEnts);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                List<AbstractAction> acts = new List<AbstractAction>();

                foreach (WhpaContact contactEnt in contactEnts)
                {
                    // A new WhpaContact is built from the original and edited. The original and
                    // the edited object are both handed to UpdateEntityAction.
                    var cEnt = new WhpaContact(contactEnt);

                    // Each of the four keys is overwritten if present or added if absent, so every
                    // selected contact ends up with the same dialog values.
                    if (cEnt.InsertInfo.ContainsKey("PartNo")) cEnt.InsertInfo["PartNo"] = frm.PartNo;
                    else cEnt.InsertInfo.Add("PartNo", frm.PartNo);

                    if (cEnt.InsertInfo.ContainsKey("IG1")) cEnt.InsertInfo["IG1"] = frm.InsertGroup1;
                    else cEnt.InsertInfo.Add("IG1", frm.InsertGroup1);

                    if (cEnt.InsertInfo.ContainsKey("IG2")) cEnt.InsertInfo["IG2"] = frm.InsertGroup2;
                    else cEnt.InsertInfo.Add("IG2", frm.InsertGroup2);

                    if (cEnt.InsertInfo.ContainsKey("Press")) cEnt.InsertInfo["Press"] = frm.Press;
                    else cEnt.InsertInfo.Add("Press", frm.Press);

                    acts.Add(new UpdateEntityAction(design.CDocument.EntityMgr, contactEnt, cEnt));
                }

                var action = design.ActionManager;
                // Every update is recorded inside one GuiLabs.Undo transaction scope, so the
                // per-contact changes are grouped as one unit in the design's action manager.
                using (var tr = Transaction.Create(action))
                {
                    foreach (var act in acts)
                    {
                        action.RecordAction(act);
                    }
                }
            }
        }

        private void EditAdditionalProperties_Click(object sender, System.EventArgs e)
        {
            Util.EditUtil.EditAdditionalProperties(_app.ActiveDesign);
        }

        private void ViewRoute_Click(object sender, System.EventArgs e)
        {
            var app = _app as AboveApp;
            if (app == null) return;
            // View route is available only through an AboveApp. Otherwise the click does nothing.
            app.UtilCmds.ViewRoute();
        }

        private void Property_Click(object sender, System.EventArgs e)
        {
            Util.ContextMenuHelper.PropertyPanelControl(_app);
        }
    }
}
