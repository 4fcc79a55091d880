/*
 * Fills a DevExpress report with the data for one conversion: a title table of summary values,
 * then one wire row per circuit and one BOM row per component. Each data table starts with a
 * single placeholder row from the designer. New rows are appended after it, and the placeholder is
 * removed once the loop ends. Each new cell takes its width from the header cell above it, so the
 * columns line up with the headers.
 */
using System;
using System.Collections.Generic;


using DevExpress.XtraReports.UI;
using WiringSystem.Presentor.Bom;


namespace WiringSystem.Presentor.Gui
{
    public partial class ConversionReport : XtraReport
    {
        /// <summary>
        /// The six strings fill the title table's second row. The two lists supply the wire and BOM
        /// rows, and each list is read once.
        /// </summary>
        public ConversionReport(IEnumerable<CompareSUBData> reportSubList, IEnumerable<reportBomList> reportBomLists, 
            string cModel, string cItem, string beforePTNo, string afterPTNo,
            string qty, string desc)
        {
            // This must run first, because it creates every cell field that the lines below write
            // to.
            InitializeComponent();
            carItem.Text = cItem;
            carModel.Text = cModel;
            carQty.Text = qty;
            // The "/" in this format is replaced by the current culture's date separator, so the
            // printed separator depends on the machine's culture.
            workDate.Text = DateTime.Now.ToString("yyyy/MM/dd");            
            description.Text = desc;
            beforePartnumber.Text = beforePTNo;
            afterPartnumber.Text = afterPTNo;

            //wire table
            foreach (var sub in reportSubList)
            {
                // Cells are added in the same order as wireTableHeaderRow: circuit number, result,
                // material, colour, SQ, length, from connector, to connector.
                var newCircuit = new XRTableRow();

                var newCirNo = new XRTableCell();
                newCirNo.Text = sub.cir_no;
                // The wire table and its header table have nearly the same width and identical
                // column weights, so copying each header cell's width keeps this column aligned.
                newCirNo.Width = cirNo.Width;
                newCircuit.Cells.Add(newCirNo);

                var newResult = new XRTableCell();
                newResult.Text = sub.Result;
                newResult.Width = Result.Width;
                newCircuit.Cells.Add(newResult);

                var newMaterial = new XRTableCell();
                newMaterial.Text = sub.w_name;
                newMaterial.Width = material.Width;
                newCircuit.Cells.Add(newMaterial);

                var newColor = new XRTableCell();
                newColor.Text = sub.color;
                newColor.Width = color.Width;
                newCircuit.Cells.Add(newColor);

                var newCsa = new XRTableCell();
                newCsa.Text = sub.sq;
                newCsa.Width = csa.Width;
                newCircuit.Cells.Add(newCsa);

                var newLength = new XRTableCell();
                newLength.Text = sub.dim;
                newLength.Width = length.Width;
                newCircuit.Cells.Add(newLength);

                var newFrom = new XRTableCell();
                newFrom.Text = sub.l_c_loc;
                newFrom.Width = fromConnector.Width;
                newCircuit.Cells.Add(newFrom);

                var newTo = new XRTableCell();
                newTo.Text = sub.r_c_loc;
                newTo.Width = toConnector.Width;
                newCircuit.Cells.Add(newTo);

                // If reportSubList is empty, removing the placeholder leaves the wire table with
                // no rows.
                wireTable.Rows.Add(newCircuit);
            }
            //원래 wireTableRow는 있으면 안됨, 위에서 꼼수로 하나 만들어둿으니 이제 지워줌.
            wireTable.Rows.Remove(wireTableRow);

            //bom table
            foreach (var bom in reportBomLists)
            {
                // The nine cells follow bomTableHeaderRow2: the type, then the number, quantity,
                // total and price for before the change, then the same four for after it.
                var newComp = new XRTableRow();

                var typeCell = new XRTableCell();
                typeCell.Text = bom.Type;
                typeCell.Width = typeCell2.Width;
                newComp.Cells.Add(typeCell);

                var newBeforeNo = new XRTableCell();
                newBeforeNo.Text = bom.InternalNumber1;
                newBeforeNo.Width = beforeInternalNumber.Width;
                newComp.Cells.Add(newBeforeNo);

                var newBeforeQty = new XRTableCell();
                newBeforeQty.Text = bom.Qty1;
                newBeforeQty.Width = beforeQty.Width;
                newComp.Cells.Add(newBeforeQty);

                var newBeforeTotal = new XRTableCell();
                newBeforeTotal.Text = bom.Total1;
                newBeforeTotal.Width = beforTotal.Width;
                newComp.Cells.Add(newBeforeTotal);

                var newBeforePrice = new XRTableCell();
                // The price cell is always left blank here, and so is the one for after the
                // change.
                newBeforePrice.Text = "";
                newBeforePrice.Width = beforePrice.Width;
                newComp.Cells.Add(newBeforePrice);

                var newAfterNo = new XRTableCell();
                newAfterNo.Text = bom.InternalNumber2;
                newAfterNo.Width = afterInternalNumber.Width;
                newComp.Cells.Add(newAfterNo);

                var newAfterQty = new XRTableCell();
                newAfterQty.Text = bom.Qty2;
                newAfterQty.Width = afterQty.Width;
                newComp.Cells.Add(newAfterQty);

                var newAfterTotal = new XRTableCell();
                newAfterTotal.Text = bom.Total2;
                newAfterTotal.Width = afterTotal.Width;
                newComp.Cells.Add(newAfterTotal);

                var newAfterPrice = new XRTableCell();
                newAfterPrice.Text = "";
                newAfterPrice.Width = afterPrice.Width;
                newComp.Cells.Add(newAfterPrice);


                // If reportBomLists is empty, removing the placeholder leaves the BOM table with
                // no rows.
                bomTable.Rows.Add(newComp);
            }
            //원래 bomTableRow는 있으면 안됨, 위에서 꼼수로 하나 만들어둿으니 이제 지워줌.
            bomTable.Rows.Remove(bomTableRow);
        }
        
        
    }
}
