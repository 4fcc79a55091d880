/*
 * Bundles a drawn figure with its schematics, connectivity and entity objects, and defines a plain
 * key, caption, value and visibility record for property rows. The full constructor chains to the
 * default one, so the schematic dictionary exists before the given schematic is added under its
 * Id.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Symbol; (no file declares this namespace)
using ZenbeNex;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public class PropertyCircuitFigure
    {

        public IFigure Figure { get; set; }
        public Dictionary<string, SchmConn> Schms { get; set; }
        public EntityConn Cvty { get; set; } //연결
        public EntityPack Enty { get; set; }

        public PropertyCircuitFigure()
        {
            Figure = null;
            Schms = new Dictionary<string, SchmConn>();
            Cvty = null;
            Enty = null;
        }

        /// <summary>
        /// Chaining to this() creates Schms before the Add; a null schm throws when its Id is read.
        /// </summary>
        public PropertyCircuitFigure(IFigure figure, SchmConn schm, EntityConn cvty, EntityPack entity)
            :this()
        {
            Figure = figure;
            Schms.Add(schm.Id,schm);
            Cvty = cvty;
            Enty = entity;
        }
    }

    /// <summary>
    /// Holds one property row as public fields, and nothing here checks or limits the values.
    /// </summary>
    public class PropertyGridItem
    {
        public string Key;
        public string Caption;
        public string Value;
        public bool Visible;

        public PropertyGridItem(string key, string caption, string value, bool visible)
        {
            Key = key;
            Caption = caption;
            Value = value;
            Visible = visible;
        }
    }
}
