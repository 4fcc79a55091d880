/*
 * Switches the current design between shared and unshared drawing by running the matching
 * convertor command on CurrentDesign and returning its result. Before sharing,
 * BoolQueries.EnableShared must approve the design; if it refuses, a localized failure message
 * goes to the app's output text and false is returned without running the command. Unsharing runs
 * without any check.
 */
using Lemonade;
using LocalizationPackage;

using CircuitDesignPackage;
// using CircuitDesignPackage.User; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Document;

using CircuitDesignCommands;
// using CircuitDesignCommands.Param; (no file declares this namespace)
using CircuitDesignCommands.SharedCommand;

using WW.Math;

namespace ProjectSystem {
    /// <summary>
    /// Implement CircuitDesignCommands.CircuitCommand family
    /// </summary>
    public class CircuitSharedDrawingMgr : CmdMgr {

        public CircuitSharedDrawingMgr(AboveApp app) : base(app){}

        #region Shared Methods

        public bool ExcuteShared() {
            if (!BoolQueries.EnableShared(CurrentDesign)) {

                string message = _app.Localizer.GetCaption(MenuStrings.EnableSharedFail);
                _app.AppendOutputTxt(message);
                return false;
            }

            var c = new SharedConvertorCmd(CurrentDesign);
            return c.Run();
        }

        public bool ExcuteUnShared() {

            var c = new UnSharedConvertorCmd(CurrentDesign);
            return c.Run();
        }

        #endregion
    }
}
