/*
 * Starts pin placement on exactly one selected device or connector figure. The figure is traced
 * through its schematic and connectivity objects to its entity. If the entity has a library id,
 * the user chooses pins in FrmPinSelector. If it has none, placement goes ahead with an empty pin
 * list unless the inline connector library check matches. The chosen pin names and the figure then
 * seed the PinDrawTool.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Helper.Circuit;
using LocalizationPackage;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreatePinCommand : CircuitCommand
    {
        public CreatePinCommand(ICircuitDesign design) : base(design) { }

        public override bool Run()
        {
            if (_design == null) return false;

            // Figures of category -1000 are left out of the count, so a selection that also holds
            // such figures still counts as one. Zero or several other figures print the message
            // and fail.
            var figs = _design.Presentor.SelectionService.SelectionFigures.Values.Where(c => c.Category != -1000).ToList();
            if (figs == null || figs.Count != 1)
            {
                _design.App.AppendOutputTxt(MenuStrings.Device_Connector를_하나만_선택하세요_);
                return false;
            }

            var fig = figs.First();
            // If the single selected figure has any other category, no tool is installed, yet Run
            // still returns true.
            if (fig.Category == LayerCategory.Device || fig.Category == LayerCategory.Connector)
            {
                var pinNames = new List<string>();
                var schm = FindQueries.Schm(_design, fig.UniqueName);
                var cvty = FindQueries.Cvty(_design, schm);
                var entity = FindQueries.EntityByCvty<EntityPack>(_design, cvty);

                if (string.IsNullOrEmpty(entity.LibraryId))
                {
                    if (BoolQueries.InlineConnector(entity, cvty))
                    {
                        var error = _design.App.Localizer.GetCaption(MenuStrings.추가되지_않은_라이브러리);
                        EntityPack libEntity;
                        // Only when IsMatchObjConnectedLibrary returns true is the error, with the
                        // entity name appended, printed and Run stopped. Otherwise the tool starts
                        // with no pins chosen.
                        var exist = LibraryCheckHelper.IsMatchObjConnectedLibrary(_design, cvty, out libEntity);
                        if (exist)
                        {
                            error += "(" + entity.Name + ")";
                            _design.App.AppendOutputTxt(error);
                            return false;
                        }
                    }
                }
                else
                {
                    // The form can refuse before it is shown, and closing the dialog without
                    // _canCreate cancels. Either way no tool is installed and Run returns false.
                    var frm = new FrmPinSelector(_design, cvty);
                    if (!frm.Excuteable(false))
                        return false;

                    frm.ShowDialog();
                    if (!frm._canCreate)
                        return false;

                    pinNames = frm._selPins;
                } // of else

                var tool = new PinDrawTool(_design, fig, pinNames);
                _design.Presentor.Controller = tool;
            }
            return true;
        }
    }
}
