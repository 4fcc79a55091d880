/*
 * Mutable Id and integer Type pair for an entry in SharedModelList.
 */
namespace Lemonade.Core
{
    public class SharedModelInfo
    {
        public string Id { get; set; }
        public int Type { get; set; }
    }
}
