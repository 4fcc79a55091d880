/*
 * Defines a Part subtype for miscellaneous items such as tape or labels, adding a unit and a
 * connector sub-material type. The copy constructor builds a new instance from an existing one by
 * assigning each named member, and Copy simply delegates to it.
 */
namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 테이프, 라벨 등의 기타 타입입니다
    /// </summary>
    public class EtcPart : Part
    {
        /// <summary>
        /// 테이프, 라벨 등의 기타 타입입니다
        /// </summary>
        public EtcPart()
        {
            // Both added strings start empty rather than null, so a freshly made part never
            // carries null for them.
            Unit = "";
            ConnectorSubMaterialType = "";
        }
        /// <summary>
        /// Unit을 구합니다.
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// ConnectorSubMaterialType을 구합니다.
        /// </summary>
        public string ConnectorSubMaterialType { get; set; }

        /// <summary>
        /// 기타선 복사 생성자
        /// </summary>
        /// <param name="ep"></param>
        public EtcPart(EtcPart ep)
        {
            // Each inherited member is assigned by name; a Part member not named in this list
            // keeps whatever Part's own constructor gives it.
            Name                    =ep.Name                    ;
            InternalNumber		    =ep.InternalNumber		    ;
	        OEMNumber			    =ep.OEMNumber			    ;
	        OEM2Number			    =ep.OEM2Number			    ;
	        OEMInfoId			    =ep.OEMInfoId			    ;
	        SupplierNumber		    =ep.SupplierNumber		    ;
	        SupplierInfoId		    =ep.SupplierInfoId		    ;
	        ManufacturerNumber	    =ep.ManufacturerNumber	    ;
	        ManufacturerInfoId	    =ep.ManufacturerInfoId	    ;
	        MaterialType		    =ep.MaterialType		    ;
	        MaterialCode		    =ep.MaterialCode		    ;
	        ColorCode			    =ep.ColorCode			    ;
	        SymbolId			    =ep.SymbolId			    ;
	        CostCode			    =ep.CostCode			    ;
	        CostNote			    =ep.CostNote			    ;
	        Alias				    =ep.Alias				    ;
	        Description			    =ep.Description			    ;

	        Weight				    =ep.Weight				    ;
	        Width				    =ep.Width				    ;
	        Height				    =ep.Height				    ;
	        Depth				    =ep.Depth				    ;
		    
	        TypeIdentity	        =ep.TypeIdentity	        ;
	        Status			        =ep.Status			        ;
	        // This constructor does not run the parameterless one, so these take the source's
	        // values as they are, null included.
	        Unit					=ep.Unit					;
	        ConnectorSubMaterialType=ep.ConnectorSubMaterialType;
        }

        /// <summary>
        /// 기타선 복사 생성자
        /// </summary>
        /// <returns></returns>
        public EtcPart Copy()
        {
            // Delegates to the copy constructor, so both ways of copying give the same result.
            return new EtcPart(this);
        }
    }
}
