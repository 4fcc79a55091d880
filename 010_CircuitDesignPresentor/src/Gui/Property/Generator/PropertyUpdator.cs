/*
 * Turns the values edited in a property form into undo actions for the selected figures and
 * entities of a circuit or manufacturing design. UpdateGraphic applies line and font style from
 * the edit model's ChgGrp. UpdateModel walks the selected entities, makes a typed copy of each
 * through UpdateEntity, fills it in ChangeCommonValue, and queues an update when the copy differs
 * from the original. UpdatePinMapper adds a pin-mapping action for a connector symbol. Model
 * changes are appended as actions to a list the caller owns, and the boolean results tell the
 * caller whether there was anything to apply. The IEditModel carries the selection, the chosen
 * library and revision, and collections such as NewEntities and CheckSchmIds that the helpers fill
 * as they go.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using GuiLabs.Undo;

using AccessConfigService;

using Lemonade;

using LocalizationPackage;
using Localization;
using CommPackage;

using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.Util;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
// using ZenbeNex.Render; (no file declares this namespace)

using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)

using WW.Drawing;

using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.ConnectivityReport; (no file declares this namespace)


using NetDataPkg;

// using CircuitDesignPresentor.Gui.Property.Properties; (no file declares this namespace)
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.CompositeAction;
// using CircuitDesignPresentor.Report; (no file declares this namespace)

using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Property.Generator
{
    /// <summary>
    /// Stateless helpers. All state comes in through the IEditModel, the form data dictionaries and
    /// the action list passed to each call.
    /// </summary>
    public static class PropertyUpdator
    {
        /// <summary>
        /// Builds a restyled copy of a table or text figure from em.ChgGrp and leaves the original
        /// untouched. Returns null when there is no edit model or the figure is of any other type,
        /// and callers then add no action. The type checks run in order, so the first matching
        /// branch wins.
        /// </summary>
        public static IFigure GetChangeFigure(IFigure fig, IEditModel em)
        {
            if (em == null)
                return null;

            // For a table, every child figure gets the group's color, thickness (ChgGrp.Height)
            // and dash style unconditionally, with no "keep current" value.
            if (fig is TableFigure)
            {
                TableFigure tfc = fig.Copy() as TableFigure;
                foreach (IFigure f in tfc.Figures)
                {
                    f.StrokeStyle.Color = em.ChgGrp.Color;
                    f.StrokeColor = em.ChgGrp.Color;
                    f.StrokeThickness = em.ChgGrp.Height;
                    f.StrokeDashStyle = em.ChgGrp.Dashstyle;
                }
                return tfc;
            }

            if (fig is BackFillTextFigure)
            {
                BackFillTextFigure btcopy = fig.Copy() as BackFillTextFigure;
                string family = btcopy.FontFamilyName;
                FontStyle fs = btcopy.FontStyle;
                // An empty font family and a Regular style both mean "keep the current value", so
                // Regular cannot be applied to a bold or italic text through this path.
                if (!string.IsNullOrEmpty(em.ChgGrp.Font.FontFamily))
                    family = em.ChgGrp.Font.FontFamily;
                if (em.ChgGrp.Font.FontStyle != FontStyle.Regular)
                    fs = em.ChgGrp.Font.FontStyle;
                // Height 0 and Color.Empty also mean "keep". The bound box is then recomputed from
                // the view's text measurement, because font and height change the text extent.
                btcopy.SetFont(family, fs);
                if (em.ChgGrp.Height != 0)
                    btcopy.Height = (double)em.ChgGrp.Height;
                if (em.ChgGrp.Color != Color.Empty)
                    btcopy.FillColor = em.ChgGrp.Color;

                // 運用FigureItemUtil的TextDisplayObject
                var fitT = FigureItemUtil.GetTextBoundBox(btcopy, em.Design.Presentor.View.ViewHandler);
                // 重新SetBoundBoxes
                btcopy.SetBoundBoxes(fitT);

                return btcopy;
            }

            // Plain text figures follow the same keep-or-replace rules as the back-filled branch
            // above, including the bound-box refit.
            if (fig is TextFigure)
            {
                TextFigure tcopy = fig.Copy() as TextFigure;
                string family = tcopy.FontFamilyName;
                FontStyle fs = tcopy.FontStyle;
                if (!string.IsNullOrEmpty(em.ChgGrp.Font.FontFamily))
                    family = em.ChgGrp.Font.FontFamily;
                if (em.ChgGrp.Font.FontStyle != FontStyle.Regular)
                    fs = em.ChgGrp.Font.FontStyle;
                tcopy.SetFont(family, fs);
                if (em.ChgGrp.Height != 0)
                    tcopy.Height = (double)em.ChgGrp.Height;
                if (em.ChgGrp.Color != Color.Empty)
                    tcopy.FillColor = em.ChgGrp.Color;

                // 運用FigureItemUtil的TextDisplayObject
                var fitT = FigureItemUtil.GetTextBoundBox(tcopy, em.Design.Presentor.View.ViewHandler);
                // 重新SetBoundBoxes
                tcopy.SetBoundBoxes(fitT);

                return tcopy;
            }

            // Any figure that is neither a table nor a text yields no replacement.
            return null;
        }

        /// <summary>
        /// Queues style changes for the selected figures. Returns false when there is no edit model
        /// or the style equals the original. Otherwise it adds actions per figure, refreshes the
        /// affected text controllers, re-renders the view and returns true, even if no figure
        /// produced an action.
        /// </summary>
        public static bool UpdateGraphic(List<AbstractAction> actions, List<IFigure> selfigs, IEditModel em)
        {
            if (em == null)
                return false;

            // 如果沒有變化, 不需要重畫
            if (em.IsSameGraphicInfo())
                return false;

            // 進行類圖檔的重新選集, 避免使用到Post Selection所使用的rubber band
            var newSelfigs = GraphicsUtil.ReSelectApplyStyleFigures(em.Design, selfigs);

            // 需要Update Controller的Text
            List<TextFigureController> uptCtls = new List<TextFigureController>();

            ISelectionService ss = em.Design.Presentor.SelectionService;

            // 在進行figure的更新, 必須考慮BackFillTextFigure是否TableFigure的Figure, 必須從TableFigure一起更新
            IFigureContainer fc = em.Design.Presentor.FigureContainer;
            // Shared across loop iterations. f is reassigned before each use, and layer is reset
            // at the top of every iteration.
            IFigure f = null;
            ILayer layer = null;
            // 重新產生Figure
            foreach (IFigure fig in newSelfigs)
            {
                // Resetting layer keeps the previous figure's layer from leaking into a figure
                // whose branch finds none.
                layer = null;
                // Text controllers are only collected here and updated once after the loop.
                IFigureController fCtl = AppHelper.Controller(em.Design, fig.UniqueName);
                TextFigureController tfc = fCtl as TextFigureController;
                if (tfc != null)
                    uptCtls.Add(tfc);

                // Base figures of these two categories live on the manufacturing symbol layer.
                // They are swapped for a restyled copy through ChangeFigureAction, and its
                // ControllerMaintainAction keeps the controller paired with the new figure.
                if (fig.Category == (int)WhpaFigureType.WhpaBase || fig.Category == (int)ModelParameterFigureType.TlpaBase)
                {
                    layer = AppHelper.GetLayer(em.Design, MfgLayerCategory.MfgSymbol.ToString());
                    f = PropertyUpdator.GetChangeFigure(fig, em);
                    if (f != null)
                    {
                        ChangeFigureAction cfa = new ChangeFigureAction(fig, f, layer, ss, fc);
                        cfa.ControllerMaintainAction = new ControllerMaintainAction(ss, fCtl, fig, f);
                        // 變更檔案集
                        actions.Add(cfa);
                    }
                }
                else
                {
                    // Tables and cavity-table rectangles get three separate actions (color, dash
                    // pattern, thickness) instead of a figure replacement.
                    if (fig is TableFigure || (fig is RectangleFigure && fig.Category == (int)EntityType.FigCavityTable))
                    {
                        actions.Add(new ChangeLineColorAction(fig, em.ChgGrp.Color));
                        actions.Add(new ChangeLinePatternAction(fig, em.ChgGrp.Dashstyle));
                        actions.Add(new ChangeLineThicknessAction(fig, em.ChgGrp.Height));
                    }
                    else if (fig is BackFillTextFigure || fig is TextFigure)
                    {
                        // The text's layer is looked up only when the text has a schematic object.
                        // Circuit uses the circuit symbol layer and Manufacturing the
                        // manufacturing text layer. In any other case the action gets a null
                        // layer.
                        SchmConn orgSchm = FindQueries.Schm(em.Design, fig);
                        if (orgSchm != null)
                        {
                            if (AccessConfiguration.ActiveModule == Apps.Circuit.ToString())
                                layer = AppHelper.GetLayer(em.Design, CircuitLayerCategory.CircuitSymbol.ToString());
                            if (AccessConfiguration.ActiveModule == Apps.Manufacturing.ToString())
                                layer = AppHelper.GetLayer(em.Design, MfgLayerCategory.MfgText.ToString());
                        }
                        f = PropertyUpdator.GetChangeFigure(fig, em);
                        if (f != null)
                        {
                            ChangeFigureAction cfa = new ChangeFigureAction(fig, f, layer, ss, fc);
                            cfa.ControllerMaintainAction = new ControllerMaintainAction(ss, fCtl, fig, f);
                            // 變更檔案集
                            actions.Add(cfa);
                        }
                    }
                    else
                    {
                        // Every other figure gets a generic property action. Its layer stays null
                        // when the figure has no layer category.
                        string category = AppHelper.GetLayerCategory(fig);
                        if (!string.IsNullOrEmpty(category))
                            layer = AppHelper.GetLayer(em.Design, category);
                        actions.Add(new ChangeFigurePropertyAction(em.Design, fig, layer, em.ChgGrp));
                    }
                }
            }

            // 統一更新Text figure
            foreach (TextFigureController tfc in uptCtls)
                tfc.Update();

            // Render畫面
            em.Design.Presentor.View.RenderAll(true);

            return true;
        }

        /// <summary>
        /// Queues model updates for every selected entity. Returns false when the selection lists
        /// are missing or empty. Returns true only when the action list is non-empty at the end, a
        /// count that includes any actions the caller placed in it beforehand.
        /// </summary>
        public static bool UpdateModel(Dictionary<string, object> data, Dictionary<string, int> visibleMap, List<AbstractAction> actions, IEditModel em, PropertyGuisProcessor gp)
        {
            if (em == null)
                return false;
            if (em.Schms == null)
                return false;
            if (em.Entities == null)
                return false;
            if (em.Schms.Count == 0 || em.Entities.Count == 0)
                return false;

            List<Pair<EntityPack, EntityPack>> sharedPair = new List<Pair<EntityPack, EntityPack>>();

            // Entities drives the loop. Schms and Cvties may be shorter, and IsValidIndex turns a
            // missing slot into null rather than an exception.
            int counts = em.Entities.Count;
            bool singleSelect = em.ParentTypes.Any(pt => pt == EntityType.DeviceSymbol);
            SchmConn schm = null;
            EntityConn cvty = null;
            EntityPack enty = null;
            int type = 0;
            for (int i = 0; i < counts; i++)
            {
                schm = em.Schms.IsValidIndex(i) ? em.Schms[i] : (null);
                cvty = em.Cvties.IsValidIndex(i) ? em.Cvties[i] : (null);
                enty = em.Entities.IsValidIndex(i) ? em.Entities[i] : (null);
                // Gaps in the entity list are skipped without an action.
                if (enty == null)
                    continue;
                type = enty.Type;

                // A null result (for example a pin without a schematic object) adds nothing.
                List<AbstractAction> acts = UpdateEntity(type, data, visibleMap, sharedPair, schm, cvty, enty, em, i, gp);
                if (acts != null)
                    actions.AddRange(acts);
            }

            // share id update mamanger
            if (AccessConfiguration.ActiveModule == Apps.Circuit.ToString())
            {
                // Only the circuit module records changes to shared entities, as one
                // UpdateShareModelAction covering every pair gathered during the loop.
                if (sharedPair.Count != 0)
                    actions.Add(new UpdateShareModelAction(em.Design.Project, sharedPair));

                UpdateRelatedObject(em, actions);
            }

            if (actions.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Makes a copy of the entity in its concrete class, lets pin and wire helpers adjust it,
        /// applies the common form values, and registers the copy in em.NewEntities. Returns the
        /// actions produced for this one entity, or null when there is no edit model or a pin has
        /// no schematic object.
        /// </summary>
        static List<AbstractAction> UpdateEntity(int type, Dictionary<string, object> data, Dictionary<string, int> visibleMap, List<Pair<EntityPack, EntityPack>> sharedPair, SchmConn schm, EntityConn cvty, EntityPack enty, IEditModel em, int i, PropertyGuisProcessor gp)
        {
            if (em == null)
                return null;

            List<AbstractAction> actlist = new List<AbstractAction>();
            int total = em.Entities.Count;

            // 轉型成專屬類別的copy object
            EntityPack newEnty = null;
            // Each case calls the copy constructor of the matching class. An entity whose runtime
            // type differs from its Type code reaches that constructor through a failed 'as' cast.
            switch ((EntityType)type)
            {
                case EntityType.DeviceSymbol:

                    newEnty = new DeviceEntity(enty as DeviceEntity);

                    break;

                case EntityType.ConnSymbol:
                case EntityType.PagerConnSymbol:
                case EntityType.PagerConn:

                    newEnty = new ConnectorEntity(enty as ConnectorEntity);

                    break;

                case EntityType.PinFigure:

                    // Pins need their schematic object. Without one the entity is dropped from the
                    // update and not added to NewEntities.
                    if (schm == null)
                        return null;

                    newEnty = new PinEntity(enty as PinEntity);
                    // Type-specific changes are made on the copy before ChangeCommonValue, so its
                    // later comparison with the original sees them.
                    UpdatePinObject(data, enty as PinEntity, newEnty as PinEntity, em);

                    break;

                case EntityType.Splice:

                    newEnty = new SpliceEntity(enty as SpliceEntity);

                    break;

                case EntityType.Wire:

                    newEnty = new WireEntity(enty as WireEntity);
                    // UpdateWireObject may rewrite material-related keys in the shared data
                    // dictionary, and ChangeCommonValue reads those keys afterwards for this
                    // entity and for later ones in the loop.
                    UpdateWireObject(data, enty as WireEntity, newEnty as WireEntity, total, em);

                    break;

                case EntityType.Multicore:

                    newEnty = new MulticoreEntity(enty as MulticoreEntity);

                    break;

                case EntityType.CavitySymbol:
                case EntityType.CavityNode:
                case EntityType.CavityStart:
                case EntityType.CavityEnd:
                case EntityType.CavityJoint:

                    newEnty = new WhpaNodeAttachment(enty as WhpaNodeAttachment);

                    break;

                case EntityType.SplicingSymbol:

                    // A splicing symbol is copied as a bundle attachment only when it is one.
                    // Otherwise only the base EntityPack part is copied.
                    if (enty is WhpaBundleAttachment)
                        newEnty = new WhpaBundleAttachment(enty as WhpaBundleAttachment);
                    else
                        newEnty = new EntityPack(enty);

                    break;

                case EntityType.BundleCore:
                case EntityType.BundleStart:
                case EntityType.BundleEnd:
                case EntityType.BundleBranch:
                case EntityType.BundleJoint:

                    newEnty = new WhpaBundleAttachment(enty as WhpaBundleAttachment);

                    break;

                case EntityType.ContactCore:

                    newEnty = new WhpaContact(enty as WhpaContact);

                    break;

                case EntityType.WireHarnessBundle:

                    newEnty = new WhtBundle(enty as WhtBundle);

                    break;

                default:

                    newEnty = new EntityPack(enty);

                    break;
            }

            // Every switch branch assigns a copy, so this only checks the constructors; the
            // assertion is compiled only in debug builds.
            System.Diagnostics.Debug.Assert(newEnty != null);

            ChangeCommonValue(data, visibleMap, cvty, enty, newEnty, sharedPair, actlist, em, i, gp);

            // The copy is registered even when ChangeCommonValue returns early or finds no
            // difference.
            em.NewEntities.Add(newEnty);

            return actlist;
        }

        // 對所有關聯物件進行更新
        static void UpdateRelatedObject(IEditModel em, List<AbstractAction> actions)
        {
            if (em == null)
                return;

            if (em.Schms.Count == 0)
                return;

            // 取得設計圖
            ICircuitDesign design = em.Design;

            // 改變wire material, 產生對象Multicore的properties
            if (em.Schms[0].Type == (int)EntityType.Wire)
            {
                // The model keeps a multicore's core-wire data on the wire entity itself (its Dummy,
                // written above with the material), so no multicore entity is left to update.
            }
        }

        // 處理DnE Pin properties
        static void UpdatePinObject(Dictionary<string, object> data, PinEntity pe, PinEntity npe, IEditModel em)
        {
            // Copies the DEForm value into the new pin's PlateCode. A real value replaces it, the
            // multi-select caption leaves the copied value untouched, and an empty value clears
            // it.
            if (data == null || em == null)
                return;

            // 檢查是否有該屬性存在data
            if (!data.ContainsKey(MenuStrings.DEForm.ToString()))
                return;

            // 修改新Pin ID
            if (ValidData(data, MenuStrings.DEForm.ToString(), em))
            {
                // ValidData has already rejected empty text and the multi-select caption.
                string strPlateCode = data[MenuStrings.DEForm.ToString()].ToString();
                npe.PlateCode = strPlateCode;
            }
            else
            {
                // Reached for an empty value or the multi-select caption. Only the empty case
                // clears the plate code, because the caption stands for "several different values,
                // leave as is".
                if (data[MenuStrings.DEForm.ToString()].ToString() != em.Design.App.Localizer.GetCaption(MenuStrings.MultiSelect))
                {
                    npe.PlateCode = string.Empty;
                }
            }
        }

        /// <summary>
        /// True only when the value under pn is non-empty and differs from the localized
        /// multi-select caption. With "AWG20" it is true; with "" or the caption it is false. The
        /// key must exist; the assertion checks that only in debug builds.
        /// </summary>
        static bool ValidData(Dictionary<string, object> data, string pn, IEditModel em)
        {
            System.Diagnostics.Debug.Assert(em != null);

            System.Diagnostics.Debug.Assert(data.ContainsKey(pn));

            // ToString is applied to the stored object, so values of any type are compared as
            // text.
            if (!string.IsNullOrEmpty(data[pn].ToString()))
            {
                if (data[pn].ToString() != em.Design.App.Localizer.GetCaption(MenuStrings.MultiSelect))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Rewrites the wire copy's Dummy text and Color from the form. Dummy holds five
        /// slash-separated parts: identification, strand, wire color, model ID and material, at
        /// indexes 0 to 4. The data dictionary is updated first from the chosen library so the
        /// later steps and ChangeCommonValue see those values.
        /// </summary>
        static void UpdateWireObject(Dictionary<string, object> data, WireEntity we, WireEntity nwe, int numOfEnt, IEditModel em)
        {
            if (data == null || em == null)
                return;

            // Without a library the library-dependent fields are blanked in the caller's
            // dictionary. In ChangeCommonValue that later makes Material invalid and clears the
            // library on the copy.
            if (string.IsNullOrEmpty(em.LibraryId))
            {
                data[MenuStrings.Material.ToString()] = string.Empty;
                data[MenuStrings.Strand.ToString()] = string.Empty;
                data[MenuStrings.WireColor.ToString()] = string.Empty;
                data[MenuStrings.Finishing.ToString()] = string.Empty;
                data[MenuStrings.DWForm.ToString()] = string.Empty;
            }
            else
            {
                // The library wire is looked up in the local cache by library ID and revision.
                // When none is found the form's own values stay in place.
                var wire = LocalCacheDB.FindEntityOne<SWire>(em.LibraryId, em.RevisionNumber);
                if (wire != null)
                {
                    data[MenuStrings.Material.ToString()] = wire.Material;
                    data[MenuStrings.Finishing.ToString()]  = wire.Material;
                    data[MenuStrings.DWForm.ToString()]  = wire.Description;
                }

            }
            string separator = "/";
            char[] delim = new char[] { '/' };
            // Split runs before the emptiness check. A non-empty Dummy is expected to contain at
            // least five parts, because indexes up to 4 are read and written below.
            string[] strs = we.Dummy.Split(delim);

            if (!string.IsNullOrEmpty(we.Dummy))
            {
                // In this mode, Identification and ModelID are replaced by a valid value or
                // cleared by an empty one, while the multi-select caption keeps the old part.
                // Strand, WireColor and Material change only on a valid value.
                if (em.IdentyIdx != -1)
                {
                    if (ValidData(data, MenuStrings.Identification.ToString(), em))
                        strs[0] = data[MenuStrings.Identification.ToString()].ToString();
                    else if (string.IsNullOrEmpty(data[MenuStrings.Identification.ToString()].ToString()))
                        strs[0] = string.Empty;
                    if (ValidData(data, MenuStrings.ModelID.ToString(), em))
                        strs[3] = data[MenuStrings.ModelID.ToString()].ToString();
                    else if (string.IsNullOrEmpty(data[MenuStrings.ModelID.ToString()].ToString()))
                        strs[3] = string.Empty;
                    if (ValidData(data, MenuStrings.Strand.ToString(), em))
                        strs[1] = data[MenuStrings.Strand.ToString()].ToString();
                    if (ValidData(data, MenuStrings.WireColor.ToString(), em))
                        {
                        strs[2] = data[MenuStrings.WireColor.ToString()].ToString();
                        nwe.Color = data[MenuStrings.WireColor.ToString()].ToString();
                        }
                    if (ValidData(data, MenuStrings.Material.ToString(), em))
                        strs[4] = data[MenuStrings.Material.ToString()].ToString();
                }
                else
                {
                    // Otherwise all five parts and the color are taken from the form as they are,
                    // so all five keys must be present in data.
                    strs[0] = data[MenuStrings.Identification.ToString()].ToString();
                    strs[1] = data[MenuStrings.Strand.ToString()].ToString();
                    strs[2] = data[MenuStrings.WireColor.ToString()].ToString();
                    strs[3] = data[MenuStrings.ModelID.ToString()].ToString();
                    strs[4] = data[MenuStrings.Material.ToString()].ToString();
                    nwe.Color = data[MenuStrings.WireColor.ToString()].ToString();
                }
                // Rejoins the parts in fixed order. For example, parts "A1", "0.5", "RD", "", "CU"
                // give "A1/0.5/RD//CU".
                nwe.Dummy = strs[0] + separator + strs[1] + separator + strs[2] + separator + strs[3] + separator + strs[4];
            }
            else
            { 
                // With no existing Dummy, the five-part string is built from scratch, with an
                // empty part for each invalid value. For example, only Identification "A1" and
                // Strand "0.5" valid give "A1/0.5///".
                nwe.Dummy = string.Empty;
                nwe.Dummy += ValidData(data, MenuStrings.Identification.ToString(), em) ? 
                            data[MenuStrings.Identification.ToString()].ToString(): "";
                if (ValidData(data, MenuStrings.Strand.ToString(), em))
                    nwe.Dummy += separator + data[MenuStrings.Strand.ToString()].ToString();
                else
                    nwe.Dummy += separator + string.Empty;
                if (ValidData(data, MenuStrings.WireColor.ToString(), em))
                    nwe.Dummy += separator + data[MenuStrings.WireColor.ToString()].ToString();
                else
                    nwe.Dummy += separator + string.Empty;
                if (ValidData(data, MenuStrings.ModelID.ToString(), em))
                    nwe.Dummy += separator + data[MenuStrings.ModelID.ToString()].ToString();
                else
                    nwe.Dummy += separator + string.Empty;
                if (ValidData(data, MenuStrings.Material.ToString(), em))
                    nwe.Dummy += separator + data[MenuStrings.Material.ToString()].ToString();
                else
                    nwe.Dummy += separator + string.Empty;
                // The color is cleared unless a valid wire color was entered.
                if (ValidData(data, MenuStrings.WireColor.ToString(), em))
                {
                    nwe.Color = data[MenuStrings.WireColor.ToString()].ToString();
                }
                else
                    nwe.Color = string.Empty;
            }

        }

        /// <summary>
        /// Inserts a comma before every uppercase letter except the first character. For example,
        /// "RedBlue" becomes "Red,Blue" and "red" stays "red".
        /// </summary>
        static string GetRealColor(string color)
        {
            var sb =new StringBuilder();
            char[] splitChar = color.ToCharArray();
            foreach (char c in splitChar)
            {
                if (c >= 'A' && c <= 'Z')
                {
                    if (sb.Length != 0)
                    {
                        sb.Append(',');
                        sb.Append( c);
                    }
                    else
                        sb.Append( c);
                }
                else
                    sb.Append( c);
            }

            return sb.ToString();
        }


        /// <summary>
        /// For a shared connector being cut loose from its library, queues removal of each mapped
        /// pin number that the shared manager records for the entity. Unmapped pins are skipped,
        /// and a null pin list queues nothing.
        /// </summary>
        static void UpdateSharedPinNumber(ICircuitDesign design, EntityConn cvty, EntityPack enty, List<AbstractAction> actions)
        {
            EntityManager mgr = design.Project.ShareEntityMgrFromMemory;
            List<PinEntity> pins = FindQueries.AllDesignChildPinEntities<PinEntity>(design, mgr, cvty);
            if (pins == null)
                return;

            foreach (PinEntity pin in pins)
            {
                if (!pin.MappedNumber)
                    continue;

                actions.Add(new RmvShareUsedPinNumber(design, enty.Id, pin.Number));
            }
        }

        /// <summary>
        /// 取得form上的名字或選項資料data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key">輸入"Name" or "Option"字眼</param>
        /// <returns></returns>
        static string GetData(Dictionary<string, object> data, string key)
        {
            // Returns the form value behind a logical key. "Name" reads ID, or DeviceName when ID
            // is absent (DeviceName must then exist). "Option" reads ModelID when present. Any
            // other key yields an empty string.
            string dat = string.Empty;

            if (key == "Name")
            {
                if (data.ContainsKey(MenuStrings.ID.ToString()))
                    dat = data[MenuStrings.ID.ToString()].ToString();
                else
                    dat = data[MenuStrings.DeviceName.ToString()].ToString();
            }

            if (key == "Option")
            {
                if (data.ContainsKey(MenuStrings.ModelID.ToString()))
                    dat = data[MenuStrings.ModelID.ToString()].ToString();
            }

            return dat;
        }

        // figure改變
        static IFigure ChangeFigure(Dictionary<string, object> data, List<AbstractAction> actions, IEditModel em, SchmConn orgSchm, ref SchmConn newSchm)
        {
            // Replaces the selected figure when the library changes. A cavity symbol is rebuilt as
            // a connector table, and any other entity gets its library symbol centered on the old
            // figure. Returns null when no new figure can be made, and the caller then reports a
            // category mismatch and stops.
            if (em == null)
                return null;

            IFigure f = null;
            // Old and new symbol figures are removed from and added to the manufacturing symbol
            // layer.
            ILayer layer = em.Design.Presentor.FigureContainer.GetLayer(MfgLayerCategory.MfgSymbol.ToString());
            ISelectionService ss = em.Design.Presentor.SelectionService;
            var oldF = em.Figures[0];
            // in pi, always zero angle
            double angle = 0;

            // 特別處理SeparatroyConn
            if (em.Type == (int)EntityType.CavitySymbol)
            {
                double height = 4.5;
                int counts = em.NumOfCavities;
                // newSchm is replaced by a fresh copy of orgSchm through the ref parameter, so the
                // caller's copy and any later changes continue on this one.
                newSchm = new SchmConn(orgSchm); f = GetNewConnectorFigure(actions, null, oldF, newSchm, em);
                if (f != null)
                    f.SetBoundBoxes();

                // 隱藏SegId外的element
                if (orgSchm.FollowSchms.ContainsKey("ObjSymbol"))
                {
                    ILayer symLayer = AppHelper.GetLayer(em.Design, MfgLayerCategory.MfgGraphic.ToString());

                    // The old object-symbol figure is hidden rather than deleted, and its link is
                    // dropped from the new schematic copy only.
                    string prevSymId = orgSchm.FollowSchms["ObjSymbol"];
                    IFigure ff = symLayer.FindFigure(prevSymId);
                    if (ff != null)
                        actions.Add(new HideFigureAction(em.Design, ff));

                    // 移除舊的Graph是否存在
                    newSchm.FollowSchms.Remove("ObjSymbol");
                }
            }
            else
            {
                // 取出obj figure map
                var objMap = CircuitDesignPresentor.Network.NetObjGetter.GetMainSymbolFcMapByLibraryId(em.LibraryId, default(SymbolViewType));
                // An empty symbol map or a null first entry means the library offers no symbol for
                // this object.
                if (objMap.Count == 0)
                    return null;

                if (objMap.First().Value == null)
                    return null;

                // Only the first symbol in the map is used. Figures tagged "Base" are left out,
                // while untagged figures are kept.
                var figs = objMap.First().Value.DefaultFigures
                                 .Where(fig => fig.Tag == null || (fig.Tag != null && fig.Tag.ToString() != "Base"));

                f = GetNewFigure(figs.ToList(), oldF, orgSchm, em);
                if (f == null)
                    return null;

                // The new figure is shifted so its center lands on the old one. For example, an
                // old center (10, 20) and a new center (4, 5) give a move of (6, 15).
                Vector2D move = new Vector2D(0, 0);
                move.X = oldF.FitBox.CenterX - f.FitBox.CenterX;
                move.Y = oldF.FitBox.CenterY - f.FitBox.CenterY;

                f.RotationAngle = angle;

                f.Move(move);
                f.SetBoundBoxes();

                // Delete comes before create so that both actions can carry the same UniqueName on
                // the layer.
                actions.Add(new DeleteFigureOnLayerAction(oldF, layer, ss));
                actions.Add(new CreateFigureOnLayerAction(f, layer, ss));
            }

            return f;
        }

        /// <summary>
        /// Wraps the library figures in one compound copy, applies the edit's stroke color, dash
        /// style and thickness, and gives it the old figure's category and unique name so lookups
        /// by name find the replacement.
        /// </summary>
        static IFigure GetNewFigure(List<IFigure> figs, IFigure oldFig, SchmConn orgSchm, IEditModel em)
        {
            if (em == null)
                return null;

            ILayer mfgSymbol = em.Design.Presentor.FigureContainer.GetLayer(MfgLayerCategory.MfgText.ToString());
            ILayer mfgPinNumber = em.Design.Presentor.FigureContainer.GetLayer(MfgLayerCategory.MfgPinNumber.ToString());
            // Copy keeps the new figure independent of the library's default figures.
            IFigure newfig = new CompoundFigure(figs).Copy();

            // 變更為目前可以線條設定值
            if (newfig is CompoundFigure)
            {
                CompoundFigure cf = newfig as CompoundFigure;
                foreach (IFigure tmpf in cf.Figures)
                {
                    tmpf.StrokeColor = em.ChgGrp.Color;
                    tmpf.StrokeDashStyle = em.ChgGrp.Dashstyle;
                    tmpf.StrokeThickness = em.ChgGrp.Height;
                }
            }
            else
            {
                newfig.StrokeColor = em.ChgGrp.Color;
                newfig.StrokeDashStyle = em.ChgGrp.Dashstyle;
                newfig.StrokeThickness = em.ChgGrp.Height;
            }

            // Without these two assignments the new figure would not be found under the old
            // figure's name by later actions or lookups.
            newfig.Category = oldFig.Category;
            newfig.UniqueName = oldFig.UniqueName;

            return newfig;
        }

        /// <summary>
        /// Re-queues update actions for each follow text of the schematic object, reusing one text
        /// creator positioned at the figure's fit box and changing only its attribute key each
        /// round.
        /// </summary>
        static void ChangeLocationTextfigure(List<AbstractAction> actions, IEditModel em, IFigure figure, SchmConn orgSchm)
        {
            if (em == null)
                return;

            ILayer mfgText = em.Design.Presentor.FigureContainer.GetLayer(MfgLayerCategory.MfgText.ToString());
            ISelectionService ss = em.Design.Presentor.SelectionService;

            MFGTextCreator tcreator = new MFGTextCreator(em.Design);
            tcreator._schm = orgSchm;
            tcreator._bnd = figure.FitBox;

            foreach (string key in orgSchm.FollowTexts.Keys)
            {
                tcreator._attr = key;
                string uniqueId = orgSchm.FollowTexts[key];
                var f = mfgText.FindFigure(uniqueId);

                actions.AddRange(tcreator.UpdateActions());
            }
        }

        /// <summary>
        /// Regenerates one follow text (key "Name" or "Option") for the new schematic copy at the
        /// figure's position, using the value that GetData reads from the form.
        /// </summary>
        static void ChangeFollowTextFigure(Dictionary<string, object> data, List<AbstractAction> actions, IEditModel em, IFigure figure, SchmConn orgSchm, SchmConn newSchm, string key)
        {
            if (em == null)
                return;

            ILayer layer = null;
            // 挑選目標cacheObject
            if (orgSchm.Type == (int)EntityType.ContactCore)
                layer = em.Design.Presentor.FigureContainer.GetLayer(MfgLayerCategory.MfgSymbol.ToString());
            else
                layer = em.Design.Presentor.FigureContainer.GetLayer(MfgLayerCategory.MfgText.ToString());
            ISelectionService ss = em.Design.Presentor.SelectionService;
            
            // The creator is built with orgSchm but then pointed at newSchm, so the created text
            // belongs to the copy that is stored by the update action.
            MFGTextCreator tcreator = new MFGTextCreator(em.Design, orgSchm, figure.FitBox, "Name", 0);
            tcreator._attr = key;
            tcreator._bnd = figure.FitBox;
            tcreator._schm = newSchm;

            // 變更屬性
            string val = GetData(data, key);

            actions.AddRange(tcreator.CreateActions(val, null));
        }

        /// <summary>
        /// Rebuilds a connector figure as a cavity spec table anchored at the old figure's left and
        /// top. The table's own creation actions are appended to actions, and the returned figure
        /// takes the old figure's name and category.
        /// </summary>
        static IFigure GetNewConnectorFigure(List<AbstractAction> actions, List<IFigure> figs, IFigure oldFig, SchmConn newSchm, IEditModel em)
        {
            if (oldFig == null || em == null)
                return null;

            //依figure的left及top重新生
            double targetFigLeft = oldFig.FitBox.Left;
            double targetFigTop = oldFig.FitBox.Top;

            // 以createor來生成該figure
            // 查詢cavity spec column資訊
            double height = 4.5;
            // Row height 4.5 sets the column layout. The table width is the sum of the column
            // widths.
            List<Pair<double, string>> cols = CreationHelper.CavitySpecCols(height);
            double width = cols.Sum(p => p.FirstItem);
            int counts = em.NumOfCavities;

            // Table rows are created in red, one row per cavity in em.NumOfCavities.
            CreationHelper.CreateCavitySpecTable(actions, em, newSchm, targetFigLeft, targetFigTop, height, counts, cols, Color.Red);
            IFigure f = CreationHelper.CreateConnectorByRow(targetFigLeft, targetFigTop, height, width, counts);

            if (f == null)
                return null;

            // 傳回新figure與action
            f.UniqueName = oldFig.UniqueName;
            // Copying Category together with UniqueName lets the replacement be treated like the
            // original figure.
            f.Category = oldFig.Category;

            return f;
        }

        /// <summary>
        /// Builds a library symbol figure scaled to the drawing. A splicing symbol is also scaled
        /// to its parent segment's length and rotated to that segment's angle, which is returned
        /// through the angle parameter. Returns null when the parent object or its segment figure
        /// cannot be found.
        /// </summary>
        static IFigure GetNewFigure(IEditModel em, SchmConn orgSchm, IEnumerable<IFigure> figs, ref double angle)
        {
            if (em == null)
                return null;

            ILayer mfgSymbol = em.Design.Presentor.FigureContainer.GetLayer(MfgLayerCategory.MfgText.ToString());
            ILayer mfgPinNumber = em.Design.Presentor.FigureContainer.GetLayer(MfgLayerCategory.MfgPinNumber.ToString());
            IFigure newfig = new CompoundFigure(figs).Copy();

            if (em.Type == (int)EntityType.SplicingSymbol)
            {
                // The parent segment is looked up by the schematic object's ParentId on the
                // pin-number layer, and it must be a SegmentFigure.
                SchmConn pSchm = FindQueries.Schm(em.Design, orgSchm.ParentId);
                if (pSchm == null)
                    return null;

                IFigure pf = mfgPinNumber.FindFigure(pSchm.Id);
                if (pf == null)
                    return null;

                SegmentFigure sf = pf as SegmentFigure;
                double x1 = sf.X1;
                double x2 = sf.X2;
                double y1 = sf.Y1;
                double y2 = sf.Y2;
                // Swapping both endpoints so x1 <= x2 makes the angle always be measured from the
                // left end to the right end.
                if (x1 > x2)
                {
                    GeometryUtil.Swap(ref x1, ref x2);
                    GeometryUtil.Swap(ref y1, ref y2);
                }

                angle = GeometryUtil.GetAngle(x1, y1, x2, y2);

                if (pSchm.FollowTexts.ContainsKey("Length"))
                {
                    string followId = pSchm.FollowTexts["Length"];
                    IFigure fl = mfgSymbol.FindFigure(followId);
                    IText tl = fl as IText;

                    // The "Length" follow text must parse as an integer, or Convert.ToInt32
                    // throws.
                    int length = Convert.ToInt32(tl.Text);

                    // The length is cast to double so the ratio is not truncated. For example, a
                    // length of 50 with a Grid of 10 scales by 5. The bound boxes are refreshed
                    // after scaling so rotation uses the new center.
                    newfig = newfig.ScaleAt((double)length / CircuitAppSettings.Grid, new PointD(newfig.FitBox.CenterX, newfig.FitBox.CenterY));
                    newfig.SetBoundBoxes();
                    newfig = newfig.RotateAt(angle, new PointD(newfig.FitBox.CenterX, newfig.FitBox.CenterY));
                    newfig.SetBoundBoxes();
                }
            }
            else
            {
                // Other symbols are scaled by the sheet grid step relative to the application
                // grid.
                newfig = newfig.ScaleAt(em.Design.Sheet.GridStepX / CircuitAppSettings.Grid, new PointD(newfig.FitBox.CenterX, newfig.FitBox.CenterY));
                newfig.SetBoundBoxes();
            }

            // 變更為目前可以線條設定值
            if (newfig is CompoundFigure)
            {
                CompoundFigure cf = newfig as CompoundFigure;
                foreach (IFigure tmpf in cf.Figures)
                {
                    tmpf.StrokeColor = em.ChgGrp.Color;
                    tmpf.StrokeDashStyle = em.ChgGrp.Dashstyle;
                    tmpf.StrokeThickness = em.ChgGrp.Height;
                }
            }
            else
            {
                newfig.StrokeColor = em.ChgGrp.Color;
                newfig.StrokeDashStyle = em.ChgGrp.Dashstyle;
                newfig.StrokeThickness = em.ChgGrp.Height;
            }

            return newfig;
        }

        /// <summary>
        /// Applies the form's common values to one entity copy and queues the matching actions. The
        /// steps are library and material, order, name, option, identification, description,
        /// submaterials, visibility, and finally the entity and name updates. Figure and schematic
        /// lookups use the first selected figure and entity whatever i is. An early return after a
        /// failed figure change skips every later step.
        /// </summary>
        static void ChangeCommonValue(
            Dictionary<string, object> data,
            Dictionary<string, int> visibleMap,
            EntityConn cvty,
            EntityPack enty,
            EntityPack newEnty,
            List<Pair<EntityPack, EntityPack>> sharedPair,  
            List<AbstractAction> actions,
            IEditModel em,
            int i,
            PropertyGuisProcessor gp
            )
        {
            if (data == null || em == null)
                return;

            // Without a schematic object for the selected figure, nothing is queued for this
            // entity.
            IFigure figure = em.Figures[0];
            SchmConn schm = FindQueries.Schm(em.Design, figure.UniqueName);
            if (schm == null)
                return;
            // newSchm starts as a copy that the steps below may change. ChangeFigure may also
            // replace it.
            SchmConn newSchm = new SchmConn(schm);
            bool nameRestored = false;
            MenuLocalizer localizer = em.Design.App.Localizer;

            // When IdentyIdx != -1, only a valid material updates the library and revision.
            // Otherwise a valid material also triggers a symbol change, and any other value
            // disconnects the entity from its library.
            if (data.ContainsKey(MenuStrings.Material.ToString()))
            {
                if (em.IdentyIdx != -1)
                {
                    if (ValidData(data, MenuStrings.Material.ToString(), em))
                        SetRevision(newEnty, em);
                }
                else
                {
                    if (ValidData(data, MenuStrings.Material.ToString(), em))
                    {
                        // library
                        SetRevision(newEnty, em);
                        // The symbol is swapped only in the manufacturing module, for a single
                        // selected entity whose library actually changes and which has a selected
                        // figure.
                        if (AccessConfiguration.ActiveModule == Apps.Manufacturing.ToString())
                        {
                            if(em.Entities.Count == 1)
                            {
                                if (em.Entities[0].LibraryId != em.LibraryId)
                                {
                                    // 檢查是否有選取object
                                    if (em.Figures.Count != 0)
                                    {
                                        // On success, figure is the new figure, and the follow
                                        // texts created later are placed on its box.
                                        figure = ChangeFigure(data, actions, em, schm, ref newSchm);
                                        if (figure == null)
                                        {
                                            em.Design.App.AppendOutputTxt(MenuStrings.LibraryCategoryMismatch);
                                            return;
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // A shared connector symbol moving from a library to none first releases
                        // its shared pin numbers.
                        if (cvty != null)
                        {
                            // Shared Pin with two state
                            if (enty.Type == (int)EntityType.ConnSymbol && cvty.Shared)
                            {
                                if (!string.IsNullOrEmpty(enty.LibraryId) && string.IsNullOrEmpty(em.LibraryId))
                                {
                                    UpdateSharedPinNumber(em.Design, cvty, enty, actions);
                                }
                            }
                        }
                        // non Library
                        InitLibConcernProperty(newEnty);
                    }
                }
            }

            // The form order replaces the copy's order only outside single-edit mode and only when
            // it differs. The Order text is regenerated in every case from the resulting value.
            // Both casts assume the entity is a WhpaNodeAttachment.
            if (data.ContainsKey(MenuStrings.SEGForm.ToString()))
            {
                WhpaNodeAttachment nodeAtt = em.Entities[0] as WhpaNodeAttachment;
                string ordStr = (enty as WhpaNodeAttachment).Order;
                if (em.IdentyIdx != -1)
                {
                    (newEnty as WhpaNodeAttachment).Order = ordStr;
                }
                else
                {
                    if (!ordStr.Equals(data[MenuStrings.SEGForm.ToString()].ToString()))
                    {
                        string dat = data[MenuStrings.SEGForm.ToString()].ToString();
                        (newEnty as WhpaNodeAttachment).Order = dat;
                        ordStr = dat;
                    }
                }

                // The text creator is placed on the first selected figure and schematic object.
                MFGTextCreator tcreator = new MFGTextCreator(em.Design, em.Schms[0], em.Figures[0].FitBox, "Order", 0);
                actions.AddRange(tcreator.CreateActions(ordStr, null));
            }
            // In single-edit mode, or when the library is read in disconnected format, the name is
            // kept. Otherwise a changed name is checked against the design and shared names.
            if (data.ContainsKey(MenuStrings.ID.ToString()))
            {
                EntityPack ntity = em.Entities[0];
                // 單一修改, 無條件存入值
                if (em.IdentyIdx != -1)
                    newEnty.Name = enty.Name;
                // 讀Dev format時
                else if (em.IsDisConnLib)
                    newEnty.Name = enty.Name;
                else
                {
                    if (!enty.Name.Equals(data[MenuStrings.ID.ToString()].ToString()))
                    {
                        string dat = data[MenuStrings.ID.ToString()].ToString();
                        newEnty.Name = dat;

                        #region Compare with mamangers
                        // 檢查是否有重覆名
                        DupType dtype = em.DuplicateName(dat);
                        // A clash within the design asks for confirmation. Answering No restores
                        // the old name and records that, so the name actions at the end are
                        // replaced by resetting the form.
                        if (dtype == DupType.ShareAndDesign || dtype == DupType.Design)
                        {
                            // This is a modal dialog, so model updates can stop for user input.
                            if (XtraMessageBox.Show(localizer.GetCaption(MenuStrings.ChangeSchemMessage), localizer.GetCaption(MenuStrings.CircuitDesignApp), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            {
                                newEnty.Name = enty.Name;
                                nameRestored = true;
                            }
                        }
                        else if (dtype == DupType.Share)
                        {
                            if (em.Entities[0].Name != dat)
                            {
                                if (XtraMessageBox.Show(localizer.GetCaption(MenuStrings.ReNamingWarn), localizer.GetCaption(MenuStrings.CircuitDesignApp), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                                {
                                    newEnty.Name = enty.Name;
                                    nameRestored = true;
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            // In single-edit mode, a valid value sets the option and an empty one clears it, while
            // the multi-select caption keeps it. In multi mode, any differing value is copied, and
            // the manufacturing module also regenerates the Option follow text.
            if (data.ContainsKey(MenuStrings.ModelID.ToString()))
            {
                if (em.IdentyIdx != -1)
                {
                    if (ValidData(data, MenuStrings.ModelID.ToString(), em))
                    {
                        newEnty.OptionExpression = data[MenuStrings.ModelID.ToString()].ToString();
                    }
                    else
                    {
                        if(string.IsNullOrEmpty(data[MenuStrings.ModelID.ToString()].ToString()))
                            newEnty.OptionExpression = "";
                    }
                }
                else
                {
                    if (!enty.OptionExpression.Equals(data[MenuStrings.ModelID.ToString()].ToString()))
                    {
                        newEnty.OptionExpression = data[MenuStrings.ModelID.ToString()].ToString();
                        if (AccessConfiguration.ActiveModule == Apps.Manufacturing.ToString())
                            ChangeFollowTextFigure(data, actions, em, figure, schm, newSchm, "Option");
                    }
                }
            }
            // Identification feeds HarnessCode with the same single-edit and multi rules as
            // ModelID, but with no text regeneration.
            if (data.ContainsKey(MenuStrings.Identification.ToString()))
            {
                if (em.IdentyIdx != -1)
                {
                    if (ValidData(data, MenuStrings.Identification.ToString(), em))
                    {
                        newEnty.HarnessCode = data[MenuStrings.Identification.ToString()].ToString();
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(data[MenuStrings.Identification.ToString()].ToString()))
                            newEnty.HarnessCode = "";
                    }
                }
                else
                {
                    if (!enty.HarnessCode.Equals(data[MenuStrings.Identification.ToString()].ToString()))
                    {
                        newEnty.HarnessCode = data[MenuStrings.Identification.ToString()].ToString();
                    }
                }
            }
            // In single-edit mode, only a valid description replaces the copied one. In multi
            // mode, any differing value does, including an empty string.
            if (data.ContainsKey(MenuStrings.DWForm.ToString()))
            {
                if (em.IdentyIdx != -1)
                {
                    if (ValidData(data, MenuStrings.DWForm.ToString(), em))
                        newEnty.Description = data[MenuStrings.DWForm.ToString()].ToString();
                }
                else
                {
                    if (!enty.Description.Equals(data[MenuStrings.DWForm.ToString()].ToString()))
                    {
                        newEnty.Description = data[MenuStrings.DWForm.ToString()].ToString();
                    }
                }
            }

            // submaterials 必須最後處理不然與用figure無法排除, figure不知指向哪一個schm(又不是connector所生成)
            // 如wire assem會生multicore和component symbol, 及connector assem會生multicore和pin,
            if (data.ContainsKey(MenuStrings.Substances.ToString()))
                ChangeSubMaterials(actions, em, schm, newSchm);

            // 修改設計圖中的object
            if (AccessConfiguration.ActiveModule == Apps.Manufacturing.ToString())
                actions.Add(new UpdateEntityAction(em.Design.CDocument.SchematicConnMgr, schm, newSchm));

            // 設定屬性
            SetAttributes(em, i, cvty, enty, newEnty, visibleMap, actions);
            // 保持一般性, 在比較一次
            if (!enty.Equals(newEnty) || em.IsVisibleUpt)
            {
                // Reached when the copy differs from the original after SetAttributes has rebuilt
                // its visibility flags, or when a visibility update is forced. Shared entities are
                // also paired for the shared-model update in UpdateModel.
                if (cvty != null)
                {
                    if (cvty.EntityChar == EntityCharacter.Shared)
                        sharedPair.Add(new Pair<EntityPack, EntityPack>() { FirstItem = enty, SecondItem = newEnty });
                }
                actions.Add(new UpdateEntityAction(em.Design.CDocument.EntityMgr, enty, newEnty));
            }

            // Without a restored name, the name change is queued and the undo history is cleared
            // with the action's EnforceUpdateDesignIds. After a refusal, the form is told to show
            // the old name again.
            if (!nameRestored)
            {
                EditNameAction ena = new EditNameAction(em.Design, enty, newEnty, null);
                actions.Add(ena);
                if (em.Design.App != null)
                    em.Design.App.ClearUndoHistory(ena.EnforceUpdateDesignIds);
            }
            else
            {
                // 需要回復舊name
                gp.ChangeName(enty.Name);
            }
        }

        // 透過map設定connector對應的diagram schmconn visible
        // The visible-attribute key of a grid row (PropertyProcessor reads the flags under these keys).
        static string GetAttributeKey(string gridKey)
        {
            if (gridKey == MenuStrings.FrmPropSubC.ToString()) return "CustomerNo";
            if (gridKey == MenuStrings.ObjectSymbol.ToString()) return "ObjSymbol";
            if (gridKey == MenuStrings.FrmPropComment.ToString()) return "Description";
            if (gridKey == MenuStrings.PlateCode.ToString()) return "Plate";
            return gridKey;
        }

        /// <summary>
        /// Writes every flag of visibleMap into the schematic object under its attribute key,
        /// overwriting existing entries and adding missing ones. Keys absent from the map keep
        /// their values.
        /// </summary>
        static void SetSchmVisible(SchmConn uptSchm, Dictionary<string, int> visibleMap)
        {
            int vis = 0;
            string key = string.Empty;
            foreach (string str in visibleMap.Keys)
            {
                key = GetAttributeKey(str);
                vis = visibleMap[str];
                // For example, a visibleMap entry ObjectSymbol = 1 sets "ObjSymbol" to 1.
                if (uptSchm.VisibleAttributes.ContainsKey(key))
                    uptSchm.VisibleAttributes[key] = vis;
                else
                    uptSchm.VisibleAttributes.Add(key, vis);
            }
        }
        /// <summary>
        /// 根據visible決定show or hide, 有時因圖形不存在, hide時不須做
        /// </summary>
        /// <param name="actions"></param>
        /// <param name="em"></param>
        /// <param name="tf"></param>
        /// <param name="visible"></param>
        static void SetVisible(List<AbstractAction> actions, IEditModel em, IFigure tf, int visible)
        {
            // Queues show for visible == 1. Any other value queues hide, unless the figure is
            // already listed as invisible.
            if (em == null)
                return;

            if (visible == 1)
            {
                actions.Add(new ShowFigureAction(em.Design, tf));
            }
            else
            {
                //這個判斷式是為了避免重複hide一個unreachable的figure
                if (!em.Design.Presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(tf.UniqueName))
                    actions.Add(new HideFigureAction(em.Design, tf));
            }
        }

        // 比較式修改schm
        static SchmConn SetLibraryInfoToDiagram(IEditModel em, int i, SchmConn orgSchm, EntityPack newEnty, Dictionary<string, object> data, Dictionary<string, int> visibleMap, List<AbstractAction> actions)
        {
            // Returns a copy of the schematic object with the form's visibility applied, and
            // queues follow-text and follow-symbol updates for the new entity. Returns null when i
            // has no schematic object.
            if (em == null)
                return null;

            if (!em.Schms.IsValidIndex(i))
                return null;

            // 取得org的schematic object
            SchmConn scon = orgSchm;
            // 複製該物件以進行與group domain比對
            SchmConn chSchm = new SchmConn(scon);
            // 顯示隱藏對照
            SetSchmVisible(chSchm, visibleMap);

            // 修改connector type shared的attribute及相關text figure
            AttributesUtil.UpdatePinOwnerFollowTextActions(actions, em.Design, chSchm, newEnty);
            // 修改connector type shared的symbol
            AttributesUtil.UpdateFollowSchmActions(actions, em.Design, chSchm, newEnty);

            return chSchm;
        }

        /// <summary>
        /// Replaces the submaterial links of the schematic object. Every link of the original is
        /// deleted with its schematic object, entity and figure, then one is created for each entry
        /// of em.SubPaiMap. Nothing happens unless em.IsSubChange is set and a new schematic copy
        /// exists.
        /// </summary>
        static void ChangeSubMaterials(List<AbstractAction> actions, IEditModel em, SchmConn orgSchm, SchmConn newSchm)
        {
            if (em == null)
                return;

            if (!em.IsSubChange)
                return;

            if (newSchm == null)
                return;

            ISelectionService ss = em.Design.Presentor.SelectionService;
            ILayer mfgSymbol = AppHelper.GetLayer(em.Design, MfgLayerCategory.MfgSymbol);

            #region  刪除已存在之schematic link documents of device id, entity id and object figure
            // The copy starts with no match IDs, so only the links created below remain on it.
            newSchm.MatchIds.Clear();

            // Each lookup may miss independently, and only what exists gets a delete action.
            foreach (string matchId in orgSchm.MatchIds.Keys)
            {
                SchmConn matchSchm = FindQueries.Schm(em.Design, matchId);
                Whpa matchEnty = FindQueries.EntityById<Whpa>(em.Design, matchId);
                IFigure matchFig = CircuitFindHelper.FindFigure(em.Design, matchId);
                if (matchSchm != null)
                    actions.Add(new DeleteEntityAction(em.Design.CDocument.SchematicConnMgr, matchSchm));
                if (matchEnty != null)
                    actions.Add(new DeleteEntityAction(em.Design.CDocument.EntityMgr, matchEnty));
                if (matchFig != null)
                    actions.Add(new DeleteFigureOnLayerAction(matchFig, mfgSymbol, ss));
            }
            #endregion


            // Each entry supplies the entity to create and an optional figure. A link schematic
            // object with the same ID and type is registered on newSchm.
            if (em.SubPaiMap.Count != 0)
            {
                foreach (string uniqueName in em.SubPaiMap.Keys)
                {
                    PartAdditionInfo pai = em.SubPaiMap[uniqueName];
                    EntityPack item = pai.AssignmentItem;
                    item.Type = pai.AssignmentItem.Type;

                    IFigure fig = pai.AssignmentFigure;

                    // 建立該物件schematic link document
                    SchmConn uchm = new SchmConn(item.Id, null, item);
                    uchm.Type = pai.AssignmentItem.Type;
                    newSchm.AddMatchId(uchm);

                    // 先進行schm判斷才不會干擾到其他動作
                    actions.Add(new CreateModelAction(em.Design, item, AccessConfiguration.ActiveModule));
                    actions.Add(new CreateEntityAction(em.Design.CDocument.SchematicConnMgr, uchm));

                    if (fig != null)
                        actions.Add(new CreateFigureOnLayerAction(fig, mfgSymbol, ss));
                }
            }
        }

        // 有使用到inventory image, Using Revision
        static void SetRevision(EntityPack ce, IEditModel em)
        {
            // Points the copy at the edit's library. The used revision is set only for
            // revision-aware entities and only when em.RevisionNumber is above 0, so a revision of
            // 0 or below keeps the copied revision.
            if (em == null)
                return;

            // 設定Lib.
            ce.LibraryId = em.LibraryId;

            // 設定using revision值, 比對槽型別別
            IRevisionUsage rev = ce as IRevisionUsage;
            if (rev != null)
            {
                if (em.RevisionNumber > 0)
                    rev.UsedRevisionNumber = em.RevisionNumber;
            }
        }

        // 還原Lib. 或 disconnect
        static void InitLibConcernProperty(EntityPack ce)
        {
            // 還原Lib.
            ce.LibraryId = string.Empty;

            // 設定using revision值
            IRevisionUsage rev = ce as IRevisionUsage;
            // -1 marks "no revision in use", matching the cleared library ID.
            if (rev != null)
                rev.UsedRevisionNumber = -1;
        }

        /// <summary>
        /// Rebuilds the copy's visibility flags from the form, then, in the circuit module, queues
        /// updates of the schematic objects that show this entity. Shared connector symbols whose
        /// library or name changed are updated in every live design that uses them.
        /// </summary>
        static void SetAttributes(IEditModel em, int i, EntityConn cvty, EntityPack enty, EntityPack newEnty, Dictionary<string, int> visibleMap, List<AbstractAction> actions)
        {
            if (em == null)
                return;

            // 新增visiablemap及visiblemap對應多個Schm
            newEnty.VisibleAttributes = new Dictionary<string, int>();
            // 為了create visible image, 該attribute table沒有資料不會生image visible under diagram
            newEnty.VisibleAttributes.Add("Init", 0);
            // 依checkbox的邏輯進行比較
            bool isChangedAttr = false;
            // 該屬性是否有改變
            foreach (string istr in visibleMap.Keys)
            {
                // 轉換為key
                string key = GetAttributeKey(istr);
                // A key marked true in DiffVisible takes the original entity's flag, which must
                // exist under the converted key. A key marked false takes the form's value.
                if (em.DiffVisible.ContainsKey(istr))
                {
                    // 紀錄該attribute是否與org enty不同
                    isChangedAttr = em.DiffVisible[istr];
                    if (em.DiffVisible[istr])
                    {
                        if (!newEnty.VisibleAttributes.ContainsKey(key))
                            newEnty.VisibleAttributes.Add(key, enty.VisibleAttributes[key]);
                        else
                            newEnty.VisibleAttributes[key] = enty.VisibleAttributes[key];
                    }
                }

                // 若該attribute不是checkbox 改變, 輸入跟原始資料一致
                if (!isChangedAttr)
                {
                    // For example, a visibleMap entry PlateCode = 1 with DiffVisible PlateCode =
                    // false stores "Plate" = 1.
                    if (!newEnty.VisibleAttributes.ContainsKey(key))
                        newEnty.VisibleAttributes.Add(key, visibleMap[istr]);
                    else
                        newEnty.VisibleAttributes[key] = visibleMap[istr];
                }

            }

            // 依該property共用屬性進行修正
            if (AccessConfiguration.ActiveModule == Apps.Circuit.ToString())
            {
                // Schematic updates need a schematic object at index i. Without one, only the
                // rebuilt flags on the copy remain.
                if (!em.Schms.IsValidIndex(i))
                    return;

                if (em.Type == (int)EntityType.ConnSymbol)
                {
                    // cvty must be non-null here. Other designs keep their own visibility flags
                    // (sc.VisibleAttributes) while getting the new entity's texts and symbols.
                    if (cvty.Shared && (enty.LibraryId != newEnty.LibraryId || enty.Name != newEnty.Name))
                    {
                        List<ICircuitDesign> cds = FindQueries.UsedLiveDesigns(em.Design, enty.Id).Values.ToList();
                        foreach (ICircuitDesign d in cds)
                        {
                            Usage usage = FindQueries.Usage(d, enty);
                            foreach (string st in usage.SchmIds)
                            {
                                string schmId = st;
                                // CheckSchmIds lives on the edit model, so a schematic object
                                // already handled for an earlier entity in the same edit is not
                                // updated twice.
                                if (em.CheckSchmIds.ContainsKey(schmId))
                                    continue;
                                else
                                {
                                    em.CheckSchmIds.Add(schmId, schmId);
                                }

                                // Each ID from the usage must resolve to a schematic object in
                                // design d, because the copy constructor gets sc directly.
                                SchmConn sc = FindQueries.Schm(d, schmId);
                                SchmConn uSc = new SchmConn(sc);

                                // 顯示隱藏對照
                                SetSchmVisible(uSc, sc.VisibleAttributes);

                                AttributesUtil.UpdatePinOwnerFollowTextActions(actions, d, uSc, newEnty);
                                AttributesUtil.UpdateFollowSchmActions(actions, d, uSc, newEnty);

                                actions.Add(new UpdateEntityAction(d.CDocument.SchematicConnMgr, sc, uSc));
                            }
                        }
                    }
                    else
                    {
                        // Otherwise only this entity's own schematic object is updated, using the
                        // form's visibility map.
                        SchmConn sc = em.Schms[i];
                        SchmConn uSc = new SchmConn(sc);

                        // 顯示隱藏對照
                        SetSchmVisible(uSc, visibleMap);

                        AttributesUtil.UpdatePinOwnerFollowTextActions(actions, em.Design, uSc, newEnty);
                        AttributesUtil.UpdateFollowSchmActions(actions, em.Design, uSc, newEnty);

                        actions.Add(new UpdateEntityAction(em.Design.CDocument.SchematicConnMgr, sc, uSc));
                    }
                }
                else
                {
                    // 檢查該屬性是否有被其他schm使用的存在？, 有進行顯示
                    // 利用visiblemat進行比較與原始資料異或, 藉以呈現最原始資料與屬性值的差異
                    Usage usage = FindQueries.Usage(em.Design, enty);
                    // Other entity types get visibility-only updates on every schematic object in
                    // this design that uses them. Follow texts are not regenerated.
                    if (usage != null)
                    {
                        foreach (string st in usage.SchmIds)
                        {
                            string schmId = st;
                            if (em.CheckSchmIds.ContainsKey(schmId))
                                continue;
                            else
                            {
                                em.CheckSchmIds.Add(schmId, schmId);
                            }

                            SchmConn sc = FindQueries.Schm(em.Design, schmId);
                            SchmConn uSc = new SchmConn(sc);

                            // 顯示隱藏對照
                            SetSchmVisible(uSc, visibleMap);

                            actions.Add(new UpdateEntityAction(em.Design.CDocument.SchematicConnMgr, sc, uSc));
                        }
                    }
                }
            }
        }

        // 更新pinmapper
        // 決定是否有更新該狀況
        public static void UpdatePinMapper(List<AbstractAction> actions, FrmPinMapping fpm, IEditModel em)
        {
            // Queues a PinMapper for a connector symbol with child objects, and only outside
            // single-edit mode. Returns without an action when the selection is empty or the
            // mapping form is missing or cancelled.
            if (em == null)
                return;

            if (em.Schms.Count == 0 || em.Cvties.Count == 0 || em.Entities.Count == 0)
                return;

            if (em.IdentyIdx == -1)
            {
                List<AbstractAction> pAction = new List<AbstractAction>();
                List<SchmConn> scs = new List<SchmConn>();

                int type = em.Type;
                SchmConn schm = em.Schms[0];
                EntityConn cvty = em.Cvties[0];
                EntityPack enty = em.Entities[0];
                // nenty is the same object as enty, so the library check reads the original
                // entity's library.
                EntityPack nenty = enty;

                // to satisfy pinmapper's argumnent
                scs.Add(schm);
                if (type == (int)EntityType.ConnSymbol)
                {
                    if (schm.ExistChilds)
                    {
                        Act ACT = Act.Empty;

                        // Losing the library means unmapping, which needs no form. Any other
                        // change needs the form's pin pairs and is skipped when the user
                        // cancelled.
                        if (!string.IsNullOrEmpty(nenty.LibraryId) && string.IsNullOrEmpty(em.LibraryId))
                        {
                            ACT = Act.UnMapping;
                        }
                        else
                        {
                            if (fpm == null)
                                return;

                            if (fpm._Event == MapEvent.Cancel)
                                return;

                            ACT = Act.Mapping;
                        }

                        // Inline device 需要考慮左右兩邊的pin to pin mapping
                        if (fpm != null && BoolQueries.InlineConnector(enty, cvty))
                        {
                            // For inline connectors, the pairs found for the opposite side are
                            // appended to the form's own list, so the form's pair list grows with
                            // each call.
                            var pinPairs = fpm._PinPairs;
                            var retPinPairs = FindQueries.GetInlinePinPairs(em.Design, schm, scs, pinPairs);
                            if (retPinPairs.Count > 0)
                                fpm._PinPairs.AddRange(retPinPairs);
                        }

                        // When unmapping without a form, the mapper receives null pin pairs.
                        PinMapper pm = new PinMapper(em.Design, scs, ACT, fpm != null ? fpm._PinPairs : null);
                        actions.Add(pm);
                    }
                }
            }
        }
    }
}
