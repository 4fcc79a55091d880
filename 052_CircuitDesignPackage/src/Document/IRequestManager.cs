/*
 * Combines the request panel state and controller contracts and adds a symbol CAD view.
 */
using ZenbeNex;

namespace CircuitDesignPackage.Document {
    public interface IRequestManager : IPnlRequestManager, IRequestControllerManager {
        CadControl symCadView { get; set; }
    }
}
