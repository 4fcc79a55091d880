/*
 * Sorts a selection of figures into buckets that depend on the active application module, then
 * picks a context menu controller from those buckets. FilteredResult calls SetSelectInfo to fill a
 * SelectionFilterInfo with circuit, manufacturing, symbol, off-page or general figures, then
 * derives a FilterResult from how many entries each map holds. The two Get…CxtMenuController
 * methods read only the first entry of the manufacturing or circuit map and choose a controller
 * from that entry's category and figure count; they return null when nothing matches.
 * PropertyPanelControl is unrelated to the filtering: it raises the property panel flag and then
 * activates the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignCommands;
using ZenbeNex;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Display; (no file declares this namespace)
using CommPackage;
// using CommPackage.Module; (no file declares this namespace)
// using CommPackage.Configuration; (no file declares this namespace)
// using ProjectSystem.Forms; (no file declares this namespace)
using ProjectSystem.ContextMenuController;
using ICxtMenuController = ProjectSystem.ContextMenuController.ICxtMenuController; // CircuitDesignPackage.Document has a copy; the controllers here implement this one
using Localization;
// using CircuitDesignCommands.Wire; (no file declares this namespace)
// using CircuitDesignCommands.Symbol; (no file declares this namespace)
// using CircuitDesignCommands.Interconn; (no file declares this namespace)
// using CircuitDesignCommands.Others; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Entity.Item; (no file declares this namespace)
// using CircuitDesignCommands.Symbol.Pin; (no file declares this namespace)
// using CircuitDesignCommands.Symbol.Setting; (no file declares this namespace)
using System.Collections;
// using CircuitDesignCommands.Symbol.Indicator; (no file declares this namespace)
// using Lemonade.Geometry.LayoutElement; (no file declares this namespace)
// using CircuitDesignCommands.Mfg.Entity.Contact; (no file declares this namespace)
// using CircuitDesignCommands.Symbol.Master; (no file declares this namespace)
// using CircuitDesignPackage.VarEntity; (no file declares this namespace)
// using CircuitDesignCommands.Mfg.Entity.Cavity; (no file declares this namespace)
using System.Windows.Forms;
using PanelUI;
using CircuitDesignPresentor.Helper;
// using DesignerDs; (no file declares this namespace)
using LocalizationPackage;
using Simulation;
// using CircuitDesignCommands.Update; (no file declares this namespace)

namespace ProjectSystem.Util
{
    /// <summary>
    /// Static helpers only; no state is kept between calls, so each call works solely from the
    /// selection and design it is given.
    /// </summary>
    class ContextMenuHelper
    {
        #region Filtering by object type

        /// <summary>
        /// A null selFigures throws on the Count check. The Single/Mixed decision uses the number
        /// of entries in each map, whose values are figure lists, so it depends on how the Add
        /// methods group figures rather than on the raw figure count.
        /// </summary>
        public static SelectionFilterInfo FilteredResult(ICircuitDesign design, IDictionary<string, IFigure> selFigures)
        {
            SelectionFilterInfo selInfo = new SelectionFilterInfo();

            // An empty selection returns before SetSelectInfo runs, so every map in selInfo stays
            // empty.
            if (selFigures.Count == 0)
            {
                selInfo.Result = FilterResult.HasNoSelection;
                return selInfo;
            }
            else
            {
                SetSelectInfo(design, selInfo, selFigures);
                // One general figure outweighs everything else, whatever other figures were
                // selected. Otherwise the checks run in a fixed order: circuit, then
                // manufacturing, then symbol, then off-page. For example, one circuit entry plus
                // one off-page figure gives SingleCircuitObject. If no branch matches, Result
                // keeps the value set when SelectionFilterInfo was constructed.
                if (selInfo.GeneralFigureMap.Count == 0)
                {
                    if (selInfo.CircuitFigureMap.Count > 1) selInfo.Result = FilterResult.MixedCircuitObject;
                    else if (selInfo.CircuitFigureMap.Count == 1) selInfo.Result = FilterResult.SingleCircuitObject;
                    else if (selInfo.MfgFigureMap.Count > 1) selInfo.Result = FilterResult.MixedMfgObject;
                    else if (selInfo.MfgFigureMap.Count == 1) selInfo.Result = FilterResult.SingleMfgObject;
                    else if (selInfo.SymbolFigureMap.Count > 1) selInfo.Result = FilterResult.MixedSymbolObject;
                    else if (selInfo.SymbolFigureMap.Count == 1) selInfo.Result = FilterResult.SingleSymbolObject;
                    else if (selInfo.OffpageFigureMap.Count >= 1) selInfo.Result = FilterResult.OffPageObject;
                }
                else
                {
                    selInfo.Result = FilterResult.ContainsOriginalGeometry;
                }

                return selInfo;
            }
        }

        /// <summary>
        /// The three module checks are separate ifs comparing ActiveModule with enum names, so
        /// which bucket a figure lands in depends entirely on the active module. In a module other
        /// than Logic, Mfg or Symbol, nothing is added at all.
        /// </summary>
        private static void SetSelectInfo(ICircuitDesign design, SelectionFilterInfo selInfo, IDictionary<string, IFigure> selFigures)
        {
            
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
            {
                // Builds a lookup of every defined EntityType value as an int, with CndtBUND_WIRE
                // left out. The int values in the dictionary are never read, so it serves only as
                // a set.
                Array Categorys = Enum.GetValues(typeof(EntityType));
                Dictionary<int, int> CategoryDic = new Dictionary<int, int>();
                foreach (object item in Categorys)
                {
                    var category = item;
                    EntityType category1 = (EntityType)category;
                    if (category1 == EntityType.CndtBUND_WIRE)
                    {
                        continue;
                    }
                    // Enum.GetValues lists aliased members separately. Without this check, two
                    // names sharing one number would make Add throw.
                    if (!CategoryDic.ContainsKey((int)category1))
                        CategoryDic.Add((int)category1, 0);
                }
                foreach (var item1 in selFigures.Values)
                {
                    var item = item1;
                    IFigure figure = item;

                    // A figure whose Category is not a defined EntityType value, or is
                    // CndtBUND_WIRE, counts as general. Selecting a bundle wire in Logic therefore
                    // yields ContainsOriginalGeometry.
                    if (CategoryDic.ContainsKey(figure.Category))
                    {
                        // Bus connectors are rerouted. If the parent schematic element follows an
                        // off-page element, keyed OffPage1 or OffPage2, the figure goes to the
                        // off-page bucket. Otherwise it is replaced by its parent figure.
                        if (figure.Category == (int)EntityType.SchmBUSCONNECTOR)
                        {
                            var schmElm = CircuitDesignPackage.FindQueries.Schm(design, figure);
                            // 若是off-page而不是捆线器物件，设为选取off-page
                            if (schmElm != null)
                            {
                                var busConnSchmElem = CircuitDesignPackage.FindQueries.Schm(design, schmElm.ParentId);
                                if (busConnSchmElem != null && (busConnSchmElem.FollowSchms.ContainsKey("OffPage1") || busConnSchmElem.FollowSchms.ContainsKey("OffPage2")))
                                {
                                    selInfo.AddOffpageF(figure);
                                    continue;
                                }
                            }

                            // 捆线器物件已经有关系到线的图形，所以所亘椒矫不会回送其他配线上的图形，此处是为了再转回来取配线按钮时至少要回送一点东西
                            var findFigure = CircuitDesignPresentor.Helper.CircuitFindHelper.FindParentFigure(design, figure);
                            // When no parent figure is found, the figure is dropped from every
                            // bucket rather than treated as general. A selection made only of such
                            // figures therefore ends with every map empty.
                            if (findFigure == null) continue;
                            figure = findFigure;
                        }

                        // try to set the segment of Off-page wire
                        if (figure.Category == (int)EntityType.CndtOFFPAGE)
                        {
                            var findFigure = CircuitDesignPresentor.Helper.CircuitFindHelper.FindSegmentFigureByOffPage(design, figure);
                            // As with bus connectors, an off-page figure without a segment is
                            // silently skipped.
                            if (findFigure == null) continue;
                            figure = findFigure;
                        }

                        // The figure stored here may be a substitute found above, so the circuit
                        // map can hold figures that were never in selFigures.
                        selInfo.AddCircuitF(figure);
                    }
                    else
                    {
                        selInfo.AddGeneralF(figure);
                    }
                }
            }

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                // The Mfg lookup leaves out SchmBUSCONNECTOR instead of CndtBUND_WIRE, and the
                // figures are stored unchanged, with no off-page or parent substitution.
                Array Categorys = Enum.GetValues(typeof(EntityType));
                Dictionary<int, int> CategoryDic = new Dictionary<int, int>();
                foreach (object item in Categorys)
                {
                    var category = item;
                    EntityType category1 = (EntityType)category;
                    if (category1 == EntityType.SchmBUSCONNECTOR)
                    {
                        continue;
                    }
                    if (!CategoryDic.ContainsKey((int)category1))
                        CategoryDic.Add((int)category1, 0);
                }
                foreach (var item1 in selFigures.Values)
                {
                    var item = item1;
                    IFigure figure = item;
                    if (CategoryDic.ContainsKey(figure.Category))
                        selInfo.AddMfgF(figure);
                    else
                        selInfo.AddGeneralF(figure);
                }
            }

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Symbol.ToString())
            {
                // The Symbol lookup keeps every EntityType value, so only figures with undefined
                // categories become general here.
                Array Categorys = Enum.GetValues(typeof(EntityType));
                Dictionary<int, int> CategoryDic = new Dictionary<int, int>();
                foreach (object item in Categorys)
                {
                    var category = item;
                    EntityType category1 = (EntityType)category;
                    if (!CategoryDic.ContainsKey((int)category1))
                        CategoryDic.Add((int)category1, 0);
                }
                foreach (var item1 in selFigures.Values)
                {
                    var item = item1;
                    IFigure figure = item;
                    if (CategoryDic.ContainsKey(figure.Category))
                        selInfo.AddSymbolF(figure);
                    else
                        selInfo.AddGeneralF(figure);
                }
            }
        }

        #endregion

        #region Get Context Menu Controller By Type
        /// <summary>
        /// Only the first map entry is examined, and its first figure decides the type. An entry
        /// holding an empty list makes First throw, and an entry whose value is null returns null.
        /// </summary>
        public static ICxtMenuController GetMfgObjCxtMenuController(IApp app, SelectionFilterInfo filterInfo)
        {
            if (!filterInfo.ContainsMfgF) return null;
            else
            {
                var vlist = (filterInfo.MfgFigureMap.First()).Value;
                if (vlist == null) return null;
                var figure = vlist.First();
                EntityType type = (EntityType)figure.Category;

                ICxtMenuController controller = null;

                // With exactly one figure in the entry, any category listed here gets a
                // controller. Categories not listed leave controller null.
                if (vlist.Count == 1)
                {
                    // 判断是否需要照顾到复数选择，有需要才打开
                    switch (type)
                    {
                        case EntityType.EpnaMASTERPRINT:
                        case EntityType.EpnaMAGNETIC:
                        case EntityType.EpnaCLIP:
                        case EntityType.EpnaJUMP_WIRE:
                        case EntityType.EpnaCONNECTOR:
                        case EntityType.WireHarnessPartAttachement:   // the MFG connector the connector tool places (-8000); ObjCxtMenuController gives it the connector items
                        case EntityType.EpnaMAT:
                        case EntityType.EpnaHEAT_SINK:
                        case EntityType.EpnaWAFER:
                        case EntityType.EpnaPCB:
                        case EntityType.EpnaDCBus:
                        case EntityType.EpnaTERMINAL:
                        case EntityType.EpnaSEAL:
                        case EntityType.EpnaPLUG:
                        case EntityType.EpnaTUBE:
                        case EntityType.EpnaTAPE:
                        case EntityType.EpnaCLAMP:
                        case EntityType.EpnaGROMMET:
                        case EntityType.EpnaLABEL:
                        case EntityType.EpnaFUSE:
                        case EntityType.EpnaRELAY:
                        case EntityType.CndtSPLICE_BODY:
                            // The shared flag is hard-coded to false here, unlike the circuit
                            // path, which computes it from the design.
                            controller = new ObjCxtMenuController(app, (int)type, false, vlist);
                            break;
                        case EntityType.EpnaCONTACT:
                            controller = new ContactCxtMenuController(app);
                            break;
                        case EntityType.EpnaCAVITY:
                            controller = new CavityCxtMenuController(app);
                            break;
                    }
                }
                else
                {
                    // With more than one figure, only contacts have a controller. Every other
                    // multi-selection returns null, so callers must handle a null controller.
                    switch (type)
                    {
                        case EntityType.EpnaCONTACT:
                            controller = new ContactCxtMenuController(app);
                            break;
                    }
                }

                return controller;
            }
        }

        /// <summary>
        /// Works like the manufacturing lookup: the first entry of CircuitFigureMap and its first
        /// figure's category decide the result.
        /// </summary>
        public static ICxtMenuController GetCircuitObjCxtMenuController(IApp app, SelectionFilterInfo filterInfo)
        {

            if (!filterInfo.ContainsCircuitF) return null;
            else
            {
                var vlist = (filterInfo.CircuitFigureMap.First()).Value;
                if (vlist == null) return null;
                var figure = vlist.First();
                int type = figure.Category;
                ICxtMenuController controller = null;

                if (vlist.Count == 1)
                {
                    // For a single figure this switch has a default branch, so any category not
                    // listed still gets a CanvasCxtMenuController and the result is never null.
                    switch (type)
                    {
                        case (int)EntityType.SchmPIN:
                            // The pin controller receives its own copy of the list, so later
                            // changes to vlist do not reach it.
                            controller = new PinCxtMenuController(app, new List<IFigure>(vlist));
                            break;
                        case (int)EntityType.CndtPIN_CONTAINER:
                        case (int)EntityType.CndtHOUSING_BODY:
                        case (int)EntityType.CndtFUSE_BODY:
                        case (int)EntityType.CndtTERMINAL_BODY:
                        case (int)EntityType.CndtSPLICE_BODY:
                        case (int)EntityType.CndtRELAY_BODY:
                        case (int)EntityType.CndtJUNCTION_BODY:
                            // The splice flag comes from the figure's category, which sends
                            // CndtSPLICE_BODY and the other body types through one controller.
                            controller = new PinContainerCxtMenuController(app, figure, CircuitDesignPackage.Entity.EntityPack.IsSplice(type));
                            break;
                        case (int)EntityType.CndtWIRE:
                            controller = new WireCxtMenuController(app, figure);
                            break;
                        case (int)EntityType.CndtINDICATOR:
                            controller = new IndicatorCxtMenuController(app, figure);
                            break;
                        default:
                            controller = new CanvasCxtMenuController(app);
                            break;
                    }
                }
                else
                {
                    // With several figures, only the first figure's category is checked. The other
                    // figures in the entry are passed along without checking their categories.
                    var design = app.ActiveDesign;
                    if (type == (int)EntityType.SchmPIN)
                    {
                        controller = new PinCxtMenuController(app, new List<IFigure>(vlist));
                    }
                    else if (type == (int)EntityType.CndtINDICATOR && CircuitDesignPackage.BoolQueries.SameMulticore(design, vlist))
                    {
                        controller = new IndicatorCxtMenuController(app, figure);
                    }
                    else
                    {  
                        // Every other multi-selection goes to the generic controller, with the
                        // shared option enabled or disabled according to the design query over the
                        // whole list.
                        bool bShared = CircuitDesignPackage.BoolQueries.EnableShared(design, vlist);                       
                        controller = new ObjCxtMenuController(app, type, bShared, vlist);
                    }
                }

                return controller;
            }

        }
        #endregion


        /// <summary>
        /// The flag is set before ActivateProperty is called, so the activation call sees the
        /// property panel command flag already raised.
        /// </summary>
        public static void PropertyPanelControl(IApp app)
        {
            app.CmdShowPropertyPnl = true;
            app.ActivateProperty(false);
        }
    }
}
