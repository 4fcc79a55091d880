using System;

namespace NewLibrary.Helper
{
    /// <summary>
    ///     Reads the numbers typed into the library panels' text fields.
    /// </summary>
    internal static class TextConvert
    {
        /// <summary>
        ///     Null, empty or white-space text gives 0; any other text is parsed with the current
        ///     culture (Convert.ToDouble), so text that is not a number still throws.
        /// </summary>
        internal static double ToDoubleOrZero(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? 0 : Convert.ToDouble(text);
        }
    }
}
