/*
 * One settable AnnotationId string for types that refer to an annotation.
 */
namespace WiringSystem.Model.Foundation
{
    public interface IAnnotationReference
    {
        string AnnotationId { get; set; }
    }
}
