/*
 * Carries data about one product or part instance: names, an x/y/z position, orientation arrays, a
 * routing-use flag, publication names and a boundary limit.
 */
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV6
{
    public class ProdPartInfo
    {
        public string prodName { get; set; }
        public string fullName { get; set; }

        /// <summary>
        /// PartFileName and name are read-only aliases of fullName and prodName, so they change
        /// whenever those are set.
        /// </summary>
        public string PartFileName => fullName;
        public string PartNumber { get; set; }
        public string name => prodName;
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public double[] oriPoint { get; set; }
        public double[] axis { get; set; }
        public double[] angle { get; set; }
        public bool isRoutingUsed { get; set; }
        /// <summary>
        /// Starts null, like the three arrays above; no constructor here allocates it.
        /// </summary>
        public List<string> publicationList { get; set; }


        public double MaxBoundaryLimit { get; set; }
    }
}
