/*
 * User control for text-graphic styling that creates its color picker, font picker, height box and
 * bold, italic, underline and strikeout toggle buttons in InitializeComponent. It then exposes
 * each control through a property, so code holding only the ITextGraphicCtrl view can reach the
 * controls directly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using Localization;

using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Property.Panel
{
    [Localizable(true)]
    public partial class PnlTextGraphic: XtraUserControl, ITextGraphicCtrl
    {
        /// <summary>
        /// InitializeComponent must run here first, because every property below returns a designer
        /// field that is null until it has created the controls.
        /// </summary>
        public PnlTextGraphic()
        {
            InitializeComponent();            
        }
       

        #region Editor Properties
        #region Property: Height_Edit
        /// <summary>
        /// Returns the height box itself, which the designer settings right-align and set to refuse
        /// null input; its mask is read from the resource file.
        /// </summary>
        public DevExpress.XtraEditors.TextEdit HeightEdit
        {
            get
            { return Height_Edit;}
            set
            { }
        }
        #endregion
        #region Property: Color_Edit
        public DevExpress.XtraEditors.ColorPickEdit ColorEdit
        {
            get
            { return Color_Edit; }
            set
            { }
        }
        #endregion
        #region Property: Font_Edit
        public DevExpress.XtraEditors.FontEdit FontEdit
        {
            get
            { return Font_Edit; }
            set
            { }
        }
        #endregion
        #region Property: Chb_Bold
        public DevExpress.XtraEditors.CheckButton BoldEditBtn
        {
            get
            { return Chb_Bold; }
            set
            { }
        }
        #endregion
        #region Property: Chb_Italic
        public DevExpress.XtraEditors.CheckButton ItalicEditBtn
        {
            get
            { return Chb_Italic; }
            set
            { }
        }
        #endregion
        #region Property: Chb_underline
        public DevExpress.XtraEditors.CheckButton UnderlineEditBtn
        {
            get
            { return Chb_underline; }
            set
            { }
        }
        #endregion
        #region Property: Chb_strike
        public DevExpress.XtraEditors.CheckButton StrikeEditBtn
        {
            get
            { return Chb_strike; }
            set
            { }
        }
        #endregion
        #endregion
    }
}
