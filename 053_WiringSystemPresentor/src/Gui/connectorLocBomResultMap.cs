/*
 * Plain data holder with a number, several text fields and a quantity. The constructor sets every
 * string to empty and both numbers to zero, so no property reads null after construction.
 */
namespace WiringSystem.Presentor.Gui
{
    public class connectorLocBomResultMap
    {
        public connectorLocBomResultMap()
        {
            this.cNo = 0;
            this.Location = "";
            this.InternalNumber = "";
            this.Description = "";
            this.Vender = "";
            this.VenderNo = "";
            this.Part = "";
            this.Option = "";
            this.Qty = 0;
        }
        public int cNo { get; set; }

        public string Location { get; set; }

        public string InternalNumber { get; set; }

        public string Description { get; set; }

        public string Vender { get; set; }
        public string VenderNo { get; set; }
        public string Part { get; set; }
        public string Option { get; set; }
        public double Qty { get; set; }
    }
}
