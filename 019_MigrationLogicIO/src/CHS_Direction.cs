/*
 * Nine direction values: None, then four East-based and four West-based; None is 0, so default.
 */
namespace Migration.Logic.IO {
    public enum CHS_Direction {
        None,
        East,
        WestBaseEastRot180,
        SouthBaseEastRot90,
        NorthBaseEastRot270,
        West,
        EastBaseWestRot180,
        SouthBaseWestRot270,
        NorthBaseWestRot90,
    }
}
