/*
 * Lets an implementing type get or set a ModelInfo held as its parent.
 */
namespace Lemonade.Core
{
    public interface IParentReferce
    {
        ModelInfo ParentModel { get; set; }
    }
}
