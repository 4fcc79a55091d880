/*
 * Holds one diagram's id, name and parentsRevsionID strings plus five lists of schematic items.
 * The constructor creates every list empty, so a new diagram can take items without null checks.
 * The setters are public, so callers can still replace any list or set it to null.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    public class xmlDiagram
    {
        /// <summary>
        /// Strings start as empty text rather than null, so a diagram that never had them set still
        /// gives "" for id, name and parentsRevsionID.
        /// </summary>
        public xmlDiagram()
        {
            this.id = "";
            this.name = "";
            this.parentsRevsionID = "";

            this.list_connector = new List<schemconnector>();
            this.list_device = new List<schemdevice>();
            this.list_wire = new List<schemwire>();
            // list_twistShield takes schemindicator items and list_orderFigure takes
            // propertiedgraphic, so each list accepts only its declared element type.
            this.list_twistShield = new List<schemindicator>();
            this.list_orderFigure = new List<propertiedgraphic>();
        }

        public string id
        {
            get;
            set;
        }
        public string name
        {
            get;
            set;
        }
        public string parentsRevsionID
        {
            get;
            set;
        }
        public List<schemconnector> list_connector
        {
            get;
            set;
        }
        public List<schemdevice> list_device
        {
            get;
            set;
        }
        public List<schemwire> list_wire
        {
            get;
            set;
        }
        public List<schemindicator> list_twistShield
        {
            get;
            set;
        }
        public List<propertiedgraphic> list_orderFigure
        {
            get;
            set;
        }
    }
 }
