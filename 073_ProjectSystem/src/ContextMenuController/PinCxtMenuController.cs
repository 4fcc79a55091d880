/*
 * Builds and handles the right-click menu for one or more selected pin figures in the active
 * design. The constructor resolves each figure to its schematic object, connectivity and entity,
 * then does the same for that schematic's parent. CreateCxtMenu reads those resolved lists to
 * decide which items appear, and Do shows the result. The mapping and unmapping handlers build a
 * batch of actions, also covering a matched inner pin when one exists, record the batch in one
 * transaction and redraw. The move handler installs a tool whose collision event finishes the
 * move.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Util;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using ZenbeNex;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using Lemonade;
using ProjectSystem.Util;
using ZenbeNex.Controller;
using Localization;
using LocalizationPackage;
using CircuitDesignPackage.Entity.Request;

namespace ProjectSystem.ContextMenuController
{
    class PinCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;
        /// <summary>
        /// Holds every figure passed in, including ones whose lookups failed, so its count can
        /// exceed the resolved lists below. The size checks in CreateCxtMenu use this list, while
        /// the handlers read index 0 of the resolved lists.
        /// </summary>
        private readonly List<IFigure> _fs;

        /// <summary>
        /// These six lists are appended together in the constructor, so entry i of each describes
        /// the same figure and its parent.
        /// </summary>
        private readonly List<SchmConn> _schms;
        private readonly List<EntityConn> _cvties;
        private readonly List<EntityPack> _ents;

        private readonly List<SchmConn> _parentSchms;
        private readonly List<EntityConn> _parentCvties;
        private readonly List<EntityPack> _parentEnts;

        public PinCxtMenuController(IApp app, List<IFigure> fs)
        {
            _app = app;
            _fs = fs;

            _schms = new List<SchmConn>();
            _cvties = new List<EntityConn>();
            _ents = new List<EntityPack>();

            _parentSchms = new List<SchmConn>();
            _parentCvties = new List<EntityConn>();
            _parentEnts = new List<EntityPack>();

            foreach (var f in fs)
            {
                // Each `continue` drops the figure before anything is added, so a figure missing
                // any of the six lookups leaves no partial entry. A pin whose schematic has no
                // resolvable parent is skipped.
                var schm = FindQueries.Schm(_app.ActiveDesign, f.UniqueName);
                if (schm == null) continue;
                var cvty = FindQueries.Cvty(_app.ActiveDesign, schm);
                if (cvty == null) continue;
                var ent = FindQueries.EntityByCvty<EntityPack>(_app.ActiveDesign, cvty);
                if (ent == null) continue;

                var parentSchm = FindQueries.Schm(app.ActiveDesign, schm.ParentId);
                if (parentSchm == null) continue;
                var parentCvty = FindQueries.Cvty(_app.ActiveDesign, parentSchm);
                if (parentCvty == null) continue;
                var parentEnt = FindQueries.EntityByCvty<EntityPack>(_app.ActiveDesign, parentCvty);
                if (parentEnt == null) continue;

                _schms.Add(schm);
                _cvties.Add(cvty);
                _ents.Add(ent);

                _parentSchms.Add(parentSchm);
                _parentCvties.Add(parentCvty);
                _parentEnts.Add(parentEnt);
            }
        }

        /// <summary>
        /// CreateCxtMenu returns null when nothing resolved, and in that case no menu is shown.
        /// </summary>
        public void Do(Point location, Control ownerControl)
        {
            var cxtMenu = CreateCxtMenu();
            if (cxtMenu == null) return;
            MenuManagerHelper.ShowMenu(cxtMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            // Guards every later `[0]` access in this method.
            if (_parentEnts.Count == 0 || _ents.Count == 0) return null;
            if (_parentEnts[0] == null || _ents[0] == null) return null;

            var cxtMenu = new DXPopupMenu();
            var appG = (_app as AboveApp).Guis;
            var images = appG.ContextMenuImgList.Images;

            // Set when any parent entity has a null or empty LibraryId. The loop does not stop
            // early, but the result is the same.
            bool nullParent = false;
            foreach (var parentEnt in _parentEnts)
            {
                if (string.IsNullOrEmpty(parentEnt.LibraryId))
                {
                    nullParent = true;
                }
            }

            var localizer = _app.Localizer;
            LocMenu item = localizer.GetMenu(MenuStrings.TxtPinMapping);
            // Mapping is offered only for a single figure whose parents all share one LibraryId.
            // FindIndex returns -1 when no parent differs from the first; for example, parents
            // "L1" and "L1" give -1 and the item is added.
            if (nullParent == false && _fs.Count == 1)
            {
                var differentPin = _parentEnts.FindIndex(e => e.LibraryId != _parentEnts[0].LibraryId);
                if (differentPin == -1)
                {
                    cxtMenu.Items.Add(new DXMenuItem(item.Caption, new EventHandler(PinMapping_Click)));
                }
            }

            // Only the first resolved entity decides the pin-specific items. Unmapping appears
            // unless Number is -1, which is the value PinUnMapping_Click writes.
            var ent = _ents[0];
            if (ent is PinEntity && _fs.Count == 1)
            {
                var pin = ent as PinEntity;

                if (pin.Number != -1)
                {
                    item = localizer.GetMenu(MenuStrings.TxtPinUnMapping);
                    cxtMenu.Items.Add(new DXMenuItem(item.Caption, new EventHandler(PinUnMapping_Click)));
                }

                item = localizer.GetMenu(MenuStrings.TxtPinMove);
                cxtMenu.Items.Add(new DXMenuItem(item.Caption, new EventHandler(PinMove_Click)));
            }

            // When any parent has Type 2000, the plate submenu is still added but disabled.
            var isHeader = _parentEnts.Any(e => e.Type == 2000);

            item = localizer.GetMenu(MenuStrings.TxtPlateType);
            var plateTypeChange = new DXSubMenuItem(item.Caption) { Enabled = !isHeader };
            {
                item = localizer.GetMenu(MenuStrings.TxtPlateTypeGold);
                plateTypeChange.Items.Add(new DXMenuItem(item.Caption, new EventHandler(SetPlateToGold_Click)));

                item = localizer.GetMenu(MenuStrings.TxtPlateTypeSilver);
                plateTypeChange.Items.Add(new DXMenuItem(item.Caption, new EventHandler(SetPlateToSilver_Click)));
            }
            cxtMenu.Items.Add(plateTypeChange);

            item = localizer.GetMenu(MenuStrings.TxtDelete);
            // images[0] and images[6] index the context-menu image list, so that list must hold at
            // least seven images.
            cxtMenu.Items.Add(new DXMenuItem(item.Caption, new EventHandler(Delete_Click), images[0]) { BeginGroup = true, Shortcut = Shortcut.Del });

            // This call runs before the Property item is appended, so that item is not among the
            // ones it processes.
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, cxtMenu, null);
            item = localizer.GetMenu(MenuStrings.TxtProperty);
            cxtMenu.Items.Add(new DXMenuItem(item.Caption, new EventHandler(Property_Click), images[6]) { BeginGroup = true });

            return cxtMenu;
        }

        /// <summary>
        /// Opens a pin selector over the first parent's connectivity and maps the first selected
        /// pin to the chosen name. It exits without changes if the selector is not executable, the
        /// dialog is left without creation, or nothing is selected.
        /// </summary>
        private void PinMapping_Click(object sender, EventArgs e)
        {
            if (_parentSchms.Count == 0 || _parentEnts.Count == 0) return;

            var parentSchm = _parentSchms[0];
            var schm = _schms[0];

            var frm = new FrmPinSelector(_app.ActiveDesign, _parentCvties[0], _fs.Count);
            frm.Text = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.TxtPinSelectorTitle);
            if (frm.Excuteable(true) == false) return;

            frm.ShowDialog();

            if (frm._canCreate == false || frm._selPins.Count == 0) return;

            #region Make Action
            var oldPin = _ents[0] as PinEntity;

            // The new pin copies the old one; the number is the chosen name if it parses as an
            // integer, else 0, e.g. "12" sets Number to 12 while "A3" sets it to 0 (mapped).
            var newPin = new PinEntity(oldPin);
            newPin.Name = frm._selPins[0];
            int num;

            int.TryParse(newPin.Name, out num);
            newPin.Number = num;

            // The outer pin's update comes first, and EditNameAction, fed every old/new pair, is
            // appended last.
            var actions = new List<AbstractAction>();
            actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, parentSchm, oldPin, newPin));

            var pinMapping = new List<Pair<EntityPack, EntityPack>>();
            pinMapping.Add(new Pair<EntityPack, EntityPack>(oldPin, newPin));

            #region Innerとのデータ整合性

            // The first inner match identifies the inner pin. The two cases below are independent,
            // so both may add actions.
            if (schm.ExistInnerMatchs)
            {
                var innerId = schm.InnerMatchIds.First().Key;
                var innerPin = FindQueries.EntityBySchmId<PinEntity>(_app.ActiveDesign, innerId);

                if (innerPin != null)
                {
                    // When the parent has its own parent, a pin request is looked up by the new
                    // name. The inner pin takes the request's name but changes Number only if that
                    // name parses; for example, "B2" keeps the copied number, unlike the outer
                    // pin, which would get 0.
                    if (parentSchm.ExistParent)
                    {
                        var parentSchm2 = FindQueries.Schm(_app.ActiveDesign, parentSchm.ParentId);
                        // Returning here abandons the whole click, so not even the outer pin's
                        // action is recorded. The same applies to the returns further down.
                        if (parentSchm2 == null) return;
                        var reqLinker = new RequestPinNameLinker(_app.ActiveDesign, parentSchm.Id);
                        var req = reqLinker.FindPinRequest(newPin.Name);
                        if (req != null && string.IsNullOrEmpty(req.Name) == false)
                        {
                            var newInnerPin = new PinEntity(innerPin);
                            newInnerPin.Name = req.Name;

                            var innerNum = 0;
                            if (int.TryParse(newInnerPin.Name, out innerNum))
                                newInnerPin.Number = innerNum;

                            actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, parentSchm2, innerPin, newInnerPin));
                            pinMapping.Add(new Pair<EntityPack, EntityPack>() { FirstItem = innerPin, SecondItem = newInnerPin });
                        }
                    }

                    // For an inline parent, the inner pin copies the outer pin's new name and
                    // number exactly. It is recorded against the first matched schematic, which
                    // must have a LibraryId; otherwise a message goes to the output and nothing is
                    // recorded.
                    if (parentSchm.Inline)
                    {
                        var id = parentSchm.MatchIds.First().Key;
                        var parentSchm2 = FindQueries.Schm(_app.ActiveDesign, id);
                        var parentEnt2 = FindQueries.EntityBySchmId<EntityPack>(_app.ActiveDesign, id);
                        if (parentSchm2 == null || parentEnt2 == null) return;

                        if (string.IsNullOrEmpty(parentEnt2.LibraryId))
                        {
                            _app.ActiveDesign.App.AppendOutputTxt(MenuStrings.TxtMatchedSchmConnotSearchSchm);
                            return;
                        }

                        var newInnerPin = new PinEntity(innerPin);
                        newInnerPin.Name = newPin.Name;
                        newInnerPin.Number = newPin.Number;
                        actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, parentSchm2, innerPin, newInnerPin));
                        pinMapping.Add(new Pair<EntityPack, EntityPack>(innerPin, newInnerPin));
                    }
                }
            }

            #endregion //>Innerとのデータ整合性

            actions.Add(new EditNameAction(_app.ActiveDesign, pinMapping, null));
            #endregion //> Make Action

            var actionMgr = _app.ActiveDesign.ActionManager;
            // Every action is recorded inside one transaction, so the batch is grouped as a single
            // unit in the action manager and undone together.
            using (var t = Transaction.Create(actionMgr))
            {
                foreach (var a in actions)
                {
                    actionMgr.RecordAction(a);
                }
            }

            // Redraws after the transaction is disposed, so the view reflects every recorded
            // action.
            _app.ActiveDesign.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Reverts the first resolved pin to an unmapped state: it gets a generated name from
        /// PinNameAndIncreaseCount, keyed on the parent entity's Id, and a Number of -1.
        /// </summary>
        private void PinUnMapping_Click(object sender, EventArgs e)
        {
            if (_parentSchms.Count == 0 || _parentEnts.Count == 0) return;

            var parentSchm = _parentSchms[0];
            var parentEnt = _parentEnts[0];
            var schm = _schms[0];

            //mapping
            var oldPin = _ents[0] as PinEntity;

            var newPin = new PinEntity(oldPin);
            newPin.Name = _app.ActiveDesign.PinNameAndIncreaseCount(parentEnt.Id);
            newPin.Number = -1;

            var actions = new List<AbstractAction>();
            actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, parentSchm, oldPin, newPin));

            var pinMapping = new List<Pair<EntityPack, EntityPack>>();
            pinMapping.Add(new Pair<EntityPack, EntityPack>(oldPin, newPin));

            #region Innerとのデータ整合性

            // Unlike mapping, the inner pin is handled only when the parent is inline and the
            // schematic has inner matches. The inner pin's name is generated from the matched
            // entity's Id rather than the outer parent's.
            if (parentSchm.Inline && schm.ExistInnerMatchs)
            {
                var id = parentSchm.MatchIds.First().Key;
                var parentSchm2 = FindQueries.Schm(_app.ActiveDesign, id);
                var parentEnt2 = FindQueries.EntityBySchmId<EntityPack>(_app.ActiveDesign, id);
                // Any return in this block discards the outer action as well, because nothing has
                // been recorded yet.
                if (parentSchm2 == null || parentEnt2 == null) return;

                var innerId = schm.InnerMatchIds.First().Key;
                var innerPin = FindQueries.EntityBySchmId<PinEntity>(_app.ActiveDesign, innerId);
                if (innerPin == null) return;

                var newInnerPin = new PinEntity(innerPin);
                newInnerPin.Name = _app.ActiveDesign.PinNameAndIncreaseCount(parentEnt2.Id);
                newInnerPin.Number = -1;

                actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, parentSchm2, innerPin, newInnerPin));
                pinMapping.Add(new Pair<EntityPack, EntityPack>(innerPin, newInnerPin));
            }

            #endregion //>Innerとのデータ整合性

            // As in mapping, the name edit runs after all pin updates within the same transaction.
            actions.Add(new EditNameAction(_app.ActiveDesign, pinMapping, null));

            var actionMgr = _app.ActiveDesign.ActionManager;
            using (var t = Transaction.Create(actionMgr))
            {
                foreach (var a in actions)
                {
                    actionMgr.RecordAction(a);
                }
            }

            _app.ActiveDesign.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Replaces the presentor's current controller with a move tool for the first figure in the
        /// selection. The move is completed in pmt_CollisionOccured, and each click subscribes that
        /// handler on a fresh tool.
        /// </summary>
        private void PinMove_Click(object sender, EventArgs e)
        {
            var f = _fs[0];
            var controller = new PinMoveTool(_app.ActiveDesign, f);
            _app.ActiveDesign.Presentor.Controller = controller;
            controller.CollisionOccured += new PinMoveTool.CollisionOccurHandler(pmt_CollisionOccured);
        }

        /// <summary>
        /// Acts only on a successful check whose collision figure is a PinFigure. Unsuccessful
        /// checks or any other figure are ignored.
        /// </summary>
        void pmt_CollisionOccured(ICollisionChecker collCheck)
        {
            if (collCheck == null || collCheck.Success == false) return;

            if (collCheck.CollisionFigure == null) return;
            var pin = collCheck.CollisionFigure as PinFigure;
            if (pin == null) return;

            var src = _fs[0];

            // The target pin takes the standard radius and the source's category before
            // PinPositionUpdater builds its actions from the source and target pair.
            pin.Radius = CircuitAppSettings.PinPixelRadius;
            pin.Category = src.Category;

            var info = new UpdateActionInfo();

            var pinUpdater = new PinPositionUpdater(_app.ActiveDesign, src, pin);
            info.Actions = pinUpdater.Do();

            // When the updater produces no actions, nothing is executed and the view is not
            // redrawn or reset.
            if (info.Actions.Count == 0) return;

            info.ExcuteActions(_app.ActiveDesign, info.Actions);

            _app.ActiveDesign.Presentor.View.RenderAll(true);
            // Returns the view to selection mode once the move has been applied.
            _app.ActiveDesign.Presentor.View.RestoreSelectionMode();
        }

        /// <summary>
        /// Applies plate marker "*" to every figure in the selection, including ones the
        /// constructor could not resolve.
        /// </summary>
        private void SetPlateToGold_Click(object sender, EventArgs e)
        {
            var creator = new PlateTypeCreator(_app.ActiveDesign);
            creator.Excute(_fs, "*");
        }

        /// <summary>
        /// Same as the gold handler but passes "@".
        /// </summary>
        private void SetPlateToSilver_Click(object sender, EventArgs e)
        {
            var creator = new PlateTypeCreator(_app.ActiveDesign);
            creator.Excute(_fs, "@");
        }

        /// <summary>
        /// Delegates to the application's delete command rather than acting on the selection list
        /// directly.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.Delete();
        }

        /// <summary>
        /// Delegates showing the property panel to ContextMenuHelper, passing only the application.
        /// </summary>
        private void Property_Click(object sender, EventArgs e)
        {
            ContextMenuHelper.PropertyPanelControl(_app);
        }
    }
}
