/*
 * Grid row with eight string properties, filled positionally by the constructor.
 */
using System;

namespace WiringSystem.Presentor.Library_UI_UserControl
{
    public class ETCGridMaster
    {
        public string Id { get; set; }
        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public string OEMNumber { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string MaterialType { get; set; }
        public string Unit { get; set; }
        
        /// <summary>
        /// All eight parameters are strings, so arguments passed in the wrong order compile
        /// silently. mTypeIdentity lands in Type, and every value is stored unchecked.
        /// </summary>
        public ETCGridMaster(string mId,string mInternalNumber,string mManufacturerNumber,string mOEMNumber,string mTypeIdentity,
                            string mDescription,string mMaterialType,string mUnit)
        {
            Id = mId;
            InternalNumber = mInternalNumber;
            ManufacturerNumber = mManufacturerNumber;
            OEMNumber = mOEMNumber;
            Type = mTypeIdentity;
            Description = mDescription;
            MaterialType = mMaterialType;
            Unit = mUnit;
        }
    }
}
