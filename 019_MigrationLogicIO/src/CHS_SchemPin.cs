using Lemonade.Mathmatics ;
using CollectionHelper;
using CadSystem;

namespace Migration.Logic.IO
{
    /// <summary>
    /// Schematic pin element; it adds nothing to CHS_Schem.
    /// </summary>
    public class CHS_SchemPin : CHS_Schem
    {
        public CHS_SchemPin()
        { }
    }
}
