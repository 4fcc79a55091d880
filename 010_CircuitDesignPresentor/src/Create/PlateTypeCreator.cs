using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using LocalizationPackage;

using System.Collections.Generic;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// Turns a plate code on a set of pin figures into undoable actions: the pin entity's PlateCode
    /// is updated and a "Plate" follow text on the annotation layer is created, changed or deleted.
    /// </summary>
    public class PlateTypeCreator
    {
        #region Fields

        private ICircuitDesign _design;
        private CacheProjectManager _cpm;

        private ILayer _connLyr;
        private ILayer _devLyr;
        private ILayer _pinLyr;
        private ILayer _annoLyr;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PlateTypeCreator" /> class.
        /// </summary>
        /// <param name="design">The design.</param>
        public PlateTypeCreator(ICircuitDesign design)
        {
            this._design = design;
            _cpm = CacheProjectManager.FromMemory(_design.Project);

            _connLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Connection);
            _devLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Device);
            _pinLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Pin);
            _annoLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Annotation);
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        /// Applies the specified plate to the given pin figures.
        /// </summary>
        /// <param name="pinFigs">The pin figures.</param>
        /// <param name="plate">The plate.</param>
        /// <returns></returns>
        public bool Excute(List<IFigure> pinFigs, string plate)
        {
            // Only "*" and "@" map to a size factor key. Any other code, including empty or null,
            // gives -1 and the whole call returns false before any action is built.
            SystemVariables key = GetSystemKey(plate);
            if ((int)key == -1)
                return false;

            EntityOperationInfo compOpInfo = new EntityOperationInfo();

            SchmFactory sFactory = new SchmFactory();
            bool notFoundParent = false;

            SchmConn uptSchm;
            foreach (IFigure fig in pinFigs)
            {
                // Get source scheme informations.
                SchmConn srcSchm = FindQueries.Schm(_design, fig.UniqueName);

                // Add
                uptSchm = sFactory.UptSchm(_design, srcSchm);
                // A pin whose scheme has no parent gives no update scheme, so it is skipped and
                // not counted as a failure.
                if (uptSchm == null) //source schame conn has no parent.
                    continue;

                // Create text actions.
                bool pinNotFoundParent;
                List<AbstractAction> plateTextActions = PlateTextActions(uptSchm, fig, plate, out pinNotFoundParent);
                notFoundParent |= pinNotFoundParent;
                // The flag accumulates over all pins, so any pin without a usable parent triggers
                // the missing-parent abort below.
                compOpInfo.EtcActions.AddRange(plateTextActions);

                // Create entity model actions.
                List<AbstractAction> pinEntityActions = PinEntityActions(uptSchm, plate);
                compOpInfo.EtcActions.AddRange(pinEntityActions);
            }

            // This check comes before anything runs, so an abort discards every collected action
            // and the design stays unchanged.
            if (notFoundParent)
            {
                _design.App.AppendOutputTxt(MenuStrings.NotFoundParent);
                return false;
            }

            // Add actions of updated schemconn.
            compOpInfo.EtcActions.AddRange(sFactory.UptSchmActions());

            // Execute composite action.
            CircuitComponentCreation cca = new CircuitComponentCreation(_design, compOpInfo);
            // All text, entity and scheme updates run as one composite action, so a single undo
            // reverts the whole plate assignment.
            cca.Execute();

            // RefreshView
            _design.Presentor.View.RenderAll(true);
            return true;
        }

        /// <summary>
        /// Dies the schematic plate actions.
        /// </summary>
        /// <param name="uptSchm">The update SchmConn.</param>
        /// <param name="plate">The plate.</param>
        public List<AbstractAction> UpdateActions(SchmConn uptSchm, string plate)
        {
            // This path builds only text actions. The pin entity's PlateCode is not touched, and
            // any missing-parent result is ignored.
            List<AbstractAction> actions = new List<AbstractAction>();
            if (uptSchm == null)
                return actions;

            IFigure pinF = CircuitFindHelper.FindFigure(_design, uptSchm.Id, _pinLyr);
            if (pinF == null)
                return actions;

            bool notFoundParent = false;
            List<AbstractAction> textActs = PlateTextActions(uptSchm, pinF, plate, out notFoundParent);
            actions.AddRange(textActs);

            return actions;
        }

        /// <summary>
        /// Dies the schematic plate actions.
        /// </summary>
        /// <param name="uptSchm">The update SchmConn.</param>
        /// <param name="e">The pin entity.</param>
        /// <returns></returns>
        public List<AbstractAction> UpdateActions(SchmConn uptSchm, EntityPack e)
        {
            PinEntity pEntity = e as PinEntity;
            if (pEntity == null)
                return new List<AbstractAction>();

            // Reuses the plate code already stored on the entity, so the text is brought in line
            // with the model.
            return UpdateActions(uptSchm, pEntity.PlateCode);
        }

        #endregion Methods

        /// <summary>
        /// Creates the plate text actions.
        /// </summary>
        /// <param name="uptSchm">The update SchmConn.</param>
        /// <param name="pinF">The pin figure.</param>
        /// <param name="plate">The plate.</param>
        /// <param name="notFoundParent">Whether the parent figure was not found.</param>
        /// <returns></returns>
        private List<AbstractAction> PlateTextActions(SchmConn uptSchm, IFigure pinF, string plate, out bool notFoundParent)
        {
            // The flag is set only when a new text is needed and no usable parent is found.
            notFoundParent = false;
            List<AbstractAction> actions = new List<AbstractAction>();

            if (pinF == null)
                return actions;

            SystemVariables key = GetSystemKey(plate);

            // Update parent
            if (!uptSchm.FollowTexts.ContainsKey("Plate"))
            {
                // With no existing text and an empty plate there is nothing to show, so no text is
                // created.
                if (string.IsNullOrEmpty(plate))
                    return actions;

                IFigure parentF = CircuitFindHelper.FindFigure(_design, uptSchm.ParentId, _connLyr);
                if (parentF == null)
                {
                    // A parent that is not on the connection layer must be a device-category
                    // figure on the device layer. Otherwise the text cannot be placed.
                    parentF = CircuitFindHelper.FindFigure(_design, uptSchm.ParentId, _devLyr);
                    if (parentF == null || parentF.Category != (int)EntityType.Device)
                    {
                        notFoundParent = true;
                        return actions;
                    }
                }

                // Get pin owner direction.
                Direction dir = DirectionUtil
                    .GetPinDirectionFromPinOwner(_design, parentF, pinF);

                // Create DynamicText actions.
                PlateTextCreator pcreator = new PlateTextCreator(_design, uptSchm, pinF.FitBox, dir, key);
                FontInfo fontinfo = pcreator.GetFontStyle(key, null);
                List<AbstractAction> newTextActions = pcreator.CreateActions(plate, "Plate", fontinfo);
                // If the creator yields nothing, the result is an empty list and no text is
                // placed.
                if (newTextActions.Count == 0)
                    return actions;

                actions.AddRange(newTextActions);
            }
            // Update exist text.
            else
            {
                string pTxtId = uptSchm.FollowTexts["Plate"];
                IFigure pTxtF = CircuitFindHelper.FindFigure(_design, pTxtId, _annoLyr);
                if (pTxtF == null)
                {
                    // The key points at a text figure that no longer exists, so the stale key is
                    // dropped and nothing is recreated in this call.
                    uptSchm.FollowTexts.Remove("Plate");
                    return actions;
                }

                // If to remove plate textes.
                if (string.IsNullOrEmpty(plate))
                {
                    // The key is removed from the scheme directly, outside the undoable delete
                    // action.
                    uptSchm.FollowTexts.Remove("Plate");

                    // Delete plate text figures.
                    ISelectionService ss = _design.Presentor.SelectionService;
                    actions.Add(new DeleteFigureOnLayerAction(pTxtF, _annoLyr, ss));
                    return actions;
                }

                PlateTextCreator pcreator = new PlateTextCreator(_design, uptSchm, pTxtF.FitBox, Direction.None, key);
                FontInfo fontinfo = pcreator.GetFontStyle(key, null);
                actions.AddRange(pcreator.ChangeActions(pTxtF, plate, fontinfo));
            }

            return actions;
        }

        /// <summary>
        /// Pins the entity actions.
        /// </summary>
        /// <param name="pinSchm">The pin SchmConn.</param>
        /// <param name="plate">The plate.</param>
        private List<AbstractAction> PinEntityActions(SchmConn pinSchm, string plate)
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            // Get pin entity conn informations.
            EntityConn pinEConn = FindQueries.Cvty(_design, pinSchm);
            if (pinEConn == null)
                return actions;

            // Both a connectivity record and an existing pin entity are required. Without them no
            // entity action is produced.
            PinEntity oldPE = FindQueries.EntityByCvty<PinEntity>(_design, _cpm.EntityMgr, pinEConn);
            if (oldPE == null)
                return actions;

            // Update PlateCode
            PinEntity newPE = new PinEntity(oldPE);
            newPE.PlateCode = plate;

            List<Pair<EntityPack, EntityPack>> uptPes = new List<Pair<EntityPack, EntityPack>>();
            uptPes.Add(new Pair<EntityPack, EntityPack>() { FirstItem = oldPE, SecondItem = newPE });

            // A shared pin entity is updated through the project-wide shared model. A local one is
            // updated through this document's entity manager.
            if (pinEConn.Shared)
                actions.Add(new UpdateShareModelAction(_design.Project, uptPes));
            else
                actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, oldPE, newPE));

            return actions;
        }

        private SystemVariables GetSystemKey(string plate)
        {
            // -1 is the "no size factor" marker that callers test for. If neither comparison
            // matches, it is returned unchanged. The two plate keys are those
            // FindSettings.GetPlateSystemVariable gives the same codes.
            SystemVariables key = (SystemVariables)(-1);
            if (plate == "*")
            {
                key = SystemVariables.PinPlateGold;
            }

            if (plate == "@")
            {
                key = SystemVariables.PinPlateSilver;
            }

            return key;
        }
    }
}
