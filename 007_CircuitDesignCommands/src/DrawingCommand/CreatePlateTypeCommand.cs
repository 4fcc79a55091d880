/*
 * Applies a named plate type to the pin figures currently selected in the design through
 * PlateTypeCreator. When no selected pins are found, it writes a localized prompt to the app's
 * output text and creates nothing.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Create;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreatePlateTypeCommand : CircuitCommand
    {
        string m_plate = null;

        public CreatePlateTypeCommand(ICircuitDesign design, string plate) : base(design)
		{
            m_plate = plate;
		}

        public override bool Run()
        {
            if (_design == null)
                return false;

            // A null or empty plate string stops the command before the selection is read.
            if (string.IsNullOrEmpty(m_plate))
            {
                return false;
            }

            var connPinFigs = GeometryHelper.GetSelectedPinFigs(_design);
            if (connPinFigs != null)
            {
                var creator = new PlateTypeCreator(_design);
                bool res = creator.Excute(connPinFigs, m_plate);
            }
            else
            {
                _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.MenuItem_SelectPlate);
            }

            // Returns true whenever a design and plate exist, whether or not pins were found.
            return true;
        }
    }
}
