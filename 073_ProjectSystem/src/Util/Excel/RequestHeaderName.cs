/*
 * Column headers for a request sheet, covering unit, connector and pin fields.
 */
namespace ProjectSystem.Util.Excel
{
	public enum RequestHeaderName
	{
		UnitName,
		UnitPartNumber,
		ConnectorName,
		ConnectorPartNumber,
		PinNumber,
		PinName,
		PinDescription,
		PinPlate,
		PinMulticore
	}
  
}
