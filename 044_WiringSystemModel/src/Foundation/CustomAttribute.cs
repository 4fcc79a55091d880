/*
 * Holds one typed key/value attribute linked to an annotation, with a flag for showing it on the
 * view surface. Every constructor chains to the two-argument one.
 */
using System;

namespace WiringSystem.Model.Foundation
{
    public class CustomAttribute : IAnnotationReference
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public CustomAttributeType ValueType { get; set; }

        public bool CanShowOnViewSurface { get; set; }

        public string AnnotationId { get; set; }


        public CustomAttribute() : this("", CustomAttributeType.None)
        {
        }

        public CustomAttribute(CustomAttribute ca) : this(ca.Value, ca.ValueType)
        {
            // Replaces the fresh Guid that the chained constructor just made, so a copy keeps its
            // source's Key.
            Key = ca.Key;
            CanShowOnViewSurface = ca.CanShowOnViewSurface;
            AnnotationId = ca.AnnotationId;
        }

        public CustomAttribute(string value, CustomAttributeType type)
        {
            // Each new attribute gets a random Guid string as its Key, so default-built attributes
            // stay distinct.
            Key = Guid.NewGuid().ToString();
            Value = value;
            ValueType = type;
            CanShowOnViewSurface = false;
            AnnotationId = "";
        }

        
    }
}
