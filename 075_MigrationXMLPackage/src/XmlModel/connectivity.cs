/*
 * Gathers a model's connectivity into eight string-keyed dictionaries, one each for connectors,
 * devices, wires, multicores, splices, nets, shields and grounds. The class holds no logic of its
 * own. Callers add and look up entries by key, and nothing here enforces links between the maps.
 * For example, a net does not have to refer to a wire that is present in dic_wire.
 */
using System.Collections.Generic;
using Migration.XMLPackage.SchemDesign;

namespace Migration.XMLPackage.XmlModel
{
    public class connectivity
    {
        #region ---点属性---
        /// <summary>
        /// dic_conn and dic_device share the xmlconnectorDevice value type but are separate maps.
        /// An object added to one is absent from the other unless a caller adds it to both.
        /// </summary>
        private Dictionary<string, xmlconnectorDevice> _dic_conn;
        private Dictionary<string, xmlconnectorDevice> _dic_device;
        private Dictionary<string, xmlwire> _dic_wire;
        private Dictionary<string, xmlmulticore> _dic_multicore;
        private Dictionary<string, xmlsplice> _dic_splice;
        private Dictionary<string, xmlnet> _dic_net;
        private Dictionary<string, xmlshield> _dic_shield;
        private Dictionary<string, xmlGroundDevice> _dic_ground;

        public Dictionary<string, xmlconnectorDevice> dic_conn
        {
            get { return _dic_conn; }
            set { _dic_conn = value; }
        }
        public Dictionary<string, xmlconnectorDevice> dic_device
        {
            get { return _dic_device; }
            set { _dic_device = value; }
        }
        public Dictionary<string, xmlwire> dic_wire
        {
            get { return _dic_wire; }
            set { _dic_wire = value; }
        }
        public Dictionary<string, xmlmulticore> dic_multicore
        {
            get { return _dic_multicore; }
            set { _dic_multicore = value; }
        }
        public Dictionary<string, xmlsplice> dic_splice
        {
            get { return _dic_splice; }
            set { _dic_splice = value; }
        }
        public Dictionary<string, xmlnet> dic_net
        {
            get { return _dic_net; }
            set { _dic_net = value; }
        }
        public Dictionary<string, xmlshield> dic_shield
        {
            get { return _dic_shield; }
            set { _dic_shield = value; }
        }
        public Dictionary<string, xmlGroundDevice> dic_ground
        {
            get { return _dic_ground; }
            set { _dic_ground = value; }
        }
        #endregion
        /// <summary>
        /// All eight dictionaries start empty and non-null, so lookups such as TryGetValue or
        /// ContainsKey work on a fresh instance.
        /// </summary>
        public connectivity()
        {
            dic_conn = new Dictionary<string, xmlconnectorDevice>();
            dic_device = new Dictionary<string, xmlconnectorDevice>();
            dic_wire = new Dictionary<string, xmlwire>();
            dic_multicore = new Dictionary<string, xmlmulticore>();
            dic_splice = new Dictionary<string, xmlsplice>();
            dic_net = new Dictionary<string, xmlnet>();
            dic_ground = new Dictionary<string, xmlGroundDevice>();
            dic_shield = new Dictionary<string, xmlshield>();
        }
    }
}
