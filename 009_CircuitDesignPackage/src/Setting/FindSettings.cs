/*
 * Resolves display settings for schematic objects from a ProjectSetting or a design's project:
 * name positions, pen and text decorations, line, text and fill colors, text sizes and offpage
 * order numbers. Most lookups share one pattern. They try the string key as given; if the
 * dictionary lacks it, they pass the key through ConvertorVariable.LocalizerToSystemVariable and
 * retry with the name of the returned enum value. If both miss, a fixed default comes back instead
 * of an exception. The SchmConn and int overloads first turn a circuit type into a SystemVariables
 * value with SystemVariableConvertor, then call the string or enum overload. Color lookups all
 * read from the set chosen by ColorSet.
 */
using System;
using System.Drawing;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Setting
{
    public static class FindSettings
    {
        /// <summary>
        /// Starts from Top, which is also the answer for a null setting or a key found under
        /// neither spelling. A found entry's BasicPosition is turned into a string and parsed back
        /// through LocalizerToPosition, so the result is whatever that converter maps the text to.
        /// </summary>
        public static NamePositions NamePosition(ProjectSetting setting, 
            SystemVariables systemKey)
        {
            NamePositions result = NamePositions.Top;
            if (setting == null) return result;
            string key = systemKey.ToString();
            // Second chance: the enum name is not a key, so the key is passed through the
            // converter and the lookup is retried with the converted value's name.
            if (!setting.PositionSet.NamePositions.ContainsKey(key))
            {
                SystemVariables nameVariable = ConvertorVariable.LocalizerToSystemVariable(key);
                key = nameVariable.ToString();
            }
            if (setting.PositionSet.NamePositions.ContainsKey(key))
            {
                String np = setting.PositionSet.NamePositions[key].BasicPosition.ToString();
                result = ConvertorVariable.LocalizerToPosition(np);
            }
            return result;
        }

        public static NamePositions NamePosition(ProjectSetting setting, SchmConn schm)
        {
            if (setting == null || schm == null) return NamePositions.Top;
            // Example: a SchmConn whose Type is MfgConstant.CT_PLUG becomes SystemVariables.Plug,
            // and the position is looked up under the key "Plug".
            SystemVariables systemKey = SystemVariableConvertor(schm);
            return NamePosition(setting, systemKey);
        }

        public static NamePositions NamePosition(ProjectSetting setting, int type)
        {
            // There is no null check on setting here; the enum overload returns Top for a null
            // setting.
            SystemVariables systemKey = SystemVariableConvertor(type);
            return NamePosition(setting, systemKey);
        }

        public static PenDecoration LineStyle(ProjectSetting setting, string systemKey)
        {
            // A null setting, or a miss under both keys, returns a newly constructed
            // PenDecoration.
            if (setting == null) return new PenDecoration();
            string key = systemKey;
            if (!setting.GraphicsSet.PenDecorations.ContainsKey(key))
            {
                SystemVariables ij = ConvertorVariable.LocalizerToSystemVariable(key);
                key = ij.ToString();
            }
            if (setting.GraphicsSet.PenDecorations.ContainsKey(key))
                return setting.GraphicsSet.PenDecorations[key];
            return new PenDecoration();
        }

        public static PenDecoration LineStyle(ProjectSetting setting, SchmConn schm)
        {
            // Only schm is checked here; a null setting is handled by the string overload.
            if (schm == null) return new PenDecoration();
            string key = SystemVariableConvertor(schm).ToString();
            return LineStyle(setting, key);
        }

        /// <summary>
        /// Uses the same two-step key lookup as LineStyle, over TextDecorations instead of
        /// PenDecorations.
        /// </summary>
        public static TextDecoration TextStyle(ProjectSetting setting, string systemKey)
        {
            if (setting == null) return new TextDecoration();
            string key = systemKey;
            if (!setting.GraphicsSet.TextDecorations.ContainsKey(key))
            {
                SystemVariables j = ConvertorVariable.LocalizerToSystemVariable(key);
                key = j.ToString();
            }
            if (setting.GraphicsSet.TextDecorations.ContainsKey(key))
                return setting.GraphicsSet.TextDecorations[key];
            return new TextDecoration();
        }

        public static TextDecoration TextStyle(ProjectSetting setting, SchmConn schm)
        {
            if (schm == null) return new TextDecoration();
            string key = SystemVariableConvertor(schm).ToString();
            return TextStyle(setting, key);
        }

        /// <summary>
        /// A non-empty defaultColorSetKey overrides setting.DefaultColorSetKey, and the chosen key
        /// then goes through LocalizerToColor before the ColorSets lookup. Example:
        /// ColorSet(setting) with no key uses the project's default key, while ColorSet(setting, k)
        /// uses k. A null setting, or a key absent from ColorSets, gives a newly constructed
        /// ColorSet.
        /// </summary>
        public static ColorSet ColorSet(ProjectSetting setting, string defaultColorSetKey = "")
        {
            if (setting == null) return new ColorSet();
            string defaultKey = setting.DefaultColorSetKey;
            if(!string.IsNullOrEmpty(defaultColorSetKey))
            {
                defaultKey = defaultColorSetKey;
            }
            String colorK = ConvertorVariable.LocalizerToColor(defaultKey);
            defaultKey = colorK.ToString();
            if (!setting.ColorSets.ContainsKey(defaultKey)) return new ColorSet();
            ColorSet ct = setting.ColorSets[defaultKey];
            return ct;
        }

        public static System.Drawing.Color LineColor(ProjectSetting setting, string systemKey)
        {
            // Always uses the project's default color set, since no key is passed to ColorSet.
            ColorSet set = ColorSet(setting);
            string key = systemKey;
            if (!set.LineColors.ContainsKey(key))
            {
                SystemVariables ij = ConvertorVariable.LocalizerToSystemVariable(key);
                key = ij.ToString();
            }
            if (set.LineColors.ContainsKey(key))
                return Color.FromArgb(set.LineColors[key]);
            return Color.WhiteSmoke;
        }

        public static System.Drawing.Color LineColor(ProjectSetting setting, SchmConn schm)
        {
            if (schm == null) return System.Drawing.Color.WhiteSmoke;
            string key = SystemVariableConvertor(schm).ToString();
            return LineColor(setting, key);
        }

        public static System.Drawing.Color TextColor(ProjectSetting setting, string systemKey)
        {
            // Same lookup as LineColor, against the default set's TextColors.
            ColorSet set = ColorSet(setting);
            string key = systemKey;
            if (!set.TextColors.ContainsKey(key))
            {
                SystemVariables ij = ConvertorVariable.LocalizerToSystemVariable(key);
                key = ij.ToString();
            }
            if (set.TextColors.ContainsKey(key))
                return Color.FromArgb(set.TextColors[key]);
            return Color.WhiteSmoke;
        }

        public static System.Drawing.Color TextColor(ProjectSetting setting, SchmConn schm)
        {
            if (schm == null) return System.Drawing.Color.WhiteSmoke;
            string key = SystemVariableConvertor(schm).ToString();
            return TextColor(setting, key);
        }

        public static System.Drawing.Color FillColor(ProjectSetting setting, string systemKey)
        {
            // Same lookup as LineColor, against FillColors; WhiteSmoke is also returned for a
            // missing fill entry.
            ColorSet set = ColorSet(setting);
            string key = systemKey;
            if (!set.FillColors.ContainsKey(key))
            {
                SystemVariables ij = ConvertorVariable.LocalizerToSystemVariable(key);
                key = ij.ToString();
            }
            if (set.FillColors.ContainsKey(key))
                return Color.FromArgb(set.FillColors[key]);
            return Color.WhiteSmoke;
        }

        public static System.Drawing.Color FillColor(ProjectSetting setting, SchmConn schm)
        {
            if (schm == null) return System.Drawing.Color.WhiteSmoke;
            string key = SystemVariableConvertor(schm).ToString();
            return FillColor(setting, key);
        }
        
        /// <summary>
        /// Picks the text size set named by the current sheet's SizeChar and falls back to the
        /// entry keyed "Default". Otherwise it returns a newly constructed TextSizeSet, which is
        /// also the result for a null design.
        /// </summary>
        public static TextSizeSet TextSizeSet(ICircuitDesign design)
        {
            if (design == null) return new TextSizeSet();
            // A missing project or setting gives an empty set, as in OffpageOrderNumber.
            if (design.Project == null) return new TextSizeSet();
            ProjectSetting setting = design.Project.Setting;
            if (setting == null) return new TextSizeSet();
            if (setting.TxtSizeSets.ContainsKey(design.Sheet.SizeChar))
                return setting.TxtSizeSets[design.Sheet.SizeChar];
            if (setting.TxtSizeSets.ContainsKey("Default"))
                return setting.TxtSizeSets["Default"];
            return new TextSizeSet();
        }

        public static double TextSize(ICircuitDesign design, string systemKey)
        {
            // Sizes come from NameTextSizes of the set chosen above, using the same two-step key
            // lookup; a miss returns CircuitAppSettings.TextScale rather than zero.
            TextSizeSet set = TextSizeSet(design);
            string key = systemKey;
            if (!set.NameTextSizes.ContainsKey(key))
            {
                SystemVariables ss = ConvertorVariable.LocalizerToSystemVariable(key);
                key = ss.ToString();
            }
            if (set.NameTextSizes.ContainsKey(key))
                return set.NameTextSizes[key];
            return CircuitAppSettings.TextScale;
        }
        
        public static double TextSize(ICircuitDesign design, SchmConn schm)
        {
            // A null schm skips conversion and returns the global TextScale directly.
            if (schm == null) return CircuitAppSettings.TextScale;
            string key = SystemVariableConvertor(schm).ToString();
            return TextSize(design, key);
        }

        /// <summary>
        /// Returns the configured offpage order for the circuit type, or -1 when the project, its
        /// setting or the entry is missing, so -1 stands for none found. Unlike the other lookups,
        /// there is no retry with a converted key.
        /// </summary>
        public static int OffpageOrderNumber(ICircuitDesign design, int circuitType)
        {
            string key = SystemVariableConvertor(circuitType).ToString();
            if (design.Project == null) return -1;
            ProjectSetting setting = design.Project.Setting;
            if (setting == null) return -1;
            if (setting.OffpageArrangements.ContainsKey(key))
                return setting.OffpageArrangements[key];
            return -1;
        }

        public static SystemVariables SystemVariableConvertor(SchmConn schm)
        {
            // A null connection maps to Default, the same value an unknown type gets.
            if (schm == null) return SystemVariables.Default;
            return SystemVariableConvertor(schm.Type);
        }

        /// <summary>
        /// Maps MfgConstant circuit type codes to SystemVariables. Some codes share a value: CT_D
        /// and CT_D_ELE both give Device, and CT_PER and CT_C both give Connector. Any unlisted
        /// code gives Default, so its settings are looked up under the key "Default".
        /// </summary>
        public static SystemVariables SystemVariableConvertor(int circuitType)
        {
            switch (circuitType)
            {
                case MfgConstant.CT_P:
                    return SystemVariables.Pin;
                case MfgConstant.CT_D:
                    return SystemVariables.Device;
                case MfgConstant.CT_D_ELE:
                    return SystemVariables.Device;
                case MfgConstant.CT_PLUG:
                    return SystemVariables.Plug;
                case MfgConstant.CT_JK:
                    return SystemVariables.Jack;
                case MfgConstant.CT_SEG:
                    return SystemVariables.Segment;
                case MfgConstant.CT_PER:
                    return SystemVariables.Connector;
                case MfgConstant.CT_TUBE:
                    return SystemVariables.Tube;
                case MfgConstant.CT_GROMMET:
                    return SystemVariables.Grommet;
                case MfgConstant.CT_PROTECTOR:
                    return SystemVariables.Protector;
                case MfgConstant.CT_SLEEVING:
                    return SystemVariables.Sleeving;
                case MfgConstant.CT_SPIRALWRAP:
                    return SystemVariables.Spiralwrap;
                case MfgConstant.CT_TAPE:
                    return SystemVariables.Tape;
                case MfgConstant.CT_C:
                    return SystemVariables.Connector;
                case MfgConstant.CT_CLIP:
                    return SystemVariables.Clip;
                case MfgConstant.CT_JIG:
                    return SystemVariables.Jig;
                case MfgConstant.CT_TERMINAL:
                    return SystemVariables.Terminal;
                case MfgConstant.CT_FERRULE:
                    return SystemVariables.Ferrule;
                case MfgConstant.CT_SPLIT:
                    return SystemVariables.SplitSplice;
                case MfgConstant.CT_CENTERSTRIP_SPLICE:
                    return SystemVariables.CenterstripSplice;
                case MfgConstant.CT_SHIELD_INDICATOR:
                    return SystemVariables.IndicatorShield;
                case MfgConstant.CT_TWIST_INDICATOR:
                    return SystemVariables.IndicatorTwist;
                case MfgConstant.CT_COAX_INDICATOR:
                    return SystemVariables.IndicatorCoax;
                case MfgConstant.CT_INDICATOR:
                    return SystemVariables.Indicator;
                case CircuitDesignPackage.MfgConstant.CT_WIRE:
                    return SystemVariables.Wire;
                case CircuitDesignPackage.MfgConstant.CT_NET:
                    return SystemVariables.Net;
                default:
                    break;
            }
            return SystemVariables.Default;
        }

        /// <summary>
        /// Classifies a figure by its numeric Category. Each listed value returns one
        /// SystemVariables member; any other category, or a null figure, gives Default.
        /// </summary>
        public static SystemVariables SystemVariableConvertor(IFigure f)
        {
            if (f == null) return SystemVariables.Default;
            if (f.Category == -99) return SystemVariables.LineSegment;
            if (f.Category == -92)
            {
                // Category -92 is split further: a closed polyline that also implements
                // IFillFigure is FillPolygon, another closed one is Polygon, and an open one is
                // Polyline.
                PolylineFigure polyline = f as PolylineFigure;
                if (polyline.IsClosed)
                {
                    if (polyline as IFillFigure != null) return SystemVariables.FillPolygon;
                    else return SystemVariables.Polygon;
                }
                else
                {
                    return SystemVariables.Polyline;
                }
            }
            if (f.Category == -96) return SystemVariables.Circle;
            if (f.Category == -93) return SystemVariables.Arc;
            if (f.Category == -94) return SystemVariables.Ellipse;
            if (f.Category == -87) return SystemVariables.Curve;
            if (f.Category == -95) return SystemVariables.FillCircle;
            if (f.Category == -79) return SystemVariables.FillEllipse;
            if (f.Category == -86) return SystemVariables.Text;
            return SystemVariables.Default;
        }

        /// <summary>
        /// Maps a plate marker to a pin plating variable: "*" gives PinPlateGold, "@" gives
        /// PinPlateSilver, and any other string, including null or empty, gives Default. The two
        /// checks are independent and cannot both match.
        /// </summary>
        public static SystemVariables GetPlateSystemVariable(string plate)
        {
            SystemVariables plateSet = SystemVariables.Default;

            if (plate == "*")
                plateSet = SystemVariables.PinPlateGold;

            if (plate == "@")
                plateSet = SystemVariables.PinPlateSilver;

            return plateSet;
        }
    }
}
