// Written from their callers because no file of the tree held them. HarnessControlAgent (053
// Controller/HarnessControlAgent.cs) selects the ids of the branch nodes as IdItem<string> and reads
// their Id. MainFormTreeInit.addMultiCoreWire (053 Tool/MainFormTreeInit.cs) projects the shield and
// twist wires of a wire list to ed<...> (id, wire name, cross-section area, colour, material, pair
// id) and reads those six fields back by name; like the anonymous type it stands for, its values
// compare by content.
using System.Collections.Generic;

namespace WiringSystem.Presentor
{
    /// <summary>An item known only by its id.</summary>
    public class IdItem<T>
    {
        public IdItem(T id)
        {
            Id = id;
        }

        public T Id { get; private set; }
    }

    /// <summary>The fields of a wire that the multi-core wire tree is built from.</summary>
    public class ed<TId, TWireName, TCrossSectionAreaVal, TColor, TMaterial, TPairId>
    {
        public ed(TId id, TWireName wireName, TCrossSectionAreaVal crossSectionAreaVal, TColor color, TMaterial material, TPairId pairId)
        {
            Id = id;
            WireName = wireName;
            CrossSectionAreaVal = crossSectionAreaVal;
            Color = color;
            Material = material;
            PairId = pairId;
        }

        public TId Id { get; private set; }
        public TWireName WireName { get; private set; }
        public TCrossSectionAreaVal CrossSectionAreaVal { get; private set; }
        public TColor Color { get; private set; }
        public TMaterial Material { get; private set; }
        public TPairId PairId { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as ed<TId, TWireName, TCrossSectionAreaVal, TColor, TMaterial, TPairId>;
            return other != null
                && EqualityComparer<TId>.Default.Equals(Id, other.Id)
                && EqualityComparer<TWireName>.Default.Equals(WireName, other.WireName)
                && EqualityComparer<TCrossSectionAreaVal>.Default.Equals(CrossSectionAreaVal, other.CrossSectionAreaVal)
                && EqualityComparer<TColor>.Default.Equals(Color, other.Color)
                && EqualityComparer<TMaterial>.Default.Equals(Material, other.Material)
                && EqualityComparer<TPairId>.Default.Equals(PairId, other.PairId);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 31 + EqualityComparer<TId>.Default.GetHashCode(Id);
            hash = hash * 31 + EqualityComparer<TWireName>.Default.GetHashCode(WireName);
            hash = hash * 31 + EqualityComparer<TCrossSectionAreaVal>.Default.GetHashCode(CrossSectionAreaVal);
            hash = hash * 31 + EqualityComparer<TColor>.Default.GetHashCode(Color);
            hash = hash * 31 + EqualityComparer<TMaterial>.Default.GetHashCode(Material);
            hash = hash * 31 + EqualityComparer<TPairId>.Default.GetHashCode(PairId);
            return hash;
        }
    }
}

namespace WiringSystem.Presentor
{
    /// <summary>
    /// A figure's category and unique name, as BomHelper.GetPartNumberDrawingDataInfo (053 Bom/BomHelper.cs)
    /// projects the figures of a design's Others layer and reads both back by name.
    /// </summary>
    public class TD
    {
        public TD(int category, string uniqueName)
        {
            Category = category;
            UniqueName = uniqueName;
        }

        public int Category { get; private set; }
        public string UniqueName { get; private set; }
    }
}
