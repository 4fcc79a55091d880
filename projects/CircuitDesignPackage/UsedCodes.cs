// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name, in the order the callers first name them.
// UsedCodes: the one number the code shows is ALL, cast to int as a grid flash colour.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Where a request (unit, pin, wire request) is used from, and which update scope a request-tree
    /// refresh covers. The constructors of the requests set NotUsed explicitly, so NotUsed is not
    /// the default (0). DeleteCommand passes (int)ALL as the grid flash colour of
    /// MFGHelper.UpdateMfgMapAndGrid (1 green, 2 red, 3 orange): a deletion flashes red, so ALL = 2.
    /// </summary>
    public enum UsedCodes
    {
        Nothing = 0,
        Request = 1,
        ALL = 2,
        CircuitLib = 3,
        FromActivatedSchematic = 4,
        NotUsed = 5,
        Used = 6,
        Unused = 7,
    }
}
