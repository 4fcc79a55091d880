/*
 * Names a material with a description and an annotation link. The parameterless constructor chains
 * with an empty name, and the copy constructor copies all three strings.
 */
namespace WiringSystem.Model.Foundation
{
    public class Material : IAnnotationReference
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string AnnotationId { get; set; }

        public Material() : this("")
        {
        }

        public Material(string name)
        {
            Name = name;
            Description = "";
            AnnotationId = "";
        }

        public Material(Material m)
        {
            Name = m.Name;
            Description = m.Description;
            AnnotationId = m.AnnotationId;
        }
    }
}
