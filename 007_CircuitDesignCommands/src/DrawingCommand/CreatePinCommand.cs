/*
 * Starts interactive pin drawing on a single selected device or connector. Run filters the
 * selection, then resolves the figure's schematic record, its connectivity and its entity, in that
 * order. An entity with a library id gets its pins chosen in FrmPinSelector. An inline connector
 * without a library id is refused when it matches a connected library. On success a PinDrawTool
 * becomes the presentor's controller.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Gui.Etc;
using ZenbeNex;
using LocalizationPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.CreationTool;
// using CircuitDesignPresentor.Gui.Single; (no file declares this namespace)
using CircuitDesignPresentor.Helper.Circuit;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreatePinCommand : CircuitCommand
    {
        public CreatePinCommand(ICircuitDesign design)
            : base(design)
        {
        }

        public override bool Run()
        {
            if (_design == null) return false;
            // Figures with Category -1000 are removed before counting, so exactly one other figure
            // must be selected.
            List<IFigure> selFs = _design.Presentor.SelectionService.SelectionFigures.Values.Where(c => c.Category != -1000).ToList();
            if (selFs == null || selFs.Count != 1)
            {
                _design.App.AppendOutputTxt(MenuStrings.None_TargetObj);
                return false;
            }
            IFigure firstSel = selFs.First() ;
            // Any other category ends the command with true, so the caller sees success even
            // though no tool was installed.
            if (!(firstSel.Category == (int)EntityType.Device || firstSel.Category == (int)EntityType.Connector)) { return true; }

            List<string> selPins = new List<string>();
            SchmConn schmConn =FindQueries.Schm(_design,firstSel.UniqueName);
            EntityConn cvty = FindQueries.Cvty(_design, schmConn);
            EntityPack entity =FindQueries.EntityByCvty<EntityPack>(_design,cvty);
               
            #region library 체크 부분

                    // Library-bound entity: Excuteable(false) can stop the command before the
                    // dialog opens, and closing the dialog without _canCreate set also aborts.
                    if (string.IsNullOrEmpty(entity.LibraryId) == false)
                    {
                        FrmPinSelector frm = new FrmPinSelector(_design, cvty, 0);
                        if (!frm.Excuteable(false)) return false;
                        frm.ShowDialog();
                        if (!frm._canCreate) return false;
                        selPins = frm._selPins;
                    }
                    else
                    {
                        // No library id: only an inline connector that matches a connected library
                        // is rejected, and the entity name is appended to the localized message.
                        if (CircuitDesignPackage.BoolQueries.InlineConnector(entity, cvty))
                        {
                            string msg = _design.App.Localizer.GetCaption(MenuStrings.Cannot_Draw_Library);

                            EntityPack ownerLib = null;
                            if (LibraryCheckHelper.IsMatchObjConnectedLibrary(_design, cvty, out ownerLib))
                            {
                                msg += "(" + entity.Name + ")";
                                _design.App.AppendOutputTxt(msg);
                                return false;
                            }
                        }
                    }
            #endregion
           
                    // selPins is still empty here whenever no selector dialog was shown.
                    PinDrawTool tool = new PinDrawTool(_design, firstSel, selPins);
                    _design.Presentor.Controller = tool;
             

            return true;
              
           
           
        }
        

    }
}
