/*
 * Schematic data holders: an indicator owns a list of hookups and exposes their ids, and each
 * hookup carries a hook line segment.
 */
using System.Collections.Generic;
using System.Linq;
using Lemonade.Mathmatics;
using Migration.Logic.Container;
using ZenbeNex.Kernel;
using ZenbeNex;

namespace Migration.Logic.IO
{
    public class CHS_SchemIndicator : CHS_Schem
    {
        public CHS_SchemIndicator()
        {
            SchemHookups = new List<CHS_SchemHookup>();
        }

        public List<CHS_SchemHookup> SchemHookups { get; set; }
        
        /// <summary>
        /// Built by CHS_Schem.ToList on every get, so it follows the current SchemHookups list.
        /// </summary>
        public List<string> SchemHookupIds
        {
            get { return CHS_Schem.ToList<CHS_SchemHookup>(SchemHookups); }
        }

    }

    public class CHS_SchemHookup : CHS_Schem
    {
        public CHS_SchemHookup()
        {}

        /// <summary>
        /// Left null until it is assigned.
        /// </summary>
        public LineSegment HookLine { get; set; }
    }
}
