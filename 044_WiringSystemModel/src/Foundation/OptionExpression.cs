/*
 * Holds an option expression's text, its annotation link and a display colour packed as an ARGB
 * integer. Zero is the starting colour value, and the copy constructor copies all three fields.
 */
namespace WiringSystem.Model.Foundation
{
    public class OptionExpression : IAnnotationReference
    {
        public string Content { get; set; }

        public string AnnotationId { get; set; }

        public int ColorArgb { get; set; }

        public OptionExpression()
        {
            Content = "";
            AnnotationId = "";
            ColorArgb = 0;
        }

        public OptionExpression(OptionExpression oe)
        {
            Content = oe.Content;
            AnnotationId = oe.AnnotationId;
            ColorArgb = oe.ColorArgb;
        }
    }
}
