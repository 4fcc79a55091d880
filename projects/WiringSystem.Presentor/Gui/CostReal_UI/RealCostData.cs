// Written for this build from its callers because no file of the tree held them: the rows the real
// cost screens (RealCostMainPanel, RealCostResultPanel) hand from their input dialogs to the report
// sheets. Plain properties, as the callers read and write them.
//   CustomerCostData        one part number of a cost report stored for the project (the customer
//                           quotation): ID keys its material list, 차수 and 동가 are the report's
//                           rate revision and wire (copper) price, 견적가 its quoted ASS'Y price.
//   PnLogisticsCost         per part number: logistics cost per unit (원).
//   ContainerLogisticsCost  per part number: logistics cost per container (원).
//   ContainerLogisticsShre  per part number: the share of a container one unit takes (%).
namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    public class CustomerCostData
    {
        public string ID { get; set; }
        public string 보고서 { get; set; }
        public string PNO { get; set; }
        public string PNAME { get; set; }
        public double 견적가 { get; set; }
        public string 차수 { get; set; }
        public string 동가 { get; set; }
    }

    public class PnLogisticsCost
    {
        public string 품번 { get; set; }
        public double 대당물류비 { get; set; }
    }

    public class ContainerLogisticsCost
    {
        public string 품번 { get; set; }
        public double 컨테이너당물류비 { get; set; }
    }

    public class ContainerLogisticsShre
    {
        public string 품번 { get; set; }
        public double 컨테이너점유율 { get; set; }
    }
}
