/*
 * Holds display captions for a fixed set of item properties: name, code, option, description,
 * plate, material, color and CSA. Each caption is exposed as a settable string. The constructor
 * fills every caption from the menu localizer. After that, the properties only read or replace the
 * stored strings and never look anything up again.
 */
namespace CircuitDesignPackage.Entity
{
    public class PropertyNames
    {
        Localization.MenuLocalizer _lcz = null;

        /// <summary>
        /// Each field holds a caption text, not a property value. It starts as the localized
        /// caption and changes only through its setter.
        /// </summary>
        string _name;
        string _harnessCode;
        string _option;
        string _description;
        string _plate;
        string _material;
        string _color;
        string _csa;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public string HarnessCode
        {
            get
            {
                return _harnessCode;
            }
            set
            {
                _harnessCode = value;
            }
        }
        public string Option
        {
            get
            {
                return _option;
            }
            set
            {
                _option = value;
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        public string Plate
        {
            get
            {
                return _plate;
            }
            set
            {
                _plate = value;
            }
        }
        public string Material
        {
            get
            {
                return _material;
            }
            set
            {
                _material = value;
            }
        }
        public string Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }
        public string CSA
        {
            get
            {
                return _csa;
            }
            set
            {
                _csa = value;
            }
        }


        public PropertyNames()
        {
            // Captions are read once here, so an instance keeps the text the localizer returned at
            // construction, even if that text changes later.
            _lcz = Localization.LocalizerUtil.GetMenuLocalizer();
            _name = _lcz.GetCaption(LocalizationPackage.MenuStrings.Name);
            // HarnessCode takes its caption from the Code entry, not from a harness-specific one.
            _harnessCode = _lcz.GetCaption(LocalizationPackage.MenuStrings.Code);
            _option = _lcz.GetCaption(LocalizationPackage.MenuStrings.Option);
            _description = _lcz.GetCaption(LocalizationPackage.MenuStrings.Description);
            _plate = _lcz.GetCaption(LocalizationPackage.MenuStrings.Plate);
            _material = _lcz.GetCaption(LocalizationPackage.MenuStrings.Material);
            _color = _lcz.GetCaption(LocalizationPackage.MenuStrings.Color);
            _csa = _lcz.GetCaption(LocalizationPackage.MenuStrings.CSA);
        }
    }
}
