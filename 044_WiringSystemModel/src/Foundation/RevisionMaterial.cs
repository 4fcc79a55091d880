/*
 * One material line in a revision. Qty holds the numeric amount and QtyText carries text for
 * export, and nothing here keeps the two consistent.
 */
namespace WiringSystem.Model.Foundation
{
    public class RevisionMaterial
    {
        public string InternalNumber { get; set; } // 内部识别号

        public double Qty { get; set; } // 数量

        public string Unit { get; set; } // 单位

        public string Work { get; set; } // 工序

        public string QtyText{ get; set; }//用于导出的Model

        public RevisionMaterial()
        {
            InternalNumber = "";
            Qty = 0.0;
            Unit = "";
            Work = "";
            QtyText = "";
        }
    }
}
