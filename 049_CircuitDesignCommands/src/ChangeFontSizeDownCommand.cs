/*
 * Shrinks each given text figure by the TextGlowStep setting via ChangeTextCommand. Run then
 * refreshes the font size and name menus with the figures the transform collected in _changes.
 */
using CircuitDesignCommands;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;

namespace CircuitDesignCommands
{
	public class ChangeFontSizeDownCommand : CircuitCommand
	{
		ChangeTextCommand _ctc;
		List<IFigure> _changes;

		public ChangeFontSizeDownCommand(ICircuitDesign design, List<IFigure> tfs) : base(design)
		{			
			_ctc = new ChangeTextCommand(design, tfs, new ChangeTextCommand.ChangeTxtFigure(ChangeFontSizeTxt));
			_changes = new List<IFigure>();
		}
		public override bool Run()
		{
			bool run = _ctc.Run();
			_design.App.UpdateFontSizeAndNameMenus(_changes);			
			return run;
		}

		IFigure ChangeFontSizeTxt(IFigure orgF)
		{
			var borg = orgF as IText;
			var orgSize = borg.Height;
			double newSize = orgSize - _design.App.Settings.TextGlowStep;
			// A negative result skips the figure: height 2.0 with step 0.5 gives 1.5, but 0.3
			// gives -0.2 and returns null; exactly zero is still applied.
			if (newSize < 0) return null;

			IFigure f = orgF.Copy();
			var copy = f as IText;
			copy.Height = newSize;
			_changes.Add(f);

			return f;
		}
	}
}
