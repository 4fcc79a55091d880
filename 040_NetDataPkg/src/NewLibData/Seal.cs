/*
 * Seal part adding an outside diameter range; the copy constructor takes only that range, while
 * Part gives the copy a new id and default common fields.
 */
using System;
using NetDataPkg.NewLibData;
using WiringSystem.Model.Foundation;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Seal : Part
    {
        public Seal()
        {
            OutsideDiameterRange = new ValueRange();
        }

        public Seal(Seal sl)
        {
            OutsideDiameterRange = sl.OutsideDiameterRange;
        }

        #region Attribute
        public ValueRange OutsideDiameterRange { get; set; }
        #endregion

    }
}
