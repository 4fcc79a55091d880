// using LemonadeCollectionHelper; (no file declares this namespace)

namespace Lemonade.Core
{
    /// <summary>
    /// Both properties start null and take any string unchecked.
    /// </summary>
    public class VariantConfiguration
    {
        public string Id
        {
            get;
            set;
        }

        public string LogisticControlInformation
        {
            get;
            set;
        }
    }
}
