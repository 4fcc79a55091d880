/*
 * Builds a localized message for a report error from an entity type and an error type, and defines
 * two plain status strings.
 */
using CircuitDesignPackage.Setting;
using LocalizationPackage;
using Localization;

namespace CircuitDesignPackage.Report.Error
{
    public static class ReportMsg
    {
        /// <summary>
        /// Plain status strings, not localized, unlike the messages Msg returns.
        /// </summary>
        public const string Success = "Success";
        public const string Error = "Error";

        /// <summary>
        /// Report error message
        /// </summary>
        /// <param name="type"></param>
        /// <param name="et"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string Msg(EntityType type, ErrType et, DbType dt = DbType.Empty)
        {
            // Starts from the bracketed type text; some cases below append to it and others
            // replace it.
            string msg = "[" +  type.TypeToLocalizer() + "]";
            switch (et)
            {
               // The three null-id cases discard the type prefix and return only the localized
               // caption.
               case ErrType.NullParentId:
                    msg = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Check_ParentDesignIdIsNull);                   
                    break;
                case ErrType.NullDesignId:
                    msg = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Check_DesignIdIsNull);                    
                    break;
                case ErrType.NullId:
                    msg = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Check_IdIsNull);                    
                    break;
                // This case and the Cvty, Enty, Db and Symbol cases keep the prefix and append a
                // space and caption, e.g. a Db error gives "[type text] caption".
                case ErrType.Schm:
                    msg += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Check_SchematicDesignIsNull);                    
                    break;
                case ErrType.Cvty:
                    msg += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Check_CavityDesignIsNull);                    
                    break;
                case ErrType.Enty:
                    msg += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Check_EntityDesignIsNull);
                    break;
                case ErrType.Db:
                    msg += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Check_DatabaseIsNull);
                    break;
                case ErrType.Color:
                    // Replaces the prefix, so the result begins with a space followed by the
                    // caption.
                    msg = " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Check_WireColorInformationIsInvalid);
                    break;
                case ErrType.Symbol:
                    msg += " " + LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Check_LibraryInformationIsNull);
                    break;
                // Any other ErrType returns just the bracketed type text.
                default:
                    break;
            }
            return msg;
        } 
    }
}
