/*
 * Builds the text lines of help notes for editing commands. Each public command method returns a
 * new ordered list of NoteGraphics, one entry per line, all using the Arial font name. The first
 * entry is a bracketed title made by GetDecorationMenu. Option and shortcut lines follow, and near
 * the end come an Escape hint and sometimes a Space hint. Captions come from the menu localizer
 * through GetMenu, GetMenuWithKey and related helpers, so nearly all wording follows the
 * localizer; only a few symbols and prefixes are literals. Colours come from the project's
 * ColorSet through two brush factories, MsgBrush and ToolBrush, and nothing is cached between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Setting;
using Localization;
using LocalizationPackage;
using CircuitDesignPresentor.GraphicsConfig;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// Holds no fields or state, so its methods can be called in any order. Every command method
    /// builds and returns its own new list, which the caller then owns.
    /// </summary>
    public static class NoteCreator
    {
        /// <summary>
        /// With a project setting, this looks up the ColorSet with an empty name key. It turns that
        /// set's BackgroundColor into a Color and passes it, with white as the second argument, to
        /// CircuitDrawingColors.ApplyComplementarySolidBrush. A null setting skips the lookup and
        /// returns a plain white brush. Each call creates a new brush, so each note line built with
        /// it holds its own instance.
        /// </summary>
        public static SolidBrush MsgBrush(ProjectSetting ps)
        {
            if (ps != null)
            {
                ColorSet cs = FindSettings.ColorSet(ps, "");
                // Color.FromArgb(int) reads a packed 32-bit value with alpha in the top byte. For
                // example, a stored value of 0xFF0000FF gives opaque blue.
                Color col = Color.FromArgb(cs.BackgroundColor);
                return CircuitDrawingColors.ApplyComplementarySolidBrush(col, Color.White);
            }
            return new SolidBrush(Color.White);
        }

        /// <summary>
        /// Uses the same ColorSet lookup as MsgBrush, but wraps ToolColor directly with no colour
        /// transform. A null setting gives yellow. The command methods use this brush for
        /// description, option and shortcut lines.
        /// </summary>
        public static SolidBrush ToolBrush(ProjectSetting ps)
        {
            if (ps != null)
            {
                ColorSet cs = FindSettings.ColorSet(ps, "");
                Color col = Color.FromArgb(cs.ToolColor);
                return new SolidBrush(col);
            }
            return new SolidBrush(Color.Yellow);
        }

        #region 명령어별

        /// <summary>
        /// 부품 반전
        /// Esc
        /// </summary>
        public static List<NoteGraphics> Mirror(ProjectSetting ps)
        {
            // Produces three lines: the bracketed Mirror title, the description in tool colour,
            // and the Escape hint in message colour.
            List<NoteGraphics> returns = new List<NoteGraphics>();
            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Mirror), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = NoteCreator.GetMenu(MenuStrings.MirrorDescription);
            Add(returns, content, font, ToolBrush(ps));
            // Keys.Escape.ToString() yields "Escape", so this line reads "<Esc caption>: Escape".
            content = NoteCreator.GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));
            return returns;
        }
        /// <summary>
        /// 부품 회전
        /// R, Ctrl
        /// Enter
        /// esc
        /// </summary>
        public static List<NoteGraphics> Rotate(ProjectSetting ps)
        {
            // Produces six lines. The description and the R, Control and Return hints use the tool
            // brush; only the title and the Escape line use the message brush.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Rotate), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = NoteCreator.GetMenu(MenuStrings.RotateDescription);
            Add(returns, content, font, ToolBrush(ps));
            // The Rotate caption appears twice in this list: inside the brackets of the title and
            // again here, paired with the R key.
            content = GetMenuWithKey(MenuStrings.Rotate, Keys.R);
            Add(returns, content, font, ToolBrush(ps));
            // Keys.Control is the modifier flag and prints as "Control". Here it is paired with
            // the SelectionHide caption.
            content = GetMenuWithKey(MenuStrings.SelectionHide, Keys.Control);
            Add(returns, content, font, ToolBrush(ps));
            // Keys.Return has the same numeric value as Keys.Enter, and Enum.ToString does not
            // promise which alias name it prints for a shared value.
            content = GetMenuWithKey(MenuStrings.Return, Keys.Return);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 부품 확대,축소
        /// Enter
        /// escape
        /// </summary>
        public static List<NoteGraphics> Scale(ProjectSetting ps)
        {
            // Produces five lines: the title, the description, the ShiftXLeft line, the Return
            // hint and the Escape hint.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.ScalingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = NoteCreator.GetMenu(MenuStrings.ScaleDescription);
            Add(returns, content, font, ToolBrush(ps));
            // GetMenuWithFollowingVal ends the text with ": " and nothing after it, for example
            // "<ShiftXLeft caption>: ".
            content = NoteCreator.GetMenuWithFollowingVal(MenuStrings.ShiftXLeft);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Return, Keys.Return);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 부품이동
        /// Ctrl, Enter, Esc
        /// </summary>
        public static List<NoteGraphics> Move(ProjectSetting ps)
        {
            // Follows the Rotate layout without its R line, giving five lines: the title, the
            // description, the Control hint, Return and Escape.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Move), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = NoteCreator.GetMenu(MenuStrings.MoveDescription);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.SelectionHide, Keys.Control);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Return, Keys.Return);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 핀만 이동
        /// </summary>
        public static List<NoteGraphics> MovePin(ProjectSetting ps)
        {
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            // The title joins two captions with a single space, giving "[<Pin caption> <Move
            // caption>]".
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Pin) + " " + NoteCreator.GetMenu(MenuStrings.Move), "]");
            Add(returns, content, font, MsgBrush(ps));
            // The arrow-key part after the description is a fixed literal and is not localized, so
            // it reads the same in every language.
            content = NoteCreator.GetMenu(MenuStrings.MovePinDescription)+": ←↑(CCW), ↓→(CW)";
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Return, Keys.Return);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 라인끝점 연결
        /// esc
        /// </summary>
        public static List<NoteGraphics> AlignEndPoint(ProjectSetting ps)
        {
            // Produces three lines: a title from the Character caption, the AlignEndPoint
            // description and the Escape hint.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Character), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = NoteCreator.GetMenu(MenuStrings.AlignEndPointDescription);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }
        /// <summary>
        /// The fullScreen flag chooses the title caption and controls the description line. When
        /// false, the result has three lines: the PrintArea title, the MoveDescription1 line and
        /// Escape. When true, it has only the FullScreen title and Escape.
        /// </summary>
        public static List<NoteGraphics> PrintArea(ProjectSetting ps, bool fullScreen = false)
        {
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            // The empty initial value never reaches the title, because exactly one branch below
            // always replaces it.
            string print = "";
            if (!fullScreen)
                print = NoteCreator.GetMenu(MenuStrings.PrintArea);
            else
                print = NoteCreator.GetMenu(MenuStrings.FullScreen);

            string content = GetDecorationMenu("[", print, "]");
            Add(returns, content, font, MsgBrush(ps));

            // This check repeats the same condition as the title choice, so the description
            // appears only together with the PrintArea title.
            if (!fullScreen)
            {
                content = NoteCreator.GetMenu(MenuStrings.MoveDescription1);
                Add(returns, content, font, ToolBrush(ps));
            }
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 부품생성명령
        /// Rotate
        /// ESC
        /// </summary>
        public static List<NoteGraphics> CreateDevice(ProjectSetting ps)
        {
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Device) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            // Adds through the NoteGraphics constructor directly, which has the same effect as the
            // Add helper used elsewhere.
            returns.Add(new NoteGraphics(content, font, MsgBrush(ps)));

            // AddPinParentNoteGraphics appends four lines to this same list after the title,
            // giving five in all: the title, R rotate, automatic pin creation with Control, Escape
            // and Space.
            AddPinParentNoteGraphics(ps, returns);

            return returns;
        }

        /// <summary>
        ///  커넥터 명령
        /// </summary>
        public static List<NoteGraphics> CreateConnector(ProjectSetting ps)
        {
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            // Matches CreateDevice except for the first caption in the title; the same four shared
            // lines follow.
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Connector) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            returns.Add(new NoteGraphics(content, font, MsgBrush(ps)));

            AddPinParentNoteGraphics(ps, returns);

            return returns;
        }

        /// <summary>
        ///  인라인 커넥터 명령
        /// </summary>
        public static List<NoteGraphics> CreateInlineConnector(ProjectSetting ps)
        {
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            // Matches CreateDevice and CreateConnector except for the InlineConnector caption in
            // the title.
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.InlineConnector) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            returns.Add(new NoteGraphics(content, font, MsgBrush(ps)));

            AddPinParentNoteGraphics(ps, returns);

            return returns;
        }

        /// <summary>
        ///  링터미널 명령
        /// </summary>
        public static List<NoteGraphics> CreateRingTerminal(ProjectSetting ps)
        {
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            // Matches the other pin-owning creation commands except for the RingTerminal caption
            // in the title.
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.RingTerminal) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            returns.Add(new NoteGraphics(content, font, MsgBrush(ps)));

            AddPinParentNoteGraphics(ps, returns);

            return returns;
        }

        /// <summary>
        /// 핀생성명령
        /// Esc
        /// </summary>
        public static List<NoteGraphics> CreatePin(ProjectSetting ps)
        {
            // Produces three lines, all in message colour and with no tool-coloured line. The
            // Space hint comes after the Escape hint.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Pin) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.SpaceBar, Keys.Space);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// wire생성명령
        /// </summary>
        public static List<NoteGraphics> CreateWire(ProjectSetting ps)
        {
            // Produces five lines. The horizontal and vertical shortcut lines sit between the
            // title and the Escape and Space hints.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Wire) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            // Keys.ShiftKey and Keys.ControlKey print as "ShiftKey" and "ControlKey". This differs
            // from the "Control" printed for Keys.Control in Move and Rotate.
            content = GetMenuWithKey(MenuStrings.ShortCutHorizontal, Keys.ShiftKey);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.ShortCutVertical, Keys.ControlKey);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.SpaceBar, Keys.Space);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }
        public static List<NoteGraphics> CreateNet(ProjectSetting ps)
        {
            // Builds the same five-line layout as CreateWire, with the Net caption in the title.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Net) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.ShortCutHorizontal, Keys.ShiftKey);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.ShortCutVertical, Keys.ControlKey);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.SpaceBar, Keys.Space);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 생성명령
        /// Esc
        /// </summary>
        public static List<NoteGraphics> Create(ProjectSetting ps, MenuStrings ms, bool canRepeat = false)
        {
            // Generic creation note: the caller's MenuStrings value supplies the first word of the
            // title. With canRepeat false the result is two lines (title, Escape); with true a
            // third Space line is appended.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(ms) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));
            if (canRepeat)
            {
                content = GetMenuWithKey(MenuStrings.SpaceBar, Keys.Space);
                Add(returns, content, font, MsgBrush(ps));
            }

            return returns;
        }
        /// <summary>
        /// Produces three lines in message colour: the title, a second bracketed line naming the
        /// selection, and Escape.
        /// </summary>
        public static List<NoteGraphics> CreateSelection(ProjectSetting ps, MenuStrings ms, string selectItem)
        {
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(ms) + " " + NoteCreator.GetMenu(MenuStrings.SelectionMenu), "]");
            Add(returns, content, font, MsgBrush(ps));

            // selectItem is concatenated verbatim. A null value concatenates as empty, which gives
            // "[<Select caption>: ]".
            string content2 = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Select) + ": " +
                                                                       selectItem, "]");

            Add(returns, content2, font, MsgBrush(ps));

            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));
            return returns;
        }


        /// <summary>
        /// 중앙스트립 이음매 생성명령
        /// Esc
        /// </summary>
        public static List<NoteGraphics> CreateCenterStripSplice(ProjectSetting ps)
        {
            // Two-line form: the title built from the CenterStripJoint caption, then the Escape
            // hint.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.CenterStripJoint) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 분기선 이음매 생성명령
        /// Esc
        /// </summary>
        public static List<NoteGraphics> CreateSplitSplice(ProjectSetting ps)
        {
            // Same two-line form as CreateCenterStripSplice, with the SplitLineJoint caption in
            // the title.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.SplitLineJoint) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 범용 Symbol 생성명령
        /// Esc
        /// </summary>
        public static List<NoteGraphics> CreateSymbol(ProjectSetting ps, bool fixedSizeMode)
        {
            // Produces three lines: the title, exactly one "S: " size-mode line chosen by
            // fixedSizeMode, and Escape.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Symbol) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            if (fixedSizeMode)
            {
                // The "S: " prefix is a literal. Only the caption after it is localized, and it
                // swaps between FixedSymbolSize and VariableSymbolSize.
                content = "S: " + NoteCreator.GetMenu(MenuStrings.FixedSymbolSize);
                Add(returns, content, font, ToolBrush(ps));
            }
            else
            {
                content = "S: " + NoteCreator.GetMenu(MenuStrings.VariableSymbolSize);
                Add(returns, content, font, ToolBrush(ps));
            }
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }
        /// <summary>
        /// 단선도 심벌 생성명령
        /// Esc
        /// </summary>
        public static List<NoteGraphics> CreateTopology(ProjectSetting ps, string selectItem, string tc, bool isSelection = false)
        {
            // tc is compared case-sensitively against three literals, and at most one can match.
            // For example, "Split" gives the title "[<Topology caption> <Split caption>]".
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string string1 = "";
            // Any other tc, including null or "move" in lower case, leaves string1 empty. The
            // title then becomes "[<Topology caption> ]", with a trailing space left by the
            // separator.
            if (tc == "Move") string1 = NoteCreator.GetMenu(MenuStrings.Move);
            if (tc == "Split") string1 = NoteCreator.GetMenu(MenuStrings.Split);
            if (tc == "Merge") string1 = NoteCreator.GetMenu(MenuStrings.Merge);

            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Topology) + " " + string1, "]");
            Add(returns, content, font, MsgBrush(ps));
            // When isSelection is false, selectItem is ignored and the result has two lines. When
            // it is true, the bracketed selection line sits between the title and Escape, giving
            // three lines.
            if (isSelection)
            {
                string content2 = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Select) + ": " +
                                                                       selectItem, "]");
                Add(returns, content2, font, MsgBrush(ps));
            }

            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// NewIndicator 생성명령
        /// </summary>
        public static List<NoteGraphics> CreateNewIndicator(ProjectSetting ps)
        {
            // Two-line form: the NewIndicator title, then Escape.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.NewIndicator), "]");
            Add(returns, content, font, MsgBrush(ps));

            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }
        /// <summary>
        ///Grip 생성명령
        /// </summary>
        public static List<NoteGraphics> CreateGrip(ProjectSetting ps)
        {
            // Two-line form: the CreateGrip title, then Escape.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.CreateGrip), "]");
            Add(returns, content, font, MsgBrush(ps));

            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        ///Grip 삭제명령
        /// </summary>
        public static List<NoteGraphics> DeleteGrip(ProjectSetting ps)
        {
            // Two-line form: the DeleteGrip title, then Escape.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.DeleteGrip), "]");
            Add(returns, content, font, MsgBrush(ps));

            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 라인필터
        /// </summary>
        public static List<NoteGraphics> SelectionOptionFilter(ProjectSetting ps)
        {
            // Produces four lines: a three-caption title, the brightness hint, the SelectLine line
            // ending in ": ", and Escape.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = NoteCreator.GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Select) + " " + NoteCreator.GetMenu(MenuStrings.Line) + " " + NoteCreator.GetMenu(MenuStrings.Filter), "]");
            Add(returns, content, font, MsgBrush(ps));
            // The brightness hint is passed straight from the helper into Add, with no local
            // variable, and uses the tool brush.
            Add(returns, GetAdjustBrightnessMenu(), font, ToolBrush(ps));
            content = NoteCreator.GetMenuWithFollowingVal(MenuStrings.SelectLine);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }
        /// <summary>
        /// 라인필터
        /// </summary>
        public static List<NoteGraphics> InputOptionFilter(ProjectSetting ps)
        {
            // Identical to SelectionOptionFilter except that the title begins with the Input
            // caption instead of Select.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";
            string content = NoteCreator.GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Input) + " " + NoteCreator.GetMenu(MenuStrings.Line) + " " + NoteCreator.GetMenu(MenuStrings.Filter), "]");
            Add(returns, content, font, MsgBrush(ps));
            Add(returns, GetAdjustBrightnessMenu(), font, ToolBrush(ps));
            content = NoteCreator.GetMenuWithFollowingVal(MenuStrings.SelectLine);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }
        /// <summary>
        /// 차단기 경계 생성
        /// </summary>
        public static List<NoteGraphics> CreateBoundaryOneClick(ProjectSetting ps)
        {
            // Produces seven lines: the title, the "1: " and "2: " mode lines, F for the option
            // filter, Control, Escape and Space.
            List<NoteGraphics> returns = new List<NoteGraphics>();
            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.BreakerPower) + " " +
                                 NoteCreator.GetMenu(MenuStrings.Boundary) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            // Only the first numbered line carries a caption here. CreateBoundaryTwoClick mirrors
            // this by filling the second line instead.
            content = "1: " + NoteCreator.GetMenu(MenuStrings.OneClick);
            Add(returns, content, font, ToolBrush(ps));
            // The second numbered line stays as the bare "2: " prefix with no caption after it.
            content = "2: ";
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.OptionFilter, Keys.F);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.SelectionHide, Keys.Control);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.SpaceBar, Keys.Space);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 차단기 경계 생성
        /// </summary>
        public static List<NoteGraphics> CreateBoundaryTwoClick(ProjectSetting ps)
        {
            List<NoteGraphics> returns = new List<NoteGraphics>();
            string font = "Arial";
            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.BreakerPower) + " " +
                                 NoteCreator.GetMenu(MenuStrings.Boundary) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));
            // Here the first numbered line is the bare prefix, and the caption moves to the "2: "
            // line below.
            content = "1: ";
            Add(returns, content, font, ToolBrush(ps));
            content = "2: " + NoteCreator.GetMenu(MenuStrings.TwoClick);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.OptionFilter, Keys.F);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.SelectionHide, Keys.Control);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.SpaceBar, Keys.Space);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }

        /// <summary>
        /// 부품에 있는 핀 생성
        /// </summary>
        public static List<NoteGraphics> CreateSymbolPin(ProjectSetting ps)
        {
            // Produces four lines: the title, the PinBoundary hint paired with Control, Escape and
            // Space.
            List<NoteGraphics> returns = new List<NoteGraphics>();

            string font = "Arial";

            string content = GetDecorationMenu("[", NoteCreator.GetMenu(MenuStrings.Pin) + " " + NoteCreator.GetMenu(MenuStrings.CreatingMenu), "]");
            Add(returns, content, font, MsgBrush(ps));


            content = GetMenuWithKey(MenuStrings.PinBoundary, Keys.Control);
            Add(returns, content, font, ToolBrush(ps));
            content = GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(returns, content, font, MsgBrush(ps));
            content = GetMenuWithKey(MenuStrings.SpaceBar, Keys.Space);
            Add(returns, content, font, MsgBrush(ps));

            return returns;
        }
        #endregion

        #region 스태틱함수
        /// <summary>
        /// Appends to the caller's list instead of returning a new one, so ngs must not be null.
        /// The four lines land after whatever is already in the list; callers add the title first.
        /// The appended lines are R rotate and automatic pin creation in tool colour, followed by
        /// Escape and Space in message colour.
        /// </summary>
        public static void AddPinParentNoteGraphics(ProjectSetting ps, List<NoteGraphics> ngs)
        {
            string font = "Arial";

            string content;
            content = NoteCreator.GetMenuWithKey(MenuStrings.Rotate, Keys.R);
            Add(ngs, content, font, ToolBrush(ps));
            content = NoteCreator.GetAutomationPinGenMenu();
            Add(ngs, content, font, ToolBrush(ps));
            content = NoteCreator.GetMenuWithKey(MenuStrings.Esc, Keys.Escape);
            Add(ngs, content, font, MsgBrush(ps));
            content = NoteCreator.GetMenuWithKey(MenuStrings.SpaceBar, Keys.Space);
            Add(ngs, content, font, MsgBrush(ps));
        }
        /// <summary>
        /// Joins the three parts with no spacing, so ("[", "abc", "]") returns "[abc]".
        /// </summary>
        public static string GetDecorationMenu(string startDecorator, string content, string endDecorator)
        {
            return startDecorator + content + endDecorator;
        }
        /// <summary>
        /// Localization 처리된 문자열을 반환합니다.
        /// </summary>
        public static string GetMenu(MenuStrings ms)
        {
            // The localizer is fetched again on every call rather than kept in a field. Every
            // caption in this class passes through here or through a direct GetCaption call.
            MenuLocalizer loc = LocalizerUtil.GetMenuLocalizer();
            string content = loc.GetCaption(ms);

            return content;
        }
        /// <summary>
        /// Localization 처리된 문자열에 Key값을 함께 반환합니다.
        /// </summary>
        public static string GetMenuWithKey(MenuStrings ms, Keys k)
        {
            // Enum.ToString gives the member name, for example Keys.R gives "R". A combined value
            // such as Keys.Control | Keys.R prints as "R, Control".
            string key = k.ToString();
            string content = GetMenu(ms);
            // The result always has the form "<caption>: <key name>". For example, Esc with
            // Keys.Space gives "<Esc caption>: Space".
            content = content + ": " + key;
            return content;
        }
        /// <summary>
        /// Localization 처리된 문자열에 ": "을 뒤에 붙여 반환합니다.
        /// </summary>
        public static string GetMenuWithFollowingVal(MenuStrings ms)
        {
            // Adds only the separator, leaving the text open for a value placed after it.
            string res = GetMenu(ms);
            return res + ": ";
        }
        /// <summary>
        /// Uses the same format as GetMenuWithKey, but joins three captions with spaces first. The
        /// result is "&lt;Auto&gt; &lt;Pin&gt; &lt;CreatingMenu&gt;: Control".
        /// </summary>
        public static string GetAutomationPinGenMenu()
        {
            MenuLocalizer loc = LocalizerUtil.GetMenuLocalizer();
            string content = loc.GetCaption(MenuStrings.Auto) + " " + loc.GetCaption(MenuStrings.Pin) + " " + loc.GetCaption(MenuStrings.CreatingMenu);
            content = content + ": " + Keys.Control.ToString();
            return content;
        }
        public static string GetAdjustBrightnessMenu()
        {
            MenuLocalizer loc = LocalizerUtil.GetMenuLocalizer();

            string s1 = loc.GetCaption(MenuStrings.ArrowUp);
            string s2 = loc.GetCaption(MenuStrings.ArrowDown);

            // The triangle glyphs and the (+) and (-) markers are literals; only the two arrow
            // captions are localized.
            string content = s1 + ": ▴(+), " + s2 + ": ▾(-)";
            return content;
        }

        /// <summary>
        /// Thin wrapper over the NoteGraphics constructor. It passes the same brush instance it
        /// receives, and a null list makes the Add call throw NullReferenceException.
        /// </summary>
        public static void Add(List<NoteGraphics> ngs, string content, string font, Brush b)
        {
            ngs.Add(new NoteGraphics(content, font, b));
        }
        #endregion
    }
}
