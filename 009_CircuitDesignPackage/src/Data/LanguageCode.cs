/*
 * Culture names: Korean uses region-specific "ko-KR", English the neutral "en".
 */
namespace CircuitDesignPackage.Data
{
    public class LanguageCode
    {
        public const string  한국어 = "ko-KR";
        public const string 영어 = "en";
    }
}
