/*
 * SegmentEntity adds to an EntityPack a list of VertualLength items and a string-keyed dictionary
 * of CoveringMap entries, both starting empty. CoveringMap is a pair of strings, Num and Option.
 * Its constructor sets both to empty strings, so readers get "" rather than null until values are
 * assigned.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Entity
{
    public class SegmentEntity : EntityPack
    {
        private List<VertualLength> vertualLengths;
        public List<VertualLength> VertualLengths
        {
            get { return vertualLengths; }
            set { vertualLengths = value; }
        }

        private Dictionary<string, CoveringMap> coveringMap;
        public Dictionary<string, CoveringMap> CoveringMap
        {
            get { return coveringMap; }
            set { coveringMap = value; }
        }
        
        /// <summary>
        /// Both collections are created here, so callers can add to them right away without null
        /// checks unless a setter later replaces them.
        /// </summary>
        public SegmentEntity()
        {
            VertualLengths = new List<VertualLength>();
            this.CoveringMap = new Dictionary<string, CoveringMap>();
        }
    }

    public class CoveringMap
    {
        private string num;
        public string Num
        {
            get { return num; }
            set { num = value; }
        }

        private string option;
        public string Option
        {
            get { return option; }
            set { option = value; }
        }

        public CoveringMap()
        {
            this.Num = string.Empty;
            this.Option = string.Empty;
        }
    }
}
