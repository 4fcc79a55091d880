// Written from its caller (051 Create/SharedConnectorCreator.cs) because no file of the tree held
// it. The caller passes these as the attribute key of PinOwnerTextCreator.CreateActions, whose
// keys are the attribute names the property panel shows and hides ("Name", "SerialNo", "PartNo",
// "CustomerNo" in PnlGeneralLogic); the connector's labels are found again under these keys.
namespace CircuitDesignPresentor
{
    /// <summary>
    /// Attribute keys of the labels a pin owner carries.
    /// </summary>
    public static class CircuitText
    {
        public const string NameId = "Name";
        public const string SerialNoId = "SerialNo";
        public const string PartNoId = "PartNo";
        public const string CustomerNoId = "CustomerNo";
    }
}
