/*
 * Names three conductor kinds: Wire, Shield and Net.
 */
namespace Migration.Logic.IO {
    public enum CHS_ConductorCategory {
        Wire,
        Shield,
        Net,
    }
}
