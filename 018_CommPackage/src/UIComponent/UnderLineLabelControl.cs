using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CommPackage.UIComponent
{
    /// <summary>
    /// Offers the label with an underline.
    /// </summary>
    public class UnderLineLabelControl : LabelControl
    {
        /// <summary>
        /// alloc and init object
        /// </summary>
        public UnderLineLabelControl()
        {
            //设置字体
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            //设置label Auto Size Mode
            this.AutoSizeMode = LabelAutoSizeMode.None;
            //设置下划线位置,下划线显示在下方
            this.LineLocation = LineLocation.Bottom;
            //下划线显示设置为true
            this.LineVisible = true;
            //不显示下划线阴影
            this.ShowLineShadow = false;
        }
    }
}
