/*
 * Schematic splice referencing one schem pin id; both ids start empty.
 */
namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Splice : LSC_Base
    {
        public LSC_Splice():base()
        {
            SchemPinId = "";

            BaseId = "";
        }

        public string SchemPinId { get; set; }
    }
}
