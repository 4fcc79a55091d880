/*
 * Plain record of one use of a shared entity: the design id plus the connectivity item's id and
 * type, all initially empty.
 */
namespace Migration.Logic.Model
{
    public class L_ShareOccurence
    {
        public L_ShareOccurence()
        {
            ConnectivityId = "";
            ConnectivityType = "";
            DesignId = "";
        }

        public string DesignId { get; set; }
        public string ConnectivityId { get; set; }
        public string ConnectivityType { get; set; }
    }
}
