/*
 * Catch-all Part subtype with no fields of its own.
 */
using System;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class ETC : Part
    {
        public ETC()
            : base()
        {

        }

        public ETC(ETC etc)
            : base()
        {

        }
    }
}
