/*
 * Sorts the current selection into figure groups according to the active module, then picks a
 * context-menu controller from those groups. FilteredResult creates a SelectionFilterInfo and
 * passes it to SetSelectInfo, which fills the circuit, off-page, Mfg, symbol or general map.
 * FilteredResult then sets Result by checking the maps in a fixed priority. The caller hands that
 * SelectionFilterInfo to GetCircuitObjCxtMenuController or GetMfgObjCxtMenuController. Each looks
 * only at the first category group of its map and chooses a controller from that group's category
 * and size. PropertyPanelControl is separate and only switches on the app's property panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Panels; (no file declares this namespace)
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ProjectSystem.Util;
using ProjectSystem.ContextMenuController;
using ICxtMenuController = ProjectSystem.ContextMenuController.ICxtMenuController; // CircuitDesignPackage.Document has a copy; the controllers here implement this one
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using PanelUI;
using DevExpress.XtraEditors;
using CommPackage;
// using CadControl; (no file declares this namespace)
using CacheDB;
// using CircuitDesignPackage.CopyPaste; (no file declares this namespace)
using CircuitDesignPackage.Entity;

namespace ProjectSystem
{
    /// <summary>
    /// Only static members; it keeps no state between calls, and everything passes through the
    /// SelectionFilterInfo each call creates or receives.
    /// </summary>
    class ContextMenuHelper
    {
        /// <summary>
        /// 선택된 figure들을 각각 그 종류별로 분류
        /// </summary>
        public static SelectionFilterInfo FilteredResult(ICircuitDesign design, IDictionary<string, IFigure> selFigures)
        {
            // A fresh instance starts as HasNoSelection, so if every figure is skipped during
            // sorting, or no module block runs, the result stays HasNoSelection.
            SelectionFilterInfo selInfo = new SelectionFilterInfo();

            if (selFigures.Count == 0)
            {
                selInfo.Result = FilterResult.HasNoSelection;
                return selInfo;
            }

            SetSelectInfo(design, selInfo, selFigures);

            // Any figure in the general map wins over everything else. Otherwise the checks go in
            // order: circuit, then Mfg, then symbol, then off-page. "Mixed" means more than one
            // category key, not more than one figure. For example, three Pins form one key and
            // give SingleCircuitObject, while a Pin plus a Circuit give MixedCircuitObject.
            if (selInfo.GeneralFigureMap.Count == 0)
            {
                if (selInfo.CircuitFigureMap.Count > 1)
                    selInfo.Result = FilterResult.MixedCircuitObject;
                else if (selInfo.CircuitFigureMap.Count == 1)
                    selInfo.Result = FilterResult.SingleCircuitObject;
                else if (selInfo.MfgFigureMap.Count > 1)
                    selInfo.Result = FilterResult.MixedMfgObject;
                else if (selInfo.MfgFigureMap.Count == 1)
                    selInfo.Result = FilterResult.SingleMfgObject;
                else if (selInfo.SymbolFigureMap.Count > 1)
                    selInfo.Result = FilterResult.MixedSymbolObject;
                else if (selInfo.SymbolFigureMap.Count == 1)
                    selInfo.Result = FilterResult.SingleSymbolObject;
                else if (selInfo.OffpageFigureMap.Count >= 1)
                    selInfo.Result = FilterResult.OffPageObject;
            }
            else
            {
                selInfo.Result = FilterResult.ContainsOriginalGeometry;
            }

            return selInfo;
        }

        /// <summary>
        /// The three module blocks compare ActiveModule with three different Apps names, so at most
        /// one of them runs. If none matches, every map stays empty.
        /// </summary>
        private static void SetSelectInfo(ICircuitDesign design, SelectionFilterInfo selInfo, IDictionary<string, IFigure> selFigures)
        {
            // wiring
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Wiring.ToString())
            {
                // The dictionary only serves as a set of category numbers; its values stay 0. The
                // ContainsKey guard stops Add from throwing when two enum names share one value.
                // In this module HarnessWire is left out of the set, so such figures go to the
                // general map.
                Array enumType = Enum.GetValues(typeof(EntityType));
                Dictionary<int, int> circuitFigureInfo = new Dictionary<int, int>();
                foreach (var et in enumType)
                {
                    EntityType entType = (EntityType)et;

                    if ((int)entType == (int)EntityType.HarnessWire) continue;
                    if (!circuitFigureInfo.ContainsKey((int)entType))
                        circuitFigureInfo.Add((int)entType, 0);
                }

                foreach (var selFigure in selFigures.Values)
                {
                    IFigure findFigure = selFigure;

                    // Any Category that is not an EntityType value counts as general geometry.
                    if (circuitFigureInfo.ContainsKey(findFigure.Category))
                    {
                        // A HarnessWire12 figure whose parent connection follows an OffPage1 or
                        // OffPage2 direction is filed as off-page. Otherwise it is replaced by its
                        // parent figure, and if no parent figure is found it is dropped from every
                        // map.
                        if (findFigure.Category == (int)EntityType.HarnessWire12)
                        {
                            SchmConn conn = FindQueries.Schm(design, findFigure);

                            IFigure f;

                            if (conn != null)
                            {
                                // A missing parent connection skips the off-page check.
                                SchmConn parent = FindQueries.Schm(design, conn.ParentId);

                                if (parent != null
                                    && (parent.FollowSchms.ContainsKey(ConnFollowDirection.OffPage1.ToString())
                                    || parent.FollowSchms.ContainsKey(ConnFollowDirection.OffPage2.ToString())))
                                {
                                    selInfo.AddOffpageF(findFigure);
                                    continue;
                                }
                            }

                            f = CircuitFindHelper.FindParentFigure(design, findFigure);

                            if (f == null) continue;

                            findFigure = f;
                        }

                        // offpage - find segment figure by sch segment
                        if (findFigure.Category == (int)EntityType.OffPage)
                        {
                            IFigure f = CircuitFindHelper.FindSegmentFigureByOffPage(design, findFigure);

                            if (f == null) continue;

                            findFigure = f;
                        }

                        // The key is the category of the resolved figure, not of the figure that
                        // was selected, so a selected wire piece is grouped under its parent's
                        // category.
                        selInfo.AddCircuitF(findFigure);
                    }
                    else
                    {
                        selInfo.AddGeneralF(selFigure);
                    }
                }
            }

            // Unlike the wiring block, this one excludes HarnessWire12 instead of HarnessWire and
            // does no parent or segment lookup.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString())
            {
                Array enumType = Enum.GetValues(typeof(EntityType));
                Dictionary<int, int> mfgFigureInfo = new Dictionary<int, int>();
                foreach (var et in enumType)
                {
                    EntityType entType = (EntityType)et;

                    if ((int)entType == (int)EntityType.HarnessWire12) continue;
                    if (!mfgFigureInfo.ContainsKey((int)entType))
                        mfgFigureInfo.Add((int)entType, 0);
                }

                foreach (var selFigure in selFigures.Values)
                {
                    if (mfgFigureInfo.ContainsKey(selFigure.Category))
                        selInfo.AddMfgF(selFigure);
                    else
                        selInfo.AddGeneralF(selFigure);
                }
            }

            // Every EntityType value is accepted here, so only categories outside the enum become
            // general.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Symbol.ToString())
            {
                Array enumType = Enum.GetValues(typeof(EntityType));
                Dictionary<int, int> symbolFigureInfo = new Dictionary<int, int>();
                foreach (var et in enumType)
                {
                    EntityType entType = (EntityType)et;

                    if (!symbolFigureInfo.ContainsKey((int)entType))
                        symbolFigureInfo.Add((int)entType, 0);
                }

                foreach (var selFigure in selFigures.Values)
                {
                    if (symbolFigureInfo.ContainsKey(selFigure.Category))
                        selInfo.AddSymbolF(selFigure);
                    else
                        selInfo.AddGeneralF(selFigure);
                }
            }
        }

        /// <summary>
        /// Returns null when there is no Mfg figure or no match. Only the first group that
        /// enumeration gives is examined, and any other categories are ignored.
        /// </summary>
        public static ICxtMenuController GetMfgObjCxtMenuController(IApp app, SelectionFilterInfo filterInfo)
        {
            if (!filterInfo.ContainsMfgF)
                return null;

            List<IFigure> selFigures = filterInfo.MfgFigureMap.First().Value;
    
            if (selFigures == null)
                return null;

            IFigure first = selFigures.First();
            EntityType entType = (EntityType)first.Category;
            ICxtMenuController c = null;

            // With one figure, Contact and Cavity1 have their own controllers. Any other category
            // gets the generic ObjCxtMenuController with sharing off, but only if IsMfgObjectType
            // accepts it; otherwise the result is null. With several figures of one category, only
            // Contact yields a controller.
            if (selFigures.Count == 1)
            {
                switch (entType)
                {
                    case EntityType.Contact:
                        c = new ContactCxtMenuController(app);
                        break;
                    case EntityType.Cavity1:
                        c = new CavityCxtMenuController(app);
                        break;
                    default:
                        if (IsMfgObjectType((int)entType))
                            c = new ObjCxtMenuController(app, (int)entType, false, selFigures);
                        break;
                }
            }
            else
            {
                switch (entType)
                {
                    case EntityType.Contact:
                        c = new ContactCxtMenuController(app);
                        break;
                }
            }

            return c;

        }

        /// <summary>
        /// Accepts fixed sets of category numbers: five ranges plus single values. For example,
        /// -8996 is rejected because it lies just above -9000..-8997 and is neither -8995 nor
        /// -8994.
        /// </summary>
        private static bool IsMfgObjectType(int type)
        {
            return (type >= -9991 && type <= -9987)
                || (type >= -9000 && type <= -8997)
                || type == -8995
                || type == -8994
                || (type >= -8000 && type <= -7993)
                || type == -6999
                || type == 4000;
        }

        /// <summary>
        /// Returns null only when there is no circuit figure. All figures in the group share one
        /// category because the map is keyed by category.
        /// </summary>
        public static ICxtMenuController GetCircuitObjCxtMenuController(IApp app, SelectionFilterInfo filterInfo)
        {
            if (!filterInfo.ContainsCircuitF) return null;

            List<IFigure> selFigures = filterInfo.CircuitFigureMap.First().Value;

            if (selFigures == null)
                return null;

            IFigure first = selFigures.First();
            int type = first.Category;
            ICxtMenuController c = null;

            // For a single figure, every unlisted category falls back to CanvasCxtMenuController,
            // so this branch never yields null. The container categories also pass whether the
            // category is a splice.
            if (selFigures.Count == 1)
            {
                switch (type)
                {
                    case (int)EntityType.Terminal:
                    case (int)EntityType.Seal:
                    case (int)EntityType.Ferrule:
                    case (int)EntityType.Connector:
                    case (int)EntityType.CavitySet:
                    case (int)EntityType.CavityHouser:
                    case (int)EntityType.CavityMap:
                        c = new PinContainerCxtMenuController(app, first, EntityPack.IsSplice(type));
                        break;
                    case (int)EntityType.Pin:
                        // The controller gets its own copy of the list, not the list stored in the
                        // map.
                        c = new PinCxtMenuController(app, new List<IFigure>(selFigures));
                        break;
                    case (int)EntityType.Circuit:
                        c = new WireCxtMenuController(app, first);
                        break;
                    case (int)EntityType.Connection:
                        c = new IndicatorCxtMenuController(app, first);
                        break;
                    default:
                        c = new CanvasCxtMenuController(app);
                        break;
                }
            }
            else
            {
                // The shared-multicore and sharing checks use the app's active design, not the
                // design that was passed to FilteredResult.
                ICircuitDesign activeDesign = app.ActiveDesign;

                if (type == (int)EntityType.Pin)
                {
                    c = new PinCxtMenuController(app, new List<IFigure>(selFigures));
                }
                else if (type == (int)EntityType.Connection && BoolQueries.SameMulticore(activeDesign, selFigures))
                {
                    c = new IndicatorCxtMenuController(app, first);
                }
                else
                {
                    bool enableShared = BoolQueries.EnableShared(activeDesign, selFigures);
                    c = new ObjCxtMenuController(app, type, enableShared, selFigures);
                }
            }

            return c;
        }

        public static void PropertyPanelControl(IApp app)
        {
            // The show flag is set before ActivateProperty is called with false.
            app.CmdShowPropertyPnl = true;
            app.ActivateProperty(false);
        }
    }
}
