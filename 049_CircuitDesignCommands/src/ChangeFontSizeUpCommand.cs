/*
 * Grows each given text figure by the TextGlowStep setting via ChangeTextCommand. Run then
 * refreshes the font size and name menus with the copies the transform collected in _changes.
 */
using CircuitDesignCommands;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;

namespace CircuitDesignCommands
{
	public class ChangeFontSizeUpCommand : CircuitCommand
	{
		ChangeTextCommand _ctc;
		List<IFigure> _changes;

		public ChangeFontSizeUpCommand(ICircuitDesign design, List<IFigure> tfs) : base(design)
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
		IFigure ChangeFontSizeTxt(IFigure org)
		{
			var borg = org as IText;
			var orgSize = borg.Height;
			// Unlike the shrink command there is no limit here, so height 2.0 with step 0.5
			// becomes 2.5.
			var newSize = orgSize + _design.App.Settings.TextGlowStep;
			IFigure f = org.Copy();
			var copy = f as IText;
			copy.Height = newSize;
			_changes.Add(f);
			return f;
		}
	}
}
