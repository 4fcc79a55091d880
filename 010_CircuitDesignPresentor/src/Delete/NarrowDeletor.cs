/*
 * Produces the undoable actions that delete one schematic item and detach it from the connectivity
 * that survives. _delSchmMap holds the ids of everything removed in the same operation, and
 * LiveSchm treats any id outside it as surviving. Delete takes one of three paths. A figure with
 * no schematic record is simply removed, together with its table-cell links. Annotation and
 * no-move symbols get their own rule. Any other item has its records, follow figures and own
 * figure deleted, after which the working copies in _upti are edited. Those edits change the
 * SecondItem of each pair fetched from _upti and read the original state from FirstItem. No
 * actions are added for them here.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using GuiLabs.Undo;
using System.Collections.Generic;
using System;

namespace CircuitDesignPresentor.Delete
{
    public class NarrowDeletor
    {
        readonly ICircuitDesign _design;
        readonly IFigure _f;
        readonly SchmConn _schm;
        readonly EntityPack _entity;
        readonly Dictionary<string, SchmConn> _delSchmMap;
        readonly UpdateInfo _upti;
        /// <summary>
        /// True when a figure is given without a schematic record, which sends Delete down the
        /// figure-only path.
        /// </summary>
        readonly bool _figureOnly;

        public NarrowDeletor(ICircuitDesign design, SchmConn schm, IFigure f, EntityPack entity, Dictionary<string, SchmConn> delSchmMap, UpdateInfo upti)
        {
            _design = design;
            _schm = schm; 
            _f = f; 
            _entity = entity;
            _delSchmMap = delSchmMap;
            _upti = upti;
            _figureOnly = f != null && schm == null;
        }

        public void Delete(List<AbstractAction> actions)
        { 
            if (_figureOnly)
            { 
                DeleteOnlyFigure(actions);
                // For a table figure, each cell text is deleted through DeleteSingleFigure. For
                // any other figure the cast yields null.
                DeletetionUtil.DeleteTableCellTexts(_design, actions, _f as TableFigure, DeleteSingleFigure);
                DeletetionUtil.DeleteCellTextTableLink(_design, actions, _f); 
            }
            else
            {
                // A true result ends the delete here, so entity, figure and connectivity cleanup
                // never run for these symbols.
                if (DeleteAnnotationOrNoMoveSymbol(actions)) return;
                DelAllEntities(actions);
                DelFigures(actions);
                UpdateConnectivities(actions);
            }
        }

        public EntityPack Entity { get { return _entity; } }
        public SchmConn Schm { get { return _schm; } }

        #region Delete Single Figure

        void DeleteOnlyFigure(List<AbstractAction> actions)
        {
            DeleteSingleFigure(actions, _f);
        }

        void DeleteSingleFigure(List<AbstractAction> actions, IFigure f)
        { 
            var ss = _design.Presentor.SelectionService;
            // A figure on a layer known to _upti is removed from that layer, and any other figure
            // from the container itself.
            var lyr = _upti.Layer(f);
            if (lyr == null) 
            { 
                actions.Add(new DeleteFigureAction(f, _design.Presentor.FigureContainer, ss));
            }
            else
            { 
                actions.Add(new DeleteFigureOnLayerAction(f, lyr, ss));
            }
        }
         
        #endregion

        #region Annotation Symbol Figure

        /// <summary>
        /// Returns true for every annotation or no-move symbol that has both a record and a figure,
        /// even when nothing is deleted. False means Delete goes on with the general path.
        /// </summary>
        bool DeleteAnnotationOrNoMoveSymbol(List<AbstractAction> actions)
        {
            if (_schm == null || _f == null) return false;

            EntityType type = (EntityType)_f.Category;
            bool chk = type == EntityType.NoMoveSymbol || type == EntityType.Annotation;
            if (!chk) return false;

            SchmConn pinSchm; 
            if (_schm.ExistParent)
            {
                // If the parent is also being deleted, chk stays true and the symbol goes too.
                // With a surviving wire or line parent the symbol is kept. With any other
                // surviving parent it is deleted.
                if (!_delSchmMap.ContainsKey(_schm.ParentId))
                {
                    pinSchm = FindQueries.Schm(_design, _schm.ParentId);
                    if ((pinSchm.Type == (int)EntityType.WIRE_SEGMENT) || (pinSchm.Type == (int)EntityType.Line))
                    { chk = false; }

                    UpdatePlatePinModel(actions);
                }
            }
            else
            {
                // A symbol without a parent is deleted only when every glued segment is in the
                // delete map. With no glue points at all, chk stays true.
                foreach (GluePoint gp in _schm.GluePoints)
                {
                    foreach (GlueElement ge in gp.Glueiers)
                        if (!_delSchmMap.ContainsKey(ge.SchemSegmentId)) chk = false;
                }
            }
             
            if (chk)
            {
                var ss = _design.Presentor.SelectionService;
                var lyr = _upti.Layer(_f);
                actions.Add(new DeleteFigureOnLayerAction(_f, lyr, ss));
                actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, _schm));
            }
            return true;
        }

        // Delete Plate, Terminal의 Pin 연계 모델 정보 갱신
        bool UpdatePlatePinModel(List<AbstractAction> actions)
        {
            if (_schm == null) return false;
          
            var parentSchm = FindQueries.Schm(_design, _schm.ParentId);
            if (parentSchm == null) return false;

            // Acts only when the parent's "Plate" follow text names this record, so other texts
            // leave the parent untouched.
            if (!parentSchm.FollowTexts.ContainsKey("Plate")) return false;
            var value = parentSchm.FollowTexts["Plate"];
            if (!value.Equals(_schm.Id)) return false;

            var mgr = _design.CDocument.SchematicConnMgr;
            // The parent is copied and the key is dropped from the copy, and the update action
            // swaps the old parent for the copy.
            SchmConn newparentSchm = new CircuitDesignPackage.Connectivity.SchmConn(parentSchm);
            if (newparentSchm.FollowTexts.ContainsKey("Plate")) newparentSchm.FollowTexts.Remove("Plate");
            actions.Add(new UpdateEntityAction(mgr, parentSchm, newparentSchm));

            var pinCvty = FindQueries.Cvty(_design, parentSchm);
            if (pinCvty == null) return false;

            var pinModel = FindQueries.EntityByCvty<EntityPack>(_design, pinCvty);
            if (pinModel == null) return false;

            var newModel = EntityFactory.Copy(pinModel);
            PinEntity newPinModel = newModel as PinEntity;
            if (newPinModel == null) return false;
            
            // The copied pin model loses its plate code. A shared connectivity sends the change
            // through the project, and an unshared one through the entity manager.
            newPinModel.PlateCode = "";
            var lstUniq = new List<Pair<EntityPack, EntityPack>>();
            lstUniq.Add(new Pair<EntityPack, EntityPack>() { FirstItem = pinModel, SecondItem = newModel });
            if (pinCvty.Shared) 
                actions.Add(new UpdateShareModelAction(_design.Project, lstUniq)); 
            else 
                actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, pinModel, newModel)); 

            return true;
        }

        #endregion

        #region Delete Entities

        void DelAllEntities(List<AbstractAction> actions)
        { 
            // The schematic record is always deleted. The rest depends on its connectivity.
            if (!_schm.ExistConnectivity)
            {
                actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, _schm));
            }
            else
            { 
                actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, _schm));
                var cvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(_schm.EntityConnId);
                if (cvty != null)
                {
                    // A shared connectivity stops here, keeping the connectivity, the usage and
                    // the model.
                    if (cvty.Shared) 
                        return;
                    
                    // A connectivity with no entity is deleted, and the return skips the usage and
                    // the model.
                    if (!cvty.ExistEntity)
                    {
                        actions.Add(new DeleteEntityAction(_design.CDocument.EntityConnMgr, cvty));
                        return;
                    }

                    actions.Add(new DeleteEntityAction(_design.CDocument.EntityConnMgr, cvty));

                    var usage = _design.CDocument.UsageMgr.Find<Usage>(cvty.EntityId);
                    if (usage != null)
                        actions.Add(new DeleteEntityAction(_design.CDocument.UsageMgr, usage));
                }
                // Reached when the connectivity is missing or carried an entity, in which case the
                // usage was queued above.
                if (_entity != null) actions.Add(new DeleteModelAction(_design, _entity));
            }
        }

        #endregion

        #region Delete Figures

        void DelFigures(List<AbstractAction> actions)
        {
            var stLyr = _upti.AnnoLyr;
            var symLyr = _upti.SymLyr;
            var ss = _design.Presentor.SelectionService;
            
            foreach (var bb in _schm.FollowTexts)
            {
                // Ids that are empty or already in this delete are skipped, as are ids with no
                // figure on the annotation layer.
                if (string.IsNullOrEmpty(bb.Value)) { continue; }
                if (_delSchmMap.ContainsKey(bb.Value)) { continue; }

                var f = stLyr.FindFigure(bb.Value);
                if (f == null) { continue; }

                actions.Add(new DeleteFigureOnLayerAction(f, stLyr, ss));
                // The text's own record is found by the figure's UniqueName and deleted with it.
                var schm = FindQueries.Schm(_design, f.UniqueName);
                if (schm != null) actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, schm));
            }

            foreach (var bb in _schm.FollowSchms)
            {
                if (_delSchmMap.ContainsKey(bb.Value)) { continue; }
                var f = symLyr.FindFigure(bb.Value);
                // The follow record is deleted even when its figure is not on the symbol layer.
                if (f != null) actions.Add(new DeleteFigureOnLayerAction(f, symLyr, ss));
                var schm = FindQueries.Schm(_design, bb.Value);
                if (schm != null) actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, schm));
            }

            if (_f != null)
            {
                // The figure is looked for on the layer named after its category. Without that
                // layer it is removed from the container.
                var type = CircuitDesignPackage.AppHelper.GetLayerCategory(_f);
                string typestr = type.ToString();
                var existLyr = _design.Presentor.FigureContainer.GetLayer(typestr);

                if (existLyr != null)
                    actions.Add(new DeleteFigureOnLayerAction(_f, existLyr, ss));
                else
                    actions.Add(new DeleteFigureAction(_f, _design.Presentor.FigureContainer, ss));
            }
        }

        #endregion

        #region Update Connectivities

        /// <summary>
        /// IsPinOrWireSegment is read once and then passed on. Child, parent, match, inner-match
        /// and glue links are then cleared on the working copies.
        /// </summary>
        void UpdateConnectivities(List<AbstractAction> actions)
        {
            var pinOrWire = IsPinOrWireSegment;
            UpdateChildRelations();
            UpdateParentRelations();
            UpdateMatchRelations(actions, pinOrWire);
            UpdateInnerMatchRelations(actions, pinOrWire);
            UpdateGluePointRelations();
        } 

        void UpdateChildRelations()
        { 
            if (!_schm.ExistParent) return; 

            string parentId = _schm.ParentId;

            Pair<SchmConn, SchmConn> old;
            // A surviving parent's copy drops this child id. The parent's connectivity drops this
            // connectivity only while some record of the parent's entity still survives.
            if (LiveSchm(parentId))
            {
                old = _upti.SchmInfo(parentId);
                ((Connectivity)old.SecondItem).RmvChildId(_schm.Id);
            }

            if (OneMoreConnectivityUsedSchm(parentId) && !string.IsNullOrEmpty(_schm.EntityConnId))
            {
                old = _upti.SchmInfo(parentId);
                Pair<EntityConn, EntityConn> cvty = _upti.CvtyInfo(old.FirstItem.EntityConnId);
                if (cvty.FirstItem != null)
                {
                    ((Connectivity)cvty.SecondItem).RmvChildId(_schm.EntityConnId);
                }
            }
        }
       
        void UpdateParentRelations()
        { 
            var cvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(_schm.EntityConnId);
            string parentId = "";
            if (cvty != null) parentId = ((Connectivity)cvty).Id;

            // True when no surviving record still uses this record's connectivity, decided by
            // OneMoreConnectivityUsedSchm.
            bool willNotUsedCvty = !OneMoreConnectivityUsedSchm(((Connectivity)_schm).Id);

            foreach (string childId in ((Connectivity)_schm).ChildIds.Keys)
            {
                Pair<SchmConn, SchmConn> old;
                if (LiveSchm(childId))
                { 
                    old = _upti.SchmInfo(childId);
                    // A child's parent is cleared only when it pointed at this record, so
                    // re-parented children keep their link.
                    if (((Connectivity)old.FirstItem).ParentId.Equals((((Connectivity)_schm).Id)))
                    {
                        ((Connectivity)old.SecondItem).ParentId = "";
                    }
                }

                // A child's connectivity loses its parent only when this connectivity is going
                // away and the child's parent id equals this connectivity's id.
                if (willNotUsedCvty && OneMoreConnectivityUsedSchm(childId))
                {
                    old = _upti.SchmInfo(childId);
                    Pair<EntityConn, EntityConn> e = _upti.CvtyInfo(old.FirstItem.EntityConnId);
                    if (e.FirstItem != null)
                    {
                        if (((Connectivity)e.FirstItem).ExistParent)
                        { 
                            if (((Connectivity)e.FirstItem).ParentId.Equals(parentId))
                            { 
                                ((Connectivity)e.SecondItem).ParentId = ""; 
                            }
                        }
                    }
                }
            }
        }

        void UpdateMatchRelations(List<AbstractAction> actions, bool pinOrWire)
        {
            var wire = IsWireSegment;  
           
            foreach (string macId in ((Connectivity)_schm).MatchIds.Keys)
            {
                var old = _upti.SchmInfo(macId);
                // Match ids that _upti does not know are skipped.
                if (old == null) continue;

                if (LiveSchm(macId))
                {
                    ((Connectivity)old.SecondItem).RmvMatchId((((Connectivity)_schm).Id));

                    if (wire)
                    {
                        old.SecondItem.RmvGlueElement(((Connectivity)_schm).Id, true);
                    }

                    if (pinOrWire)
                    {
                        var pf = CircuitFindHelper.FindFigure(_design, macId, CircuitLayerCategory.FIGURE) as PinFigure;
                        if (pf != null)
                        {
                            // A hidden pin is shown again when its working copy has no gluer left
                            // and it is not an inner-matched device pin.
                            var showPinChk = !IsInnerMacthedDevicePin(old.SecondItem);
                            if (!pf.CanSee && !old.SecondItem.ExistGluier && showPinChk)
                            {
                                actions.Add(new ShowPinFigureAction(pf));
                            }
                        }
                    }
                }

                SchmConn parent = null;
                bool live = false;
                if (wire)
                {
                    // A wire without a parent skips the parent's match cleanup.
                    parent = FindQueries.Schm(_design, _schm.ParentId);
                    live = parent != null && LiveSchm(parent.Id);
                }

                var cvty = _upti.CvtyInfo(old.FirstItem.EntityConnId);
                if (cvty == null) continue;

                // While the matched record's connectivity is still used, it drops this
                // connectivity and, for a wire, the surviving parent's connectivity.
                if (OneMoreConnectivityUsedSchm(macId))
                {
                    if (cvty.FirstItem != null)
                    {
                        if (_schm.ExistConnectivity)
                        {
                            ((Connectivity)cvty.SecondItem).RmvMatchId(_schm.EntityConnId);
                        }
                        if (live && parent.ExistConnectivity)
                        {
                            ((Connectivity)cvty.SecondItem).RmvMatchId(parent.EntityConnId);
                        }
                    }
                }

                // For a wire, a surviving parent's copy drops the match id. Its connectivity drops
                // the match's connectivity id, and again whenever the parent's connectivity is
                // still in use.
                if (wire && parent != null)
                {
                    if (live)
                    {
                        var schm = _upti.SchmInfo(parent.Id);
                        ((Connectivity)schm.SecondItem).RmvMatchId(macId);

                        var cvty2 = _upti.CvtyInfo(parent.EntityConnId);
                        ((Connectivity)cvty2.SecondItem).RmvMatchId(((Connectivity)cvty.FirstItem).Id);
                    }
                    if (OneMoreConnectivityUsedSchm(parent.Id))
                    {
                        var cvty2 = _upti.CvtyInfo(parent.EntityConnId);
                        ((Connectivity)cvty2.SecondItem).RmvMatchId(((Connectivity)cvty.FirstItem).Id);
                    }
                }
            }
        }

        void UpdateInnerMatchRelations(List<AbstractAction> actions, bool pinOrWire)
        {

            // Mirrors the match cleanup for inner matches: surviving records drop this id, and
            // connectivities still in use drop this connectivity.
            foreach (string id in ((Connectivity)_schm).InnerMatchIds.Keys)
            {
                if(LiveSchm(id))
                {
                    var old = _upti.SchmInfo(id);

                    ((Connectivity)old.SecondItem).RmvInnerMatchId(((Connectivity)_schm).Id);
                    if (pinOrWire)
                    {
                        // Tested on the working copy, so a gluer removed by this same delete no
                        // longer keeps the pin hidden.
                        if (!old.SecondItem.ExistGluier)
                        {
                            var ff = CircuitFindHelper.FindFigure(_design, id, CircuitLayerCategory.FIGURE) as PinFigure;
                            if (ff != null)
                            {
                                if (!ff.CanSee)
                                {
                                    actions.Add(new ShowPinFigureAction(ff));
                                }
                            }
                        }
                    }
                }

                if(OneMoreConnectivityUsedSchm(id))
                {
                    var old = _upti.SchmInfo(id);

                    Pair<EntityConn, EntityConn> cvty = _upti.CvtyInfo(old.FirstItem.EntityConnId);
                    if (cvty.FirstItem != null)
                    {
                        ((Connectivity)cvty.SecondItem).RmvInnerMatchId(_schm.EntityConnId);
                    }
                }
            }
        }

        void UpdateGluePointRelations()
        {
            bool pin = IsPin;

            // Every surviving glued segment loses this record's glue element and match. For a pin,
            // the segment's parent record and its connectivity also drop it.
            foreach (var gp in _schm.GluePoints)
            {
                foreach (var ge in gp.Glueiers)
                {
                    var live = ge.SchemSegmentId;
                    if (!LiveSchm(live)) continue; 

                    var schm = _upti.SchmInfo(live);
                    schm.SecondItem.RmvGlueElement(((Connectivity)_schm).Id, true);
                    ((Connectivity)schm.SecondItem).RmvMatchId(((Connectivity)_schm).Id);

                    if (!pin) continue;
                    if (string.IsNullOrEmpty(((Connectivity)schm.FirstItem).ParentId)) continue;

                    var sch = _upti.SchmInfo(((Connectivity)schm.FirstItem).ParentId);
                    ((Connectivity)sch.SecondItem).RmvMatchId(((Connectivity)_schm).Id);
                    var cvty = _upti.CvtyInfo(sch.FirstItem.EntityConnId);
                    ((Connectivity)cvty.SecondItem).RmvMatchId(_schm.EntityConnId);
                }
            }
        }

        bool IsPin
        {
            get
            {
                if (_f != null)
                {
                    if (_f.Category == (int)EntityType.Pin) return true;
                }
                return false;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// True when any usage item of the record's entity survives. Without an entity, it is true
        /// when the record itself survives and has connectivity. For example, an entity used by
        /// records A and B, with only A in the delete map, gives true.
        /// </summary>
        bool OneMoreConnectivityUsedSchm(string chekSchmId)
        { 
            var entityId = FindQueries.EntityIdBySchmId(_design, chekSchmId);

            bool liveCvty = false;

            if (!string.IsNullOrEmpty(entityId))
            {
                Usage usage = _design.CDocument.UsageMgr.Find<Usage>(entityId);
                foreach (var item in usage.SchemUsageItems)
                {
                    string schmId = item.Id;
                    if (LiveSchm(schmId))
                    {
                        liveCvty = true;
                        break;
                    }
                }
            }
            else
            {
                if (LiveSchm(chekSchmId))
                {
                    var schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(chekSchmId);
                    if (schm.ExistConnectivity) liveCvty = true;
                }
            }
             
            return liveCvty;
        }
         
        /// <summary>
        /// True only for a pin whose parent is a Device and which has inner matches.
        /// </summary>
        bool IsInnerMacthedDevicePin(SchmConn pinSchm)
        {
            if (pinSchm == null) return false;
            var schm = FindQueries.Schm(_design, pinSchm.ParentId);
            if (schm == null) return false;
            if (schm.Type != (int)EntityType.Device) return false;
            if (!((Connectivity)pinSchm).ExistInnerMatchs) return false;

            return true;
        }

        bool LiveSchm(string schmId)
        {
            // Liveness rests on absence from the map alone, so ids unknown to the design also
            // count as live.
            return !_delSchmMap.ContainsKey(schmId);
        }

        /// <summary>
        /// Pins, wire segments and lines count, read from the figure's category. Without a figure
        /// the answer is false.
        /// </summary>
        bool IsPinOrWireSegment
        {
            get
            {
                if (_f != null)
                {
                    switch ((EntityType)_f.Category)
                    {
                        case EntityType.Pin:
                        case EntityType.WIRE_SEGMENT:
                        case EntityType.Line: return true; 
                    }
                } 
                return false;
            }
        }

        /// <summary>
        /// Lines count as wires here, alongside wire segments.
        /// </summary>
        bool IsWireSegment
        {
            get
            {
                if (_f != null)
                {
                    switch ((EntityType)_f.Category)
                    {
                        case EntityType.WIRE_SEGMENT:
                        case EntityType.Line: return true; 
                    }
                }
                return false;
            }
        }
        #endregion
    }
}
