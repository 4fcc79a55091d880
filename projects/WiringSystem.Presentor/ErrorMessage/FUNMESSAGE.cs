// Written from its caller because no file of the tree held it: pnlConfigRevision (053
// Gui/ProjectUI/pnlConfigRevision.cs) checks a revision's inputs and shows the numbered message
// HarnessAppSettings.ErrorMessageLib.MFG.Message(code) for the first one missing; it shows a message
// only for a code above 0. No file numbers these messages (the library messages of PartLibHelper
// and PartNumberDrawingBuilder use 2xx), so they take 301 to 304, chosen for this build.
namespace WiringSystem.Presentor
{
    /// <summary>Message codes of the revision settings panel.</summary>
    public enum FUNMESSAGE
    {
        /// <summary>The revision to copy from does not exist.</summary>
        REVISION_NULL = 301,
        /// <summary>No manufacturing revision name was entered.</summary>
        REVISION_REVISION_EMPTY = 302,
        /// <summary>No default tape material was chosen.</summary>
        REVISION_MATERIAL_EMPTY = 303,
        /// <summary>No tape configuration was chosen.</summary>
        REVISION_TAPECONFIG_EMPTY = 304,
    }
}
