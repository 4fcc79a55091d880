/*
 * Groups EdgePoint entries in a list that is created empty, so callers can add right away.
 */
using ZenbeNex;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class PointGroup
    {
        public PointGroup() { PointProperties = new List<EdgePoint>(); }

        public List<EdgePoint> PointProperties { get; set; }
    }
}
