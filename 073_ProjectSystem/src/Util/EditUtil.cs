/*
 * Static helpers behind the edit and delete commands of the circuit design GUI. The two
 * additional-property methods share one gate: the design must be non-null, exactly one figure must
 * be selected, and an EntityPack must be found under that figure's UniqueName.
 * CanAddAdditionalProperties checks only this gate. EditAdditionalProperties repeats it, seeds
 * default attributes for MFG entity types, opens the editor dialog and records the result as an
 * undoable action. AddSubPart branches on the active module, and the CanDelete methods combine an
 * authorization check with the state of a diagram or project.
 */
namespace ProjectSystem.Util
{
    using CircuitDesignCommands.DrawingCommand.MFG;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPresentor;
    using CircuitDesignPresentor.Action;
    using CircuitDesignPresentor.CompositeAction;
    using CircuitDesignPresentor.Create.MFG;
    using CircuitDesignPresentor.Gui.MFG.Component;
    using GuiLabs.Undo;
    using ZenbeNex;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    // using ProjectSystem.Services; (no file declares this namespace)

    public static class EditUtil
    {
        /// <summary>
        /// Returns true only when EditAdditionalProperties would get past its checks and reach the
        /// dialog; zero or several selected figures give false.
        /// </summary>
        public static bool CanAddAdditionalProperties(ICircuitDesign design)
        {
            if (null == design) return false;

            // SelectionFigures is read as pairs whose values are the figures; only the count and
            // the first figure are used.
            List<IFigure> sels = design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (sels.Count != 1)
                return false;

            EntityPack entityPack = design.CDocument.EntityMgr.Find<EntityPack>(sels[0].UniqueName);
            if (null == entityPack)
                return false;

            return true;
        }

        public static void EditAdditionalProperties(ICircuitDesign design)
        {
            if (null == design)
                return;

            List<IFigure> sels = design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (sels.Count != 1)
                return;

            EntityPack entityPack = design.CDocument.EntityMgr.Find<EntityPack>(sels[0].UniqueName);
            if (null == entityPack)
                return;

            // Sub-entities, masters and cavity parts get three shared attributes, each added only
            // when its key is absent, so existing values survive. The defaults are written
            // straight into the attribute map before the dialog opens, so they stay on the entity
            // whether or not the dialog ends with OK.
            if (entityPack.Type == (int)EntityType.MFG_SUB_ENTITY || entityPack.Type == (int)EntityType.MFG_MASTER || entityPack.Type == (int)EntityType.MFG_CAVITY_PART)
            {
                if (!entityPack.Attributes.ContainsKey("TML_COMPRESS_MAN"))
                {
                    entityPack.Attributes.Add("TML_COMPRESS_MAN", new AttributeEntity()
                    {
                        Type = AttributeType.Bool,
                        Value = "false"
                    });
                }

                if (!entityPack.Attributes.ContainsKey("BEFORE_CRIMP"))
                {
                    entityPack.Attributes.Add("BEFORE_CRIMP", new AttributeEntity()
                    {
                        Type = AttributeType.String,
                        Value = string.Empty
                    });
                }

                if (!entityPack.Attributes.ContainsKey("HEAT_SHRINK_TUBE"))
                {
                    entityPack.Attributes.Add("HEAT_SHRINK_TUBE", new AttributeEntity()
                    {
                        Type = AttributeType.String,
                        Value = string.Empty
                    });
                }

                // Masters also get MAIN_CIRCUIT, BRIDGE_CIRCUIT, LEFT_STRIP and RIGHT_STRIP, each
                // as an empty string when not already present.
                if (entityPack.Type == (int)EntityType.MFG_MASTER)
                {
                    if (!entityPack.Attributes.ContainsKey("MAIN_CIRCUIT"))
                    {
                        entityPack.Attributes.Add("MAIN_CIRCUIT", new AttributeEntity()
                        {
                            Type = AttributeType.String,
                            Value = string.Empty
                        });
                    }
                    if (!entityPack.Attributes.ContainsKey("BRIDGE_CIRCUIT"))
                    {
                        entityPack.Attributes.Add("BRIDGE_CIRCUIT", new AttributeEntity()
                        {
                            Type = AttributeType.String,
                            Value = string.Empty
                        });
                    }

                    if (entityPack.Type == (int)EntityType.MFG_MASTER)
                    {
                        if (!entityPack.Attributes.ContainsKey("LEFT_STRIP"))
                            entityPack.Attributes.Add("LEFT_STRIP", new AttributeEntity()
                            {
                                Type = AttributeType.String,
                                Value = string.Empty
                            });
                        if (!entityPack.Attributes.ContainsKey("RIGHT_STRIP"))
                            entityPack.Attributes.Add("RIGHT_STRIP", new AttributeEntity()
                            {
                                Type = AttributeType.String,
                                Value = string.Empty
                            });
                    }
                }
            }

            // Entity types outside the three MFG kinds reach the dialog with only the attributes
            // they already hold.
            FrmEditAdditionalProperties frmEditProp = new FrmEditAdditionalProperties(design, entityPack);
            if (DialogResult.OK == frmEditProp.ShowDialog())
            {
                Dictionary<string, AttributeEntity> updateAttrs = frmEditProp.Attrs();
                // A null map from the dialog ends the edit without recording anything, even after
                // OK.
                if (null == updateAttrs)
                    return;

                ActionManager actions = design.ActionManager;
                // The update is recorded inside a Transaction on the design's ActionManager, so
                // the attribute change goes onto the undo history as one step.
                using (Transaction tran = Transaction.Create(actions))
                {
                    UpdateEntityAttrAction action = new UpdateEntityAttrAction(entityPack, updateAttrs);
                    actions.RecordAction(action);
                }
            }
        }

