/*
 * Sets every given text figure to one fixed height through ChangeTextCommand. The transform copies
 * the figure and writes _fontSize into Height, leaving the original untouched so the undo action
 * can swap between the two.
 */
using CircuitDesignCommands;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;

namespace CircuitDesignCommands
{
	public class ChangeFontSizeCommand : CircuitCommand
	{
		private readonly double _fontSize;
		ChangeTextCommand _ctc;
		public ChangeFontSizeCommand(ICircuitDesign design, List<IFigure> tfs, double fontSize) : base(design)
		{			
			_ctc = new ChangeTextCommand(design, tfs, new ChangeTextCommand.ChangeTxtFigure(ChangeFontSizeTxt));
			_fontSize = fontSize;
		}
		public override bool Run()
		{
			bool run = _ctc.Run();
			return run;
		}

		IFigure ChangeFontSizeTxt(IFigure org)
		{
			var f = org.Copy();
			var copy = f as IText;
			copy.Height = _fontSize;
			return f;
		}
	}
}
