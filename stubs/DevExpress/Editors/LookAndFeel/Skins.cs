// Stand-in for DevExpress.Skins and DevExpress.UserSkins (not the real library): named skins whose colours come from the system colours, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    public partial class SkinColor
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
    }

    public partial class SkinElement
    {
        public SkinElement(string name, SkinColor color)
        {
            ElementName = name;
            Color = color;
        }

        public string ElementName { get; private set; }
        public SkinColor Color { get; private set; }
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }

    /// <summary>The named colours of a skin; a name the skin does not define gives Color.Empty.</summary>
    public partial class SkinColors
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase);

        public Color this[string name]
        {
            get { Color c; return name != null && colors.TryGetValue(name, out c) ? c : Color.Empty; }
            set { colors[name] = value; }
        }

        public bool Contains(string name) { return colors.ContainsKey(name); }
        public ICollection<string> Keys { get { return colors.Keys; } }
    }

    /// <summary>A skin: a name, a palette of named colours and named elements with back and fore colours.</summary>
    public partial class Skin
    {
        private readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Every skin built here gets the same palette and elements, taken from the Windows system
        /// colours and a few fixed colours, whatever its name; DevExpress skins carry their own
        /// colours and images per skin.
        /// </summary>
        public Skin(string name)
        {
            Name = name;
            Colors = new SkinColors();
            Colors[CommonColors.Control] = SystemColors.Control;
            Colors[CommonColors.ControlText] = SystemColors.ControlText;
            Colors[CommonColors.Window] = SystemColors.Window;
            Colors[CommonColors.WindowText] = SystemColors.WindowText;
            Colors[CommonColors.Highlight] = SystemColors.Highlight;
            Colors[CommonColors.HighlightText] = SystemColors.HighlightText;
            Colors[CommonColors.DisabledText] = SystemColors.GrayText;
            Colors[CommonColors.DisabledControl] = SystemColors.Control;
            Colors[CommonColors.Info] = SystemColors.Info;
            Colors[CommonColors.InfoText] = SystemColors.InfoText;
            Colors[CommonColors.Menu] = SystemColors.Menu;
            Colors[CommonColors.MenuText] = SystemColors.MenuText;
            Colors[CommonColors.HotTrackedColor] = SystemColors.HotTrack;
            Colors[CommonColors.Critical] = Color.Red;
            Colors[CommonColors.Warning] = Color.Orange;
            Colors[CommonColors.Question] = Color.RoyalBlue;
            Colors[CommonColors.Information] = Color.RoyalBlue;
            AddElement(FormSkins.SkinFormCaption, SystemColors.ActiveCaption, SystemColors.ActiveCaptionText);
            AddElement(FormSkins.SkinForm, SystemColors.Control, SystemColors.ControlText);
            AddElement(CommonSkins.SkinSelection, SystemColors.Highlight, SystemColors.HighlightText);
            AddElement(CommonSkins.SkinButton, SystemColors.Control, SystemColors.ControlText);
            AddElement(CommonSkins.SkinTextBorder, SystemColors.Window, SystemColors.WindowText);
            AddElement(CommonSkins.SkinGroupPanel, SystemColors.Control, SystemColors.ControlText);
            AddElement(CommonSkins.SkinLabel, SystemColors.Control, SystemColors.ControlText);
        }

        public string Name { get; private set; }
        public string SkinName { get { return Name; } }
        public SkinColors Colors { get; private set; }

        public SkinElement this[string elementName]
        {
            get
            {
                SkinElement element;
                // Only the seven elements added in the constructor exist, so other element names
                // give null here, where a real skin defines many more elements.
                return elementName != null && elements.TryGetValue(elementName, out element) ? element : null;
            }
        }

        /// <summary>A system colour as this skin shows it: the skin's colour of the same name, else the colour itself.</summary>
        public Color TranslateColor(Color color)
        {
            if (color.IsSystemColor && Colors.Contains(color.Name)) return Colors[color.Name];
            return color;
        }

        public Color GetSystemColor(Color color) { return TranslateColor(color); }

        private void AddElement(string name, Color back, Color fore)
        {
            elements[name] = new SkinElement(name, new SkinColor { BackColor = back, ForeColor = fore, BorderColor = SystemColors.ControlDark });
        }
    }

    public static partial class CommonColors
    {
        public const string Control = "Control";
        public const string ControlText = "ControlText";
        public const string Window = "Window";
        public const string WindowText = "WindowText";
        public const string Highlight = "Highlight";
        public const string HighlightText = "HighlightText";
        public const string DisabledText = "DisabledText";
        public const string DisabledControl = "DisabledControl";
        public const string Info = "Info";
        public const string InfoText = "InfoText";
        public const string Menu = "Menu";
        public const string MenuText = "MenuText";
        public const string HotTrackedColor = "HotTrackedColor";
        public const string Critical = "Critical";
        public const string Warning = "Warning";
        public const string Question = "Question";
        public const string Information = "Information";
    }

    public partial class CommonSkins
    {
        public const string SkinSelection = "Selection";
        public const string SkinButton = "Button";
        public const string SkinTextBorder = "TextBorder";
        public const string SkinGroupPanel = "GroupPanel";
        public const string SkinLabel = "Label";

        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return SkinManager.Default.GetSkin(lookAndFeel); }
        public static Skin GetSkin(string skinName) { return SkinManager.Default.EnsureSkin(skinName); }
    }

    public partial class FormSkins
    {
        public const string SkinFormCaption = "FormCaption";
        public const string SkinForm = "Form";

        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return SkinManager.Default.GetSkin(lookAndFeel); }
    }

    public partial class EditorsSkins
    {
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return SkinManager.Default.GetSkin(lookAndFeel); }
    }

    public partial class SkinContainer
    {
        public SkinContainer(string name) { SkinName = name; }
        public string SkinName { get; private set; }
        public Skin Skin { get { return SkinManager.Default.EnsureSkin(SkinName); } }
    }

    public partial class SkinContainerCollection : System.Collections.ObjectModel.Collection<SkinContainer>
    {
        public SkinContainer this[string name]
        {
            get
            {
                foreach (SkinContainer item in this)
                    if (string.Equals(item.SkinName, name, StringComparison.OrdinalIgnoreCase)) return item;
                return null;
            }
        }
    }

    /// <summary>The registered skins; a skin is made on first use of its name.</summary>
    public partial class SkinManager
    {
        private static readonly SkinManager defaultManager = new SkinManager();
        private readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>(StringComparer.OrdinalIgnoreCase);

        private SkinManager()
        {
            Skins = new SkinContainerCollection();
            foreach (string name in new[] { "DevExpress Style", "DevExpress Dark Style", "Office 2016 Colorful", "Office 2019 Colorful", "Visual Studio 2013 Light", "Metropolis", "Seven Classic", "Black", "Blue" })
                Register(name);
        }

        public static SkinManager Default { get { return defaultManager; } }

        public static bool AllowFormSkins { get; private set; }

        public SkinContainerCollection Skins { get; private set; }

        /// <summary>
        /// These only set the flag read through AllowFormSkins; nothing here paints form title bars
        /// or borders with the skin, as DevExpress does once form skins are enabled.
        /// </summary>
        public static void EnableFormSkins() { AllowFormSkins = true; }
        public static void DisableFormSkins() { AllowFormSkins = false; }
        /// <summary>
        /// Empty body: MDI form skinning is not turned on in this stub, unlike the DevExpress
        /// method.
        /// </summary>
        public static void EnableMdiFormSkins() { }

        public Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return EnsureSkin((lookAndFeel ?? UserLookAndFeel.Default).ActiveSkinName);
        }

        public void RegisterSkin(string name) { Register(name); }

        internal Skin EnsureSkin(string name)
        {
            if (string.IsNullOrEmpty(name)) name = "DevExpress Style";
            Skin skin;
            if (!skins.TryGetValue(name, out skin)) skin = Register(name);
            return skin;
        }

        private Skin Register(string name)
        {
            var skin = new Skin(name);
            skins[name] = skin;
            Skins.Add(new SkinContainer(name));
            return skin;
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>Registers the bonus skin names with the skin manager.</summary>
    public partial class BonusSkins
    {
        public static void Register()
        {
            // Only the names are registered, each getting the system-colour skin that Skin builds;
            // DevExpress registers the bonus skins' own colour and image data.
            foreach (string name in new[] { "Caramel", "Coffee", "Darkroom", "Foggy", "Glass Oceans", "High Contrast", "Lilian", "Liquid Sky", "London Liquid Sky", "Money Twins", "Office 2007 Black", "Office 2007 Blue", "Office 2007 Green", "Office 2007 Pink", "Office 2007 Silver", "Pumpkin", "Springtime", "Stardust", "Summer 2008", "The Asphalt World", "Valentine", "Xmas 2008 Blue", "McSkin", "Sharp", "Sharp Plus", "Seven", "Dark Side", "Blueprint", "Whiteprint", "VS2010", "Metropolis Dark", "iMaginary" })
                if (Skins.SkinManager.Default.Skins[name] == null) Skins.SkinManager.Default.RegisterSkin(name);
        }
    }
}
