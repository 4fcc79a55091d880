/*
 * Builds and handles the right-click menu for one or more selected pin figures in the active
 * design. The constructor resolves each figure to its schematic, connectivity and entity, and then
 * does the same for that schematic's parent. It keeps a figure only when the whole chain resolves,
 * so the six lists stay index-aligned; CreateCxtMenu and the click handlers read them, mostly at
 * index 0. The mapping and unmapping handlers collect UpdatePinMappingAction and EditNameAction
 * objects, record them inside one Transaction on the design's ActionManager, then re-render. The
 * move handler installs PinMoveTool and applies a position update when the tool reports a
 * collision with a pin figure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignCommands;
using CircuitDesignPackage.Connectivity;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using DevExpress.Utils.Menu;
using CircuitDesignPresentor.Connection;
using DevExpress.XtraBars;
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.CreationTool;
// using CircuitDesignPresentor.Canvas; (no file declares this namespace)
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Create;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Entity;
using Localization;
using LocalizationPackage;

using GuiLabs.Undo;
using CircuitDesignPresentor.Action;

namespace ProjectSystem.ContextMenuController
{
    class PinCxtMenuController : ICxtMenuController
    {
        #region Fields and Cons..
        private readonly IApp _app;
        /// <summary>
        /// Keeps every figure passed in, including ones the constructor skips, so its count can
        /// exceed the counts of the six lists below.
        /// </summary>
        private readonly List<IFigure> _fs;

        /// <summary>
        /// Per-figure schematic, connectivity and entity; entry i of each list comes from the same
        /// figure.
        /// </summary>
        private readonly List<SchmConn> _schms;
        private readonly List<EntityConn> _cvties;
        private readonly List<EntityPack> _ents;

        /// <summary>
        /// The same triple for each kept figure's parent schematic, aligned by index with the lists
        /// above.
        /// </summary>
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

            // Each lookup depends on the previous one, and a null at any step drops the figure
            // from all six lists. This is why nothing is added until the last check passes.
            foreach (var f in fs)
            {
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
        #endregion

        #region Implement ICxtMenuController

        /// <summary>
        /// Shows nothing when CreateCxtMenu returns null, which happens when no figure resolved.
        /// </summary>
        public void Do(Point location, Control ownerControl)
        {
            DXPopupMenu m = CreateCxtMenu();
            if (m == null) return;
            MenuManagerHelper.ShowMenu(m, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            // Both lists grow together, so an empty one means no selected figure resolved to a
            // full chain.
            if (_parentEnts.Count == 0 || _ents.Count == 0)
                return null;

            if (_parentEnts[0] == null || _ents[0] == null)
                return null;

            DXPopupMenu menu = new DXPopupMenu();

            AppGuis guis = (_app as AboveApp).Guis;
            // Images are picked by position: index 0 for Delete and index 6 for Property.
            var lst = guis.ContextMenuImgList.Images;

            #region 바인딩
            // Set when any parent entity has a null or empty LibraryId. It blocks the mapping item
            // for the whole selection.
            bool existDmySchm = false;
            foreach (var parentEnt in _parentEnts)
            {
                if (string.IsNullOrEmpty(parentEnt.LibraryId))
                    existDmySchm = true;
            }

            var localizer = _app.Localizer;
            var mapping = localizer.GetMenu(MenuStrings.MENU_PIN_MAPPING_MENU);
            if (!existDmySchm && _fs.Count == 1)
            {
                // FindIndex returns -1 when no parent entity's LibraryId differs from the first
                // one. Only then is mapping offered.
                var mismatches = _parentEnts.FindIndex(e => e.LibraryId != _parentEnts[0].LibraryId);
                if (mismatches == -1)
                    menu.Items.Add(new DXMenuItem(mapping.Caption, PinMapping_Click));
            }

            var ent = _ents[0];
            // Unmapping and move are offered only for a single figure whose entity is a PinEntity.
            if (ent is PinEntity && _fs.Count == 1)
            {
                var pe = ent as PinEntity;
                // -1 is the Number that PinUnMapping_Click assigns. After an unmapping, this item
                // disappears for that pin.
                if (pe.Number != -1)
                {
                    var unmapping = localizer.GetMenu(MenuStrings.MENU_PIN_UNMAPPING_MENU);
                    menu.Items.Add(new DXMenuItem(unmapping.Caption, PinUnMapping_Click));
                }

                var move = localizer.GetMenu(MenuStrings.MENU_PIN_MOVE);
                menu.Items.Add(new DXMenuItem(move.Caption, PinMove_Click));
            }

            // If any parent entity has Type 2000, the whole plating submenu is shown disabled.
            var existVirtual = _parentEnts.Any(e => e.Type == 2000);

            var metalized = localizer.GetMenu(MenuStrings.MENU_METALIZED);
            var toPlateType = new DXSubMenuItem(metalized.Caption)
            {
                Enabled = !existVirtual,
            };

            var triggerPlate = localizer.GetMenu(MenuStrings.MENU_TRIGGER_TYPE_PLATE);
            // Both plating items go through PlateTypeCreator with the full _fs list, differing
            // only in the marker string passed.
            toPlateType.Items.Add(new DXMenuItem(triggerPlate.Caption, SetPlateToGold_Click));

            var bufferPlate = localizer.GetMenu(MenuStrings.MENU_BUFFER_TYPE_PLATE);
            toPlateType.Items.Add(new DXMenuItem(bufferPlate.Caption, SetPlateToSilver_Click));

            menu.Items.Add(toPlateType);

            var delete = localizer.GetMenu(MenuStrings.MENU_DELETE);
            menu.Items.Add(new DXMenuItem(delete.Caption, Delete_Click, lst[0])
            {
                BeginGroup = true,
                Shortcut = Shortcut.Del,
            });

            // Property is appended after this call, so the call never sees that item.
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, menu);

            var property = localizer.GetMenu(MenuStrings.MENU_PROPERTY);
            menu.Items.Add(new DXMenuItem(property.Caption, Property_Click, lst[6])
            {
                BeginGroup = true,
            });
            #endregion

            return menu;
        }

        private void PinMapping_Click(object sender, EventArgs e)
        {
            // The handlers read index 0 of the aligned lists, so an empty list means nothing to
            // act on.
            if (_parentSchms.Count == 0 || _parentEnts.Count == 0)
                return;

            #region 핀 선택. 
            var parentSchm = _parentSchms[0];

            var clickedSchm = _schms[0];

            // The selector is built from the parent's connectivity. When Excuteable(true) is
            // false, the dialog is never shown.
            var sel = new FrmPinSelector(_app.ActiveDesign, _parentCvties[0], _fs.Count);
            sel.Text = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MENU_PIN_MAPPING);
            if (!sel.Excuteable(true))
                return;

            sel.ShowDialog();
            // Covers a cancelled dialog and a confirmed dialog with no pin chosen.
            if (sel._canCreate == false || sel._selPins.Count == 0)
                return;

            var isNumber = Regex.IsMatch(sel._selPins[0], @"\d");
            #endregion

            #region 핀 바인딩을 위한 핀 생성
            var oriPin = _ents[0] as PinEntity;

            // Copies the clicked pin, then renames it; Number takes the selected name when the whole
            // name parses as an integer, otherwise 0, so the pin counts as mapped.
            var newPin = new PinEntity(oriPin);
            newPin.Name = sel._selPins[0];
            int number;
            int.TryParse(newPin.Name, out number);
            newPin.Number = number;

            List<AbstractAction> actions = new List<AbstractAction>();
            // The first action swaps the clicked pin for its renamed copy under the parent
            // schematic. Nothing runs until the recording loop at the end.
            actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, parentSchm, oriPin, newPin));
            #endregion

            #region Edit Select
            // Every old/new pair gathered below is handed to a single EditNameAction added after
            // all the mapping updates.
            List<Pair<EntityPack, EntityPack>> pairs = new List<Pair<EntityPack, EntityPack>>();
            pairs.Add(new Pair<EntityPack, EntityPack>(oriPin, newPin));
            #endregion

            #region 인라인 핸들
            // When the clicked schematic has inner matches, the first key names the inner pin. The
            // new mapping is then carried upward to the grandparent and downward to the inline
            // child.
            if(clickedSchm.ExistInnerMatchs)
            {
                string innerCvtyId = clickedSchm.InnerMatchIds.First().Key;
                var innerPin = FindQueries.EntityBySchmId<PinEntity>(_app.ActiveDesign, innerCvtyId);
                if (innerPin != null)
                {
                    #region 부모
                    // If the parent has its own parent, RequestPinNameLinker looks up a request
                    // for the new pin name. Only a non-empty requested Name adds a grandparent
                    // update. A missing grandparent schematic returns before anything is recorded,
                    // so the whole mapping is dropped.
                    if (parentSchm.ExistParent)
                    {
                        var p1Schm = FindQueries.Schm(_app.ActiveDesign, parentSchm.ParentId);
                        if (p1Schm == null) return;

                        var linker = new RequestPinNameLinker(_app.ActiveDesign, parentSchm.Id);

                        var r = linker.FindPinRequest(newPin.Name);
                        if(r != null && !(string.IsNullOrEmpty(r.Name)))
                        {
                            var newParentPin = new PinEntity(innerPin);
                            newParentPin.Name = r.Name;
                            int count = 0;
                            // Number changes only when the requested name parses as an integer,
                            // e.g. "12" gives 12. Otherwise it keeps whatever the copy of innerPin
                            // carried.
                            if (int.TryParse(newParentPin.Name, out count))
                                newParentPin.Number = count;

                            actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, p1Schm, innerPin, newParentPin));

                            pairs.Add(new Pair<EntityPack, EntityPack>() { FirstItem = innerPin, SecondItem = newParentPin });
                        }
                    }
                    #endregion

                    // For an inline parent, the child schematic comes from the first MatchIds key.
                    // The child pin copies the new name and Number exactly.
                    if (parentSchm.Inline)
                    {
                        string childSchmId = parentSchm.MatchIds.First().Key;

                        var childSchm = FindQueries.Schm(_app.ActiveDesign, childSchmId);
                        var childEnt = FindQueries.EntityBySchmId<EntityPack>(_app.ActiveDesign, childSchmId);
                        if (childSchm == null || childEnt == null) return;

                        // An empty child LibraryId writes a message and returns, so none of the
                        // collected actions are recorded.
                        if(string.IsNullOrEmpty(childEnt.LibraryId))
                        {
                            _app.ActiveDesign.App.AppendOutputTxt(MenuStrings.MENU_CANNOT_DO_DUE_TO_DMYSCHM);
                            return;
                        }

                        var childPin = new PinEntity(innerPin);
                        childPin.Name = newPin.Name;
                        childPin.Number = newPin.Number;

                        actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, childSchm, innerPin, childPin));

                        pairs.Add(new Pair<EntityPack, EntityPack>(innerPin, childPin));
                    }
                }
            }
            #endregion

            // Added last so it receives every pair collected above, including the grandparent and
            // child ones.
            actions.Add(new EditNameAction(_app.ActiveDesign, pairs, null));

            #region 액션 수행 과정
            var actionManager = _app.ActiveDesign.ActionManager;
            // Every action recorded while the transaction is open is grouped into one undo unit
            // when it is disposed. One undo then reverts the pin and all its propagated copies
            // together.
            using (var tr = Transaction.Create(actionManager))
            {
                foreach (var action in actions)
                {
                    actionManager.RecordAction(action);
                }
            }
            #endregion

            // Runs after the using block, so the view redraws once the transaction has closed.
            _app.ActiveDesign.Presentor.View.RenderAll(true);
        }

        private void PinUnMapping_Click(object sender, EventArgs e)
        {
            if (_parentSchms.Count == 0 || _parentEnts.Count == 0)
                return;

            var parentSchm = _parentSchms[0];
            var parentEnt = _parentEnts[0];

            var clickedSchm = _schms[0];

            var c = _ents[0] as PinEntity;
            #region 바인딩
            var newPin = new PinEntity(c);
            // The replacement name comes from the design's per-entity counter keyed by the parent
            // entity Id. Each unmapping therefore consumes the next generated name for that
            // parent.
            newPin.Name = _app.ActiveDesign.PinNameAndIncreaseCount(parentEnt.Id);
            // -1 marks the pin as unmapped; CreateCxtMenu checks for this value.
            newPin.Number = -1;

            List<AbstractAction> actions = new List<AbstractAction>();
            actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, parentSchm, c, newPin));
            #endregion

            #region Edit Select
            List<Pair<EntityPack, EntityPack>> pairs = new List<Pair<EntityPack, EntityPack>>();
            pairs.Add(new Pair<EntityPack, EntityPack>(c, newPin));
            #endregion

            // Unmapping reaches only the inline child, never the grandparent. Unlike mapping, it
            // does not check the child's LibraryId.
            if (parentSchm.Inline && clickedSchm.ExistInnerMatchs)
            {
                #region 차일드에도 핸들
                string childCvtyId = parentSchm.MatchIds.First().Key;
                var childSchm = FindQueries.Schm(_app.ActiveDesign, childCvtyId);
                var childEnt = FindQueries.EntityBySchmId<EntityPack>(_app.ActiveDesign, childCvtyId);
                // A missing child schematic or entity, or a missing inner pin, returns before
                // recording, so even the parent-side unmapping is dropped.
                if (childSchm == null || childEnt == null) return;

                string innerCvtyId = clickedSchm.InnerMatchIds.First().Key;
                var innerPin = FindQueries.EntityBySchmId<PinEntity>(_app.ActiveDesign, innerCvtyId);
                if (innerPin == null) return;

                var newChildPin = new PinEntity(innerPin);
                // The child's name is drawn from the counter keyed by the child entity's Id, not
                // the parent's.
                newChildPin.Name = _app.ActiveDesign.PinNameAndIncreaseCount(childEnt.Id);
                newChildPin.Number = -1;
                actions.Add(new UpdatePinMappingAction(_app.ActiveDesign, childSchm, innerPin, newChildPin));

                pairs.Add(new Pair<EntityPack, EntityPack>(innerPin, newChildPin));
                #endregion
            }
            #region Edit Select

            // As in mapping, the rename action follows all update actions so it sees every pair.
            actions.Add(new EditNameAction(_app.ActiveDesign, pairs, null));
            #endregion

            #region 액션 수행 과정
            var actionManager = _app.ActiveDesign.ActionManager;
            using (var tr = Transaction.Create(actionManager))
            {
                foreach (var action in actions)
                {
                    actionManager.RecordAction(action);
                }
            }
            #endregion

            _app.ActiveDesign.Presentor.View.RenderAll(true);
        }

        private void PinMove_Click(object sender, EventArgs e)
        {
            // Moves the first figure of _fs, the figure for which the Move item was shown.
            var f = _fs[0];

            PinMoveTool tool = new PinMoveTool(_app.ActiveDesign, f);
            // The tool replaces the current controller before the collision handler is attached.
            // The actual move happens later, when the tool raises CollisionOccured.
            _app.ActiveDesign.Presentor.Controller = tool;
            tool.CollisionOccured += pmt_CollisionOccured;
        }

        void pmt_CollisionOccured(ZenbeNex.Kernel.ICollisionChecker collCheck)
        {
            // Acts only on a successful check whose collision figure is a PinFigure. Any other
            // outcome leaves the design untouched.
            if (collCheck == null || !collCheck.Success)
                return;

            if (collCheck.CollisionFigure == null)
                return;

            var pf = collCheck.CollisionFigure as PinFigure;
            if (pf == null)
                return;

            var resPin = _fs[0];

            #region CanExecute
            // Radius and category are set on the collision figure before the updater runs. This
            // happens even when the updater later returns no actions.
            pf.Radius = CircuitAppSettings.PinPixelRadius;
            pf.Category = resPin.Category;

            UpdateActionInfo info = new UpdateActionInfo();
            #endregion

            IFigure collisionFigure = pf as IFigure;

            var updater = new PinPositionUpdater(_app.ActiveDesign, resPin, collisionFigure);
            // PinPositionUpdater works out the actions needed to move resPin to the collision
            // figure.
            info.Actions = updater.Do();

            // With no actions, the method returns before re-rendering or restoring selection mode.
            if (info.Actions.Count == 0) return;

            info.ExcuteActions(_app.ActiveDesign, info.Actions);

            _app.ActiveDesign.Presentor.View.RenderAll(true);

            // Hands the view back to selection mode once the move is applied.
            _app.ActiveDesign.Presentor.View.RestoreSelectionMode();
        }

        private void SetPlateToGold_Click(object sender, EventArgs e)
        {
            var ptc = new PlateTypeCreator(_app.ActiveDesign);
            // Passes the whole selection with "*", while the silver handler below passes "@".
            ptc.Excute(_fs, "*");
        }

        private void SetPlateToSilver_Click(object sender, EventArgs e)
        {
            var ptc = new PlateTypeCreator(_app.ActiveDesign);
            ptc.Excute(_fs, "@");
        }

        /// <summary>
        /// Delete does not use _fs; it calls the app's EditCmds.Delete.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            (_app as AboveApp).EditCmds.Delete();
        }

        void Property_Click(object sender, EventArgs e)
        {
            // Property opening is delegated entirely to ContextMenuHelper with the app.
            ProjectSystem.Util.ContextMenuHelper.PropertyPanelControl(_app);
        }
        #endregion
    }
}
