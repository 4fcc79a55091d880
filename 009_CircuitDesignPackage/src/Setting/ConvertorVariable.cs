/*
 * Translates between internal identifiers and captions from the menu localizer, in both
 * directions. The identifiers are EntityType and SystemVariables values and names, NamePositions
 * names, and MenuStrings names for colors and sizes. Each method fetches the MenuLocalizer on
 * every call and then runs a chain of independent if statements with no else, so when more than
 * one test matches, the last one wins. The reverse methods accept either a caption or the raw
 * name, so a value stored in either form converts back. Input that matches nothing falls back to a
 * default, and that default differs from method to method.
 */
using System;
using NLog;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Setting
{
    public static class ConvertorVariable
    {
        #region [ public functions ]
        /// <summary>
        /// Compares key with the name of every SystemVariables value, case-sensitively and without
        /// stopping at the first match. For example, "Wire" gives true, "wire" gives false, and
        /// null gives false.
        /// </summary>
        public static bool ExistSystemVariable(string key)
        {
            bool exist = false;
            foreach (object sv in System.Enum.GetValues(typeof(SystemVariables)))
            {
                if (key == sv.ToString()) exist = true;
            }
            return exist;
        }
        #endregion
        #region [ Convertors ]
        /// <summary>
        /// Connector and MConnector share the Connector caption, and Clip is shown with the
        /// OverallShield caption.
        /// </summary>
        public static string TypeToLocalizer(EntityType type)
        {
            MenuLocalizer mLocalizer = LocalizerUtil.GetMenuLocalizer();
            // The enum name is the starting value, so a type with no test below falls through
            // unchanged, e.g. EntityType.Jack returns "Jack".
            string result = type.ToString();

            if (type == EntityType.Device) result = mLocalizer.GetCaption(MenuStrings.Device);
            if (type == EntityType.Plug) result = mLocalizer.GetCaption(MenuStrings.Plug);
            if ((type == EntityType.Connector) || (type == EntityType.MConnector)) result = mLocalizer.GetCaption(MenuStrings.Connector);
            if (type == EntityType.GeneralPin) result = mLocalizer.GetCaption(MenuStrings.GeneralPin);
            if (type == EntityType.Wire) result = mLocalizer.GetCaption(MenuStrings.Wire);
            if (type == EntityType.Joint) result = mLocalizer.GetCaption(MenuStrings.Joint);
            if (type == EntityType.Clip) result = mLocalizer.GetCaption(MenuStrings.OverallShield);
            if (type == EntityType.Jig) result = mLocalizer.GetCaption(MenuStrings.Jig);
            if (type == EntityType.Ferrule) result = mLocalizer.GetCaption(MenuStrings.Ferrule);
            if (type == EntityType.Tube) result = mLocalizer.GetCaption(MenuStrings.Tube);
            if (type == EntityType.Grommet) result = mLocalizer.GetCaption(MenuStrings.Grommet);
            if (type == EntityType.Protector) result = mLocalizer.GetCaption(MenuStrings.Protector);
            if (type == EntityType.Tape) result = mLocalizer.GetCaption(MenuStrings.Tape);
            if (type == EntityType.ETC) result = mLocalizer.GetCaption(MenuStrings.ETC);
            if (type == EntityType.Contact) result = mLocalizer.GetCaption(MenuStrings.Contact);
            if (type == EntityType.Terminal) result = mLocalizer.GetCaption(MenuStrings.Terminal);
            if (type == EntityType.ETC) result = mLocalizer.GetCaption(MenuStrings.ETC);

            return result;
        }

        /// <summary>
        /// np must be a NamePositions name, not a caption. Any other string, including null,
        /// returns string.Empty rather than a fallback caption.
        /// </summary>
        public static string PositionToLocalizer(string np)
        {
            MenuLocalizer mLocalizer = LocalizerUtil.GetMenuLocalizer();
            string result = string.Empty;

            if (np == NamePositions.Top.ToString()) result = mLocalizer.GetCaption(MenuStrings.Top);
            if (np == NamePositions.Center.ToString()) result = mLocalizer.GetCaption(MenuStrings.Center);
            if (np == NamePositions.Bottom.ToString()) result = mLocalizer.GetCaption(MenuStrings.Bottom);

            return result;
        }

        /// <summary>
        /// Accepts either the localized caption or the enum name, so "Center" and the Center
        /// caption both give NamePositions.Center. Unrecognized input, including null, yields Top.
        /// Bottom is tested last, so it wins if its caption equals another one.
        /// </summary>
        public static NamePositions LocalizerToPosition(string val)
        {
            MenuLocalizer mLocalizer = LocalizerUtil.GetMenuLocalizer();
            NamePositions result = NamePositions.Top;

            if ((val == mLocalizer.GetCaption(MenuStrings.Top)) || (val == NamePositions.Top.ToString())) result = NamePositions.Top;
            if ((val == mLocalizer.GetCaption(MenuStrings.Center)) || (val == NamePositions.Center.ToString())) result = NamePositions.Center;
            if ((val == mLocalizer.GetCaption(MenuStrings.Bottom)) || (val == NamePositions.Bottom.ToString())) result = NamePositions.Bottom;

            return result;
        }

        /// <summary>
        /// bg must be the MenuStrings name of Green, Red, Blue or Yellow. Any other value returns
        /// string.Empty, so an unknown stored color shows as blank.
        /// </summary>
        public static string ColorToLocalizer(string bg)
        {
            MenuLocalizer mLocalizer = LocalizerUtil.GetMenuLocalizer();
            string result = string.Empty;

            if (bg == MenuStrings.Green.ToString()) result = mLocalizer.GetCaption(MenuStrings.Green);
            if (bg == MenuStrings.Red.ToString()) result = mLocalizer.GetCaption(MenuStrings.Red);
            if (bg == MenuStrings.Blue.ToString()) result = mLocalizer.GetCaption(MenuStrings.Blue);
            if (bg == MenuStrings.Yellow.ToString()) result = mLocalizer.GetCaption(MenuStrings.Yellow);

            return result;
        }

        /// <summary>
        /// Reverse of ColorToLocalizer, but unmatched input is returned as given instead of empty,
        /// e.g. "Orange" returns "Orange".
        /// </summary>
        public static string LocalizerToColor(string val)
        {
            MenuLocalizer mLocalizer = LocalizerUtil.GetMenuLocalizer();
            string result = val;

            if ((val == mLocalizer.GetCaption(MenuStrings.Green)) || (val == MenuStrings.Green.ToString())) result = MenuStrings.Green.ToString();
            if ((val == mLocalizer.GetCaption(MenuStrings.Red)) || (val == MenuStrings.Red.ToString())) result = MenuStrings.Red.ToString();
            if ((val == mLocalizer.GetCaption(MenuStrings.Yellow)) || (val == MenuStrings.Yellow.ToString())) result = MenuStrings.Yellow.ToString();
            if ((val == mLocalizer.GetCaption(MenuStrings.Blue)) || (val == MenuStrings.Blue.ToString())) result = MenuStrings.Blue.ToString();

            return result;
        }

        /// <summary>
        /// Only the MenuStrings.Blue name becomes a caption; every other size string, including
        /// null, is returned as given.
        /// </summary>
        public static string SizeToLocalizer(string size)
        {
            MenuLocalizer mLocalizer = LocalizerUtil.GetMenuLocalizer();
            string result = size;

            if (size == MenuStrings.Blue.ToString()) result = mLocalizer.GetCaption(MenuStrings.Blue);
            return result;
        }

        /// <summary>
        /// Mirrors SizeToLocalizer: the Blue caption or the Blue name gives the Blue name, and all
        /// other input passes through.
        /// </summary>
        public static string LocalizerToSize(string val)
        {
            MenuLocalizer mLocalizer = LocalizerUtil.GetMenuLocalizer();
            string result = val;

            if ((val == mLocalizer.GetCaption(MenuStrings.Blue)) || (val == MenuStrings.Blue.ToString())) result = MenuStrings.Blue.ToString();
            return result;
        }

        /// <summary>
        /// Most names map to the caption of the same name, but several use a differently named
        /// caption: Pin to GeneralPin, CenterstripSplice to Centerstrip, PinPlateGold to GoldPlate,
        /// PinPlateSilver to SilverPlate, Node to EdgingNode and Clip to OverallShield. A name with
        /// no test, such as Default, returns string.Empty.
        /// </summary>
        public static string SystemVariableToLocalizer(string sv)
        {
            MenuLocalizer mLocalizer = LocalizerUtil.GetMenuLocalizer();
            string result = string.Empty;

            if (sv == SystemVariables.Wire.ToString()) result = mLocalizer.GetCaption(MenuStrings.Wire);
            if (sv == SystemVariables.Net.ToString()) result = mLocalizer.GetCaption(MenuStrings.Net);
            if (sv == SystemVariables.Device.ToString()) result = mLocalizer.GetCaption(MenuStrings.Device);
            if (sv == SystemVariables.Plug.ToString()) result = mLocalizer.GetCaption(MenuStrings.Plug);
            if (sv == SystemVariables.Jack.ToString()) result = mLocalizer.GetCaption(MenuStrings.Jack);
            if (sv == SystemVariables.Indicator.ToString()) result = mLocalizer.GetCaption(MenuStrings.Indicator);
            if (sv == SystemVariables.IndicatorShield.ToString()) result = mLocalizer.GetCaption(MenuStrings.IndicatorShield);
            if (sv == SystemVariables.IndicatorTwist.ToString()) result = mLocalizer.GetCaption(MenuStrings.IndicatorTwist);
            if (sv == SystemVariables.IndicatorCoax.ToString()) result = mLocalizer.GetCaption(MenuStrings.IndicatorCoax);
            // The same GeneralPin caption is used by TypeToLocalizer for EntityType.GeneralPin.
            if (sv == SystemVariables.Pin.ToString()) result = mLocalizer.GetCaption(MenuStrings.GeneralPin);
            if (sv == SystemVariables.SplitSplice.ToString()) result = mLocalizer.GetCaption(MenuStrings.SplitSplice);
            if (sv == SystemVariables.CenterstripSplice.ToString()) result = mLocalizer.GetCaption(MenuStrings.Centerstrip);
            if (sv == SystemVariables.PinPlateGold.ToString()) result = mLocalizer.GetCaption(MenuStrings.GoldPlate);
            if (sv == SystemVariables.PinPlateSilver.ToString()) result = mLocalizer.GetCaption(MenuStrings.SilverPlate);
            if (sv == SystemVariables.Node.ToString()) result = mLocalizer.GetCaption(MenuStrings.EdgingNode);
            if (sv == SystemVariables.Segment.ToString()) result = mLocalizer.GetCaption(MenuStrings.Segment);
            if (sv == SystemVariables.Connector.ToString()) result = mLocalizer.GetCaption(MenuStrings.Connector);
            if (sv == SystemVariables.Clip.ToString()) result = mLocalizer.GetCaption(MenuStrings.OverallShield);
            if (sv == SystemVariables.Jig.ToString()) result = mLocalizer.GetCaption(MenuStrings.Jig);
            if (sv == SystemVariables.Terminal.ToString()) result = mLocalizer.GetCaption(MenuStrings.Terminal);
            if (sv == SystemVariables.Ferrule.ToString()) result = mLocalizer.GetCaption(MenuStrings.Ferrule);
            if (sv == SystemVariables.Tube.ToString()) result = mLocalizer.GetCaption(MenuStrings.Tube);
            if (sv == SystemVariables.Grommet.ToString()) result = mLocalizer.GetCaption(MenuStrings.Grommet);
            if (sv == SystemVariables.Protector.ToString()) result = mLocalizer.GetCaption(MenuStrings.Protector);
            if (sv == SystemVariables.Sleeving.ToString()) result = mLocalizer.GetCaption(MenuStrings.Sleeving);
            if (sv == SystemVariables.Spiralwrap.ToString()) result = mLocalizer.GetCaption(MenuStrings.Spiralwrap);
            if (sv == SystemVariables.Tape.ToString()) result = mLocalizer.GetCaption(MenuStrings.Tape);
            return result;
        }

        /// <summary>
        /// Uses the same caption pairings as SystemVariableToLocalizer, so the GoldPlate caption
        /// gives PinPlateGold; the raw enum name is accepted too. If two captions are equal, the
        /// later test wins. Input that matches nothing returns Default.
        /// </summary>
        public static SystemVariables LocalizerToSystemVariable(string val)
        {
            MenuLocalizer mLocalizer = LocalizerUtil.GetMenuLocalizer();
            SystemVariables result = SystemVariables.Default;

            // The caption is compared before the enum name, and || only short-circuits after that
            // comparison, so every call makes all 27 GetCaption lookups whatever val is.
            if ((val == mLocalizer.GetCaption(MenuStrings.Wire)) || (val == SystemVariables.Wire.ToString())) result = SystemVariables.Wire;
            if ((val == mLocalizer.GetCaption(MenuStrings.Net)) || (val == SystemVariables.Net.ToString())) result = SystemVariables.Net;
            if ((val == mLocalizer.GetCaption(MenuStrings.Device)) || (val == SystemVariables.Device.ToString())) result = SystemVariables.Device;
            if ((val == mLocalizer.GetCaption(MenuStrings.Plug)) || (val == SystemVariables.Plug.ToString())) result = SystemVariables.Plug;
            if ((val == mLocalizer.GetCaption(MenuStrings.Jack)) || (val == SystemVariables.Jack.ToString())) result = SystemVariables.Jack;
            if ((val == mLocalizer.GetCaption(MenuStrings.Indicator)) || (val == SystemVariables.Indicator.ToString())) result = SystemVariables.Indicator;
            if ((val == mLocalizer.GetCaption(MenuStrings.IndicatorShield)) || (val == SystemVariables.IndicatorShield.ToString())) result = SystemVariables.IndicatorShield;
            if ((val == mLocalizer.GetCaption(MenuStrings.IndicatorTwist)) || (val == SystemVariables.IndicatorTwist.ToString())) result = SystemVariables.IndicatorTwist;
            if ((val == mLocalizer.GetCaption(MenuStrings.IndicatorCoax)) || (val == SystemVariables.IndicatorCoax.ToString())) result = SystemVariables.IndicatorCoax;
            if ((val == mLocalizer.GetCaption(MenuStrings.GeneralPin)) || (val == SystemVariables.Pin.ToString())) result = SystemVariables.Pin;
            if ((val == mLocalizer.GetCaption(MenuStrings.SplitSplice)) || (val == SystemVariables.SplitSplice.ToString())) result = SystemVariables.SplitSplice;
            if ((val == mLocalizer.GetCaption(MenuStrings.Centerstrip)) || (val == SystemVariables.CenterstripSplice.ToString())) result = SystemVariables.CenterstripSplice;
            if ((val == mLocalizer.GetCaption(MenuStrings.GoldPlate)) || (val == SystemVariables.PinPlateGold.ToString())) result = SystemVariables.PinPlateGold;
            if ((val == mLocalizer.GetCaption(MenuStrings.SilverPlate)) || (val == SystemVariables.PinPlateSilver.ToString())) result = SystemVariables.PinPlateSilver;
            if ((val == mLocalizer.GetCaption(MenuStrings.EdgingNode)) || (val == SystemVariables.Node.ToString())) result = SystemVariables.Node;
            if ((val == mLocalizer.GetCaption(MenuStrings.Segment)) || (val == SystemVariables.Segment.ToString())) result = SystemVariables.Segment;
            if ((val == mLocalizer.GetCaption(MenuStrings.Connector)) || (val == SystemVariables.Connector.ToString())) result = SystemVariables.Connector;
            if ((val == mLocalizer.GetCaption(MenuStrings.OverallShield)) || (val == SystemVariables.Clip.ToString())) result = SystemVariables.Clip;
            if ((val == mLocalizer.GetCaption(MenuStrings.Jig)) || (val == SystemVariables.Jig.ToString())) result = SystemVariables.Jig;
            if ((val == mLocalizer.GetCaption(MenuStrings.Terminal)) || (val == SystemVariables.Terminal.ToString())) result = SystemVariables.Terminal;
            if ((val == mLocalizer.GetCaption(MenuStrings.Ferrule)) || (val == SystemVariables.Ferrule.ToString())) result = SystemVariables.Ferrule;
            if ((val == mLocalizer.GetCaption(MenuStrings.Tube)) || (val == SystemVariables.Tube.ToString())) result = SystemVariables.Tube;
            if ((val == mLocalizer.GetCaption(MenuStrings.Grommet)) || (val == SystemVariables.Grommet.ToString())) result = SystemVariables.Grommet;
            if ((val == mLocalizer.GetCaption(MenuStrings.Protector)) || (val == SystemVariables.Protector.ToString())) result = SystemVariables.Protector;
            if ((val == mLocalizer.GetCaption(MenuStrings.Sleeving)) || (val == SystemVariables.Sleeving.ToString())) result = SystemVariables.Sleeving;
            if ((val == mLocalizer.GetCaption(MenuStrings.Spiralwrap)) || (val == SystemVariables.Spiralwrap.ToString())) result = SystemVariables.Spiralwrap;
            if ((val == mLocalizer.GetCaption(MenuStrings.Tape)) || (val == SystemVariables.Tape.ToString())) result = SystemVariables.Tape;
            return result;
        }
        #endregion
    }
}
