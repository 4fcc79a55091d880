/*
 * Static helper that reads colors from the current DevExpress skin.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace CircuitDesignPresentor.Util
{
    public static class DevxGuiUtil
    {
        /// <summary>
        /// 폼의 배경 컬러를 반환한다.
        /// </summary>
        /// <param name="xf"></param>
        /// <returns></returns>
        public static Color GetControlColor(XtraForm xf)
        {
            // The form's own LookAndFeel selects the skin, and the system Control color is
            // translated into that skin's shade.
            Skin skin = CommonSkins.GetSkin(xf.LookAndFeel);
            Color col = skin.TranslateColor(System.Drawing.SystemColors.Control);
            return col;
        }
    }
}
