/*
 * Applies a plate code to pins by keeping a "Plate" follow text beside each pin and the
 * PinEntity's PlateCode in step. The constructor looks up the Connector, ECAD, Pin and Annotation
 * layers once. Excute builds text and entity actions for every pin and runs them as one
 * CircuitComponentCreation. It first requires the code to map to a text style: "*" maps to normal
 * and "@" to extend. If any pin's owner figure cannot be found, it aborts with an output message.
 * The UpdateActions overloads return only the text actions for one SchmConn and ignore unresolved
 * owners.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Control.Rule;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using GuiLabs.Undo;
using LocalizationPackage;
using System.Collections.Generic;
using CircuitDesignPresentor.Connection;

namespace CircuitDesignPresentor.Create
{
    public class PlateTypeCreator
    {        
        private ICircuitDesign _design;
        private CacheProjectManager _cpm;
        private ILayer _connLyr;
        private ILayer _devLyr;
        private ILayer _pinLyr;
        private ILayer _annoLyr;

        public PlateTypeCreator(ICircuitDesign design)
        {
            _design = design;
            _cpm = CacheProjectManager.FromMemory(_design.Project);
            _connLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Connector);
            _devLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.ECAD);
            _pinLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Pin);
            _annoLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Annotation);
        }

        /// <summary>
        /// Because GetSystemKey rejects anything but "*" or "@", an empty plate returns false here;
        /// text deletion is only reached through UpdateActions.
        /// </summary>
        public bool Excute(List<IFigure> pinFigs, string plate)
        {            
            SystemVariables svKey = GetSystemKey(plate);
            if (svKey == SystemVariables.none)
                return false;

            EntityOperationInfo eoi = new EntityOperationInfo();
            SchmFactory sf = new SchmFactory();
            bool tryToUpdatePinTxtFromLib = false;

            foreach (IFigure pinF in pinFigs)
            {
                var pinSchm = FindQueries.Schm(_design, pinF.UniqueName);
                // Pins for which the factory yields no SchmConn are skipped; the factory's own
                // actions are appended after all pin actions.
                var uptSchm = sf.UptSchm(_design, pinSchm);
                if (uptSchm == null)
                    continue;

                // Any pin whose owner cannot be found sets the flag that decides the abort below.
                bool notFoundParent;
                var pla = PlateTextActions(uptSchm, pinF, plate, out notFoundParent);
                tryToUpdatePinTxtFromLib |= notFoundParent;
                eoi.EtcActions.AddRange(pla);

                var pea = PinEntityActions(uptSchm, plate);
                eoi.EtcActions.AddRange(pea);                
            }

            // Actions already collected for other pins are dropped and nothing is executed.
            if (tryToUpdatePinTxtFromLib)
            {
                _design.App.AppendOutputTxt(MenuStrings.CannotUpdatePinTxtFromLib);
                return false;
            }

            eoi.EtcActions.AddRange(sf.UptSchmActions());
            CircuitComponentCreation cci = new CircuitComponentCreation(_design, eoi);
            cci.Execute();
            // The view is redrawn only after the actions have run.
            _design.Presentor.View.RenderAll(true);
            return true;
        }

        /// <summary>
        /// The owner-not-found flag is discarded, so an unresolvable owner just yields an empty
        /// list instead of an abort.
        /// </summary>
        public List<AbstractAction> UpdateActions(SchmConn uptSchm, string plate)
        {
            var acts = new List<AbstractAction>();

            if (uptSchm == null)
                return acts;

            //找出Pin圖形
            var pinF = CircuitFindHelper.FindFigure(_design, uptSchm.Id, _pinLyr);
            if (pinF == null)
                return acts;

            //找出Plate圖形，沒有則新增，有則修改
            bool dummy;
            var pla = PlateTextActions(uptSchm, pinF, plate, out dummy);
            acts.AddRange(pla);
            return acts;
        }

        /// <summary>
        /// Anything that is not a PinEntity gives an empty list; PlateCode can be any string, so
        /// its style key may be none.
        /// </summary>
        public List<AbstractAction> UpdateActions(SchmConn uptSchm, EntityPack e)
        {
            var pinE = e as PinEntity;
            if (pinE == null)
                return new List<AbstractAction>();
            return UpdateActions(uptSchm, pinE.PlateCode);            
        }

        //----------private methods----
        private List<AbstractAction> PlateTextActions(SchmConn uptSchm, IFigure pinF,
            string plate, out bool notFoundParent)
        {            
            notFoundParent = false;
            var resaults = new List<AbstractAction>();
            if (pinF == null)
                return resaults;

            var systemKey = GetSystemKey(plate);
            // No "Plate" text yet: one is created for a non-empty plate; otherwise the existing
            // text is changed, deleted or its stale entry dropped.
            if (!uptSchm.FollowTexts.ContainsKey("Plate"))
            {
                if (string.IsNullOrEmpty(plate))
                    return resaults;

                // The owner is searched first on the Connector layer, then on the ECAD layer; a
                // figure found there also needs the ECAD category, or notFoundParent is set.
                var parentF = CircuitFindHelper.FindFigure(_design, uptSchm.ParentId, _connLyr);
                if (parentF == null)
                {
                    parentF = CircuitFindHelper.FindFigure(_design, uptSchm.ParentId, _devLyr);
                    if (parentF == null || parentF.Category != (int)MenuFlag.ECAD)
                    {
                        notFoundParent = true;
                        return resaults;
                    }
                }

                // Text direction comes from the owner figure and the pin figure together.
                var direct = DirectionUtil.GetPinDirectionFromPinOwner(_design, parentF, pinF);

                //新增Plate類型文字創建器，並呼叫CreateActions()
                var ptc = new PlateTextCreator(_design, uptSchm, pinF.FitBox, direct, systemKey);
                var fs = ptc.GetFontStyle(systemKey);
                var rtns = ptc.CreateActions(plate, "Plate", fs);
                if (rtns.Count == 0)
                    return resaults;

                resaults.AddRange(rtns);
            }
            else
            {
                // The stored Id is resolved on the Annotation layer; if no figure is found, the
                // entry is removed at once and no action is produced.
                var sID = uptSchm.FollowTexts["Plate"];
                var fig = CircuitFindHelper.FindFigure(_design, sID, _annoLyr);
                if (fig == null)
                {
                    uptSchm.FollowTexts.Remove("Plate");
                    return resaults;
                }

                //修改Plate，不存在時刪除
                if (string.IsNullOrEmpty(plate))
                {
                    uptSchm.FollowTexts.Remove("Plate");
                    var selector = _design.Presentor.SelectionService;
                    resaults.Add(new DeleteFigureOnLayerAction(fig, _annoLyr, selector));
                    return resaults;
                }

                // The existing text figure keeps its place; only its content and style are
                // changed.
                var ptc = new PlateTextCreator(_design);
                var fs = ptc.GetFontStyle(systemKey);
                resaults.AddRange(ptc.ChangeActions(fig, plate, fs));
            }
            return resaults;
        }

        private List<AbstractAction> PinEntityActions(SchmConn pinSchm, string plate)
        {
            //找出對應資料Id
            var results = new List<AbstractAction>();

            var cvty = FindQueries.Cvty(_design, pinSchm);
            if (cvty == null)
                return results;

            var pinE = FindQueries.EntityByCvty<PinEntity>(_design, _cpm.EntityMgr, cvty);
            if (pinE == null)
                return results;

            // The new entity is a copy of the found one with PlateCode replaced, and the old/new
            // pair is what the update actions receive.
            var newPinE = new PinEntity(pinE) {PlateCode = plate};

            var ie = new List<Pair<EntityPack, EntityPack>>();
            ie.Add(new Pair<EntityPack, EntityPack>() {
                FirstItem = pinE, SecondItem = newPinE });

            // Shared connectivity updates through the project's shared models; otherwise the
            // document's entity manager updates the pin alone.
            if (cvty.Shared)
                results.Add(new UpdateShareModelAction(_design.Project, ie));
            else    
                results.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, pinE, newPinE));
            return results;
        }

        /// <summary>
        /// Each comparison is exact, so, for example, "#", "" or null all give none.
        /// </summary>
        private SystemVariables GetSystemKey(string plate)
        {
            SystemVariables svKey = SystemVariables.none;
            if (plate == "*") { svKey = SystemVariables.PLATENORMALTEXTSTYLE; }
            if (plate == "@") { svKey = SystemVariables.PLATEEXTENDTEXTSTYLE; }
            return svKey;
        }        
    }
}
