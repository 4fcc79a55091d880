/*
 * Applies the plate type string given at construction to the selected pins through
 * PlateTypeCreator. An empty plate string or a missing design fails. When GeometryHelper finds no
 * selected pins a message is printed, but Run still returns true, just as it does after the
 * creator runs, whatever the creator returns.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Helper;
using LocalizationPackage;
using System;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreatePlateTypeCommand : CircuitCommand
    {
        private String m_plate;

        public CreatePlateTypeCommand(ICircuitDesign design,String plate) : base(design) 
        {
            this.m_plate = plate;
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            if (string.IsNullOrEmpty(m_plate))
                return false;

            var pins = GeometryHelper.GetSelectedPinFigs(_design);

            if (pins != null)
            {
                var creator = new PlateTypeCreator(_design);

                bool excuted = creator.Excute(pins, m_plate);
            }
            else
            {
                _design.App.AppendOutputTxt(MenuStrings.Pin_1개를_선택하세요_);
            }
            return true;
        }
        
    }
}
