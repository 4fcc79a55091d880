// Written from its caller because no file of the tree held it: the card ModularReport (053
// Gui/Cost_UI/ModularReport.cs) shows per option in its card view: the option, its cost and weight
// (from the cost sheet), the number of wire rows (airbag wires apart) and the quantity of each part
// category of the housing BOM (HsgOptionBomItem.Qty, a double), and a sum card over the options
// applied. The grid shows the public properties as the card's fields, in this order.
namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public class CardItem
    {
        public CardItem(string option)
        {
            옵션 = option;
        }

        public string 옵션 { get; set; }
        public double 원가 { get; set; }
        public double 중량 { get; set; }
        public int WIRE { get; set; }
        public int WIRE_ABAG { get; set; }
        public double HSG { get; set; }
        public double TML { get; set; }
        public double RTML { get; set; }
        public double S_TML { get; set; }
        public double WTML { get; set; }
        public double W_SEAL { get; set; }
        public double B_SEAL { get; set; }
        public double EARTH { get; set; }
        public double B_CABLE { get; set; }
        public double C_CLIP { get; set; }
        public double C_COVER { get; set; }
        public double C_TUBE { get; set; }
        public double CS_PAD { get; set; }
        public double GROMT { get; set; }
        public double OIL_GROMT { get; set; }
        public double PROTR { get; set; }
        public double HMT { get; set; }
        public double HRETR { get; set; }
        public double SLEEVE { get; set; }
        public double V_SHEET { get; set; }
        public double TP_A { get; set; }
        public double TP_T { get; set; }
        public double TP_SJ { get; set; }
        public double TP_BOTHSIDE { get; set; }
        public double TP_GROMT { get; set; }
        public double TP_PVCA { get; set; }
        public double TP_PVCB { get; set; }
        public double TP_식별 { get; set; }
        public double TP_천T { get; set; }
        public double ETC { get; set; }
    }
}
