/*
 * Links a schem id, stored as BaseId, to a connectivity item id and that item's type string.
 * L_Diagram stores these references keyed by BaseId.
 */
namespace Migration.Logic.Container
{
    public class L_SchemReference : L_ILogicEntity
    {
        /// <summary>
        /// Chains to the three-argument constructor with empty strings, then assigns the same empty
        /// values again.
        /// </summary>
        public L_SchemReference():this("", "", "")
        {
            BaseId = "";
            ConnectivityId = "";
            ConnectivityType = "";
        }

        public L_SchemReference(string schemId, string connectivityId, string connectivityType)
        {
            BaseId = schemId;
            ConnectivityId = connectivityId;
            ConnectivityType = connectivityType;
        }

        public string BaseId { get; set; }
        public string ConnectivityId { get; set; }
        public string ConnectivityType { get; set; }
    }
}
