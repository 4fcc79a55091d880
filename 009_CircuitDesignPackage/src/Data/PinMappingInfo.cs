/*
 * Pairs a pin entity with the name of the diagram it is used in; the parameterless constructor
 * leaves PinEnt null and UsedDiagramName empty, while the second constructor stores both values as
 * given.
 */
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Data
{
    public class PinMappingInfo
    {
        #region Field

        PinEntity fPinEnt;
        string fUsedDiagramName;
        
        #endregion

        #region Property

        public PinEntity PinEnt { get => fPinEnt;  set => fPinEnt = value; }
        public string UsedDiagramName { get => fUsedDiagramName;  set => fUsedDiagramName = value; }
        
        #endregion


        public PinMappingInfo()
        {
            UsedDiagramName = string.Empty;
        }
        public PinMappingInfo(PinEntity e, string dn)
        {
            PinEnt = e;
            UsedDiagramName = dn;
        }
    }
}
