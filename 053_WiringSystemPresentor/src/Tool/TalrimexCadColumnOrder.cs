/*
 * Enum of column positions where IDNO is 0 and each later member is one higher, so MAT_TYPE is 16.
 */
namespace WiringSystem.Presentor.Tool
{
    //컬럼 순서를 정함
    public enum TalrimexCadColumnOrder
    {
        IDNO = 0,
        DIM,
        QTY,
        UNIT,
        WORK,
        IT_CLASS,
        DESC1,
        DESC2,
        VENDER,
        VENDERNO,
        HMCNO,
        PRICE,
        T_AMOUNT,
        WEIGHT,
        G_WEIGHT,
        OLD_NEW,
        MAT_TYPE
    }
}
