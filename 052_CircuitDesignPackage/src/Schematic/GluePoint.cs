/*
 * Holds the list of glue elements attached to one schematic point. Elements are added without
 * duplicates, looked up and removed by segment id. Duplicates are found with GlueElement.Equals,
 * which compares segment id and point type. Lookup and removal use Match(segmentId), which ignores
 * point type and acts on the first element found in list order.
 */
using CircuitDesignPackage.Document;
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Schematic
{
    public class GluePoint : IGlueElementContainable, ICircuitEntity
    {
        public GluePoint()
        {
            Glueiers = new List<GlueElement>();
        }
        /// <summary>
        /// Copies each element into a new GlueElement so the two points never share elements. Id is
        /// not copied.
        /// </summary>
        public GluePoint(GluePoint gp)
        {
            Glueiers = new List<GlueElement>();
            foreach (var item in gp.Glueiers)
            {
                Glueiers.Add(new GlueElement(item));
            }
        }
        public List<GlueElement> Glueiers { get; set; }

        /// <summary>
        /// Returns false for null or for an element already present with the same segment id and
        /// point type. Otherwise the element is appended and true is returned.
        /// </summary>
        public bool AddGlue(GlueElement ge)
        {
            if (ge == null)
                return false;
            else
            {
                if (Contains(ge))
                    return false;
                else
                {
                    Glueiers.Add(ge);
                    return true;
                }
            }
        }

        public bool Contains(GlueElement ge)
        {
            var res = false;
            foreach (var item in Glueiers)
            {
                if (item.Equals(ge))
                {
                    res = true;
                    break;
                }
            }
            return res;
        }


        /// <summary>
        /// Removes only the first element for the segment, whatever its point type. A segment glued
        /// at both ends keeps its second element.
        /// </summary>
        public bool RmvGluer(string segmentId)
        {
            var findIdx = -1;
            var cnt = Glueiers.Count;
            for (int i = 0; i < cnt; i++)
            {
                GlueElement item = Glueiers[i];
                if (item.Match(segmentId))
                {
                    findIdx = i;
                    break;
                }
            }

            if (!(findIdx < 0))
            {
                Glueiers.RemoveAt(findIdx);
                return true;
            }
            else
                return false;


        }

        /// <summary>
        /// Returns the first element for the segment in list order, or null if there is none.
        /// </summary>
        public GlueElement FindGluier(string segmentId)
        {
            foreach (var item in Glueiers)
            {
                if (item.Match(segmentId))
                    return item;
            }
            return null;
        }

        /// <summary>
        /// No constructor sets Id, so it starts as null.
        /// </summary>
        public string Id { get; set; }
    }
}