        public static void AddSubPart(ICircuitDesign design)
        {
            if (null == design)
                return;

            List<IFigure> sels = design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (sels.Count != 1)
                return;

            // The single-selection check above applies to both branches, but only the non-Mfg
            // branch uses the selected figure.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString())
            {
                CreateSubMaterialCommand command = new CreateSubMaterialCommand(design);
                command.AddSubPart(design);
            }
            else
            {
                FrmAddObject frmAdd = new FrmAddObject(design, null, AssignParentType.NONE);
                frmAdd.Text = design.Project.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.AddSubPart);
                if (DialogResult.OK == frmAdd.ShowDialog())
                {
                    // The selected figure's UniqueName is passed as the only entry of the
                    // creator's name list, together with the dialog's Pai value.
                    EtcPartCreator creator = new EtcPartCreator(design, new List<string>() { sels[0].UniqueName }, frmAdd.Pai);
                    EntityOperationInfo operationInfo = creator.Operate();
                    // A null result from Operate means there is nothing to create, so the
                    // component creation and the redraw are skipped.
                    if (null == operationInfo)
                        return;

                    CircuitComponentCreation comCreation = new CircuitComponentCreation(design, operationInfo);
                    comCreation.Execute();
                    // The whole view is redrawn after creation so the new component is shown.
                    design.Presentor.View.RenderAll(true);
                }
            }
        }

        /// <summary>
        /// Dispatches on the tree node level: diagram and project nodes go to their own checks, and
        /// any other level, a null app or an empty id gives false.
        /// </summary>
        public static bool CanDeleteTreeNode(CircuitDesignPackage.Document.IApp app, string id, int nodeLevel)
        {
            if (null == app || string.IsNullOrEmpty(id))
                return false;

            switch (nodeLevel)
            {
                case (int)ProjectNodeType.DIAGRAM:
                    return CanDeleteDiagram(app, id);
                case (int)ProjectNodeType.PROJECT:
                    return CanDeleteProject(app, id);
            }

            return false;
        }

        /// <summary>
        /// Requires the 'Edit Drawing' right, and even with it deletion is refused while
        /// app.ContainsDiagram reports the id. This method does not check app for null, so direct
        /// callers must pass a non-null app.
        /// </summary>
        public static bool CanDeleteDiagram(CircuitDesignPackage.Document.IApp app, string id)
        {
            if (!app.AuthMgr.EnabledByAuth("Edit Drawing"))
                return false;

            if (app.ContainsDiagram(id))
                return false;

            return true;
        }

        /// <summary>
        /// Requires the 'Edit Project' right and a project found in the project tree under the id
        /// whose EmptyLiveDesign is true; an unknown id gives false.
        /// </summary>
        public static bool CanDeleteProject(CircuitDesignPackage.Document.IApp app, string id)
        {
            if (!app.AuthMgr.EnabledByAuth("Edit Project"))
                return false;

            IProject proj = app.ProjectTree.FindProject(id);
            if (proj != null)
            {
                if (proj.EmptyLiveDesign)
                    return true;
            }

            return false;
        }
    }
}
