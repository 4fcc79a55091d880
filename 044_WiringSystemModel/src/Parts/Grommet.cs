/*
 * Extends Part with an application range, given by ApplicationMin and ApplicationMax and starting
 * at 0 and 0, plus two FBD id strings that start empty.
 */
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    public class Grommet : Part
    {
        public Grommet()
        {
            ApplicationMin = 0;
            ApplicationMax = 0;
            FBDImageid = "";
            FBDSymbolid = "";
        }


        public double ApplicationMin { get; set; }
        public double ApplicationMax { get; set; }
        public string FBDImageid { get; set; }
        public string FBDSymbolid { get; set; }
    }
}
