/*
 * Translates between the invariant names the program stores and the captions the menu localizer
 * shows, for entity types, name positions, background and size keywords, and system variables.
 * Each forward method compares its input to enum or MenuStrings names and swaps in ml.GetCaption
 * of the matching key. Each reverse method accepts either that caption or the raw name and returns
 * the raw name or enum value. All comparisons use string ==, which is ordinal and case-sensitive,
 * so "top" matches nothing. The class keeps no state, and each method fetches the menu localizer
 * itself.
 */
using System;
using ZenbeNex;
using CircuitDesignPackage.Document;
using System.Windows.Forms;
using System.Drawing;
// using Lemonade.WinFormsAdapter; (no file declares this namespace)
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Setting
{
    public static class ConvertorVariable
    {
        /// <summary>
        /// Returns true when key is exactly the name of a SystemVariables member, "Default"
        /// included. A null or differently cased key returns false.
        /// </summary>
        public static bool ExistSystemVariable(string key)
        {
            bool resultBool = false;

            // The loop does not stop at the first match; it only ever sets the flag to true, so
            // the result is the same either way.
            foreach(object s in Enum.GetValues(typeof(SystemVariables)))
            {
                if (key == s.ToString())
                    resultBool = true;
            }

            return resultBool;
        }

        /// <summary>
        /// Extension method giving the display caption for an entity type. Each if is checked on
        /// its own and overwrites type_ when it matches. Types with no branch keep the enum name
        /// from ToString, so they appear unlocalized. Example: EntityType.Wire gives the WIRE
        /// caption.
        /// </summary>
        public static string TypeToLocalizer(this EntityType type)
        {
            var ml = LocalizerUtil.GetMenuLocalizer();

            string type_ = type.ToString();
            if (type == EntityType.Device)
                type_ = ml.GetCaption(MenuStrings.Device);
            if (type == EntityType.Plug)
                type_ = ml.GetCaption(MenuStrings.Plug);
            // Connector and MConnector share one caption, so the caption cannot be turned back
            // into a single type.
            if (type == EntityType.Connector || type == EntityType.MConnector)
                type_ = ml.GetCaption(MenuStrings.Connector);
            if (type == EntityType.GeneralPin)
                type_ = ml.GetCaption(MenuStrings.Pin);
            if (type == EntityType.Wire)
                type_ = ml.GetCaption(MenuStrings.WIRE);
            if (type == EntityType.Joint)
                type_ = ml.GetCaption(MenuStrings.Joint);
            if (type == EntityType.Clip)
                type_ = ml.GetCaption(MenuStrings.Clip);
            if (type == EntityType.Jig)
                type_ = ml.GetCaption(MenuStrings.Jig);
            if (type == EntityType.Ferrule)
                type_ = ml.GetCaption(MenuStrings.Ferrule);
            if (type == EntityType.Tube)
                type_ = ml.GetCaption(MenuStrings.Tube);
            if (type == EntityType.Grommet)
                type_ = ml.GetCaption(MenuStrings.Grommet);
            if (type == EntityType.Protector)
                type_ = ml.GetCaption(MenuStrings.Protector);
            if (type == EntityType.Tape)
                type_ = ml.GetCaption(MenuStrings.Tape);
            if (type == EntityType.ETC)
                type_ = ml.GetCaption(MenuStrings.ETC);
            if (type == EntityType.Contact)
                type_ = ml.GetCaption(MenuStrings.Contact);
            if (type == EntityType.Terminal)
                type_ = ml.GetCaption(MenuStrings.Terminal);
            if (type == EntityType.ETC)
                type_ = ml.GetCaption(MenuStrings.ETC);

            return type_;
        }

        /// <summary>
        /// Takes a stored NamePositions name and returns its caption. Unlike SizeToLocalizer, an
        /// unmatched or null string gives string.Empty, not the input.
        /// </summary>
        public static string PositionToLocalizer(string np)
        {
            var ml = LocalizerUtil.GetMenuLocalizer();

            string np_ = string.Empty;
            if (np == NamePositions.Top.ToString())
                np_ = ml.GetCaption(MenuStrings.Top);
            if (np == NamePositions.Center.ToString())
                np_ = ml.GetCaption(MenuStrings.Center);
            if (np == NamePositions.Bottom.ToString())
                np_ = ml.GetCaption(MenuStrings.Bottom);

            return np_;
        }

        /// <summary>
        /// Reverse of PositionToLocalizer: accepts either the caption or the enum name, so both
        /// forms parse. Anything else, including null or empty, falls back to Top. If two captions
        /// were ever equal, the later branch would win, Bottom over Center over Top.
        /// </summary>
        public static NamePositions LocalizerToPosition(string val)
        {
            var ml = LocalizerUtil.GetMenuLocalizer();

            NamePositions np = NamePositions.Top;
            // Each branch checks the caption first and the raw name second; a differently cased or
            // padded value matches neither.
            if (val == ml.GetCaption(MenuStrings.Top) || val == NamePositions.Top.ToString())
                np = NamePositions.Top;
            if (val == ml.GetCaption(MenuStrings.Center) || val == NamePositions.Center.ToString())
                np = NamePositions.Center;
            if (val == ml.GetCaption(MenuStrings.Bottom) || val == NamePositions.Bottom.ToString())
                np = NamePositions.Bottom;

            return np;
        }

        /// <summary>
        /// Localizes only the four MenuStrings keywords Transparent, Size, None and DontShow; any
        /// other text, such as a color value, returns string.Empty.
        /// </summary>
        public static string ColorToLocalizer(string bg)
        {
            var ml = LocalizerUtil.GetMenuLocalizer();

            string bgc_ = string.Empty;
            if (bg == MenuStrings.Transparent.ToString())
                bgc_ = ml.GetCaption(MenuStrings.Transparent);
            if (bg == MenuStrings.Size.ToString())
                bgc_ = ml.GetCaption(MenuStrings.Size);
            if (bg == MenuStrings.None.ToString())
                bgc_ = ml.GetCaption(MenuStrings.None);
            if (bg == MenuStrings.DontShow.ToString())
                bgc_ = ml.GetCaption(MenuStrings.DontShow);

            return bgc_;
        }

        /// <summary>
        /// Turns a caption or keyword back into the MenuStrings name. Text matching none of the
        /// four is returned as given, so ordinary values pass through unchanged. Example: the
        /// Transparent caption yields "Transparent".
        /// </summary>
        public static string LocalizerToColor(string val)
        {
            var ml = LocalizerUtil.GetMenuLocalizer();

            // bgc starts as val, which is what lets unmatched text pass through.
            string bgc = val;
            if (val == ml.GetCaption(MenuStrings.Transparent) || val == MenuStrings.Transparent.ToString())
                bgc = MenuStrings.Transparent.ToString();
            if (val == ml.GetCaption(MenuStrings.Size) || val == MenuStrings.Size.ToString())
                bgc = MenuStrings.Size.ToString();
            if (val == ml.GetCaption(MenuStrings.DontShow) || val == MenuStrings.DontShow.ToString())
                bgc = MenuStrings.DontShow.ToString();
            if (val == ml.GetCaption(MenuStrings.None) || val == MenuStrings.None.ToString())
                bgc = MenuStrings.None.ToString();

            return bgc;
        }

        /// <summary>
        /// Only the None keyword is localized; every other size string is returned unchanged.
        /// </summary>
        public static string SizeToLocalizer(string size)
        {
            var ml = LocalizerUtil.GetMenuLocalizer();

            string size_ = size;
            if (size == MenuStrings.None.ToString())
                size_ = ml.GetCaption(MenuStrings.None);

            return size_;
        }

        /// <summary>
        /// Reverse of SizeToLocalizer: the None caption or name becomes "None", and any other value
        /// passes through.
        /// </summary>
        public static string LocalizerToSize(string val)
        {
            var ml = LocalizerUtil.GetMenuLocalizer();

            string size = val;
            if (val == ml.GetCaption(MenuStrings.None) || val == MenuStrings.None.ToString())
                size = MenuStrings.None.ToString();

            return size;
        }
        /// <summary>
        /// Maps a stored SystemVariables name to its caption. Wire maps to the WIRE caption and Net
        /// to EntityNet; the rest use the MenuStrings member of the same name. Default has no
        /// branch, so it, like any unknown or null string, returns string.Empty.
        /// </summary>
        public static string SystemVariableToLocalizer(string sv)
        {
            var ml = LocalizerUtil.GetMenuLocalizer();

            string sv_ = string.Empty;
            if (sv == SystemVariables.Wire.ToString())
                sv_ = ml.GetCaption(MenuStrings.WIRE);
            if (sv == SystemVariables.Net.ToString())
                sv_ = ml.GetCaption(MenuStrings.EntityNet);
            if (sv == SystemVariables.Device.ToString())
                sv_ = ml.GetCaption(MenuStrings.Device);
            if (sv == SystemVariables.Plug.ToString())
                sv_ = ml.GetCaption(MenuStrings.Plug);
            if (sv == SystemVariables.Jack.ToString())
                sv_ = ml.GetCaption(MenuStrings.Jack);
            if (sv == SystemVariables.Indicator.ToString())
                sv_ = ml.GetCaption(MenuStrings.Indicator);
            if (sv == SystemVariables.IndicatorShield.ToString())
                sv_ = ml.GetCaption(MenuStrings.IndicatorShield);
            if (sv == SystemVariables.IndicatorTwist.ToString())
                sv_ = ml.GetCaption(MenuStrings.IndicatorTwist);
            if (sv == SystemVariables.IndicatorCoax.ToString())
                sv_ = ml.GetCaption(MenuStrings.IndicatorCoax);
            if (sv == SystemVariables.Pin.ToString())
                sv_ = ml.GetCaption(MenuStrings.Pin);
            if (sv == SystemVariables.SplitSplice.ToString())
                sv_ = ml.GetCaption(MenuStrings.SplitSplice);
            if (sv == SystemVariables.CenterstripSplice.ToString())
                sv_ = ml.GetCaption(MenuStrings.CenterstripSplice);
            if (sv == SystemVariables.PinPlateGold.ToString())
                sv_ = ml.GetCaption(MenuStrings.PinPlateGold);
            if (sv == SystemVariables.PinPlateSilver.ToString())
                sv_ = ml.GetCaption(MenuStrings.PinPlateSilver);
            if (sv == SystemVariables.Node.ToString())
                sv_ = ml.GetCaption(MenuStrings.Node);
            if (sv == SystemVariables.Segment.ToString())
                sv_ = ml.GetCaption(MenuStrings.Segment);
            if (sv == SystemVariables.Connector.ToString())
                sv_ = ml.GetCaption(MenuStrings.Connector);
            if (sv == SystemVariables.Clip.ToString())
                sv_ = ml.GetCaption(MenuStrings.Clip);
            if (sv == SystemVariables.Jig.ToString())
                sv_ = ml.GetCaption(MenuStrings.Jig);
            if (sv == SystemVariables.Terminal.ToString())
                sv_ = ml.GetCaption(MenuStrings.Terminal);
            if (sv == SystemVariables.Ferrule.ToString())
                sv_ = ml.GetCaption(MenuStrings.Ferrule);
            if (sv == SystemVariables.Tube.ToString())
                sv_ = ml.GetCaption(MenuStrings.Tube);
            if (sv == SystemVariables.Grommet.ToString())
                sv_ = ml.GetCaption(MenuStrings.Grommet);
            if (sv == SystemVariables.Protector.ToString())
                sv_ = ml.GetCaption(MenuStrings.Protector);
            if (sv == SystemVariables.Sleeving.ToString())
                sv_ = ml.GetCaption(MenuStrings.Sleeving);
            if (sv == SystemVariables.Spiralwrap.ToString())
                sv_ = ml.GetCaption(MenuStrings.Spiralwrap);
            if (sv == SystemVariables.Tape.ToString())
                sv_ = ml.GetCaption(MenuStrings.Tape);

            return sv_;
        }


        /// <summary>
        /// Reverse of SystemVariableToLocalizer, taking a caption or an enum name. All branches
        /// run, each calling GetCaption, and the last match wins. Unmatched input returns Default,
        /// so it cannot be told apart from the input "Default".
        /// </summary>
        public static SystemVariables LocalizerToSystemVariable(string val)
        {
            var ml = LocalizerUtil.GetMenuLocalizer();

            SystemVariables sv = SystemVariables.Default;
            // Example: both the localized Wire caption and "Wire" give SystemVariables.Wire;
            // "wire" in lower case matches nothing and gives Default.
            if (val == ml.GetCaption(MenuStrings.WIRE) || val == SystemVariables.Wire.ToString())
                sv = SystemVariables.Wire;
            if (val == ml.GetCaption(MenuStrings.EntityNet) || val == SystemVariables.Net.ToString())
                sv = SystemVariables.Net;
            if (val == ml.GetCaption(MenuStrings.Device) || val == SystemVariables.Device.ToString())
                sv = SystemVariables.Device;
            if (val == ml.GetCaption(MenuStrings.Plug) || val == SystemVariables.Plug.ToString())
                sv = SystemVariables.Plug;
            if (val == ml.GetCaption(MenuStrings.Jack) || val == SystemVariables.Jack.ToString())
                sv = SystemVariables.Jack;
            if (val == ml.GetCaption(MenuStrings.Indicator) || val == SystemVariables.Indicator.ToString())
                sv = SystemVariables.Indicator;
            if (val == ml.GetCaption(MenuStrings.IndicatorShield) || val == SystemVariables.IndicatorShield.ToString())
                sv = SystemVariables.IndicatorShield;
            if (val == ml.GetCaption(MenuStrings.IndicatorTwist) || val == SystemVariables.IndicatorTwist.ToString())
                sv = SystemVariables.IndicatorTwist;
            if (val == ml.GetCaption(MenuStrings.IndicatorCoax) || val == SystemVariables.IndicatorCoax.ToString())
                sv = SystemVariables.IndicatorCoax;
            if (val == ml.GetCaption(MenuStrings.Pin) || val == SystemVariables.Pin.ToString())
                sv = SystemVariables.Pin;
            if (val == ml.GetCaption(MenuStrings.SplitSplice) || val == SystemVariables.SplitSplice.ToString())
                sv = SystemVariables.SplitSplice;
            if (val == ml.GetCaption(MenuStrings.CenterstripSplice) || val == SystemVariables.CenterstripSplice.ToString())
                sv = SystemVariables.CenterstripSplice;
            if (val == ml.GetCaption(MenuStrings.PinPlateGold) || val == SystemVariables.PinPlateGold.ToString())
                sv = SystemVariables.PinPlateGold;
            if (val == ml.GetCaption(MenuStrings.PinPlateSilver) || val == SystemVariables.PinPlateSilver.ToString())
                sv = SystemVariables.PinPlateSilver;
            if (val == ml.GetCaption(MenuStrings.Node) || val == SystemVariables.Node.ToString())
                sv = SystemVariables.Node;
            if (val == ml.GetCaption(MenuStrings.Segment) || val == SystemVariables.Segment.ToString())
                sv = SystemVariables.Segment;
            if (val == ml.GetCaption(MenuStrings.Connector) || val == SystemVariables.Connector.ToString())
                sv = SystemVariables.Connector;
            if (val == ml.GetCaption(MenuStrings.Clip) || val == SystemVariables.Clip.ToString())
                sv = SystemVariables.Clip;
            if (val == ml.GetCaption(MenuStrings.Jig) || val == SystemVariables.Jig.ToString())
                sv = SystemVariables.Jig;
            if (val == ml.GetCaption(MenuStrings.Terminal) || val == SystemVariables.Terminal.ToString())
                sv = SystemVariables.Terminal;
            if (val == ml.GetCaption(MenuStrings.Ferrule) || val == SystemVariables.Ferrule.ToString())
                sv = SystemVariables.Ferrule;
            if (val == ml.GetCaption(MenuStrings.Tube) || val == SystemVariables.Tube.ToString())
                sv = SystemVariables.Tube;
            if (val == ml.GetCaption(MenuStrings.Grommet) || val == SystemVariables.Grommet.ToString())
                sv = SystemVariables.Grommet;
            if (val == ml.GetCaption(MenuStrings.Protector) || val == SystemVariables.Protector.ToString())
                sv = SystemVariables.Protector;
            if (val == ml.GetCaption(MenuStrings.Sleeving) || val == SystemVariables.Sleeving.ToString())
                sv = SystemVariables.Sleeving;
            if (val == ml.GetCaption(MenuStrings.Spiralwrap) || val == SystemVariables.Spiralwrap.ToString())
                sv = SystemVariables.Spiralwrap;
            if (val == ml.GetCaption(MenuStrings.Tape) || val == SystemVariables.Tape.ToString())
                sv = SystemVariables.Tape;

            return sv;
        }
    }
}
