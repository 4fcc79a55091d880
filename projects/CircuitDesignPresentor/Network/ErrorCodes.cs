// Written from its callers (051 Util/OptionReplacer.cs and ProjectSystem's AboveApp,
// LogicProjectTreeController and OptionPanelController) because no file of the tree held it. The
// callers treat NoError, None and NONE alike as "nothing went wrong" (AboveApp accepts None,
// OptionPanelController NONE, LogicProjectTreeController NoError), so the three share the value 0.
// No file gives numbers for the error values; they are chosen here, counting up from 1. Every
// caller imports CircuitDesignPresentor.Network (the results are mostly the server's), so it lives there.
namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Result of an option replacement (OptionReplacer.ReplaceSingle, ReplaceCombi, Update).
    /// </summary>
    public enum ErrorCodes
    {
        NoError = 0,
        None = NoError,
        NONE = NoError,
        Unknown = 1,
        NotExistData = 2,
        NoData = 3,
        ServerNotRunning = 4,
        CancelProcess = 5,
        SystemError = 6,
        BinaryDeserializationError = 7,
        PartialFails = 8,
        DataReplacingHappended = 9,
        EXCEPTION = 10,
    }
}
