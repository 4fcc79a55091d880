/*
 * Column positions that start at INTERNALNUMBER = 0 and end at TYPE = 9.
 */
namespace WiringSystem.Presentor.Tool
{
    //컬럼 순서를 정함
    public enum fenviVoColumnOrder
    {
        INTERNALNUMBER = 0,
        DIM,
        QTY,
        UNIT,
        WORK,
        DESCRIPTION,
        MANUFACTURER,
        MANUFACTURERNUMBER,
        OEMNUMBER,
        TYPE
    }
}
