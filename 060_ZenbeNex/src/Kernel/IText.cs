namespace ZenbeNex.Kernel
{
    using System.Drawing;
    /// <summary>
    /// 文字
    /// </summary>
    public interface IText
    {
        /// <summary>
        /// X
        /// </summary>
        double X { get; set; }

        /// <summary>
        /// Y
        /// </summary>
        double Y { get; set; }

        /// <summary>
        /// 字会
        /// </summary>
        double Height { get; set; }

        /// <summary>
        /// 文字内容
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// 填应用色
        /// </summary>
        System.Drawing.Color FillColor { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        Font Font { get; }

        /// <summary>
        /// 设置字体和字体样式
        /// </summary>
        /// <param name="fontFamilyName">字体名</param>
        /// <param name="fontStyle">字体样式</param>
        void SetFont(string fontFamilyName, FontStyle fontStyle);

        /// <summary>
        /// Font, family name and style have no setters. SetFont changes family and style together
        /// in one call.
        /// </summary>
        string FontFamilyName { get; }

        FontStyle FontStyle { get; }
        /// <summary>
        /// Width ratio is set on its own, apart from SetFont.
        /// </summary>
        float FontWidthRatio { get; set; }
    }
}
