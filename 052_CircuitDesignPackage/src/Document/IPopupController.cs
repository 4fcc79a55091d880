/*
 * A single-method contract for tearing down a popup.
 */
namespace CircuitDesignPackage.Document {
    public interface IPopupController {
        void DestroyPopup();
    }
}
