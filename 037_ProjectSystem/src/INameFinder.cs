/*
 * Keyword search contract: Find returns a bool and passes its string out through result.
 */
namespace ProjectSystem
{
    public interface INameFinder
    {
        bool Find(string lueString, bool optionChanged, bool exactMatch, bool upperLowerSeparation, out string result);
        void Init();
        bool Clear(bool changeKeyword);
        string KeyWord { get; set; }
    }
}
