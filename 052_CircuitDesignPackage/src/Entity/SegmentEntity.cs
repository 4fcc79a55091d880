/*
 * Segment entity holding a list of VertualLength entries, each a length with an option string, and
 * a string-keyed map of CoveringMap entries, each a number string with an option string. The
 * constructors create both collections and set every field to an empty or zero value rather than
 * null, so callers can add or read without null checks.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Entity
{
    public class SegmentEntity : EntityPack
    {
        public List<VertualLength> VertualLengths { get; set; }
        public Dictionary<string, CoveringMap> CoveringMap { get; set; }

        public SegmentEntity() : base()
        {
            VertualLengths = new List<VertualLength>();
            CoveringMap = new Dictionary<string, CoveringMap>();
        }
    }

    public class VertualLength
    {
        public int Length { get; set; }
        public string Option { get; set; }

        public VertualLength()
        {
            Length = 0;
            Option = string.Empty;
        }
    }

    public class CoveringMap
    {
        public string Num { get; set; }
        public string Option { get; set; }

        public CoveringMap()
        {
            Num = string.Empty;
            Option = string.Empty;
        }
    }
}
