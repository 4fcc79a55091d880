/*
 * Names three pin owner kinds: Device, Connector and Splice.
 */
namespace Migration.Logic.IO {
    public enum CHS_PinOwnerCategory {
        Device,
        Connector,
        Splice,
    }
}
