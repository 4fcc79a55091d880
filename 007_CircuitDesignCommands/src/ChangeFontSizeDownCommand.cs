using System.Collections.Generic;
using DevExpress.XtraEditors;
using LocalizationPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using ZenbeNex;
// using ZenbeNex.CommandStack; (no file declares this namespace)
// using ZenbeNex.History; (no file declares this namespace)
// using ZenbeNex.Interface; (no file declares this namespace)
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
// using CircuitDesignPresentor.BadCreation; (no file declares this namespace)
// using CircuitDesignPresentor.CompositeAction.CreationAction; (no file declares this namespace)
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Helper.IntegratedCircuit; (no file declares this namespace)
using System.Windows.Forms;
// using LemonadeExtenderHelper.KernelExtender; (no file declares this namespace)

namespace CircuitDesignCommands
{
    /// <summary>
    /// Shrinks every given text by the configured step; texts that would get a negative height are
    /// left unchanged.
    /// </summary>
    public class ChangeFontSizeDownCommand : CircuitCommand
    {
        private List<IFigure> _changes = null;
        private ChangeTextCommand _ctc = null;

        public ChangeFontSizeDownCommand(ICircuitDesign design, List<IFigure> tfs)
            : base(design)
        {
            // The text change is handed to ChangeTextCommand, which calls ChangeFontSizeTxt once
            // for each figure.
            _ctc = new ChangeTextCommand(design, tfs,
                new ChangeTextCommand.ChangeTxtFigure(ChangeFontSizeTxt), null);
            _changes = new List<IFigure>();
        }

        public override bool Run()
        {
            var res = _ctc.Run();
            // The menus are refreshed with the copies made during this run, which is why the
            // copies are collected in _changes.
            _design.App.UpdateFontSizeAndNameMenus(_changes);
            return res;
        }

        private IFigure ChangeFontSizeTxt(IFigure orgF)
        {
            IText txt = orgF as IText;

            double height = txt.Height;
            //update font size
            double newHeight = height - _design.App.Settings.TextGlowStep;
            // A height equal to the step gives zero and is still applied; only a negative result
            // is refused, by returning null.
            if (newHeight < 0)
                return null;

            // A copy gets the new height so the original figure stays as it was.
            IFigure new_f = orgF.Copy();
            IText new_txt = new_f as IText;
            new_txt.Height = newHeight;
            
            _changes.Add(new_f);

            return new_f;
        }
    }
}
