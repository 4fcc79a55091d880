/*
 * Carries one settable revision number.
 */
using CircuitDesignPackage.Entity.Request;

namespace CircuitDesignPackage.Entity {
    public interface IRevisionUsage {

        int UsedRevisionNumber { get; set; }

    }   // interface IRevisionUsage
}
