using Lemonade.Mathmatics ;
// using CollectionHelper; (no file declares this namespace)
// using CadSystem; (no file declares this namespace)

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
