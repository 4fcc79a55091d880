/*
 * Builds, without applying them, the undoable actions that remove one or more wires from a circuit
 * design. For each wire id, Do calls DeleteModel, which looks up the wire's schematic record,
 * connectivity record, entity and usage, and emits a deletion for each one found. Helper methods
 * add deletions for the wire's child plug figures, texts and symbols. They also add optional
 * updates that detach matched terminals and connectivity records from the deleted items. The two
 * pending dictionaries are shared across one Do call so that repeated updates of a single record
 * chain together, and DelEntity and UptPinModel must be set before Do runs.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;

namespace CircuitDesignPresentor.Delete
{
    public class WireDeletor
    {
        private readonly ICircuitDesign _design;
        private readonly ISelectionService _selSvc;
        private readonly CacheProjectManager _cpm;

        /// <summary>
        /// Wire schematic ids handled by Do, in this order; the single-id constructor wraps its id
        /// in a one-item list.
        /// </summary>
        private readonly List<string> _wireIds;
        // Records already updated in this Do, so a second update of the same record builds on the first.
        private readonly Dictionary<string, SchmConn> _pendingSchm = new Dictionary<string, SchmConn>();
        /// <summary>
        /// Same role as _pendingSchm, for connectivity records rewritten in UpdateMatchCvty, keyed
        /// by the matched connectivity id.
        /// </summary>
        private readonly Dictionary<string, EntityConn> _pendingCvty = new Dictionary<string, EntityConn>();

        /// <summary>
        /// Both flags start true, so by default the entity is deleted and matched terminals and
        /// connectivity records are updated; set them false after construction to skip those steps.
        /// </summary>
        public WireDeletor(ICircuitDesign design, CacheProjectManager cpm, List<string> wireIds)
        {
            _design = design;
            _selSvc = design.Presentor.SelectionService;
            _cpm = cpm;
            _wireIds = wireIds;
            DelEntity = true;
            UptPinModel = true;
        }
        public WireDeletor(ICircuitDesign design, CacheProjectManager cpm, string wireId)
            : this(design, cpm, new List<string>() { wireId })
        {
        }

        #region property
        public bool DelEntity { get; set; } //是否刪除線元件的entityshmplug
        public bool UptPinModel { get; set; } //是否更新所配對的plug
        #endregion

        /// <summary>
        /// Returns the actions for every wire, concatenated in the order of _wireIds; nothing here
        /// runs them. Clearing the pending maps first stops copies left by an earlier Do from being
        /// used as the base for this one's updates.
        /// </summary>
        public List<AbstractAction> Do()
        {
            var actions = new List<AbstractAction>();
            _pendingSchm.Clear();
            _pendingCvty.Clear();
            foreach (var schmId in _wireIds)
            {
                actions.AddRange(DeleteModel(schmId));
            }
            return actions;
        }

        /// <summary>
        /// Each of the four records gets its own null check, so a record that cannot be found only
        /// drops its own deletions and the rest are still emitted.
        /// </summary>
        private List<AbstractAction> DeleteModel(string schmId)
        {
            var actions = new List<AbstractAction>();

            var schmMgr = _design.CDocument.SchematicConnMgr;
            var ecMgr = _design.CDocument.EntityConnMgr;
            var mgr = _design.CDocument.EntityMgr;
            var usageMgr = _design.CDocument.UsageMgr;

            var schm = FindQueries.Schm(_design, schmId) as SchmConn;
            var cvty = FindQueries.Cvty(_design, schm) as EntityConn;
            var entity = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, cvty);

            var usage = FindQueries.Usage(_design, entity);

            if (schm != null)
            {
                actions.Add(new DeleteEntityAction(schmMgr, schm)); //del SchmConn
                actions.AddRange(DeleteChild(schm));        //del child
                actions.AddRange(DeleteText(schm));         //del text
                actions.AddRange(DeleteSym(schm));          //del sym
            }
            if (cvty != null)
            {
                actions.Add(new DeleteEntityAction(ecMgr, cvty));   //del EntityConn
                // When UptPinModel is false, the records matched to this connectivity record are
                // left alone and keep its id in their MatchIds.
                if(UptPinModel) actions.AddRange(UpdateMatchCvty(cvty)); //update match cvty
            }
            if (DelEntity && entity != null)
            {
                actions.Add(new DeleteModelAction(_design, entity)); //del entity
            }
            if (usage != null)
            {
                actions.Add(new DeleteEntityAction(usageMgr, usage));  //del usage
            }

            return actions;
        }

        /// <summary>
        /// Each child id is resolved through its figure on the plug-schematic layer. A child with
        /// no figure is skipped entirely, while a child whose figure exists but whose record is
        /// missing still has its figure deleted.
        /// </summary>
        private List<AbstractAction> DeleteChild(SchmConn schm)
        {
            var actions = new List<AbstractAction>();

            var plugSchmCate = CircuitLayerCategory.Figure_Plug_Schematic.ToString();
            var plugSchmLayer = AppHelper.GetLayer(_design, plugSchmCate);

            var schmMgr = _design.CDocument.SchematicConnMgr;

            foreach (var child in schm.ChildIds)
            {
                var childSchmFig = CircuitFindHelper.FindFigure(_design, child.Key, plugSchmCate);
                if (childSchmFig == null) continue;

                //sch
                actions.Add(new DeleteFigureOnLayerAction(childSchmFig, plugSchmLayer, _selSvc));

                //db
                var childSchm = FindQueries.Schm(_design, childSchmFig.UniqueName) as SchmConn;
                if (childSchm == null) continue;
                actions.Add(new DeleteEntityAction(schmMgr, childSchm));

                //chdildText/Sym/GluePoint
                actions.AddRange(DeleteText(childSchm));
                actions.AddRange(DeleteSym(childSchm));

                //Update matchSchm
                if (UptPinModel) actions.AddRange(UpdateMatchSchm(childSchm));
            }
            return actions;
        }

        /// <summary>
        /// Detaches the given child plug from every terminal pin it is matched to. For each
        /// terminal found on the plug-terminal layer, a copy of its schematic record drops the
        /// child's glue element and replaces the record. A hidden pin left with no gluier also gets
        /// an action to show it again.
        /// </summary>
        private List<AbstractAction> UpdateMatchSchm(SchmConn childSchm)
        {
            var actions = new List<AbstractAction>();

            var plugTerminalCate = CircuitLayerCategory.Figure_Plug_Terminal.ToString();
            var plugTerminalLayer = AppHelper.GetLayer(_design, plugTerminalCate);
            var ecMgr = _design.CDocument.SchematicConnMgr;

            foreach (var matchSchm in childSchm.MatchIds) //terminal!
            {
                //db
                var terminalFigure = CircuitFindHelper.FindFigure(_design, matchSchm.Key, plugTerminalLayer) as PinFigure;
                if (terminalFigure == null) continue;

                var schm = FindQueries.Schm(_design, terminalFigure.UniqueName) as SchmConn;
                if (schm == null) continue;
                SchmConn pending;
                // If two children glued to one terminal T are deleted in the same Do, the first
                // update goes from the stored record to copy A without child 1. The second starts
                // from A and goes to copy B without either child, so B is the final state.
                if (_pendingSchm.TryGetValue(terminalFigure.UniqueName, out pending)) schm = pending;

                var dst = new SchmConn(schm);
                _pendingSchm[terminalFigure.UniqueName] = dst;
                dst.RmvGlueElement(childSchm.Id, true);

                actions.Add(new UpdateEntityAction(ecMgr, schm, dst));

              
                if(!terminalFigure.CanSee && !dst.ExistGluier) actions.Add(new ShowPinFigureAction(terminalFigure));
            }

            return actions;
        }

        /// <summary>
        /// Removes the deleted connectivity record's id from each record listed in its MatchIds. It
        /// uses _pendingCvty the same way UpdateMatchSchm uses _pendingSchm, so several removals
        /// from one record in a single Do accumulate.
        /// </summary>
        private List<AbstractAction> UpdateMatchCvty(EntityConn cvty)
        {
            var actions = new List<AbstractAction>();
            var ecMgr = _design.CDocument.EntityConnMgr;

            foreach (var matchCvty in cvty.MatchIds) //sch!
            {
                //db
                var src = FindQueries.Cvty(_design, matchCvty.Key) as EntityConn;
                if (src == null) continue;
                EntityConn pending;
                if (_pendingCvty.TryGetValue(matchCvty.Key, out pending)) src = pending;
                var dst = new EntityConn(src);
                _pendingCvty[matchCvty.Key] = dst;
                dst.RmvMatchId(cvty.Id);

                actions.Add(new UpdateEntityAction(ecMgr, src, dst));
            }

            return actions;
        }

        /// <summary>
        /// Deletes the figure and schematic record of each text that follows the given record,
        /// looked up on the Text layer by the FollowTexts values; texts with no figure are skipped.
        /// </summary>
        private List<AbstractAction> DeleteText(SchmConn schm)
        {
            var actions = new List<AbstractAction>();

            var txtSchmCate = CircuitLayerCategory.Text.ToString();
            var txtSchmLayer = AppHelper.GetLayer(_design, txtSchmCate);
            var schmMgr = _design.CDocument.SchematicConnMgr;

            foreach (var txt in schm.FollowTexts) //txt
            {
                //sch
                var txtFigure = txtSchmLayer.FindFigure(txt.Value);
                if (txtFigure == null) continue;

                //sch
                actions.Add(new DeleteFigureOnLayerAction(txtFigure, txtSchmLayer, _selSvc));

                //db
                var txtSchm = FindQueries.Schm(_design, txtFigure.UniqueName) as SchmConn;
                if (txtSchm == null) continue;
                actions.Add(new DeleteEntityAction(schmMgr, txtSchm));
            }

            return actions;
        }

        /// <summary>
        /// Same steps as DeleteText, for the records in FollowSchms, looked up on the wire-symbol
        /// layer.
        /// </summary>
        private List<AbstractAction> DeleteSym(SchmConn schm)
        {
            var actions = new List<AbstractAction>();

            var symCate = CircuitLayerCategory.Figure_Wire_Symbol.ToString();
            var symLayer = AppHelper.GetLayer(_design, symCate);
            var schmMgr = _design.CDocument.SchematicConnMgr;

            foreach (var sym in schm.FollowSchms) //sym
            {
                //sch
                var symFigure = symLayer.FindFigure(sym.Value);
                if (symFigure == null) continue;

                //sch
                actions.Add(new DeleteFigureOnLayerAction(symFigure, symLayer, _selSvc));

                //db
                var symSchm = FindQueries.Schm(_design, symFigure.UniqueName) as SchmConn;
                if (symSchm == null) continue;
                actions.Add(new DeleteEntityAction(schmMgr, symSchm));
            }

            return actions;
        }
    }
}
