/*
 * Fixed column-header lists for wire, manufacturing wire, connector and part-number tables, in the
 * order their row values are expected to appear.
 */
namespace CircuitDesignPresentor.Gui.Compare
{
    public class ColumnHeaderType
    {
        public ColumnHeaderType()
        {

        }

        public static string[] WireHeader = new string[]{
            "Harness","Wire","Sq","Col","Mat","F_Connector","F_Pin","F_Plating","T_Connector","T_Pin","T_Plating","Option"};

        /// <summary>
        /// Identical to WireHeader except that "Len" is put first, so every other header sits one
        /// position later.
        /// </summary>
        public static string[] WireMfgHeader = new string[]{"Len",
            "Harness","Wire","Sq","Col","Mat","F_Connector","F_Pin","F_Plating","T_Connector","T_Pin","T_Plating","Option"};

        public static string[] ConnHeader = new string[]{
            "Harness","Name","PartNumber","Series","CustomerNumber"};

        /// <summary>
        /// The connector header order matches the list that HConnectorTable.ConvertHctTOList
        /// builds.
        /// </summary>
        public static string[] PnoHeader = new string[]{
            "P/NO","DESCRIPTION","CIRCUIT"
        };

    }
}
