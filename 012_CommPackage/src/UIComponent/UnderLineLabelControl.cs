/*
 * A DevExpress label drawn in bold 18-point Tahoma with an unshadowed line beneath its text.
 */
using System.Drawing;
using DevExpress.XtraEditors;


namespace CommPackage.UIComponent
{
    public class UnderLineLabelControl : DevExpress.XtraEditors.LabelControl
    {
        public UnderLineLabelControl()
        {          
            Appearance.Font = new System.Drawing.Font("Tahoma", 18F, FontStyle.Bold);
            // Autosizing is off, so the label keeps the size it is given.
            AutoSizeMode = LabelAutoSizeMode.None;
            LineLocation = LineLocation.Bottom;
            LineVisible = true;
            ShowLineShadow = false;
        }
    }
}
