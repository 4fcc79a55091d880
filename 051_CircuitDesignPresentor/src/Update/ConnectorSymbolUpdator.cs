/*
 * Keeps a connector's symbol figure on the symbol layer in step with its entity, and returns
 * undoable actions for the caller to run instead of changing the layer itself. Do requires the
 * connector to have a non-zero "ObjSymbol" visibility entry and the entity to be a connector. It
 * then finds the current symbol through FollowSchms["ObjSymbol"] and chooses one of three paths:
 * remove it when the entity has no LibraryId, create one when no figure is found, or update the
 * figure that exists. Each path edits the connector's FollowSchms, VisibleAttributes or
 * FollowSymbolRevisions at once, but figure changes wait until the returned actions run. A symbol
 * figure's Tag is the connector Id and the library's first symbol id joined by "[/]"; removal and
 * update split it to find which revision entry belongs to the figure.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Spi;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Update
{
    /// <summary>
    /// Connector Body가 build되고 난 다음 symbol
    /// </summary>
    public class ConnectorSymbolUpdator
    {
        private ICircuitDesign _design;
        /// <summary>
        /// Symbol link cache; may be null at construction, in which case the first create or update
        /// loads it for that entity's LibraryId and it stays in this field afterwards.
        /// </summary>
        private CircuitDesignPackage.Document.CacheSymbolLinkManagers _slm;
        /// <summary>
        /// Resolved once here; every figure this class finds, adds, deletes or replaces is on this
        /// layer.
        /// </summary>
        private ILayer _symLyr;
        private ISelectionService _selSvc;

        /// <summary>
        /// Reads the layer and the selection service from the design at construction, so the design
        /// and its Presentor must already be set up.
        /// </summary>
        public ConnectorSymbolUpdator(ICircuitDesign design, CircuitDesignPackage.Document.CacheSymbolLinkManagers slm = null)
        {
            _design = design;
            _slm = slm;
            _symLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Symbols);
            _selSvc = _design.Presentor.SelectionService;
        }

        /// <summary>
        /// Connector Symbol Logics
        /// </summary>
        public List<GuiLabs.Undo.AbstractAction> Do(SchmConn uptSchm, EntityPack uptEnt)
        {
            // The caller executes this list; an empty list means nothing needs to change.
            var actions = new List<GuiLabs.Undo.AbstractAction>();
            if (uptSchm == null || uptEnt == null) return actions;
            if (uptEnt.Type != CircuitDesignPackage.Entity.EntityPack.EntityType.Connector) return actions;

            // A missing "ObjSymbol" entry and a value of 0 both mean the connector shows no
            // symbol, so both return with no actions.
            if (uptSchm.VisibleAttributes.ContainsKey("ObjSymbol"))
            {
                if (uptSchm.VisibleAttributes["ObjSymbol"] == 0) return actions;
            }
            else return actions;
            // pfid is the UniqueName of the symbol figure that an earlier create stored in
            // FollowSchms.
            var pfid = string.Empty;
            if (uptSchm.FollowSchms.ContainsKey("ObjSymbol")) pfid = uptSchm.FollowSchms["ObjSymbol"];

            var symFig = _symLyr.FindFigure(pfid);
            // With no library the entity has no symbol, so any existing figure is removed.
            if (string.IsNullOrEmpty(uptEnt.LibraryId))
            {
                if (symFig == null) return actions;
                else
                {
                    RemoveSymbolActions(actions, uptSchm, symFig);
                    return actions;
                }
            }

            if (symFig == null)
            {
                CreateSymbolActions(actions, uptSchm, uptEnt);
            }
            else
            {
                UpdateSymbolActions(actions, uptSchm, uptEnt, symFig);
            }
            return actions;
        }

        private void CreateSymbolActions(List<GuiLabs.Undo.AbstractAction> actions, SchmConn uptSchm, EntityPack uptEnt )
        {
            // The connector's own figure is the anchor for placement; without it nothing is
            // created.
            var fltFig = CircuitFindHelper.FindFigure(_design, uptSchm.Id);
            if (fltFig == null) return;

            if(_slm == null) _slm = NetObjGetter.GetCacheSymbolLinkManager(new List<string>() { uptEnt.LibraryId }, SymbolViewType.Border);
            var symFig = CircuitFindHelper.GetConnectorSymbol(_design, uptEnt.Name, uptEnt.LibraryId, _slm);
            if (symFig == null)
            {
                return;
            }

            // Centres the symbol horizontally under the connector, with its top on the connector's
            // bottom; for example, connector CenterX 50 and Bottom 20 with symbol CenterX 10 and
            // Top 5 gives a move of (40, 15).
            Vector2D vec = new Vector2D(0, 0);
            vec.X = fltFig.FitBox.CenterX - symFig.FitBox.CenterX;
            vec.Y = fltFig.FitBox.Bottom - symFig.FitBox.Top;
            symFig.Move(vec);                                        // 심볼 위치로 이동
            
            // Stores the library revision under the first symbol id, so a later
            // UpdateSymbolActions can tell when the library symbol changed.
            var fsid = _slm.FindSymbolFirstId(uptEnt.LibraryId);
            if (!string.IsNullOrEmpty(fsid))
            {
                var revision = _slm.FindRevision(fsid);
                if (!uptSchm.FollowSymbolRevisions.ContainsKey(fsid)) uptSchm.FollowSymbolRevisions.Add(fsid, revision);
                else uptSchm.FollowSymbolRevisions[fsid] = revision;
            }

            // The link is stored before the action runs, so the next Do finds this figure by its
            // UniqueName.
            if (uptSchm.FollowSchms.ContainsKey("ObjSymbol")) uptSchm.FollowSchms["ObjSymbol"] = symFig.UniqueName;
            else uptSchm.FollowSchms.Add("ObjSymbol", symFig.UniqueName);
            symFig.Tag = uptSchm.Id + "[/]".ToString() + fsid;
            // The figure reaches the layer only when the caller executes this action.
            actions.Add(new CreateFigureOnLayerAction(symFig, _symLyr, _selSvc));
        }

        private void RemoveSymbolActions(List<GuiLabs.Undo.AbstractAction> actions, SchmConn uptSchm, IFigure symFig)
        {
            // The link is dropped even when there is no figure to delete.
            uptSchm.FollowSchms.Remove("ObjSymbol");
            if (symFig == null) return;

            string fsid = ""; // first id

            // The id after "[/]" names the revision entry to drop; with no separator fsid stays
            // empty.
            string tag = symFig.Tag as string;
            string[] tagsplit = tag.Split(new string[] { "[/]" }, StringSplitOptions.None);
            if (tagsplit.Length > 1)
            {
                fsid = tagsplit[1];
            }
            
            // Removing the visibility entry makes later Do calls return early until the entry is
            // set again.
            uptSchm.VisibleAttributes.Remove("ObjSymbol");
            uptSchm.FollowSymbolRevisions.Remove(fsid);

            actions.Add(new DeleteFigureOnLayerAction(symFig, _symLyr, _selSvc));
        }

        private void UpdateSymbolActions(List<GuiLabs.Undo.AbstractAction> actions, SchmConn uptSchm, EntityPack uptEnt, IFigure symFig)
        {
            if (_slm == null) _slm = NetObjGetter.GetCacheSymbolLinkManager(new List<string>() { uptEnt.LibraryId }, SymbolViewType.Border);

            // fsid and revision describe what the drawn figure was built from; revision stays 0
            // when no entry is stored for fsid.
            string fsid = "";
            int revision = 0;
            // first symbol id, revision # of uptSchm
            if( symFig != null)
            {
                string tag = symFig.Tag as string;
                string[] tagsplit = tag.Split(new string[] { "[/]" }, StringSplitOptions.None);
                if (tagsplit.Length > 1)
                {
                    fsid = tagsplit[1];
                }
            }
            if (uptSchm.FollowSymbolRevisions.ContainsKey(fsid))
                revision = uptSchm.FollowSymbolRevisions[fsid];

            // whole symbol id, revision # of symbol
            var symbolId = _slm.FindSymbolFirstId(uptEnt.LibraryId);
            // The library's current first symbol id and revision, compared with the drawn ones
            // below.
            var symbolRevision = _slm.FindRevision(symbolId);

            // If either the id or the revision differs, the symbol is rebuilt from the library;
            // otherwise only its template text is refreshed on a copy.
            IFigure chgsym = null;
            //Body is changed but not for drawn symbol
            if (!fsid.Equals(symbolId) || !revision.Equals(symbolRevision))
            {
                var nwsym = CircuitFindHelper.GetConnectorSymbol(_design, uptEnt.Name, uptEnt.LibraryId, _slm);
                // The library no longer yields a symbol, so the figure, its link and its revision
                // entry are removed.
                if (nwsym == null)
                {
                    if (symFig == null) return;
                    uptSchm.FollowSchms.Remove("ObjSymbol");
                    uptSchm.FollowSymbolRevisions.Remove(fsid);

                    actions.Add(new DeleteFigureOnLayerAction(symFig, _symLyr, _selSvc));
                    return;
                }

                //Current area ratio
                var wr = symFig.FitBox.Width / nwsym.FitBox.Width;
                // Uses the smaller ratio so the new symbol fits the old box on both axes; an old
                // box of 40x20 and a new symbol of 20x20 give wr 2 and hr 1, so the scale is 1.
                var hr = symFig.FitBox.Height / nwsym.FitBox.Height;

                //Unit for same area
                if (wr > hr) wr = hr; // use smaller one, so scale down when exceeds current area

                //+ location
                var tmpX = nwsym.FitBox.CenterX; //center of original symbol
                // Scales about the new symbol's own centre, then moves that centre onto the old
                // figure's centre.
                var tmpY = nwsym.FitBox.CenterY;
                chgsym = nwsym.ScaleAt(wr, new PointD(tmpX, tmpY));

                Vector2D vec = new Vector2D(0, 0);
                vec.X = symFig.FitBox.CenterX - chgsym.FitBox.CenterX;
                vec.Y = symFig.FitBox.CenterY - chgsym.FitBox.CenterY;
                chgsym.Move(vec);
                // Records the new revision under the current symbol id, so the next update takes
                // the text-only branch until the library changes again.
                if (!string.IsNullOrEmpty(symbolId))
                {
                    if (!uptSchm.FollowSymbolRevisions.ContainsKey(symbolId)) uptSchm.FollowSymbolRevisions.Add(symbolId, symbolRevision);
                    else uptSchm.FollowSymbolRevisions[symbolId] = symbolRevision;
                }
            }
            else //change drawn symbol's text
            {
                // Text refresh works on a copy, so the old figure stays unchanged until
                // ChangeFigureAction swaps the two.
                if (symFig == null) return;
                var textmap = CircuitFindHelper.GetConnectorTemplateTextTagMap(uptEnt.Name, uptEnt.LibraryId, _slm);
                chgsym = symFig.Copy();
                IViewHandler _vh = _design.Presentor.View.ViewHandler;

                bool diff = false;
                CircuitFindHelper.UpdateConnectorTemplateText(chgsym, textmap, _vh, true, ref diff);
            }
            // After this point symFig is known to be non-null, since both branches return when it
            // is null, and its Category is copied onto the replacement.
            if (chgsym == null) return;
            // backup attributes from previous figure

            chgsym.Category = symFig.Category;

            // update informations
            chgsym.Tag = uptSchm.Id + "[/]".ToString() + symbolId;
            // The Tag is rewritten with the current symbol id, so later updates and removals
            // compare against and drop the right revision entry.
            actions.Add(new Action.ChangeFigureAction(symFig, chgsym, _symLyr, _selSvc, null));
        }
    }
}
