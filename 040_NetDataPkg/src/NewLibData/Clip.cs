/*
 * Serializable Part subtype that adds no fields of its own.
 */
using System;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Clip : Part
    {
        public Clip()
            : base()
        {
        }
    }
}
