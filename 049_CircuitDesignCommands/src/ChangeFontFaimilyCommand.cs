/*
 * Changes the font family of the given text figures by handing ChangeTextCommand a transform. The
 * transform copies each figure and sets the new family while keeping the original figure's font
 * style; Run just forwards to that command.
 */
using CircuitDesignCommands;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;

namespace CircuitDesignCommands
{
	public class ChangeFontFaimilyCommand : CircuitCommand
	{
		private readonly string _fontFamily;
		ChangeTextCommand _ctc;

		public ChangeFontFaimilyCommand(ICircuitDesign design, List<IFigure> tfs, string fontFamily) : base(design)
		{			
			_ctc = new ChangeTextCommand(design, tfs, new ChangeTextCommand.ChangeTxtFigure(ChangeFontFamilyTxt));
			_fontFamily = fontFamily;
		}
		public override bool Run()
		{
			bool run = _ctc.Run();
			return run;
		}
		
		IFigure ChangeFontFamilyTxt(IFigure orgF)
		{
			var borgF = orgF as IText;
			var f = orgF.Copy();
			var copy = f as IText;
			copy.SetFont(_fontFamily, borgF.FontStyle); return f;
		}
	}
}
