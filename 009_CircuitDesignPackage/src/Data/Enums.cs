/*
 * Four enums listing plug, terminal, wire and exterior kinds, each with explicit integer values
 * counted from zero. The first member of Plug and of Terminal repeats its enum's name.
 */
namespace CircuitDesignPackage.Data
{
    public enum Plug
    {
        Plug            = 0,
        Bracket         = 1,
        RingTerminal    = 2
    }

    public enum Terminal
    {
        Terminal        = 0,
        RingTerminal    = 1,
        SpadeTerminal   = 2,
        QuickTerminal   = 3
    }

    public enum Wire
    {
        SHIELD          = 0,
        HYBRID          = 1,
        PRET            = 2,
        TWIST           = 3
    }

    public enum Exterior
    {
        Protector       = 0,
        Grommet         = 1
    }
}
