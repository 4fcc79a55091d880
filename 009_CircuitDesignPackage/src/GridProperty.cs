/*
 * Looks up a menu string's localized caption through the design's application localizer. Nothing
 * is cached, so each Value call asks the localizer again.
 */
using Localization;
using LocalizationPackage;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage
{
    public class GridProperty
    {
        private ICircuitDesign _design;

        public GridProperty(ICircuitDesign dgn)
        {
            _design = dgn;
        }

        public string Value(MenuStrings ms)
        {
            MenuLocalizer localizer =  _design.App.Localizer;
            string value = localizer.GetMenu(ms).Caption;
            return value;
        }
    }
}
