/*
 * Keeps the glue elements attached to one point and lets callers add, find and remove them.
 * Duplicate checks use GlueElement.Equals, while lookup and removal match by segment id through
 * Match, so both the found and the removed element are the first match in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// using Lemonade.Geometry; (no file declares this namespace)

using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Schematic
{
    using IEntity = MongoRepository.IEntity;

    public class GluePoint : IGlueElementContainable, ICircuitEntity, IEntity
    {
        public GluePoint()
        {
            Glueiers = new List<GlueElement>();
        }

        /// <summary>
        /// Copies each glue element but not Id, which stays null until it is assigned.
        /// </summary>
        public GluePoint(GluePoint gp)
        {
            Glueiers = new List<GlueElement>();
            foreach (GlueElement ge in gp.Glueiers)
            {
                Glueiers.Add(new GlueElement(ge));
            }
        }

        public List<GlueElement> Glueiers { get; set; }
        /// <summary>
        /// Returns false for a null element or one already equal to a held element, and appends it
        /// otherwise.
        /// </summary>
        public bool AddGlue(GlueElement ge)
        {
            if (ge == null) return false;

            if (this.Contains(ge)) return false;

            Glueiers.Add(ge);
            return true;
        }

        public bool Contains(GlueElement ge)
        {
            bool result = false;
            foreach (GlueElement item in Glueiers)
            {
                if (item.Equals(ge))
                {
                    result = true;
                    break;
                }
            }

           return result;
        }

        /// <summary>
        /// Removes only the first element whose Match accepts the segment id and reports whether
        /// one was removed.
        /// </summary>
        public bool RmvGluer(string segmentId)
        {
            int foundIdx = -1;
            //삭제할 아이템을 찾아서 인덱스를 기록
            for (int i = 0, cnt = Glueiers.Count; i < cnt; i++)
            {
                GlueElement item = Glueiers[i];
                if (item.Match(segmentId))
                {
                    foundIdx = i;
                    break;
                }
            }

            if(foundIdx >= 0)
            {
                Glueiers.RemoveAt(foundIdx);
                return true;
            }

            return false;
        }

        public GlueElement FindGluier(string segmentId)
        {
            foreach (GlueElement ge in Glueiers)
            {
                if (ge.Match(segmentId))
                    return ge;
            }
            return null;
        }

        public string Id { get; set; }
    }
}
