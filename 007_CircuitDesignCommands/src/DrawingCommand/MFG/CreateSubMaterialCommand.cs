/*
 * Lets the user attach sub-materials to a single pattern figure. Run takes the pattern from the
 * current selection when exactly one pattern is selected. Otherwise it installs a
 * HilightPickingTool as the controller and waits for the user to pick one. Both paths reselect
 * only that figure and open FrmAddSubMaterials through AddSubPart. On OK, the listed parts are
 * deleted from the WHPA layer as one undo transaction. Each added part then becomes a Whpa model,
 * a child connectivity record and a three-text label figure, created through MfgComponentCreation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;
// using ZenbeNex.CommandStack; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Create;
using DevExpress.XtraEditors;
using CircuitDesignPresentor.CreationTool;
using System.Windows.Forms;
using CircuitDesignPresentor.Gui.MFG.Component;
// using ZenbeNex.History; (no file declares this namespace)

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class CreateSubMaterialCommand : CircuitCommand
    {
        public CreateSubMaterialCommand(ICircuitDesign design)
            : base(design)
        { }

        public override bool Run()
        {
            if (_design == null) return false;

            // Only the values of this dictionary are examined, and its keys are ignored.
            IDictionary<string, IFigure> dic = _design.Presentor.SelectionService.SelectionFigures;
            // Null means zero patterns or more than one. Two selected patterns, for example, fall
            // through to the picking tool.
            IFigure check = CheckSelection(dic);
            if (check != null)
            {
                // The selection is reduced to the pattern alone because AddSubPart returns unless
                // exactly one figure is selected. Other figures selected next to it would block
                // the dialog.
                _design.Presentor.SelectionService.ClearAllSelections();
                _design.Presentor.SelectionService.Selects(new List<IFigure> { check });
                _design.Presentor.View.RestoreSelectionMode();
                AddSubPart(_design);
            }
            else
            {
                // The tool is created for EntityType.PATTERN. The handler is attached after the
                // tool becomes the controller, because the handler looks the tool up through the
                // controller.
                HilightPickingTool hpt = new HilightPickingTool(_design, EntityType.PATTERN);
                _design.Presentor.Controller = hpt;
                hpt.CollisionOccured += new HilightPickingTool.CollisionOccurHandler(Hpt_CollisionOccured);
            }
            return true;
        }

        void Hpt_CollisionOccured(ZenbeNex.Kernel.ICollisionChecker collCheck)
        {
            // The collCheck argument is not used. If the controller has been replaced since the
            // pick began, the event is ignored.
            HilightPickingTool hpt = _design.Presentor.Controller as HilightPickingTool;
            if (hpt == null) return;
            
            // A collision with anything other than a pattern only shows a message, and the picking
            // tool stays active.
            if (hpt.CollisionChecker.CollisionFigure.Category == (int)EntityType.PATTERN)
            {
                _design.Presentor.SelectionService.ClearAllSelections();
                _design.Presentor.SelectionService.Selects(new List<IFigure> { hpt.CollisionChecker.CollisionFigure });
                _design.Presentor.View.RestoreSelectionMode();

                AddSubPart(_design);
            }
            else
            {
                XtraMessageBox.Show(@"Select a connector.");
            }
        }

        /// <summary>
        /// Counts pattern figures and ignores all others. For example, a pattern plus two text
        /// figures gives count 1 and returns the pattern, while two patterns give count 2 and
        /// return null.
        /// </summary>
        private IFigure CheckSelection(IDictionary<string, IFigure> ss)
        {
            IFigure fig = null;
            int count = 0;
            foreach (IFigure f in ss.Values)
            {               
                if (f.Category == (int)EntityType.PATTERN)
                {
                    fig = f;
                    count++;
                }
            }

            if (count == 1)
                return fig;
            else
                return null;
        }

        public void AddSubPart(ICircuitDesign ad)
        {
            List<IFigure> list = ad.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            // The parent must be the one selected figure. Its UniqueName identifies it both to the
            // dialog and to FindQueries.Schm.
            if (list.Count != 1)
            { return; }

            if (ad == null)
                return;
            var design = ad;
            string targetUsid = string.Empty;
            IFigure targetPFig = null;
            if (list != null && list.Count() == 1)
            {
                targetUsid = list[0].UniqueName;
                targetPFig = list[0];
            }
            FrmAddSubMaterials subPartView = new FrmAddSubMaterials(ad, targetUsid);
            // Nothing is changed unless the dialog returns OK.
            if (subPartView.ShowDialog() == DialogResult.OK)
            {
                List<SubPart> deleteList = subPartView._deleteList;
                List<SubPart> addList = subPartView._addList;

                if (deleteList.Count > 0)
                {
                    //do delete
                    ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.WHPA);
                    
                    // Parts to delete are looked up by UniqueName on the WHPA layer, and names
                    // with no figure there are skipped. A name repeated in deleteList would make
                    // Dictionary.Add throw.
                    Dictionary<string, IFigure> selFigures = new Dictionary<string, IFigure>();
                    foreach (SubPart sp in deleteList)
                    {
                        SubPart item = sp;
                        IFigure fig = layer.FindFigure(item.UniqueName);
                        if (fig != null)
                            selFigures.Add(item.UniqueName, fig);
                    }

                    var deletor = new CircuitDesignPresentor.Delete.MfgDeletor(design, selFigures, null);
                    var actions = deletor.Delete();
                    var actManager = design.ActionManager;
                    // The deletor's actions are recorded inside one transaction, so they form a
                    // single undo step.
                    using (var t = GuiLabs.Undo.Transaction.Create(actManager))
                    {
                        foreach (var action in actions)
                        {
                            actManager.RecordAction(action);
                        }
                    }
                    //update app
                    var app = design.App;
                    app.UpdateToolbarUIs(null);
                    //update circuit tree
                    if (deletor.NeedUpdateTree)
                    {
                        // The tree is refreshed only when the deletor asks for it. The MFG map and
                        // grid are also refreshed when the active module is Mfg.
                        var updateTreeAction = new CircuitDesignPresentor.Action.UpdateTreeAction(design, true, false, false);
                        updateTreeAction.Execute();
                        if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString())
                            CircuitDesignPresentor.Helper.MFG.MFGHelper.UpdateMfgMapAndGrid(design, 2, true, true);
                    }
                }

                // The new labels start from the pattern's left edge and bottom. When the pattern
                // has more than one child figure, these anchors come from MFGHelper over those
                // children instead.
                double ptBottom = targetPFig.FitBox.Bottom;
                double ptLeft = targetPFig.FitBox.Left;

                List<IFigure> constraintConnerFigs = MFGHelper.GetChildFigures(design, targetPFig.UniqueName).ToList();
                if (constraintConnerFigs.Count > 1)
                {
                    ptLeft = MFGHelper.GetPtLeft(constraintConnerFigs);
                    ptBottom = MFGHelper.GetPtBottom(constraintConnerFigs);
                }

                foreach (SubPart sp in addList)
                {
                    SubPart item = sp;
                    string category = MfgLayerCategory.WHPA.ToString();

                    EntityOperationInfo record = new EntityOperationInfo();

                    // The parent record is fetched on every iteration. The pair (parentConn,
                    // schmConn) is later queued in UpdateSchemCvties, and schmConn carries the
                    // added child ids.
                    SchmConn parentConn = FindQueries.Schm(design, targetUsid);
                    SchmConn schmConn = new SchmConn(parentConn);

                    Whpa whpa = new Whpa();
                    whpa.Name = item.PartNo;
                    whpa.PartNumber = item.PartNo;
                    whpa.Description = item.Description;
                    whpa.Qty = item.Qty;
                    // The unit is always "EA", and the quantity text reuses it.
                    whpa.Unit = "EA";
                    whpa.Manufacturer = item.Manufacturer;
                    whpa.OptionExpression = item.Opt;
                    whpa.LibraryId = item.LibraryId;
                    whpa.Type = (int)EntityType.Whpa;
                    whpa.SubType = item.SubType;
                    record.CreateModels.Add(whpa);

                    // The connectivity child shares the Whpa Id and is parented to schmConn.
                    SchmConn childConn = new SchmConn
                    {
                        Id = whpa.Id,
                        Type = (int)EntityType.Whpa
                    };
                    childConn.ParentId = schmConn.Id;

                    record.CreateSchemCvties.Add(childConn);

                    schmConn.AddChildId(whpa.Id);

                    //draw figure
                    string fName = System.Enum.GetName(typeof(EntityType), whpa.Type).ToUpper();
                    // The label shows SubType when one is set, otherwise the upper-cased
                    // EntityType name, with "ETC" as the last fallback.
                    string typeName = string.IsNullOrEmpty(whpa.SubType) ? fName : whpa.SubType;
                    if (string.IsNullOrEmpty(typeName)) typeName = "ETC";
                    TextFigure parentCate = new TextFigure(typeName, new PointD(), 2);
                    parentCate.FillColor = Color.LimeGreen;
                    // The bounding box is recomputed after each text is created or moved, so the
                    // following FitBox reads reflect its real size and position.
                    MFGHelper.SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, parentCate);

                    string partNo = string.IsNullOrEmpty(whpa.PartNumber) ? "-" : whpa.PartNumber;
                    TextFigure compName = new TextFigure(partNo, new PointD(), 2);
                    compName.FillColor = Color.White;
                    MFGHelper.SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, compName);
                    // Each text is shifted to sit 0.5 to the right of the previous one, with its
                    // top aligned to it. If parentCate.Right is 10 and compName.Left is 0,
                    // compName moves 10.5 along x.
                    double distanceName = parentCate.FitBox.Right - compName.FitBox.Left + 0.5;
                    compName.Move(new Vector2D(distanceName, parentCate.FitBox.Top - compName.FitBox.Top));

                    MFGHelper.SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, compName);

                    // A quantity of 3 gives "3EA".
                    string qty = string.IsNullOrEmpty(item.Qty.ToString()) ? "1EA" : item.Qty.ToString() + whpa.Unit;
                    TextFigure qtyTxt = new TextFigure(qty, new PointD(), 2);
                    qtyTxt.FillColor = Color.White;
                    MFGHelper.SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, qtyTxt);
                    double distance = compName.FitBox.Right - qtyTxt.FitBox.Left + 0.5;
                    qtyTxt.Move(new Vector2D(distance, compName.FitBox.Top - qtyTxt.FitBox.Top));
                    MFGHelper.SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, qtyTxt);

                    CompoundFigure parentFig = new CompoundFigure(new List<IFigure> { parentCate, compName, qtyTxt });

                    // The compound figure takes the Whpa Id as its UniqueName, which ties the
                    // drawn label to the model.
                    parentFig.UniqueName = whpa.Id;
                    parentFig.Category = (int)EntityType.Whpa;

                    // The figure's left edge is moved to ptLeft and its top to ptBottom. For
                    // example, with ptLeft 5 and ptBottom 20 and the figure at Left 0 and Top 0,
                    // it moves by (5, 20). ptBottom then becomes this figure's Bottom, so the next
                    // part starts there.
                    parentFig.Move(new Vector2D((ptLeft - parentFig.FitBox.Left), (ptBottom - parentFig.FitBox.Top)));
                    MFGHelper.SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, parentFig);
                    ptBottom = parentFig.FitBox.Bottom;

                    schmConn.AddChildId(childConn.Id);
                    record.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(parentConn, schmConn));
                    
                    // The category string "WHPA" selects the layer for the new figure.
                    record.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(parentFig, category));

                    var updateTreeAction = new CircuitDesignPresentor.Action.UpdateTreeAction(design, true, false, false);
                    record.AddedObjectTreeNodeActions.Add(updateTreeAction);
                    // Each added part is executed as its own MfgComponentCreation with a tree
                    // update. This happens outside the transaction used for the deletions.
                    var action = new CircuitDesignPresentor.CompositeAction.MfgComponentCreation(design, record);
                    action.Execute();
                }

                // The whole view is rendered once, after every part has been added.
                design.Presentor.View.RenderAll(true);
            }
        }
    }
}
