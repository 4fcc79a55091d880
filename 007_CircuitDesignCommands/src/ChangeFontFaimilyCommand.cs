/*
 * Changes the font family of the given text figures while keeping each figure's own font style.
 * Run delegates to a ChangeTextCommand built with ChangeFontFamilyTxt as its figure callback and
 * returns that command's result.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
using GuiLabs.Undo;
using CircuitDesignCommands;
using ZenbeNex.Kernel;

namespace CircuitDesignCommands
{
    public class ChangeFontFaimilyCommand : CircuitCommand
    {
        readonly string _fontFamily;
        ChangeTextCommand _ctc;
        public ChangeFontFaimilyCommand(ICircuitDesign design, List<IFigure> tfs, string fontFamily)
            : base(design)
        {
            _ctc = new ChangeTextCommand(design, tfs, ChangeFontFamilyTxt, null);
            _fontFamily = fontFamily;
        }
        public override bool Run()
        {
            bool s = _ctc.Run();
            return s;
        }
        /// <summary>
        /// Sets the font on a copy returned by Copy, reading the style from the original, and
        /// returns the copy.
        /// </summary>
        IFigure ChangeFontFamilyTxt(IFigure orgF)
        {
            IText t = orgF as IText;
            IFigure f = orgF.Copy();
            IText ct = f as IText;
            ct.SetFont(_fontFamily, t.FontStyle);
            return f;
        }
    }
}
