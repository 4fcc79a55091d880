/*
 * Request Excel headers are numbered from UnitName at 0 up to PinMulticore at 8; IOExcelDataType
 * separates Request (0) from ETC.
 */
using CircuitDesignPackage;

namespace ProjectSystem.Util.Excel
{
    // REQUEST EXCEL FORMAT - 220204 MONGODB CONNECTOR 대응
    public enum RequestHeaderName
    {
        UnitName = 0,
        UnitPartNumber,
        ConnectorName,
        ConnectorPartNumber,
        PinNumber,
        PinName,
        PinDescription,
        PinPlate,
        PinMulticore,
    };
}

namespace ProjectSystem.Util
{
    public enum IOExcelDataType
    {
        Request = 0,
        ETC
    };
}
