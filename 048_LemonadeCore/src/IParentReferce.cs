/*
 * Lets an object expose and replace the ModelInfo of its parent model.
 */
namespace Lemonade.Core
{
    public interface IParentReferce
    {
        ModelInfo ParentModel { get; set; }
    }
}
