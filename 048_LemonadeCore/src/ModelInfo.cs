/*
 * Id and integer type pair identifying a model; the constructor sets both at once.
 */
namespace Lemonade.Core
{
    /// <summary>
    /// 模型信息
    /// </summary>
    public class ModelInfo
    {
        public ModelInfo(string id, int type)
        {
            Id = id;
            Type = type;
        }
        public string Id { get; set; }
        public int Type { get; set; }
    }
}
