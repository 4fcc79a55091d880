/*
 * Holds the rows of a circuit check as plain text-based records. CircuitCheckData gathers six
 * lists of row types (connector, circuit, part and LED rows) into one object. It derives from
 * MongoRepository.Entity, so a whole check can be stored as a single document through that
 * library. The constructors fill strings with empty text and create empty lists, so a new object
 * can be read or appended to without null checks.
 */
using System.Collections.Generic;
using MongoRepository;

namespace WiringSystem.Presentor.Gui {
    /// <summary>
    /// One connector row. Every field is text and starts as an empty string rather than null.
    /// </summary>
    public class ConnectorTab {
        public ConnectorTab( ) {
            IO = "";
            Connector = "";
            Hole = "";
            Pin = "";
            Circuit = "";
            Option = "" ;
            Verify = "";
            Image = "";
        }

        public string IO { get; set; }
        public string Connector { get; set; }
        public string Hole { get; set; }
        public string Pin { get; set; }
        public string Circuit { get; set; }
        public string Option { get; set; }
        public string Verify { get; set; }
        public string Image { get; set; }
    }

    public class CircuitTab {
        /// <summary>
        /// Each field starts as an empty string, so two new rows compare equal field by field.
        /// </summary>
        public CircuitTab( ) {
            Circuit = "";
            SQColor = "";
            Joint = "";
            Option = "";
            Verify = "";
        }

        public string Circuit { get; set; }
        public string SQColor { get; set; }
        public string Joint { get; set; }
        public string Option { get; set; }
        public string Verify { get; set; }
    }

    public class PartTab {
        /// <summary>
        /// Che and Step are set to false and 0, which are already their default values. The string
        /// fields start empty rather than null.
        /// </summary>
        public PartTab( ) {
            Che = false;
            Step = 0;
            PartName = "";
            PartNumber = "";
            Option = "";
            notOption = "";
            ECO = "";
            ALC = "";
            BuildNumber = "";
            BuildCode = "";
            Mode = "";
            Mark1 = "";
            Mark2 = "";
            SpecFunc = "";
            SubCode1 = "";
            SubCode2 = "";
            SubCode3 = "";
            SubCode4 = "";
        }

        public bool Che { get; set; }
        public int Step { get; set; }
        public string PartName { get; set; }
        public string PartNumber { get; set; }
        public string Option { get; set; }
        public string notOption { get; set; }
        public string ECO { get; set; }
        public string ALC { get; set; }
        public string BuildNumber { get; set; }
        public string BuildCode { get; set; }
        public string Mode { get; set; }
        public string Mark1 { get; set; }
        public string Mark2 { get; set; }
        public string SpecFunc { get; set; }
        public string SubCode1 { get; set; }
        public string SubCode2 { get; set; }
        public string SubCode3 { get; set; }
        public string SubCode4 { get; set; }
    }

    /// <summary>
    /// Has no constructor, unlike the other row types: ConnectorJig and led_IO_No start as null and
    /// Connector starts at 0.
    /// </summary>
    public class LEDTab {
        public int Connector { get; set; }
        public string ConnectorJig { get; set; }
        public string led_IO_No { get; set; }
    }

    public class CircuitCheckData : MongoRepository.Entity {
        /// <summary>
        /// Every list is created empty so rows can be added at once. conn2Tab and cir2Tab hold the
        /// same row types as connTab and cirTab, kept in separate lists.
        /// </summary>
        public CircuitCheckData( ) {
            connTab = new List<ConnectorTab>( );
            conn2Tab = new List<ConnectorTab>( );
            cirTab = new List<CircuitTab>( );
            cir2Tab = new List<CircuitTab>( );
            partTab = new List<PartTab>( );
            ledTab = new List<LEDTab>( );
        }

        public List<ConnectorTab> connTab { get; set; }
        public List<ConnectorTab> conn2Tab { get; set; }
        public List<CircuitTab> cirTab { get; set; }
        public List<CircuitTab> cir2Tab { get; set; }
        public List<PartTab> partTab { get; set; }
        public List<LEDTab> ledTab { get; set; }
    }
}
