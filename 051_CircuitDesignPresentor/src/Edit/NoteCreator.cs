/*
 * Builds short lists of hint lines for the interactive editing tools. Each public builder returns
 * a new List<NoteGraphics> whose first entry is a bracketed caption, followed by help lines, key
 * lines and, in most builders, an Escape line. Text comes from the menu localizer through GetMenu,
 * GetMenuWithKey and the other string helpers. Add wraps each line in a NoteGraphics with the font
 * name "Arial" and a brush from MsgBrush or ToolBrush, which read the project's color settings or
 * fall back to fixed colors when no setting is given. The class keeps no state, and every call
 * reads captions and settings again, so the builders can be called in any order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// All members are public and static, including the string and brush helpers, so other code can
    /// build its own hint list with the same caption and key formatting used here.
    /// </summary>
    public static class NoteCreator
    {
        #region Common

        /// <summary>
        /// Brush for captions and for most key lines such as Escape. With a setting, it turns the
        /// color set's background color into a Color and passes it, together with White, to
        /// ApplyComplementarySolidBrush, so this brush depends on the background color rather than
        /// on a color chosen for text.
        /// </summary>
        public static System.Drawing.SolidBrush MsgBrush(ProjectSetting ps)
        {
            if (ps != null)
            {
                // The color set is looked up with an empty string as the second argument; the
                // brush is built from whatever set FindSettings.ColorSet returns for that pair.
                var tmpColorSetting = FindSettings.ColorSet(ps, string.Empty);
                // Color.FromArgb(int) reads the int as packed 32-bit ARGB, one byte each for
                // alpha, red, green and blue; for example 0xFF000000 (-16777216 as an int) gives
                // opaque black.
                var tmpBgColor = System.Drawing.Color.FromArgb(tmpColorSetting.BackgroundColor);
                return CircuitDesignPresentor.GraphicsConfig.CircuitDrawingColors.ApplyComplementarySolidBrush(
                                                                                   tmpBgColor,
                                                                                   System.Drawing.Color.White);
            }
            else
            {
                // With no project setting there is no background to adapt to, so a plain white
                // brush is returned.
                return new System.Drawing.SolidBrush(System.Drawing.Color.White);
            }
        }

        /// <summary>
        /// Brush for tool help lines. With a setting, the ToolColor of the same color set is used
        /// as is; in both branches a new SolidBrush is created for each call.
        /// </summary>
        public static System.Drawing.SolidBrush ToolBrush(CircuitDesignPackage.Setting.ProjectSetting ps)
        {
            if (ps != null)
            {
                var tmpColorSetting = FindSettings.ColorSet(ps, string.Empty);
                // ToolColor is packed ARGB in the same way as the background color read in
                // MsgBrush.
                var tmpTeColor = System.Drawing.Color.FromArgb(tmpColorSetting.ToolColor);
                return new System.Drawing.SolidBrush(tmpTeColor);
            }
            else
            {
                // Yellow is the fallback when no project setting is passed, so tool lines still
                // look different from the white message lines.
                return new System.Drawing.SolidBrush(System.Drawing.Color.Yellow);
            }
        }

        #endregion

        #region Mirror

        /// <summary>
        /// Returns three lines in this order: the caption, one help line in the tool color, and the
        /// Escape key line in the message color.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> Mirror(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            // Only a font family name is stored; each NoteGraphics receives this string and no
            // Font object is created here.
            var font = "Arial";

            // The caption is wrapped in square brackets; a caption text "X" becomes "[X]".
            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_605), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenu(LocalizationPackage.MenuStrings.MenuString_990), font, ToolBrush(ps));

            // GetMenuWithKey appends the key's enum name, so this line reads "<caption>: Escape".
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region Rotate

        /// <summary>
        /// Returns six lines: the caption, a help line, then the R, Control and Return key lines in
        /// the tool color, and finally the Escape line in the message color.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> Rotate(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_678), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenu(LocalizationPackage.MenuStrings.MenuString_991), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_678, System.Windows.Forms.Keys.R), font, ToolBrush(ps));
            // Keys.Control is the modifier flag, whose enum name prints as "Control"; CreateWire
            // and CreateNet pass Keys.ControlKey instead, which prints as "ControlKey".
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_771, System.Windows.Forms.Keys.Control), font, ToolBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_494, System.Windows.Forms.Keys.Return), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region Scale

        /// <summary>
        /// Returns five lines: the caption, a help line, a value line, the Return key line, and the
        /// Escape line in the message color.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> Scale(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_763), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenu(LocalizationPackage.MenuStrings.MenuString_992), font, ToolBrush(ps));

            // GetMenuWithFollowingVal ends the line with ": " and adds nothing after it, so this
            // entry holds only a caption and the separator.
            Add(l, GetMenuWithFollowingVal(LocalizationPackage.MenuStrings.MenuString_764), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_494, System.Windows.Forms.Keys.Return), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region Move

        /// <summary>
        /// Same layout as Rotate but without the R key line, so it returns five lines: caption,
        /// help, Control, Return and Escape.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> Move(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_608), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenu(LocalizationPackage.MenuStrings.MenuString_994), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_771, System.Windows.Forms.Keys.Control), font, ToolBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_494, System.Windows.Forms.Keys.Return), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region MovePin

        /// <summary>
        /// Returns four lines. The caption joins two localized words with a space, so it comes out
        /// as "[A B]".
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> MovePin(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_653) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_608), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            // Only the leading word is localized; the arrow symbols and the "(CCW)" and "(CW)"
            // text are fixed and look the same in every language.
            string full_direction_guide = GetMenu(LocalizationPackage.MenuStrings.MenuString_533) + ": ←↑(CCW), ↓→(CW)";
            Add(l, full_direction_guide, font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_494, System.Windows.Forms.Keys.Return), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region AlignEndPoint

        /// <summary>
        /// Returns three lines: the caption, one help line in the tool color, and the Escape line.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> AlignEndPoint(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_463), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenu(LocalizationPackage.MenuStrings.MenuString_993), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region ScreenShot

        /// <summary>
        /// With fullScreen false (the default) the result has three lines: caption, help line and
        /// Escape. With fullScreen true it has two lines, because the caption text changes and the
        /// help line is left out.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> PrintArea(ProjectSetting ps, bool fullScreen = false)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";
            string tmpMenuPrintArea;
            if (!fullScreen)
                tmpMenuPrintArea= GetMenu(LocalizationPackage.MenuStrings.MenuString_607);
            else
                tmpMenuPrintArea= GetMenu(LocalizationPackage.MenuStrings.MenuString_566);


            string font_caption = GetDecorationMenu("[", tmpMenuPrintArea, "]");
            Add(l, font_caption, font, MsgBrush(ps));

            // The help line is added only in the area mode; the full-screen mode goes straight
            // from the caption to the Escape line.
            if (!fullScreen)
                Add(l, GetMenu(LocalizationPackage.MenuStrings.MenuString_1028), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region CreateDevice

        /// <summary>
        /// Returns five lines: a two-word caption added directly, then the four lines appended by
        /// AddPinParentNoteGraphics (R, the automatic pin line, Escape and Space).
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateDevice(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_520) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            // Calling l.Add with a new NoteGraphics gives the same result as the Add helper used
            // elsewhere, with the same font name and brush.
            l.Add(new NoteGraphics(font_caption, "Arial", MsgBrush(ps)));

            // AddPinParentNoteGraphics appends to the list it is given, so the caption has to be
            // added first to stay at index 0.
            AddPinParentNoteGraphics(ps, l);

            return l;
        }
        #endregion

        #region CreateConnector

        /// <summary>
        /// Same structure as CreateDevice; only the first word of the caption differs.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateConnector(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_495) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            l.Add(new NoteGraphics(font_caption, "Arial", MsgBrush(ps)));

            AddPinParentNoteGraphics(ps, l);

            return l;
        }

        #endregion

        #region CreateInlineConnector

        /// <summary>
        /// Same structure as CreateDevice; only the first word of the caption differs.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateInlineConnector(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_581) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            l.Add(new NoteGraphics(font_caption, "Arial", MsgBrush(ps)));

            AddPinParentNoteGraphics(ps, l);

            return l;
        }

        #endregion

        #region CreateRingTerminal

        /// <summary>
        /// Same structure as CreateDevice; only the first word of the caption differs.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateRingTerminal(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_677) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            l.Add(new NoteGraphics(font_caption, "Arial", MsgBrush(ps)));

            AddPinParentNoteGraphics(ps, l);

            return l;
        }

        #endregion

        #region CreatePin

        /// <summary>
        /// Returns three lines, all in the message color: the caption, Escape, then Space. Escape
        /// comes before Space here, the same order AddPinParentNoteGraphics uses.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreatePin(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_653) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_671, System.Windows.Forms.Keys.Space), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region CreateWire

        /// <summary>
        /// Returns five lines: the caption, the Shift and Control lines in the tool color, then
        /// Escape and Space in the message color.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateWire(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_819) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            // Keys.ShiftKey and Keys.ControlKey are the key codes rather than the modifier flags,
            // so their text prints as "ShiftKey" and "ControlKey".
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_635, System.Windows.Forms.Keys.ShiftKey), font, ToolBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_474, System.Windows.Forms.Keys.ControlKey), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_671, System.Windows.Forms.Keys.Space), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region CreateNet

        /// <summary>
        /// Builds exactly the same lines as CreateWire; only the first word of the caption differs.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateNet(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_621) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_635, System.Windows.Forms.Keys.ShiftKey), font, ToolBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_474, System.Windows.Forms.Keys.ControlKey), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_671, System.Windows.Forms.Keys.Space), font, MsgBrush(ps));

            return l;
        }

        #endregion

        #region Symbol Draw

        /// <summary>
        /// typeMs supplies the first caption word and msgMs supplies the help line. Two checks on
        /// typeMs add optional lines, so the count varies: 5 for typeMs 436 or 439 (blank line
        /// added), 5 for 435, 441 or 442 (Enter line added), and 4 for any other value.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateSymbolDrawTool(ProjectSetting ps, LocalizationPackage.MenuStrings typeMs, LocalizationPackage.MenuStrings msgMs)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            #region Draw Method Setting
            string font_caption = GetDecorationMenu("[", GetMenu(typeMs) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            Add(l, font_caption, font, MsgBrush(ps));
            #endregion

            #region Help Message
            Add(l, GetMenu(msgMs), font, ToolBrush(ps));

            // Adds an entry with empty text; it still takes a slot in the list, so the lines after
            // it shift down by one.
            if (typeMs == LocalizationPackage.MenuStrings.MenuString_436 || typeMs == LocalizationPackage.MenuStrings.MenuString_439)
            {
                Add(l, "", font, ToolBrush(ps));
            }

            // Unlike CreateSymbolPin, this Control line uses the message color, not the tool
            // color.
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_771, System.Windows.Forms.Keys.Control), font, MsgBrush(ps));
            #endregion


            // This check is separate from the one above; as the two sets of values do not overlap,
            // at most one extra line is added per call.
            if ((typeMs == LocalizationPackage.MenuStrings.MenuString_435 ||
                typeMs == LocalizationPackage.MenuStrings.MenuString_441 ||
                typeMs == LocalizationPackage.MenuStrings.MenuString_442))
            {
                // The key text is written out by hand as " : Enter" with a space before the colon,
                // so this line is formatted differently from lines built by GetMenuWithKey.
                Add(l, GetMenu(LocalizationPackage.MenuStrings.MenuString_443) + " : Enter", font, MsgBrush(ps));
            }

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Returns two lines: the caption and Escape. The caption's first part is the fixed English
        /// text "Follow Text", so only the second word changes with the language, e.g. "[Follow
        /// Text &lt;caption&gt;]".
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateSymbolFollowText(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            #region Draw Method Setting
            string font_caption = GetDecorationMenu("[", "Follow Text" + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            Add(l, font_caption, font, MsgBrush(ps));
            #endregion

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Returns three lines, all in the message color: the caption built from ms, then Control
        /// and Escape.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateSymbolLeaderLine(ProjectSetting ps, LocalizationPackage.MenuStrings ms)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(ms) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499),
                                    "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_771, System.Windows.Forms.Keys.Control), font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }
        /// <summary>
        /// Generic builder used when a tool needs only a caption and exit keys: two lines by
        /// default, or three when canRepeat is true, with the Space line after Escape.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> Create(ProjectSetting ps, LocalizationPackage.MenuStrings ms,  bool canRepeat = false)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(ms) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499),
                                    "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));
            // The if has no braces, so it controls only the single Add below it.
            if (canRepeat)
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_671, System.Windows.Forms.Keys.Space), font, MsgBrush(ps));
          

            return l;
        }
        /// <summary>
        /// Returns four lines, all in the message color. Besides the caption, the second and third
        /// lines are bracketed too, e.g. "[&lt;caption&gt;: Jig]" and "[&lt;caption&gt;: Enter]",
        /// with the fixed texts "Jig" and "Enter" not localized.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateJigChange(ProjectSetting ps, LocalizationPackage.MenuStrings ms, int cnt)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(ms) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_612),
                                    "]");
            string fx_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_768) + ": Jig", "]");
            string en_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_467) + ": Enter", "]");

            Add(l, font_caption, font, MsgBrush(ps));
            Add(l, fx_caption, font, MsgBrush(ps));
            Add(l, en_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }
        /// <summary>
        /// Returns three lines: the caption, a bracketed line showing selectItem, and Escape.
        /// selectItem is inserted verbatim; a null value becomes "[&lt;caption&gt;: ]" because
        /// string concatenation treats null as empty.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateSelection(ProjectSetting ps, LocalizationPackage.MenuStrings ms, string selectItem)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(ms) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_612),
                                    "]");
            string fx_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_768)  + ": " + selectItem, "]");
            Add(l, font_caption, font, MsgBrush(ps));
            Add(l, fx_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Returns two lines: a two-word caption and Escape.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateCenterStripSplice(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_489) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Same as CreateCenterStripSplice with a different first caption word.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateSplitSplice(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_772) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }


        /// <summary>
        /// Unlike the other builders, this one takes the project and reads its Setting. A null
        /// project returns an empty list, without even the caption or Escape line. A project whose
        /// Setting is null still gives three lines, drawn with the fallback white and yellow
        /// brushes.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateSymbol(IProject pr, bool fixedSizeMode)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            if (pr == null)
                return l;

            var ps = pr.Setting;
            var font = "Arial";


            #region Draw Method Setting
            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_774) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            // fixedSizeMode only chooses which caption follows the fixed "S: " prefix; the number
            // of lines stays three either way.
            if (fixedSizeMode)
            {
                Add(l, "S: " + GetMenu(LocalizationPackage.MenuStrings.MenuString_1174), font, ToolBrush(ps));
            }
            else
            {
                Add(l, "S: " + GetMenu(LocalizationPackage.MenuStrings.MenuString_1173), font, ToolBrush(ps));
            }

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));
            #endregion

            return l;
        }

        #endregion

        #region Topology

        /// <summary>
        /// Returns two lines, or three when isSelection is true: the caption, an optional selection
        /// line, and Escape. tc picks the second word of the caption; selectItem is used only when
        /// isSelection is true.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateTopology(ProjectSetting ps, string selectItem, string tc, bool isSelection=false)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            

            // tc is compared with ordinal, case-sensitive ==, so "Split" matches but "split" does
            // not. An unmatched or null tc leaves this empty, and the caption ends with a space
            // before the bracket, e.g. "[X ]".
            string topo_caption = string.Empty;
            // Three separate ifs rather than else-if; since the three literals differ, at most one
            // of them can match.
            if (tc == "Move")
            {
                topo_caption = GetMenu(LocalizationPackage.MenuStrings.MenuString_608);
            }
            if(tc=="Split")
            {
                topo_caption = GetMenu(LocalizationPackage.MenuStrings.MenuString_784);
            }
            if (tc == "Merge")
            {
                topo_caption = GetMenu(LocalizationPackage.MenuStrings.MenuString_613);
            }


            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_808) + " " + topo_caption, "]");
            Add(l, font_caption, font, MsgBrush(ps));

            if(isSelection)
            {
                // Formatted the same way as the selection line in CreateSelection, so a null
                // selectItem shows as nothing after ": ".
                string font_cap = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_768) + ": " + selectItem, "]");
                Add(l, font_cap, font, MsgBrush(ps));
            }

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }
        /// <summary>
        /// Returns two lines: a one-word caption and Escape.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateNewIndicator(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_462), "]");
            Add(l, font_caption, font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Returns two lines: a one-word caption and Escape.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateGrip(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_461), "]");
            Add(l, font_caption, font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }
        /// <summary>
        /// Returns two lines: a one-word caption and Escape.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> DeleteGrip(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";


            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_519), "]");
            Add(l, font_caption, font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }
        #endregion

        #region Selection

        /// <summary>
        /// Returns four lines: a three-word caption, the up/down line from GetAdjustBrightnessMenu,
        /// a line ending in ": " with no value after it, and Escape.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> SelectionOptionFilter(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(LocalizationPackage.MenuStrings.MenuString_768) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_631) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_560),
                                    "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetAdjustBrightnessMenu(), font, ToolBrush(ps));

            Add(l, GetMenuWithFollowingVal(LocalizationPackage.MenuStrings.MenuString_479), font, ToolBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Same layout as SelectionOptionFilter; only the middle word of the caption differs.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> SelectionHarnessCodeFilter(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(LocalizationPackage.MenuStrings.MenuString_768) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_275) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_560),
                                    "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetAdjustBrightnessMenu(), font, ToolBrush(ps));

            Add(l, GetMenuWithFollowingVal(LocalizationPackage.MenuStrings.MenuString_479), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Same layout as SelectionOptionFilter; only the first word of the caption differs.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> InputOptionFilter(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(LocalizationPackage.MenuStrings.MenuString_579) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_631) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_560),
                                    "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetAdjustBrightnessMenu(), font, ToolBrush(ps));

            Add(l, GetMenuWithFollowingVal(LocalizationPackage.MenuStrings.MenuString_479), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }
        #endregion Selection

        #region Boundary

        /// <summary>
        /// Returns five lines: caption, two numbered lines, Escape and Space. In the one-click
        /// variants line "1: " has text and line "2: " has only its number; the two-click variants
        /// do the reverse. The Create and Check variants differ only in the last caption word.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateBoundaryOneClick(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(LocalizationPackage.MenuStrings.MenuString_491) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_667) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499),
                                    "]");
            Add(l, font_caption, font, MsgBrush(ps));
            Add(l, "1: " + GetMenu(LocalizationPackage.MenuStrings.MenuString_767), font, ToolBrush(ps));
            // An entry with just the number and separator, kept so both numbered lines are always
            // shown.
            Add(l, "2: ", font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_671, System.Windows.Forms.Keys.Space), font, MsgBrush(ps));

            return l;
        }

        public static System.Collections.Generic.List<NoteGraphics> CreateBoundaryTwoClick(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(LocalizationPackage.MenuStrings.MenuString_491) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_667) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499),
                                    "]");
            Add(l, font_caption, font, MsgBrush(ps));
            Add(l, "1: ", font, ToolBrush(ps));
            Add(l, "2: " + GetMenu(LocalizationPackage.MenuStrings.MenuString_770), font, ToolBrush(ps));



            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_671, System.Windows.Forms.Keys.Space), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Same lines as CreateBoundaryOneClick; only the last caption word differs.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CheckBoundaryOneClick(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                    GetMenu(LocalizationPackage.MenuStrings.MenuString_491) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_667) + " "+ GetMenu(LocalizationPackage.MenuStrings.MenuString_490),
                                    "]");
            Add(l, font_caption, font, MsgBrush(ps));
            Add(l, "1: " + GetMenu(LocalizationPackage.MenuStrings.MenuString_767), font, ToolBrush(ps));
            Add(l, "2: ", font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_671, System.Windows.Forms.Keys.Space), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Same lines as CreateBoundaryTwoClick; only the last caption word differs.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CheckBoundaryTwoClick(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu(
                                    "[",
                                      GetMenu(LocalizationPackage.MenuStrings.MenuString_491) + " "+ GetMenu(LocalizationPackage.MenuStrings.MenuString_667) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_490),
                                    "]");
            Add(l, font_caption, font, MsgBrush(ps));
            Add(l, "1: ", font, ToolBrush(ps));
            Add(l, "2: " + GetMenu(LocalizationPackage.MenuStrings.MenuString_770), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));
            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_671, System.Windows.Forms.Keys.Space), font, MsgBrush(ps));

            return l;
        }

        #endregion

        /// <summary>
        /// Returns three lines: a two-word caption, the Control line in the tool color, and Escape.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> CreateSymbolPin(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_653) + " " + GetMenu(LocalizationPackage.MenuStrings.MenuString_499), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_771, System.Windows.Forms.Keys.Control), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        /// <summary>
        /// Same as CreateSymbolPin, except that the caption is the single word without the second
        /// caption word.
        /// </summary>
        public static System.Collections.Generic.List<NoteGraphics> UpdateSymbolPin(ProjectSetting ps)
        {
            var l = new System.Collections.Generic.List<NoteGraphics>();
            var font = "Arial";

            string font_caption = GetDecorationMenu("[", GetMenu(LocalizationPackage.MenuStrings.MenuString_653), "]");
            Add(l, font_caption, font, MsgBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_771, System.Windows.Forms.Keys.Control), font, ToolBrush(ps));

            Add(l, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));

            return l;
        }

        #region Common

        /// <summary>
        /// Appends four lines to ngs in place and returns nothing: the R line and the automatic pin
        /// line in the tool color, then Escape and Space in the message color. ngs must not be
        /// null, because the Add helper calls Add on it directly.
        /// </summary>
        public static void AddPinParentNoteGraphics(ProjectSetting ps, System.Collections.Generic.List<NoteGraphics> ngs)
        {
            var font = "Arial";

            Add(ngs, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_678, System.Windows.Forms.Keys.R), font, ToolBrush(ps));
            Add(ngs, GetAutomationPinGenMenu(), font, ToolBrush(ps));
            Add(ngs, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_487, System.Windows.Forms.Keys.Escape), font, MsgBrush(ps));
            Add(ngs, GetMenuWithKey(LocalizationPackage.MenuStrings.MenuString_671, System.Windows.Forms.Keys.Space), font, MsgBrush(ps));
        }


        /// <summary>
        /// Plain concatenation with no separators: ("[", "X", "]") gives "[X]", and any null piece
        /// counts as empty, so ("[", null, "]") gives "[]".
        /// </summary>
        public static string GetDecorationMenu(string startDecorator, string content, string endDecorator)
        {
            return startDecorator + content + endDecorator;
        }

        /// <summary>
        /// Asks for the menu localizer on every call and returns its caption for ms unchanged, so
        /// captions follow the current localizer each time a list is built.
        /// </summary>
        public static string GetMenu(LocalizationPackage.MenuStrings ms)
        {
            var ml = Localization.LocalizerUtil.GetMenuLocalizer();
            var menu = ml.GetCaption(ms);

            return menu;
        }

        /// <summary>
        /// Appends ": " and the key's enum name to the caption. For example, caption "Cancel" with
        /// Keys.Escape gives "Cancel: Escape". The key text comes from Keys.ToString and is never
        /// localized.
        /// </summary>
        public static string GetMenuWithKey(LocalizationPackage.MenuStrings ms, System.Windows.Forms.Keys k)
        {
            var shortCut = k.ToString();
            var menu = GetMenu(ms);

            menu = menu + ": " + shortCut;
            return menu;
        }

        /// <summary>
        /// Returns the caption followed by ": " and nothing more, so the line ends with the
        /// separator.
        /// </summary>
        public static string GetMenuWithFollowingVal(LocalizationPackage.MenuStrings ms)
        {
            var menu = GetMenu(ms);

            return menu + ": ";
        }

        /// <summary>
        /// Joins three captions with single spaces and appends ": Control", giving "A B C:
        /// Control". It calls the localizer directly instead of GetMenu, but reads captions the
        /// same way.
        /// </summary>
        public static string GetAutomationPinGenMenu()
        {
            var ml = Localization.LocalizerUtil.GetMenuLocalizer();
            string mouseEvent = ml.GetCaption(LocalizationPackage.MenuStrings.MenuString_468);
            string inlinePin = ml.GetCaption(LocalizationPackage.MenuStrings.MenuString_653);
            string insertaion = ml.GetCaption(LocalizationPackage.MenuStrings.MenuString_499);

            string menu = mouseEvent + " " + inlinePin + " " + insertaion;

            // Keys.Control is the modifier flag, so the text added here is "Control".
            menu = menu + ": " + System.Windows.Forms.Keys.Control.ToString();
            return menu;
        }

        /// <summary>
        /// Combines two captions with fixed arrow symbols in the form "&lt;first&gt;: ▴(+),
        /// &lt;second&gt;: ▾(-)"; only the two captions change with the language.
        /// </summary>
        public static string GetAdjustBrightnessMenu()
        {
            var ml = Localization.LocalizerUtil.GetMenuLocalizer();
            string d = ml.GetCaption(LocalizationPackage.MenuStrings.MenuString_577);
            string i = ml.GetCaption(LocalizationPackage.MenuStrings.MenuString_517);

            string menu = d + ": ▴(+), " + i + ": ▾(-)";
            return menu;
        }


        #endregion

        /// <summary>
        /// Common tail of every builder: it passes the content, font name and brush to the
        /// NoteGraphics constructor unchanged and appends the result, so list order is the order of
        /// the calls.
        /// </summary>
        public static void Add(System.Collections.Generic.List<NoteGraphics> ngs, string content, string font, System.Drawing.Brush b)
        {
            ngs.Add(new NoteGraphics(content, font, b));
        }
    }
}
