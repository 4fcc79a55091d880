/*
 * Turns figures the user selected into one attached part on a segment and applies the change
 * straight from the constructor. InitData maps the Type text of CreateETCInfo to an EntityType.
 * CreateEoi then builds a Whpa model from the part data and a schematic connection under the
 * segment's connection. It also builds a compound figure made of the selected figures plus a label
 * row from GetTextFigure. The selected source figures are queued for deletion, and the assembled
 * EntityOperationInfo is executed through MfgComponentCreation before the view is redrawn.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Helper.MFG;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CircuitDesignPresentor.Create.MFG
{
    public class ETCCreator
    {
        #region -- fields ----------------------------------------
        IApp _app;
        ICircuitDesign _design;
        IFigure _selSegF;
        CreateETCInfo _cei;
        EntityType _type;
        #endregion

        #region -- constructors -----------------------------------
        public ETCCreator(IApp app, IFigure segF, CreateETCInfo cei)
        {
            _app = app;
            _design = app.ActiveDesign;
            _selSegF = segF;

            _cei = cei;
            // InitData must run first because CreateEoi reads _type for the model, the connection
            // and the figure category.
            InitData();
            CreateEoi();
        }
        #endregion

        #region -- private methods --------------------------------
        private void InitData()
        {
            // Only the exact, case-sensitive texts "Grommet", "Protector" and "Duct" pick a
            // specific type; null, empty or any other text falls back to CONPARTOTHERS.
            if (string.IsNullOrEmpty(_cei.Type)) _type = EntityType.CONPARTOTHERS;
            else if (_cei.Type.Equals("Grommet")) _type = EntityType.CONPARTGROMMET;
            else if (_cei.Type.Equals("Protector")) _type = EntityType.CONPARTPROTECTOR;
            else if (_cei.Type.Equals("Duct")) _type = EntityType.CONPARTDUCT;
            else _type = EntityType.CONPARTOTHERS;
        }

        private void CreateEoi()
        {
            EntityOperationInfo eoi = new EntityOperationInfo();
            #region -- common & assignment item ------------
            string Mfgcategorynum = MfgLayerCategory.Item11.ToString();

            #region -- schm sturctures ---
            SchmConn segSchm = FindQueries.Schm(_design, _selSegF.UniqueName);
            // The new part's id is added to this copy of the segment's connection, and the old and
            // new connections are queued as an update pair.
            SchmConn newSegSchm = new SchmConn(segSchm);

            Whpa wc = new Whpa();
            wc.Name = _type.ToString();
            wc.Type = (int)_type;
            wc.SubType = string.Empty;
            wc.PartNumber = _cei.PartNumber;
            wc.Description = _cei.Description;
            wc.Qty = _cei.Qty;
            // The unit is appended to the quantity in the label, so Qty 3 shows as "3EA".
            wc.Unit = "EA";
            wc.Manufacturer = _cei.Manufacturer;
            wc.OptionExpression = _cei.Opt;
            wc.LibraryId = _cei.Libraryid;

            eoi.CreateModels.Add(wc);

            SchmConn etcSchm = new SchmConn();
            etcSchm.Id = wc.Id;
            etcSchm.Type = (int)_type;
            etcSchm.ParentId = newSegSchm.Id;

            eoi.CreateSchemCvties.Add(etcSchm);
            #endregion

            #region -- figure structures --- 선택한 도형으로부터 만들기
            // The selected figures become the children of the new compound, and the same figures
            // are queued for deletion below, so the part takes their place.
            CompoundFigure newEtcFigure = new CompoundFigure(_cei.selectFigures);
            newEtcFigure.SetBoundBoxes();
            newEtcFigure.UniqueName = wc.Id;
            newEtcFigure.Category = (int)_type;

            // GetTextFigure aligns the label's left edge with this Left value and its top edge
            // with this Bottom value.
            CompoundFigure textFigure = GetTextFigure(wc, newEtcFigure.FitBox.Left, newEtcFigure.FitBox.Bottom);
            foreach (IFigure f in textFigure.Figures)
            {
                newEtcFigure.Figures.Add(f);
            }
            // Bound boxes are recomputed because the label figures were added after the first
            // SetBoundBoxes call.
            newEtcFigure.SetBoundBoxes();

            foreach (IFigure f in _cei.selectFigures)
            {
                eoi.DeleteFigures.Add(new Pair<IFigure, string>(f, string.Empty));
            }
            #endregion

            newSegSchm.AddChildId(etcSchm.Id);
            eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(segSchm, newSegSchm));
            eoi.CreateFigures.Add(new Pair<IFigure, string>(newEtcFigure, Mfgcategorynum));
            var updateAction = new UpdateTreeAction(_design, true, false, false);
            eoi.AddedObjectTreeNodeActions.Add(updateAction);

            // Execution happens inside the constructor, so creating an ETCCreator applies the
            // change at once.
            MfgComponentCreation mcc = new MfgComponentCreation(_design, eoi);
            mcc.Execute();

            _design.Presentor.View.RenderAll();
            _design.Presentor.View.RestoreSelectionMode();
            #endregion
        }

        /// <summary>
        /// Builds a one-line label of three text figures laid left to right (type name, part
        /// number, then quantity with unit) and moves the group so its left and top edges sit at
        /// the given coordinates.
        /// </summary>
        private CompoundFigure GetTextFigure(Whpa whpa, double left, double top)
        {
            //1. Create TextFigure
            //1) Type name
            string typestr = Enum.GetName(typeof(EntityType), whpa.Type).ToUpper();
            // CreateEoi sets SubType to empty, so for those parts the upper-cased EntityType name
            // is shown, such as "CONPARTGROMMET".
            string typeNameStr = string.IsNullOrEmpty(whpa.SubType) ? typestr : whpa.SubType;
            if (string.IsNullOrEmpty(typeNameStr)) typeNameStr = "ETC";

            TextFigure typeTf = new TextFigure(typeNameStr, default(PointD), 2);
            typeTf.FillColor = Color.LimeGreen;
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, typeTf);

            //2) Part Numberr
            string pnStr = string.IsNullOrEmpty(whpa.PartNumber) ? "-" : whpa.PartNumber;
            TextFigure pnTf = new TextFigure(pnStr, default(PointD), 2);
            pnTf.FillColor = Color.White;
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, pnTf);
            // Each text starts 0.5 units right of the previous one's right edge with tops aligned,
            // and its bounds are refreshed after the move.
            pnTf.Move(new Vector2D(typeTf.FitBox.Right - pnTf.FitBox.Left + 0.5, typeTf.FitBox.Top - pnTf.FitBox.Top));
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, pnTf);

            //3) Qty
            string qtyStr = string.IsNullOrEmpty(whpa.Qty.ToString()) ? "1EA" : whpa.Qty.ToString() + whpa.Unit;
            TextFigure qtyTf = new TextFigure(qtyStr, default(PointD), 2);
            qtyTf.FillColor = Color.White;
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, qtyTf);
            qtyTf.Move(new Vector2D(pnTf.FitBox.Right - qtyTf.FitBox.Left + 0.5, pnTf.FitBox.Top - qtyTf.FitBox.Top));
            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, qtyTf);

            CompoundFigure textFigure = new CompoundFigure(new List<IFigure>() { typeTf, pnTf, qtyTf });
            textFigure.UniqueName = whpa.Id;
            textFigure.Category = (int)EntityType.CONPARTOTHERS;
            // For example, a label fit box with left 0 and top 2, placed at left 10 and top -4, is
            // moved by (10,-6).
            textFigure.Move(new Vector2D(left - textFigure.FitBox.Left, top - textFigure.FitBox.Top));

            MFGHelper.SetBoundbox_Recusive(_design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, textFigure);

            return textFigure;
        }
        #endregion
    }
}
