/*
 * Holds one cost record whose three numeric fields are parsed from strings, next to an empty
 * partial user control.
 */
using System;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public class RealMatCost
    {
        public double 단가 { get; set; }
        public string 통화 { get; set; }
        public double 가격단위 { get; set; }
        public double 입고수량 { get; set; }
        public string 단가구분 { get; set; }

        public RealMatCost(string s단가, string s통화, string s가격단위, string s입고수량, string s단가구분)
        {
            단가 = Convert.ToDouble(s단가);
            통화 = s통화;
            가격단위 = Convert.ToDouble(s가격단위);
            입고수량 = Convert.ToDouble(s입고수량);
            단가구분 = s단가구분;
        }
    }
    public partial class CostReportPanel : UserControl
    {
    }
}
