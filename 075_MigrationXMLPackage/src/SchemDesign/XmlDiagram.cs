/*
 * Holds one diagram's data in a plain mutable container: three strings and five typed lists of
 * connectors, devices, wires, indicators and propertied graphics. The constructor sets every
 * string to empty and every list to a new empty instance, so a freshly built diagram can be filled
 * with Add calls without null checks. No member validates, copies or links its contents. Each
 * setter stores whatever reference it receives, including null, so a caller that assigns its own
 * list shares that list with the diagram.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    public class xmlDiagram
    {
        #region ---点属性---
        private string _id;
        private string _name;
        private string _parentsRevsionID;
        private List<schemconnector> _list_connector;
        private List<schemdevice> _list_device;
        private List<schemwire> _list_wire;
        /// <summary>
        /// Despite the twist-and-shield name, this list's element type is schemindicator.
        /// </summary>
        private List<schemindicator> _list_twistShield;
        private List<propertiedgraphic> _list_orderFigure;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string parentsRevsionID
        {
            get { return _parentsRevsionID; }
            set { _parentsRevsionID = value; }
        }
        public List<schemconnector> list_connector
        {
            get { return _list_connector; }
            set { _list_connector = value; }
        }
        public List<schemdevice> list_device
        {
            get { return _list_device; }
            set { _list_device = value; }
        }
        public List<schemwire> list_wire
        {
            get { return _list_wire; }
            set { _list_wire = value; }
        }
        public List<schemindicator> list_twistShield
        {
            get { return _list_twistShield; }
            set { _list_twistShield = value; }
        }
        public List<propertiedgraphic> list_orderFigure
        {
            get { return _list_orderFigure; }
            set { _list_orderFigure = value; }
        }
        #endregion
        public xmlDiagram()
        {
            id = "";
            name = "";
            parentsRevsionID = "";
            list_connector = new List<schemconnector>();
            list_device = new List<schemdevice>();
            list_wire = new List<schemwire>();
            list_twistShield = new List<schemindicator>();
            list_orderFigure = new List<propertiedgraphic>();
        }
    }
}
