/*
 * Converts the current design to shared form or back by running a converter command on
 * CurrentDesign, and refuses the shared conversion when the design's check fails.
 */
namespace ProjectSystem
{
    #region namespace
    using LocalizationPackage;
    using CircuitDesignCommands.SharedCommand;
    using CircuitDesignPackage;
    #endregion

    public class CircuitSharedDrawingMgr : CmdMgr
    {
        public CircuitSharedDrawingMgr(AboveApp app) : base(app)
        {

        }
        public bool ExcuteShared()
        {
            // On failure, a localized caption goes to the output and false returns before any
            // converter is built.
            if (!CurrentDesign.EnableShared())
            {
                string msg = _app.Localizer.GetCaption(MenuStrings.EnableShared);
                _app.AppendOutputTxt(msg);
                return false;
            }
            var convertor = new SharedConvertorCmd(CurrentDesign);
            return convertor.Run();
        }

        public bool ExcuteUnShared()
        {
            // Unsharing skips that check, so its result is only what Run returns.
            UnSharedConvertorCmd convertor = new UnSharedConvertorCmd(CurrentDesign);
            return convertor.Run();
        }
    }
}
