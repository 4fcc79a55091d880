/*
 * Asks the user for an option expression, then lets them pick figures and attaches that expression
 * to each picked figure's model, drawing a yellow text label beside it. FrmInputOption shows the
 * dialog, stores the text in _option and installs a multi-select tool whose completion event calls
 * mt_Completed, so FrmInputOption must run first. mt_Completed skips existing labels and
 * "TapeMatMet" figures. "SegmentLength" figures update their parent bundle, and any other figure
 * updates its own Whpa entity. All creations and updates are gathered in one EntityOperationInfo
 * and run together as a single MfgComponentCreation action before the view is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CompositeAction;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Function;
using System.Drawing;
using Lemonade;


namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class CreateInputOptionCommand : CircuitCommand
    {
      /// <summary>
      /// Holds the expression typed in the dialog. It is read by mt_Completed for both the label
      /// text and the model update, and stays empty until the dialog returns OK.
      /// </summary>
      private string _option = string.Empty;
      
        #region Constructor

        public CreateInputOptionCommand(ICircuitDesign design) : base(design) { }

        #endregion

        #region Override Methods

        /// <summary>
        /// Performs no work and always reports success.
        /// </summary>
        public override bool Run()
        {
            return true;
        }       


        public void FrmInputOption()
        {
          if (_design == null) return;

          CircuitDesignPresentor.Gui.MFG.Component.FrmInputOption dlg = new CircuitDesignPresentor.Gui.MFG.Component.FrmInputOption();
          if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
            _option = dlg.te_OptionBox.Text;

            WiringSystem.Presentor.CreationTool.MultiSelectTool mt = new WiringSystem.Presentor.CreationTool.MultiSelectTool(_design);
            _design.Presentor.Controller = mt;
            // The handler reads the tool back from the presentor's controller. If another
            // controller replaced it before completion, the handler returns without changes.
            mt.Completed += new WiringSystem.Presentor.CreationTool.MultiSelectTool.CompleteActionHandler(mt_Completed);
          }
        }

        void mt_Completed()
        {
          WiringSystem.Presentor.CreationTool.MultiSelectTool tool = _design.Presentor.Controller as WiringSystem.Presentor.CreationTool.MultiSelectTool;
          // An empty selection queues nothing, so no composite action is executed.
          if (tool == null || tool.SelFigures.Count() == 0) return;

          string category = CircuitDesignPackage.MfgLayerCategory.Dft.ToString();//dft

          EntityOperationInfo opInfo = new EntityOperationInfo();
          List<IFigure> selFigs = new List<IFigure>(tool.SelFigures.Values);
          foreach (var fig in selFigs)
          {
            string figtag = fig.Tag as string;
            // Labels made by this command carry this tag, so selecting a label again does not give
            // it a label of its own.
            if (!string.IsNullOrEmpty(figtag) && figtag.ToString().Equals("OptionExpression"))
            {
              continue;
            }
            else if (!string.IsNullOrEmpty(figtag) && figtag.ToString().Equals("TapeMatMet"))
              continue;
            else if( fig.Tag != null && fig.Tag.Equals("SegmentLength"))//分段长度
            {
              //这部分先创建option，然后把父对象加上option
              IFigure parent = CircuitDesignPresentor.Helper.CircuitFindHelper.FindParentFigure(_design, fig);
              if (parent == null)
                continue;
              // Only a parent whose category is -6999 gets the option; any other parent is
              // skipped.
              if (!parent.Category.Equals(-6999))
                continue;

              var updatedSchm = CircuitDesignPackage.FindQueries.Schm(_design, fig.UniqueName);
              var oldschm = new SchmConn(updatedSchm);

               // The update uses a copy: `old` is built from the current entity and then modified,
               // and the (current, modified) pair goes into UpdateModels.
               var updated = CircuitDesignPackage.FindQueries.EntityById<WhtBundle>(_design, parent.UniqueName);
              WhtBundle old = new WhtBundle(updated);

              old.OptionExpression = _option;
              
              //创建文字
              TextFigure opFigure = new TextFigure(_option, default(PointD), 1d);
              opFigure.FillColor = System.Drawing.Color.Yellow;
              // Puts the label's left edge on the figure's right edge and its bottom on the
              // figure's top. For example, with figure Right=10, Top=5 and label Left=0, Bottom=0,
              // the move is (10,5).
              opFigure.Move(new Lemonade.Mathmatics.Vector2D(fig.FitBox.Right - opFigure.FitBox.Left, fig.FitBox.Top - opFigure.FitBox.Bottom));
              opFigure.Category = -1000;
              opFigure.Tag = "OptionExpression";
              // Bound boxes are recomputed after the move so they match the label's new position.
              opFigure.SetBoundBoxes();


              // Makes a connectivity record keyed by the label's UniqueName, a child of the
              // figure's record. The copied record gets that child id.
              SchmConn newSchm = new SchmConn();
              newSchm.Id = opFigure.UniqueName; newSchm.Type = -1000;
              newSchm.ParentId = oldschm.Id;
              opInfo.CreateSchemCvties.Add(newSchm);
              oldschm.AddChildId(newSchm.Id);

              opInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(updatedSchm, oldschm));
              opInfo.UpdateModels.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(updated, old));
              opInfo.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(opFigure, category));


            }
            else
            {
              // Any other figure is treated as a Whpa entity in its own right, using the same
              // label and update steps.
              var updatedSchm = CircuitDesignPackage.FindQueries.Schm(_design, fig.UniqueName);
              var oldschm = new SchmConn(updatedSchm);

              var updated = CircuitDesignPackage.FindQueries.EntityById<Whpa>(_design, fig.UniqueName);
              Whpa old = new Whpa(updated);

              old.OptionExpression = _option;

              //创建文字
              TextFigure opFigure = new TextFigure(_option, default(PointD), 1d);
              opFigure.FillColor = System.Drawing.Color.Yellow;
              opFigure.Move(new Lemonade.Mathmatics.Vector2D(fig.FitBox.Right - opFigure.FitBox.Left, fig.FitBox.Top - opFigure.FitBox.Bottom));
              opFigure.Category = -1000;
              opFigure.Tag = "OptionExpression";
              opFigure.SetBoundBoxes();


              SchmConn newSchm = new SchmConn();
              newSchm.Id = opFigure.UniqueName; newSchm.Type = -1000;
              newSchm.ParentId = oldschm.Id;
              opInfo.CreateSchemCvties.Add(newSchm);
              oldschm.AddChildId(newSchm.Id);

              opInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(updatedSchm, oldschm));
              opInfo.UpdateModels.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(updated, old));
              opInfo.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(opFigure, category));
            }
          }

          //创建action区
          //添加pin树上创建节点
          CircuitDesignPresentor.Action.UpdateTreeAction action4 = new CircuitDesignPresentor.Action.UpdateTreeAction(_design, true, false, false);
          opInfo.AddedObjectTreeNodeActions.Add(action4);

          // Runs every queued creation and update as one composite action.
          CircuitDesignPresentor.CompositeAction.MfgComponentCreation schmCmd = new CircuitDesignPresentor.CompositeAction.MfgComponentCreation(_design, opInfo);
          schmCmd.Execute();

          _design.Presentor.View.RestoreSelectionMode();
          _design.Presentor.View.RenderAll(true);

        }
        #endregion

    }
}
