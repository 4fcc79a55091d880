/*
 * Turns the figures the user selected into a new manufacturing part (grommet, protector, duct or
 * unknown) attached to a wire segment. The constructor does all the work. InitData maps the type
 * string to an EntityType, then CreateEoi builds a Whpa model and a connectivity child under the
 * segment. It also builds a compound figure from the selection plus a label row made by
 * GetTextFigure. Every change goes into one EntityOperationInfo, which MfgComponentCreation
 * executes before the view is redrawn. InitData must run first, because the model name, model type
 * and figure category all come from _type.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using CircuitDesignPackage.ChangeInfoFactory;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction.Cvt;
using ZenbeNex.View;
using ZenbeNex.VisitorPattern;
namespace CircuitDesignPresentor.Create.MFG
{
    public class ETCCreator
    {
        private IApp _app;
        private ICircuitDesign _design;    
        private IFigure _selSegF;
        private CreateETCInfo _cei;
        private EntityType _type;
        public ETCCreator(IApp app,IFigure segF,CreateETCInfo cei)
        {
            _app = app;
            _design = app.ActiveDesign;
            _selSegF = segF;            
            _cei = cei;
            InitData();
            CreateEoi();
        }
        private void InitData()
        {
            // Matching is case-sensitive, so "grommet" or any unlisted, null or empty string
            // yields UNKNOWN.
            if (String.IsNullOrEmpty(_cei.Type))
                _type = EntityType.UNKNOWN;
            else if (_cei.Type.Equals("Grommet"))
                _type = EntityType.GROMMET;
            else if (_cei.Type.Equals("Protector"))
                _type = EntityType.PROTECTOR;
            else if (_cei.Type.Equals("Duct"))
                _type = EntityType.DUCT;
            else
                _type = EntityType.UNKNOWN;
        }
        private void CreateEoi()
        {
            EntityOperationInfo eoi = new EntityOperationInfo();
            string layerName = MfgLayerCategory.ETC.ToString();
            SchmConn segSc = FindQueries.Schm(_design, _selSegF.UniqueName);
            SchmConn segCci = new SchmConn(segSc);
            Whpa whpa = new Whpa();
            whpa.Name = _type.ToString();
            whpa.Type = (int)_type;
            whpa.SubType = string.Empty;
            whpa.PartNumber = _cei.PartNumber;
            whpa.Description = _cei.Description;
            whpa.Qty = _cei.Qty;
            whpa.Unit = "EA";
            whpa.Manufacturer = _cei.Manufacturer;
            whpa.OptionExpression = _cei.Opt;
            whpa.LibraryId = _cei.Libraryid;
            eoi.CreateModels.Add(whpa);
            SchmConn whpaCci = new SchmConn() { Id = whpa.Id, Type = (int)_type };
            whpaCci.ParentId = segCci.Id;
            eoi.CreateSchemCvties.Add(whpaCci);
            CompoundFigure whpaF = new CompoundFigure(_cei.selectFigures);
            whpaF.SetBoundBoxes();
            whpaF.UniqueName = whpa.Id;
            whpaF.Category = (int)_type;
            // The segment's FitBox.Bottom is passed as the label's top, so the label's top edge
            // lines up with the bottom of the shapes, starting at their left edge.
            CompoundFigure textFig = GetTextFigure(whpa, whpaF.FitBox.Left, whpaF.FitBox.Bottom);
            foreach (IFigure f in textFig.Figures)
            {
                whpaF.Figures.Add(f);
            }
            // Bounds are recomputed because the label's figures were just added to whpaF.
            whpaF.SetBoundBoxes();                 
            // The selected figures are queued for deletion, while whpaF, built from them, is
            // created on the ETC layer.
            foreach (IFigure f in _cei.selectFigures)
            {
                eoi.DeleteFigures.Add(new Pair<IFigure, string>(f, String.Empty));
            }
            segCci.AddChildId(whpaCci.Id);
            eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(segSc, segCci));                   
            eoi.CreateFigures.Add(new Pair<IFigure, string>(whpaF, layerName));
            UpdateTreeAction action = new UpdateTreeAction(_design, true, false, false);
            eoi.AddedObjectTreeNodeActions.Add(action);                        
            MfgComponentCreation mcc = new MfgComponentCreation(_design, eoi);
            mcc.Execute();
            // Redraw and reset the selection mode only after the operation has executed.
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }
        private CompoundFigure GetTextFigure(Whpa whpa, double left, double top)
        {
            // CreateEoi always leaves SubType empty, so the first label is the upper-cased type
            // name, such as "GROMMET". "ETC" is used only when that name is empty.
            string typeStr = Enum.GetName(typeof(EntityType), whpa.Type).ToUpper();
            string subTypeStr = String.IsNullOrEmpty(whpa.SubType) ? typeStr : whpa.SubType;
            if (String.IsNullOrEmpty(subTypeStr))
                subTypeStr = "ETC";
            TextFigure subTypeText = new TextFigure(subTypeStr, new Lemonade.Mathmatics.PointD(), 2);
            subTypeText.FillColor = System.Drawing.Color.LimeGreen;            
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ViewHandler, subTypeText);
            //Part Number
            string partNumber = String.IsNullOrEmpty(whpa.PartNumber) ? "-" : whpa.PartNumber;
            TextFigure partNumText = new TextFigure(partNumber, new Lemonade.Mathmatics.PointD(), 2);
            partNumText.FillColor = System.Drawing.Color.White;
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ViewHandler, partNumText);
            // Each label is shifted to start 0.5 units right of the previous label's right edge,
            // with the tops aligned. Bounds are then recomputed so the next step reads the moved
            // FitBox.
            partNumText.Move(new Lemonade.Mathmatics.Vector2D(subTypeText.FitBox.Right - partNumText.FitBox.Left + 0.5, subTypeText.FitBox.Top - partNumText.FitBox.Top));
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ViewHandler, partNumText);
            //QTY
            string qtyStr = String.IsNullOrEmpty(whpa.Qty.ToString()) ? "1EA" : whpa.Qty.ToString() + whpa.Unit;
            TextFigure QtyTextFigure = new TextFigure(qtyStr, new Lemonade.Mathmatics.PointD(), 2);
            QtyTextFigure.FillColor = System.Drawing.Color.White;
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ViewHandler, QtyTextFigure);
            QtyTextFigure.Move(new Lemonade.Mathmatics.Vector2D(partNumText.FitBox.Right - QtyTextFigure.FitBox.Left + 0.5, partNumText.FitBox.Top - QtyTextFigure.FitBox.Top));
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ViewHandler, QtyTextFigure);
            CompoundFigure whpaText = new CompoundFigure(new List<IFigure>() { subTypeText, partNumText, QtyTextFigure});
            whpaText.UniqueName = whpa.Id;
            // Only this group's children are copied into whpaF, so the group's own category does
            // not reach the final figure.
            whpaText.Category = (int)EntityType.UNKNOWN;
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ViewHandler, whpaText);
            // Shifts the whole row so its top-left corner lands on (left, top). Bounds are
            // recomputed so the caller sees the final position.
            whpaText.Move(new Lemonade.Mathmatics.Vector2D(left - whpaText.FitBox.Left, top - whpaText.FitBox.Top));
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ViewHandler, whpaText);            
            return whpaText;
        }      
    }
}
