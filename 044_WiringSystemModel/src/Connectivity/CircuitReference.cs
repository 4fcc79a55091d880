/*
 * A reference to a circuit by name, with plating materials, an adjustment length, strip lengths, a
 * General or Shield type and lists of material and terminal strings. Every constructor sets
 * Category to CircuitReference, Copy goes through the copy constructor, and Equal checks whether
 * this reference matches a CavityPartInfo by adjustment length and material set.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Connectivity
{
    public class CircuitReference : BaseItem
    {
        /// <summary>
        /// Default: an empty circuit name and a new OptionExpression, handed to the two-argument
        /// constructor below.
        /// </summary>
        public CircuitReference() : this("", new OptionExpression()) {}

        /// <summary>
        /// Chains to the three-argument constructor with an empty plate material, then sets the
        /// same defaults again and leaves PlateMaterialByConnector as an empty string.
        /// </summary>
        public CircuitReference(string circuitName, OptionExpression oe) : this(circuitName, "", oe) 
        {
            this.CircuitName = circuitName;
            this.Category = (int)ItemCategory.CircuitReference;
            this.Materials = new System.Collections.Generic.List<string>();
            this.Terminals = new System.Collections.Generic.List<string>();
            this.AdjustmentLength = 0.000;
            this.Type = CircuitType.General;
            this.ShieldStripLength = 0.000;
            this.StripLength = 0.000;
            this.PlateMaterial = string.Empty;
            this.PlateMaterialByConnector = string.Empty;
        }

        public CircuitReference(string circuitName, string plateMaterial, OptionExpression oe) 
        {
            this.CircuitName = circuitName;
            this.Category = (int)ItemCategory.CircuitReference;
            this.Materials = new System.Collections.Generic.List<string>();
            this.Terminals = new System.Collections.Generic.List<string>();
            this.AdjustmentLength = 0.000;
            this.Type = CircuitType.General;
            this.ShieldStripLength = 0.000;
            this.StripLength = 0.000;
            this.PlateMaterial = plateMaterial;
            this.PlateMaterialByConnector = PlateMaterialByConnector;
        }

        /// <summary>
        /// Materials and Terminals are built as new lists, so the copy never shares them with the
        /// source; a null source list becomes an empty list.
        /// </summary>
        public CircuitReference(CircuitReference cr)
        {
            ModelCopyHelper.SetBaseProperty(cr, this);
            this.CircuitName = cr.CircuitName;
            this.Category = (int)ItemCategory.CircuitReference;
            this.AdjustmentLength = cr.AdjustmentLength;
            this.Materials = new List<string>();
            this.Terminals = new List<string>();
            this.Type = cr.Type;
            this.ShieldStripLength = cr.ShieldStripLength;
            this.StripLength = cr.StripLength;
            this.PlateMaterial = cr.PlateMaterial;
            this.PlateMaterialByConnector = cr.PlateMaterialByConnector;

            if (cr.Materials != null) this.Materials = new List<string>(cr.Materials);
            if (cr.Terminals != null) this.Terminals = new List<string>(cr.Terminals);
        }

        public string CircuitName { get; set; }
        public string PlateMaterial { get; set; }
        public string PlateMaterialByConnector { get; set; }
        public double AdjustmentLength { get; set; }
        public double ShieldStripLength { get; set; }
        public double StripLength { get; set; }
        public CircuitType Type { get; set; }
        public override BaseItem Copy()
        {
            return new CircuitReference(this);
        }

        public List<string> Materials { get; set; }
        public List<string> Terminals { get; set; }

        /// <summary>
        /// Adjustment length counts only when cpi.AdjLength is non-zero: with 0 any
        /// AdjustmentLength passes, with 5.0 it must equal 5.0 exactly. Materials must then have
        /// the same count as CavityMaterialParts and each entry must be found there, so order is
        /// ignored and [A, B] matches [B, A]. Terminals and the strip lengths are not compared.
        /// </summary>
        public Boolean Equal(CavityPartInfo cpi)
        {
            if (cpi.AdjLength != 0000)
            {
                if(this.AdjustmentLength != cpi.AdjLength) return false;
            }

            if (this.Materials.Count != cpi.CavityMaterialParts.Count) return false;

            foreach (string ss in Materials)
            {
                if(!cpi.CavityMaterialParts.Contains(ss)) return false;
            }

            return true;
        }
    }
}
