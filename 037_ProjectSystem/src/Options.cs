/*
 * Holds user options: the crosshair cursor style, with one step of undo, and the search options.
 * Setting CursorStyle first saves the current style, so recovery returns to the style in use
 * before the latest set.
 */
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Misc;


namespace ProjectSystem
{
    public class Options
    {
        CrossHairStyle _oldCursorStyle = CrossHairStyle.EntireCross;
        CrossHairStyle _curCursorStyle = CrossHairStyle.EntireCross;

        public Options()
        {
            SearchOptions = new SearchOptions();
        }


        public CrossHairStyle CursorStyle
        {
            get { return _curCursorStyle; }
            set
            {
                CrossHairStyle chs = value;
                _oldCursorStyle = _curCursorStyle;
                _curCursorStyle = chs;
            }
        }

        /// <summary>
        /// The old style is not updated here, so a second call changes nothing.
        /// </summary>
        public void RecoveryPreviousCursorStyle()
        {
            _curCursorStyle = _oldCursorStyle;
        }

        public SearchOptions SearchOptions { get; set; }
    }
}
