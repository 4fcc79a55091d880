// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins (not the real library): look-and-feel settings and named skins with their colours, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>The look-and-feel of a control or of the whole application (Default); controls follow the default one unless told otherwise.</summary>
    public partial class UserLookAndFeel : IDisposable
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(null);

        private string skinName = "DevExpress Style";
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;
        private bool useDefaultLookAndFeel = true;

        public UserLookAndFeel(object owner)
        {
            Owner = owner;
            if (defaultLookAndFeel != null) defaultLookAndFeel.StyleChanged += OnDefaultStyleChanged;
        }

        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

        public event EventHandler StyleChanged;

        public object Owner { get; private set; }
        public UserLookAndFeel ParentLookAndFeel { get; set; }

        public string SkinName
        {
            get { return skinName; }
            set { if (skinName == value) return; skinName = value; OnStyleChanged(); }
        }

        public LookAndFeelStyle Style
        {
            get { return style; }
            set { if (style == value) return; style = value; OnStyleChanged(); }
        }

        public bool UseDefaultLookAndFeel
        {
            get { return useDefaultLookAndFeel; }
            set { if (useDefaultLookAndFeel == value) return; useDefaultLookAndFeel = value; OnStyleChanged(); }
        }

        /// <summary>
        /// UseWindowsXPTheme, SkinMaskColor and SkinMaskColor2 are only stored in this stub; in
        /// DevExpress they change how controls are painted.
        /// </summary>
        public bool UseWindowsXPTheme { get; set; }
        public Color SkinMaskColor { get; set; }
        public Color SkinMaskColor2 { get; set; }

        public UserLookAndFeel ActiveLookAndFeel
        {
            get
            {
                if (this == defaultLookAndFeel || !useDefaultLookAndFeel) return this;
                return ParentLookAndFeel != null ? ParentLookAndFeel.ActiveLookAndFeel : defaultLookAndFeel;
            }
        }

        public string ActiveSkinName { get { return ActiveLookAndFeel.skinName; } }
        public LookAndFeelStyle ActiveStyle { get { return ActiveLookAndFeel.style; } }

        public void SetSkinStyle(string name)
        {
            skinName = name;
            style = LookAndFeelStyle.Skin;
            useDefaultLookAndFeel = false;
            OnStyleChanged();
        }

        public void SetSkinStyle(string name, string paletteName)
        {
            // paletteName is ignored in this stub; DevExpress applies the named palette of the
            // skin.
            SetSkinStyle(name);
        }

        public void SetDefaultStyle()
        {
            useDefaultLookAndFeel = true;
            OnStyleChanged();
        }

        public void SetFlatStyle() { SetStyle(LookAndFeelStyle.Flat); }
        public void SetUltraFlatStyle() { SetStyle(LookAndFeelStyle.UltraFlat); }
        public void SetStyle3D() { SetStyle(LookAndFeelStyle.Style3D); }

        public void Assign(UserLookAndFeel source)
        {
            if (source == null) return;
            skinName = source.skinName; style = source.style; useDefaultLookAndFeel = source.useDefaultLookAndFeel;
            SkinMaskColor = source.SkinMaskColor; SkinMaskColor2 = source.SkinMaskColor2;
            OnStyleChanged();
        }

        public void Reset()
        {
            skinName = "DevExpress Style"; style = LookAndFeelStyle.Skin; useDefaultLookAndFeel = true;
            OnStyleChanged();
        }

        public void Dispose()
        {
            if (this != defaultLookAndFeel) defaultLookAndFeel.StyleChanged -= OnDefaultStyleChanged;
        }

        private void SetStyle(LookAndFeelStyle value)
        {
            style = value;
            useDefaultLookAndFeel = false;
            OnStyleChanged();
        }

        private void OnDefaultStyleChanged(object sender, EventArgs e)
        {
            if (useDefaultLookAndFeel) StyleChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnStyleChanged()
        {
            if (style == LookAndFeelStyle.Skin) SkinManager.Default.EnsureSkin(skinName);
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Component form of the application's default look-and-feel.</summary>
    public partial class DefaultLookAndFeel : System.ComponentModel.Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(System.ComponentModel.IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.LookAndFeel.Helpers
{
    internal static class LookAndFeelNames
    {
        internal const string DefaultSkinName = "DevExpress Style";
    }
}
