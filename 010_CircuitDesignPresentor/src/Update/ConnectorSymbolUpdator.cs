/*
 * Turns a changed schematic connection and its entity into undoable actions that create, replace
 * or delete the connection's symbol figure on the symbol layer. Do picks the path. The private
 * helpers update the connection's bookkeeping at once but return actions that change the layer
 * only when run. Three places are kept in step: FollowSchms["ObjSymbol"] holds the symbol figure's
 * unique name, FollowSymbolRevisions maps the library symbol's first id to its revision, and the
 * figure's Tag reads "connection id[/]first id". The symbol link manager is loaded on first need
 * and reused by later calls.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
// using ZenbeNex.Layer; (a type, not a namespace: ZenbeNex.Layer is a class)
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using ZenbeNex.View;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Update
{
    public class ConnectorSymbolUpdator
    {
        private ICircuitDesign _design;
        /// <summary>
        /// Null until a helper needs it; it is then loaded for the current entity's library and
        /// kept for every later call.
        /// </summary>
        private CacheSymbolLinkManagers _slm;
        private ILayer _symLyr;
        private ISelectionService _selSvc;

        public ConnectorSymbolUpdator(ICircuitDesign design, CacheSymbolLinkManagers slm = null)
        {
            _design = design;
            _slm = slm;
            _symLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.SYMBOL);
            _selSvc = _design.Presentor.SelectionService;
        }

        public List<AbstractAction> Do(CircuitDesignPackage.Connectivity.SchmConn uptSchm, EntityPack uptEnt)
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            // Nothing is done unless both inputs exist, the entity Type is 3000, and the symbol
            // attribute is present and nonzero; each early exit returns the empty list.
            if (uptSchm == null || uptEnt == null) return actions;
            if (uptEnt.Type != 3000) return actions;

            int visible = 0;
            if (uptSchm.VisibleAttributes.ContainsKey("ObjSymbol"))
            {
                visible = uptSchm.VisibleAttributes["ObjSymbol"];
                if (visible == 0) return actions;
            }
            else return actions;

            string symId = string.Empty;
            if (uptSchm.FollowSchms.ContainsKey("ObjSymbol"))
                symId = uptSchm.FollowSchms["ObjSymbol"];

            IFigure symFig = _symLyr.FindFigure(symId);

            // An entity with no library loses its symbol; otherwise a missing figure is created
            // and an existing one is updated.
            if (string.IsNullOrEmpty(uptEnt.LibraryId))
            {
                if (symFig == null) return actions;
                RemoveSymbolActions(actions, uptSchm, symFig);
                return actions;
            }
            else
            {
                if (symFig == null) CreateSymbolActions(actions, uptSchm, uptEnt);
                else UpdateSymbolActions(actions, uptSchm, uptEnt, symFig);
                return actions;
            }
        }

        private void RemoveSymbolActions(List<AbstractAction> actions, CircuitDesignPackage.Connectivity.SchmConn uptSchm, IFigure symFig)
        {
            uptSchm.FollowSchms.Remove("ObjSymbol");

            if (symFig == null) return;
            string symRId = "";
            string symTag = symFig.Tag as string;
            // The second part of the tag is the library first id used as the revision key; a tag
            // without "[/]" leaves it empty. The tag must be a string, since Split is called on
            // it.
            string[] splits = symTag.Split(new string[1] { "[/]" }, StringSplitOptions.None);
            if (splits.Length > 1) symRId = splits[1];

            // With the visibility entry gone, later Do calls for this connection return early at
            // the visibility check until it is set again.
            uptSchm.VisibleAttributes.Remove("ObjSymbol");
            uptSchm.FollowSymbolRevisions.Remove(symRId);

            actions.Add(new DeleteFigureOnLayerAction(symFig, _symLyr, _selSvc));
        }

        private void CreateSymbolActions(List<AbstractAction> actions, CircuitDesignPackage.Connectivity.SchmConn uptSchm, EntityPack uptEnt)
        {
            IFigure parentFig = CircuitFindHelper.FindFigure(_design, uptSchm.Id);
            // The symbol is placed relative to the connection's own figure, so without it nothing
            // is created.
            if (parentFig == null) return;

            if (_slm == null)
                _slm = DBCommand.GetCacheSymbolLinkManager(new List<string> { uptEnt.LibraryId }, SymbolViewType.Original);

            IFigure symbol = CircuitFindHelper.GetConnectorSymbol(_design, uptEnt.Name, uptEnt.LibraryId, _slm);

            if (symbol == null) return;

            // Centers the symbol under the parent: a parent with center X 100 and bottom 50, and a
            // symbol with center X 10 and top 0, give a move of (90, 50).
            Vector2D defaultPos = new Vector2D(0, 0);
            defaultPos.X = parentFig.FitBox.CenterX - symbol.FitBox.CenterX;
            defaultPos.Y = parentFig.FitBox.Bottom - symbol.FitBox.Top;

            symbol.Move(defaultPos);
            string connectorFid = _slm.FindSymbolFirstId(uptEnt.LibraryId);
            int rev;
            // With no first id for the library, no revision is stored and the tag ends with an
            // empty id after "[/]".
            if (!string.IsNullOrEmpty(connectorFid))
            {
                rev = _slm.FindRevision(connectorFid);
                if (!uptSchm.FollowSymbolRevisions.ContainsKey(connectorFid))
                    uptSchm.FollowSymbolRevisions.Add(connectorFid, rev);
                else uptSchm.FollowSymbolRevisions[connectorFid] = rev;
            }

            if (uptSchm.FollowSchms.ContainsKey("ObjSymbol"))
                uptSchm.FollowSchms["ObjSymbol"] = symbol.UniqueName;
            else uptSchm.FollowSchms.Add("ObjSymbol", symbol.UniqueName);

            symbol.Tag = uptSchm.Id + "[/]" + connectorFid;

            actions.Add(new CreateFigureOnLayerAction(symbol, _symLyr, _selSvc));
        }

        private void UpdateSymbolActions(List<AbstractAction> actions, CircuitDesignPackage.Connectivity.SchmConn uptSchm, EntityPack uptEnt, IFigure symFig)
        {
            if (_slm == null)
                _slm = DBCommand.GetCacheSymbolLinkManager(new List<string> { uptEnt.LibraryId }, SymbolViewType.Original);

            // The stored revision defaults to 0 when the figure's tag has no id or that id has no
            // entry.
            string symRId = "";
            int symRevision = 0;

            if (symFig != null)
            {
                string symTag = symFig.Tag as string;
                string[] splits = symTag.Split(new string[1] { "[/]" }, StringSplitOptions.None);
                if (splits.Length > 1) symRId = splits[1];
            }
            if (uptSchm.FollowSymbolRevisions.ContainsKey(symRId))
                symRevision = uptSchm.FollowSymbolRevisions[symRId];

            string libFId = _slm.FindSymbolFirstId(uptEnt.LibraryId);
            int libFRevision = _slm.FindRevision(libFId);

            IFigure uptSym = null;

            // A different first id or revision means the library symbol changed, so a fresh copy
            // is fitted into the old one's place; otherwise only the template text on a copy is
            // refreshed.
            if (!symRId.Equals(libFId) || !symRevision.Equals(libFRevision))
            {
                IFigure cte = CircuitFindHelper.GetConnectorSymbol(_design, uptEnt.Name, uptEnt.LibraryId, _slm);
                if (cte == null)
                {
                    // When the library no longer yields a symbol, the old one is deleted and its
                    // entries are dropped.
                    if (symFig == null) return;

                    uptSchm.FollowSchms.Remove("ObjSymbol");
                    uptSchm.FollowSymbolRevisions.Remove(symRId);

                    actions.Add(new DeleteFigureOnLayerAction(symFig, _symLyr, _selSvc));
                    return;
                }
                else
                {
                    // The smaller of the width and height ratios keeps the new symbol inside the
                    // old box: old 40 by 20 and new 80 by 20 give 0.5.
                    double resizeRatio = symFig.FitBox.Width / cte.FitBox.Width;
                    double temp = symFig.FitBox.Height / cte.FitBox.Height;
                    if (resizeRatio > temp) resizeRatio = temp;
                    double originalCenterX = cte.FitBox.CenterX;
                    double originalCenterY = cte.FitBox.CenterY;
                    uptSym = cte.ScaleAt(resizeRatio, new PointD(originalCenterX, originalCenterY));

                    // Scaling is about the new symbol's own center, so this move puts its center
                    // on the old symbol's center.
                    Vector2D defaultPos = new Vector2D(0, 0);
                    defaultPos.X = symFig.FitBox.CenterX - uptSym.FitBox.CenterX;
                    defaultPos.Y = symFig.FitBox.CenterY - uptSym.FitBox.CenterY;

                    uptSym.Move(defaultPos);
                    if (!string.IsNullOrEmpty(libFId))
                    {
                        if (!uptSchm.FollowSymbolRevisions.ContainsKey(libFId))
                            uptSchm.FollowSymbolRevisions.Add(libFId, libFRevision);
                        else uptSchm.FollowSymbolRevisions[libFId] = libFRevision;
                    }
                }
            }
            else
            {
                if (symFig == null) return;
                Dictionary<string, string> replaceValues = CircuitFindHelper.GetConnectorTemplateTextTagMap
                    (uptEnt.Name, uptEnt.LibraryId, _slm);

                uptSym = symFig.Copy();
                IViewHandler viewHandler = _design.Presentor.View.ViewHandler;
                bool heightChanged = false;
                CircuitFindHelper.UpdateConnectorTemplateText(uptSym, replaceValues, viewHandler, true, ref heightChanged);
            } 

            if (uptSym == null) return;
            
            // The replacement keeps the old category, and its tag points at the current library
            // first id so the next comparison matches.
            uptSym.Category = symFig.Category;
            uptSym.Tag = uptSchm.Id + "[/]" + libFId;

            // One change action replaces the old figure with the new one on the symbol layer.
            actions.Add(new ChangeFigureAction(symFig, uptSym, _symLyr, _selSvc, null));   
        }
    }
}
