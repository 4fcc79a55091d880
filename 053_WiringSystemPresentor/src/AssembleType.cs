/*
 * Lists nine assembly item kinds, numbered implicitly 0 to 8 in declaration order.
 */
namespace WiringSystem.Presentor
{
    public enum AssembleType
    {
        CONN,
        CROSS_TAPE,
        CR,
        ETC,
        GR_DIM,
        MARKING_TAPE,
        OPT_TAPE,
        TAPE,
        TUBE
    }
}
