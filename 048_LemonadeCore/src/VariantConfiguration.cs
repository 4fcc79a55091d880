/*
 * Pairs a variant Id with its logistic control information string.
 */
namespace Lemonade.Core
{
    public class VariantConfiguration
    {
        public string Id { get; set; }
        public string LogisticControlInformation { get; set; }
    }
}
