/*
 * Builds localized error captions from an entity type and an error type; Success and Error are
 * fixed status strings.
 */
using CircuitDesignPackage.Setting;
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Report.Error
{
    public static class ReportMsg
    {
        public const string Success = "Success";
        public const string Error = "Error";

        /// <summary>
        /// Starts from the localized entity type name in brackets, such as "[X]". NullParentId,
        /// NullDesignId and NullId replace it with their own caption. Color replaces it with a
        /// leading space plus the color caption. Schm, Cvty, Enty, Db and Symbol append a space and
        /// their caption to the bracketed name. Any other error type returns the bracketed name
        /// alone.
        /// </summary>
        public static string Msg(EntityType type, ErrType et, DbType dt = DbType.Empty)
        {
            var sTypeNm = "[" + ConvertorVariable.TypeToLocalizer(type) + "]";
            switch (et)
            {
                case ErrType.NullParentId:
                    sTypeNm = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Msg1282);
                    break;
                case ErrType.NullDesignId:
                    sTypeNm = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Msg1283);
                    break;
                case ErrType.NullId:
                    sTypeNm = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Msg1284);
                    break;
                case ErrType.Schm:
                    sTypeNm += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Msg1277);
                    break;
                case ErrType.Cvty:
                    sTypeNm += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Msg1278);
                    break;
                case ErrType.Enty:
                    sTypeNm += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Msg1279);
                    break;
                case ErrType.Db:
                    sTypeNm += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Msg1281);
                    break;
                case ErrType.Color:
                    sTypeNm = " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Msg1290);
                    break;
                case ErrType.Symbol:
                    sTypeNm += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Msg1280);
                    break;
            }
            return sTypeNm;
        }
    }
}
