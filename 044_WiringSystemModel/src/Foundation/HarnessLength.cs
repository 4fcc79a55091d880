/*
 * A named length value linked to an annotation. The copy constructor builds a new NumericalValue,
 * so edits to the copy's value leave the source untouched.
 */
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Harnesses;
using WiringSystem.Model.Topology;

namespace WiringSystem.Model.Foundation
{
    public class HarnessLength : IAnnotationReference 
    {
        #region public properties

        public string Name { get; set; }

        public NumericalValue Value { get; set; }

        public string AnnotationId { get; set; }

        #endregion

        #region public methods

        public HarnessLength()
        {
            Name = "";
            Value = new NumericalValue();
            AnnotationId = "";
        }

        /// <summary>
        /// Stores the given NumericalValue object itself rather than a copy. It leaves Name null,
        /// whereas the parameterless constructor sets Name to an empty string.
        /// </summary>
        public HarnessLength(NumericalValue value)
        {
            Value = value;
            AnnotationId = "";
        }

        public HarnessLength(HarnessLength hl)
        {
            Name = hl.Name;
            Value = new NumericalValue(hl.Value);
            AnnotationId = hl.AnnotationId;
        }

        #endregion
    }
}
