// using CadDataTypes; (no file declares this namespace)
using DevExpress.Utils;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Gathers the state of one library session: its library data, delete data, window controls,
    /// grid column settings and search option. Each member is a plain read-write property with no
    /// checks. Callers can replace any of them, or set it to null, after construction.
    /// </summary>
    public class LibraryManager
    {
        private LibraryInfo m_Data;

        private DeleteInfo m_Delete;

        private LibraryGUI m_Gui;

        private Attribute m_Attr;

        private SearchOption m_SearchOpt;

        /// <summary>
        /// The setter stores whatever value it is given, with no null check. Code that reads Data
        /// later gets that value.
        /// </summary>
        public LibraryInfo Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }

        public DeleteInfo DeleteData
        {
            get
            {
                return m_Delete;
            }
            set
            {
                m_Delete = value;
            }
        }

        public LibraryGUI Gui
        {
            get
            {
                return m_Gui;
            }
            set
            {
                m_Gui = value;
            }
        }

        public Attribute Attr
        {
            get
            {
                return m_Attr;
            }
            set
            {
                m_Attr = value;
            }
        }

        public SearchOption SearchOpt
        {
            get
            {
                return m_SearchOpt;
            }
            set
            {
                m_SearchOpt = value;
            }
        }

        /// <summary>
        /// Creates a new instance of each component, so none of the object members starts out
        /// unset.
        /// </summary>
        public LibraryManager()
        {
            Data = new LibraryInfo();
            DeleteData = new DeleteInfo();
            Gui = new LibraryGUI();
            // The new Attribute starts with five empty dictionaries. The constructor does not call
            // Set, so default visibility, alignment, captions, editability and widths are absent
            // until Set runs on Attr.
            Attr = new Attribute();
            // SearchOpt is the only member given a chosen value instead of a new object. Detail is
            // its starting value.
            SearchOpt = SearchOption.Detail;
        }
    }

    /// <summary>
    /// Holds display settings for grid columns, each kept as a dictionary keyed by a column name
    /// string. Inside this namespace the simple name Attribute finds this class before any imported
    /// type of the same name.
    /// </summary>
    public class Attribute
    {
        /// <summary>
        /// Maps a column key to whether it is shown. Set stores false for each key it lists.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, bool> m_Visible;

        /// <summary>
        /// Maps a column key to a DevExpress horizontal alignment. Set assigns Far, which puts
        /// content at the right edge in a left-to-right layout.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, DevExpress.Utils.HorzAlignment> m_Alignment;

        /// <summary>
        /// Maps a column key to the caption text shown for it. The text comes from CommonCol and
        /// LibraryCol constants.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> m_Caption;

        /// <summary>
        /// Maps a column key to whether its cells can be edited. Set marks only two keys.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, bool> m_Editable;

        /// <summary>
        /// Maps a column key to a width value. Set gives only four keys an entry.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> m_Width;

        public System.Collections.Generic.Dictionary<string, bool> Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }

        public System.Collections.Generic.Dictionary<string, DevExpress.Utils.HorzAlignment> Alignment
        {
            get
            {
                return m_Alignment;
            }
            set
            {
                m_Alignment = value;
            }
        }

        public System.Collections.Generic.Dictionary<string, string> Caption
        {
            get
            {
                return m_Caption;
            }
            set
            {
                m_Caption = value;
            }
        }

        public System.Collections.Generic.Dictionary<string, bool> Editable
        {
            get
            {
                return m_Editable;
            }
            set
            {
                m_Editable = value;
            }
        }

        public System.Collections.Generic.Dictionary<string, int> Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                m_Width = value;
            }
        }

        /// <summary>
        /// Only creates empty dictionaries; Set fills in the entries. A dictionary assigned later
        /// through a property setter replaces the one created here.
        /// </summary>
        public Attribute()
        {
            Visible = new System.Collections.Generic.Dictionary<string, bool>();
            Alignment = new System.Collections.Generic.Dictionary<string, HorzAlignment>();
            Caption = new System.Collections.Generic.Dictionary<string, string>();
            Editable = new System.Collections.Generic.Dictionary<string, bool>();
            Width = new System.Collections.Generic.Dictionary<string, int>();
        }

        /// <summary>
        /// Fills in default settings without overwriting. Each line adds a key only when it is
        /// missing, so entries a caller added earlier are kept, and a second call changes nothing.
        /// It reads the current property values, so if one of them was set to null, the first
        /// ContainsKey on it throws NullReferenceException.
        /// </summary>
        public void Set()
        {
            if (!Visible.ContainsKey("RealId")) Visible.Add("RealId", false);
            if (!Visible.ContainsKey("Deleted")) Visible.Add("Deleted", false);
            if (!Visible.ContainsKey("Identity")) Visible.Add("Identity", false);
            if (!Visible.ContainsKey("Type")) Visible.Add("Type", false);
            if (!Visible.ContainsKey("DiffRevision")) Visible.Add("DiffRevision", false);
            if (!Visible.ContainsKey("Id")) Visible.Add("Id", false);
            if (!Visible.ContainsKey("SymbolId")) Visible.Add("SymbolId", false);
            // From here the keys come from CommonCol constants. The ContainsKey guard also
            // protects against overlap with the literal keys above, because Dictionary.Add throws
            // ArgumentException for a key that already exists. If CommonCol.Type holds the same
            // text as "Type", this line is skipped and the earlier false stays.
            if (!Visible.ContainsKey(CommonCol.UserId)) Visible.Add(CommonCol.UserId, false);
            if (!Visible.ContainsKey(CommonCol.SerialName)) Visible.Add(CommonCol.SerialName, false);
            if (!Visible.ContainsKey(CommonCol.PartName)) Visible.Add(CommonCol.PartName, false);
            if (!Visible.ContainsKey(CommonCol.Type)) Visible.Add(CommonCol.Type, false);
            if (!Visible.ContainsKey(CommonCol.ETC)) Visible.Add(CommonCol.ETC, false);
            if (!Visible.ContainsKey(CommonCol.Unit)) Visible.Add(CommonCol.Unit, false);

            // Every alignment default is Far. A key not listed gets no entry at all, so reading it
            // with the indexer throws KeyNotFoundException instead of returning a default
            // alignment.
            if (!Alignment.ContainsKey(CommonCol.Pin)) Alignment.Add(CommonCol.Pin, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.Cavity)) Alignment.Add(CommonCol.Cavity, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.Cost)) Alignment.Add(CommonCol.Cost, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.Rev)) Alignment.Add(CommonCol.Rev, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.CSA)) Alignment.Add(CommonCol.CSA, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.Diameter)) Alignment.Add(CommonCol.Diameter, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.OutsideDiameter)) Alignment.Add(CommonCol.OutsideDiameter, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.CurrentRating)) Alignment.Add(CommonCol.CurrentRating, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.RatedVoltage)) Alignment.Add(CommonCol.RatedVoltage, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.StandardLength)) Alignment.Add(CommonCol.StandardLength, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.Width)) Alignment.Add(CommonCol.Width, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.Depth)) Alignment.Add(CommonCol.Depth, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.AllowableLowTemp)) Alignment.Add(CommonCol.AllowableLowTemp, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.AllowableHighTemp)) Alignment.Add(CommonCol.AllowableHighTemp, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.Height)) Alignment.Add(CommonCol.Height, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.Strip)) Alignment.Add(CommonCol.Strip, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.SQ_L)) Alignment.Add(CommonCol.SQ_L, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.SQ_H)) Alignment.Add(CommonCol.SQ_H, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.MinCSA)) Alignment.Add(CommonCol.MinCSA, HorzAlignment.Far);
            if (!Alignment.ContainsKey(CommonCol.MaxCSA)) Alignment.Add(CommonCol.MaxCSA, HorzAlignment.Far);

            // These three captions are keyed by CommonCol constants but take their text from
            // LibraryCol. The SerialNo key gets LibraryCol.PartNo, PartNo gets
            // LibraryCol.PartName, and CustomerNo gets LibraryCol.InternalNo. The same pairings
            // appear again below under literal keys. If a constant and its literal are the same
            // string, the entry added first is the one kept.
            if (!Caption.ContainsKey(CommonCol.SerialNo)) Caption.Add(CommonCol.SerialNo, LibraryCol.PartNo);
            if (!Caption.ContainsKey(CommonCol.PartNo)) Caption.Add(CommonCol.PartNo, LibraryCol.PartName);
            if (!Caption.ContainsKey(CommonCol.CustomerNo)) Caption.Add(CommonCol.CustomerNo, LibraryCol.InternalNo);
            
            // From here the keys are literal strings. Most take their caption from the CommonCol
            // constant of the same name.
            if (!Caption.ContainsKey("Obsolete")) Caption.Add("Obsolete", CommonCol.Obsolete);
            if (!Caption.ContainsKey("Location")) Caption.Add("Location", CommonCol.Location);
            // The default string comparer is case-sensitive, so "PARTNo" is a separate key from
            // "PartNo". A lookup must use this exact casing to get the LibraryCol.PartName
            // caption.
            if (!Caption.ContainsKey("PARTNo")) Caption.Add("PARTNo", LibraryCol.PartName);
            if (!Caption.ContainsKey("SerialNo")) Caption.Add("SerialNo", LibraryCol.PartNo);
            if (!Caption.ContainsKey("CustomerNo")) Caption.Add("CustomerNo", LibraryCol.InternalNo);
            if (!Caption.ContainsKey("Manufacturer")) Caption.Add("Manufacturer", CommonCol.Manufacturer);
            if (!Caption.ContainsKey("Description")) Caption.Add("Description", CommonCol.Description);
            if (!Caption.ContainsKey("Cost")) Caption.Add("Cost", CommonCol.Cost);
            if (!Caption.ContainsKey("SubType")) Caption.Add("SubType", CommonCol.SubType);
            if (!Caption.ContainsKey("Rev")) Caption.Add("Rev", CommonCol.Rev);
            if (!Caption.ContainsKey("Alias")) Caption.Add("Alias", CommonCol.Alias);
            if (!Caption.ContainsKey("ETC")) Caption.Add("ETC", CommonCol.ETC);
            if (!Caption.ContainsKey("Size")) Caption.Add("Size", CommonCol.Size);
            if (!Caption.ContainsKey("Weight")) Caption.Add("Weight", CommonCol.Weight);
            if (!Caption.ContainsKey("InsertionForce")) Caption.Add("InsertionForce", CommonCol.InsertionForce);
            if (!Caption.ContainsKey("InsertionSound")) Caption.Add("InsertionSound", CommonCol.InsertionSound);
            if (!Caption.ContainsKey("LowTempRange")) Caption.Add("LowTempRange", CommonCol.LowTempRange);
            if (!Caption.ContainsKey("HighTempRange")) Caption.Add("HighTempRange", CommonCol.HighTempRange);
            if (!Caption.ContainsKey("LowHumidityRange")) Caption.Add("LowHumidityRange", CommonCol.LowHumidityRange);
            if (!Caption.ContainsKey("HighHumidityRange")) Caption.Add("HighHumidityRange", CommonCol.HighHumidityRange);
            if (!Caption.ContainsKey("WaterProofCapability")) Caption.Add("WaterProofCapability", CommonCol.WaterProofCapability);
            if (!Caption.ContainsKey("Thickness")) Caption.Add("Thickness", CommonCol.Thickness);
            if (!Caption.ContainsKey("Width")) Caption.Add("Width", CommonCol.Width);
            if (!Caption.ContainsKey("Height")) Caption.Add("Height", CommonCol.Height);
            if (!Caption.ContainsKey("Depth")) Caption.Add("Depth", CommonCol.Depth);
            if (!Caption.ContainsKey("Strip")) Caption.Add("Strip", CommonCol.Strip);
            if (!Caption.ContainsKey("SQ_L")) Caption.Add("SQ_L", CommonCol.SQ_L);
            if (!Caption.ContainsKey("SQ_H")) Caption.Add("SQ_H", CommonCol.SQ_H);
            if (!Caption.ContainsKey("CSA")) Caption.Add("CSA", CommonCol.CSA);
            if (!Caption.ContainsKey("JCSA")) Caption.Add("JCSA", CommonCol.JCSA);
            if (!Caption.ContainsKey("OutsideDiameter")) Caption.Add("OutsideDiameter", CommonCol.OutsideDiameter);
            if (!Caption.ContainsKey("SpecificWeight")) Caption.Add("SpecificWeight", CommonCol.SpecificWeight);
            if (!Caption.ContainsKey("Diameter")) Caption.Add("Diameter", CommonCol.Diameter);
            if (!Caption.ContainsKey("MaxDiameter")) Caption.Add("MaxDiameter", CommonCol.MaxDiameter);
            if (!Caption.ContainsKey("InsulatedThickness")) Caption.Add("InsulatedThickness", CommonCol.InsulatedThickness);
            if (!Caption.ContainsKey("StandardLength")) Caption.Add("StandardLength", CommonCol.StandardLength);
            if (!Caption.ContainsKey("MinOutSideDiameter")) Caption.Add("MinOutSideDiameter", CommonCol.MinOutSideDiameter);
            if (!Caption.ContainsKey("MaxOutSideDiameter")) Caption.Add("MaxOutSideDiameter", CommonCol.MaxOutSideDiameter);
            if (!Caption.ContainsKey("MinCSA")) Caption.Add("MinCSA", CommonCol.MinCSA);
            if (!Caption.ContainsKey("MaxCSA")) Caption.Add("MaxCSA", CommonCol.MaxCSA);
            if (!Caption.ContainsKey("CurrentRating")) Caption.Add("CurrentRating", CommonCol.CurrentRating);
            // Literal keys have to match character for character, including the mixed casing of
            // "ContactResisTance" and the spelling of "DieletricStriength". Otherwise a lookup
            // finds no caption.
            if (!Caption.ContainsKey("ContactResisTance")) Caption.Add("ContactResisTance", CommonCol.ContactResisTance);
            if (!Caption.ContainsKey("InsulationResistance")) Caption.Add("InsulationResistance", CommonCol.InsulationResistance);
            if (!Caption.ContainsKey("DieletricStriength")) Caption.Add("DieletricStriength", CommonCol.DieletricStriength);
            if (!Caption.ContainsKey("RatedVoltage")) Caption.Add("RatedVoltage", CommonCol.RatedVoltage);
            if (!Caption.ContainsKey("VoltageDrop")) Caption.Add("VoltageDrop", CommonCol.VoltageDrop);
            if (!Caption.ContainsKey("ConductorResistance")) Caption.Add("ConductorResistance", CommonCol.ConductorResistance);
            if (!Caption.ContainsKey("AllowableCurrent")) Caption.Add("AllowableCurrent", CommonCol.AllowableCurrent);
            if (!Caption.ContainsKey("Watt")) Caption.Add("Watt", CommonCol.Watt);
            if (!Caption.ContainsKey("Color")) Caption.Add("Color", CommonCol.Color);
            if (!Caption.ContainsKey("WaterProof")) Caption.Add("WaterProof", CommonCol.WaterProof);
            if (!Caption.ContainsKey("SealType")) Caption.Add("SealType", CommonCol.SealType);
            // A few literal keys differ from the constant that supplies their text. "PinNum" takes
            // CommonCol.PinNo, "WireNum" takes CommonCol.WireNumber, and further down "CavityNum"
            // takes CommonCol.CavityNo.
            if (!Caption.ContainsKey("PinNum")) Caption.Add("PinNum", CommonCol.PinNo);
            if (!Caption.ContainsKey("WireNum")) Caption.Add("WireNum", CommonCol.WireNumber);
            if (!Caption.ContainsKey("Plate")) Caption.Add("Plate", CommonCol.Plate);
            if (!Caption.ContainsKey("Material")) Caption.Add("Material", CommonCol.Material);
            if (!Caption.ContainsKey("MaterialCode")) Caption.Add("MaterialCode", CommonCol.MaterialCode);
            if (!Caption.ContainsKey("Abbreviation")) Caption.Add("Abbreviation", CommonCol.Abbreviation);
            if (!Caption.ContainsKey("SubWireNumber")) Caption.Add("SubWireNumber", CommonCol.SubWireNumber);
            if (!Caption.ContainsKey("ConnectionType")) Caption.Add("ConnectionType", CommonCol.ConnectionType);
            if (!Caption.ContainsKey("CavityNum")) Caption.Add("CavityNum", CommonCol.CavityNo);
            if (!Caption.ContainsKey("CoreNumber")) Caption.Add("CoreNumber", CommonCol.CoreNumber);

            // Editable lists just two keys, both set to true. Any other key has no entry, not a
            // false value, so callers must check with ContainsKey or TryGetValue.
            if (!Editable.ContainsKey("CheckBox")) Editable.Add("CheckBox", true);
            if (!Editable.ContainsKey(CommonCol.Selection)) Editable.Add(CommonCol.Selection, true);

            // Four width defaults: 220 for the PartNo key and 200 for each of the other three.
            // Other columns get no width entry.
            if (!Width.ContainsKey(CommonCol.PartNo)) Width.Add(CommonCol.PartNo, 220);
            if (!Width.ContainsKey(CommonCol.SerialNo)) Width.Add(CommonCol.SerialNo, 200);
            if (!Width.ContainsKey(CommonCol.Manufacturer)) Width.Add(CommonCol.Manufacturer, 200);
            if (!Width.ContainsKey(CommonCol.Description)) Width.Add(CommonCol.Description, 200);
        }
    }

    /// <summary>
    /// Holds the controls of the library screen: three single controls, plus a dictionary of grid
    /// controls keyed by a type string. The constructor sets up only the dictionary, so MainScreen,
    /// Dataview and Customview stay null until callers assign them.
    /// </summary>
    public class LibraryGUI
    {
        private System.Windows.Forms.Control m_MainScreen;

        private System.Windows.Forms.Control m_Dataview;

        private System.Windows.Forms.Control m_Customview;

        /// <summary>
        /// Backing store for Datagrids, holding one control per type key.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> m_Datagrid;

        public System.Windows.Forms.Control MainScreen
        {
            get
            {
                return m_MainScreen;
            }
            set
            {
                m_MainScreen = value;
            }
        }

        public System.Windows.Forms.Control Dataview
        {
            get
            {
                return m_Dataview;
            }
            set
            {
                m_Dataview = value;
            }
        }

        public System.Windows.Forms.Control Customview
        {
            get
            {
                return m_Customview;
            }
            set
            {
                m_Customview = value;
            }
        }

        /// <summary>
        /// The setter replaces the whole map at once. SetDataGrids changes a single entry and also
        /// recovers when this map has been set to null.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> Datagrids
        {
            get
            {
                return m_Datagrid;
            }
            set
            {
                m_Datagrid = value;
            }
        }

        public LibraryGUI()
        {
            Datagrids = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control>();
        }

        /// <summary>
        /// Registers the grid control for a type and replaces any control already stored under that
        /// key. Repeated calls for the same type therefore leave one entry holding the latest
        /// control. A null control is stored as given, while a null type makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public void SetDataGrids(string type, System.Windows.Forms.Control control)
        {
            // Creates a new dictionary when a caller has assigned null to Datagrids through its
            // public setter, so the lines below never dereference null. Any controls held before
            // the null assignment are not restored.
            if (Datagrids == null) Datagrids = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control>();

            // The ContainsKey check picks between Add, for a new type, and the indexer, which
            // overwrites an existing entry. This prevents the ArgumentException that Add would
            // throw for a type already present.
            if (!Datagrids.ContainsKey(type)) Datagrids.Add(type, control);
            else Datagrids[type] = control;
        }
    }
}
