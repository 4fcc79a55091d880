/*
 * A plain data row holding three numbers and one string, each set once by the constructor from its
 * matching argument.
 */
namespace CircuitDesignPresentor.Helper
{
    public class testgrid
    {
        public double a { get; set; }
        public double b { get; set; }
        public double c { get; set; }

        public string d { get; set; }

        public testgrid(double sa, double sb, double sc, string sd)
        {
            a = sa;
            b = sb;
            c = sc;
         
            d = sd;
           
        }
    }
}
