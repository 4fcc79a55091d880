/*
 * Tube part with one subtype string; copying keeps the subtype but takes a new id and default Part
 * fields.
 */
using System;
using NetDataPkg.NewLibData;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Tube : Part
    {
        public Tube()
        {
            SubType = "";
        }

        public Tube(Tube tub)
        {
            SubType = tub.SubType;
        }

        #region Attribute
        public string SubType { get; set; }
        #endregion

    }
}
