/*
 * Attaches sub-materials to one MFG component figure, taken from the current selection or picked
 * with a highlight tool. Once exactly one component is selected, AddSubPart opens a dialog seeded
 * with that figure's unique name. On OK, the dialog's delete list is removed through MfgDeletor
 * inside one undo transaction. Each entry in its add list then becomes a Whpa model, a child
 * SchmConn entry and a three-label compound figure, stacked row by row under the component. Each
 * addition runs as its own MfgComponentCreation action, and the view is redrawn once at the end.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraEditors;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.Collections; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class CreateSubMaterialCommand : CircuitCommand
    {
        public CreateSubMaterialCommand(ICircuitDesign design)
            : base(design)
        {
        }

        /// <summary>
        /// Returns false only when there is no design. A true result means the command has started,
        /// not that any part was added; the picking branch finishes later in Hpt_CollisionOccured.
        /// </summary>
        public override bool Run()
        {
            if (_design == null) return false;
            var selFs = _design.Presentor.SelectionService.SelectionFigures;
            var selF = CheckSelection(selFs);

            if (selF != null)
            {
                // The view returns to selection mode before the modal dialog opens, the same order
                // the picking branch uses.
                _design.Presentor.View.RestoreSelectionMode();
                AddSubPart(_design);
            }
            else
            {
                var tool = new HilightPickingTool(_design, EntityType.MFGComponent);
                _design.Presentor.Controller = tool;
                // The handler does not use its argument; it reads the picking tool back from
                // Presentor.Controller, so it does nothing once another controller has replaced
                // this tool.
                tool.CollisionOccured += Hpt_CollisionOccured;
            }

            return true;
        }

        private void Hpt_CollisionOccured(ICollisionChecker collCheck)
        {
            HilightPickingTool hz = _design.Presentor.Controller as HilightPickingTool;
            if (hz == null) return;
            // The picked figure replaces the whole selection because AddSubPart reads the
            // selection, not a parameter, and needs exactly one figure. A pick of any other
            // category shows a message and leaves the picking tool active.
            if (hz.CollisionChecker.CollisionFigure.Category == (int)EntityType.MFGComponent)
            {
                _design.Presentor.SelectionService.ClearAllSelections();
                _design.Presentor.SelectionService.Selects(new List<IFigure>() { hz.CollisionChecker.CollisionFigure });
                _design.Presentor.View.RestoreSelectionMode();
                AddSubPart(_design);
            }
            else
            {
                XtraMessageBox.Show("Select a connector.");
            }
        }
        
        /// <summary>
        /// Counts MFG component figures and returns the last one seen only when the count is
        /// exactly one. Other categories are ignored, so one component plus two wires still returns
        /// the component, while two components return null and Run falls back to picking.
        /// </summary>
        private IFigure CheckSelection(IDictionary<string, IFigure> ss)
        {
            IFigure selF = null;
            int selCnt = 0;
            foreach (var f in ss.Values)
            {
                if (f.Category == (int)EntityType.MFGComponent)
                {
                    selF = f;
                    selCnt++;
                }
                else
                {
                }
            }
            if (selCnt == 1) return selF;
            else return null;
        }

        public void AddSubPart(ICircuitDesign ad)
        {
            List<IFigure> selFs = ad.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();

            // Any selection count other than one ends here without opening the dialog.
            if (selFs.Count != 1) return;

            if (ad == null) return;
            ICircuitDesign _design = ad;

            // schmNode is the selected figure's UniqueName; it seeds the dialog and later looks up
            // the SchmConn that new parts are attached under.
            string schmNode = string.Empty;
            IFigure fig = null;
            if (selFs != null && selFs.Count() == 1)
            {
                schmNode = selFs[0].UniqueName;
                fig = selFs[0];
            }
            FrmAddSubMaterials frm = new FrmAddSubMaterials(ad, schmNode);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                List<SubPart> removeList = frm._deleteList;
                List<SubPart> addList = frm._addList;

                if (removeList.Count != 0)
                {
                    // Figures to delete are looked up by SubPart.UniqueName on the CoMaterial
                    // layer, and names with no figure are skipped. A name repeated in the delete
                    // list makes Dictionary.Add throw ArgumentException.
                    ILayer mfgLayer = AppHelper.GetLayer(_design, MfgLayerCategory.CoMaterial);
                    Dictionary<string, IFigure> figDel = new Dictionary<string, IFigure>();
                    foreach (var d in removeList)
                    {
                        IFigure f = mfgLayer.FindFigure(d.UniqueName);
                        if (f != null) figDel.Add(d.UniqueName, f);
                    }

                    MfgDeletor deletor = new MfgDeletor(_design, figDel, null);
                    List<AbstractAction> actions = deletor.Delete();

                    // RecordAction runs and records each deletion action, and the transaction
                    // groups them so a single undo reverses the whole removal.
                    using (Transaction.Create(_design.ActionManager))
                    {
                        ActionManager actionManager = _design.ActionManager;
                        foreach (var action in actions)
                        {
                            actionManager.RecordAction(action);
                        }
                    }

                    _design.App.UpdateToolbarUIs(null);

                    // The object tree is rebuilt only when the deletor reports it is needed; the
                    // MFG map and grid are refreshed only when MFG is also the active module.
                    if (deletor.NeedUpdateTree)
                    {
                        UpdateTreeAction updateTreeAction = new UpdateTreeAction(_design, true, false, false);
                        updateTreeAction.Execute();
                        if (AccessConfigService.AccessConfiguration.ActiveModule ==
                            CommPackage.Apps.MFG.ToString())
                            MFGHelper.UpdateMfgMapAndGrid(_design, 2, true, true, null);
                    }
                }

                // Rows start at the component's bottom-left corner. When the component already has
                // more than one child figure, MFGHelper's left and bottom over those children are
                // used instead, so new rows follow the existing ones.
                double top = fig.FitBox.Bottom;
                double left = fig.FitBox.Left;
                IEnumerable<IFigure> childFs = MFGHelper.GetChildFigures(_design, fig.UniqueName);
                if (childFs.Count() > 1)
                {
                    left = MFGHelper.GetPtLeft(childFs);
                    top = MFGHelper.GetPtBottom(childFs);
                }
                foreach (var d in addList)
                {
                    string layerCat = MfgLayerCategory.CoMaterial.ToString();
                    EntityOperationInfo orContent = new EntityOperationInfo();

                    // tCCh is the node's current SchmConn and fCv is a new one built from it. fCv
                    // gains each new child id, and the pair (tCCh, fCv) is submitted as a
                    // connectivity update.
                    SchmConn tCCh = FindQueries.Schm(_design, schmNode);
                    SchmConn fCv = new SchmConn(tCCh);
                    // The model takes its fields from the SubPart. Unit is fixed to "EA" and Type
                    // to CoMaterial; the same Id later names both the schematic entry and the
                    // figure.
                    Whpa comp = new Whpa
                    {
                        Name = d.PartNo,
                        PartNumber = d.PartNo,
                        Description = d.Description,
                        Qty = d.Qty,
                        Unit = "EA",
                        Manufacturer = d.Manufacturer,
                        OptionExpression = d.Opt,
                        LibraryId = d.LibraryId,
                        Type = (int)EntityType.CoMaterial,
                        SubType = d.SubType
                    };

                    orContent.CreateModels.Add(comp);
                    // The link runs both ways: the new entry names fCv as its parent, and fCv
                    // lists the new id as a child.
                    var schmComp = new SchmConn() { Id = comp.Id, Type = (int)EntityType.CoMaterial, ParentId = fCv.Id };
                    orContent.CreateSchemCvties.Add(schmComp);
                    fCv.AddChildId(comp.Id);

                    // The first label is SubType when set; otherwise it is the upper-cased enum
                    // name of comp.Type, which for CoMaterial gives "COMATERIAL". "ETC" is used
                    // only if both are empty.
                    string typeName = System.Enum.GetName(typeof(EntityType), comp.Type).ToUpper();
                    string typeText = string.IsNullOrEmpty(comp.SubType) ? typeName : comp.SubType;
                    if (string.IsNullOrEmpty(typeText)) typeText = "ETC";
                    TextFigure typeFig = new TextFigure(typeText, new PointD(), 2d);
                    typeFig.FillColor = System.Drawing.Color.LimeGreen;
                    MFGHelper.SetBoundbox_Recusive(ad.Presentor.View.ViewHandler as ViewHandler, typeFig);
                    TextFigure partNoFig = new TextFigure(string.IsNullOrEmpty(comp.PartNumber) ? "-" : comp.PartNumber, new PointD(), 2d);
                    partNoFig.FillColor = System.Drawing.Color.White;
                    MFGHelper.SetBoundbox_Recusive(ad.Presentor.View.ViewHandler as ViewHandler, partNoFig);
                    // Each label is moved so its left edge sits 0.5 to the right of the previous
                    // label's right edge, with top edges aligned. For example, a type label ending
                    // at x=10 and a part label starting at x=0 gives a shift of 10.5. Bounds are
                    // recomputed after every Move so the next label measures from the moved box.
                    partNoFig.Move(new Vector2D(typeFig.FitBox.Right - partNoFig.FitBox.Left + 0.5, typeFig.FitBox.Top - partNoFig.FitBox.Top));
                    MFGHelper.SetBoundbox_Recusive(ad.Presentor.View.ViewHandler as ViewHandler, partNoFig);
                    // The third label is the quantity followed by the unit, so a quantity of 3
                    // shows "3EA".
                    TextFigure descFig = new TextFigure(string.IsNullOrEmpty(d.Qty.ToString()) ? "1EA" : d.Qty.ToString() + comp.Unit, new PointD(), 2d);
                    descFig.FillColor = System.Drawing.Color.White;
                    MFGHelper.SetBoundbox_Recusive(ad.Presentor.View.ViewHandler as ViewHandler, descFig);
                    descFig.Move(new Vector2D(partNoFig.FitBox.Right - descFig.FitBox.Left + 0.5, partNoFig.FitBox.Top - descFig.FitBox.Top));
                    MFGHelper.SetBoundbox_Recusive(ad.Presentor.View.ViewHandler as ViewHandler, descFig);
                    // The three labels form one compound figure named with the model Id, which
                    // ties the drawn row to its Whpa model.
                    CompoundFigure fig1 = new CompoundFigure(
                        new List<ZenbeNex.IFigure>()
                        {
                        typeFig,
                        partNoFig,
                        descFig
                        });
                    fig1.UniqueName = comp.Id;
                    fig1.Category = (int)EntityType.CoMaterial;

                    // The row's top-left corner is moved onto (left, top). top then becomes this
                    // row's bottom, so the next added part starts directly under it.
                    fig1.Move(new Vector2D(left - fig1.FitBox.Left, top - fig1.FitBox.Top));
                    MFGHelper.SetBoundbox_Recusive(ad.Presentor.View.ViewHandler as ViewHandler, fig1);
                    top = fig1.FitBox.Bottom;

                    // orContent carries the connectivity update, the new figure on the CoMaterial
                    // layer and a tree refresh. MfgComponentCreation runs them through its own
                    // Execute, not through the ActionManager transaction used for deletion.
                    orContent.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(tCCh, fCv));
                    orContent.CreateFigures.Add(new Pair<IFigure, string>(fig1, layerCat));
                    UpdateTreeAction updteTreeAction = new UpdateTreeAction(_design, true, false, false);
                    orContent.AddedObjectTreeNodeActions.Add(updteTreeAction);

                    CircuitDesignPresentor.CompositeAction.MfgComponentCreation action = new CircuitDesignPresentor.CompositeAction.MfgComponentCreation(_design, orContent);
                    action.Execute();
                }

                // A single full redraw follows all additions.
                _design.Presentor.View.RenderAll(true);
            }
        }

    }
}
