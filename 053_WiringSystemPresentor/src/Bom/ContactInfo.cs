/*
 * Holds the contact data for one circuit end at a connector cavity or a joint. This covers the
 * connector assignment, cavity, circuit references, terminal document, parent circuit names and
 * numbering. Setting Connector to a StripSplitJointAssignment marks the contact as a junction.
 * Equality compares only the ids of the circuit point, cavity and connector.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
// using Lemonade.Geometry; (no file declares this namespace)
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Presentor.Bom
{
    public class ContactInfo
    {
        private ConnectorAssignment m_connectorAssignment;
        private Boolean m_isJunction = false;
        public ContactInfo()
        {

            JointType = JointType.None;
            IsMultiBindable = false;
            ParentCircuitName = "";
            ShrinkTubePartNumber = "";
            JointNumber = 0;
            ConnectorNumber = 0;
            ParentCircuitNames = new List<string>();
            
        }
        /// <summary>
        /// Copies through the Connector setter, so IsJunction is derived again from the copied
        /// connector. The parent list is a new list, so changing it does not affect the source.
        /// SpecialJoint, SharpCircuitPoint and TerminalError are not copied.
        /// </summary>
        public ContactInfo(ContactInfo ci)
        {
            JointType = ci.JointType;
            ParentCircuitName = ci.ParentCircuitName;
            JointNumber = ci.JointNumber;
            StickNode = ci.StickNode;
            Connector = ci.Connector;
            IsMultiBindable = ci.IsMultiBindable;
            CircuitPoint = ci.CircuitPoint;
            Cavity = ci.Cavity;
            Terminal = ci.Terminal;
            ShrinkTubePartNumber = ci.ShrinkTubePartNumber;
            ConnectorNumber = ci.ConnectorNumber;
            ParentCircuitNames = new List<string>(ci.ParentCircuitNames);

        }
        public Node StickNode
        {
            get;
            set;
        }
        public ConnectorAssignment Connector
        {
            get
            {
                return m_connectorAssignment;
            }
            // Only a StripSplitJointAssignment sets the junction flag; other values leave the flag
            // as it was.
            set
            {
                m_connectorAssignment = value;

                StripSplitJointAssignment sj = m_connectorAssignment as StripSplitJointAssignment;
                if (sj != null)
                    m_isJunction = true;
            }

        }
        public StripSplitJointAssignment SpecialJoint
        {
            get;
            set;
        }
        

        public CircuitReference CircuitPoint
        {
            get;
            set;
        }
        public CircuitReference SharpCircuitPoint
        {
            get;
            set;
        }
        public CavityAssignment Cavity
        {
            get;
            set;
        }

        public JointType JointType
        {
            get;
            set;
        }
        public BsonDocument Terminal
        {
            get;
            set;
        }
        public String TerminalError
        {
            get;
            set;
        }
        public String ParentCircuitName
        {
            get;
            set;
        }
        public List<string> ParentCircuitNames
        {
            get;
            set;
        }
        public String ShrinkTubePartNumber
        {
            get;
            set;
        }
        public bool IsJunction
        {
            get
            {
                return  m_isJunction;
            }
        }
        public Boolean IsMultiBindable
        {
            get;
            set;
        }
        public Int32 JointNumber
        {
            get;
            set;
        }
        public Int32 ConnectorNumber
        {
            get;
            set;
        }
        /// <summary>
        /// Null when the connector is not a strip split joint.
        /// </summary>
        public StripSplitJointAssignment Joint
        {
            get
            {
                StripSplitJointAssignment sj =
                    Connector as StripSplitJointAssignment;
                return sj;
            }
        }


        /// <summary>
        /// Returns false when either name is null or empty; otherwise it uses ordinal,
        /// case-sensitive equality with ParentCircuitName.
        /// </summary>
        public bool Exist(string jointParentCircuitName)
        {
            if (string.IsNullOrEmpty(jointParentCircuitName))
                return false;
            if (string.IsNullOrEmpty(ParentCircuitName))
                return false;
            if (ParentCircuitName.Equals(jointParentCircuitName))
                return true;

            return false;
        }
        /// <summary>
        /// Searches the whole list of parent names, whereas Exist checks only ParentCircuitName; a
        /// null or empty argument gives false.
        /// </summary>
        public bool ExistInMultiParents(string parentCircuitName)
        {
            if (string.IsNullOrEmpty(parentCircuitName))
                return false;
            if (ParentCircuitNames.Count == 0)
                return false;
            foreach(string pn in ParentCircuitNames)
            {
                if(pn.Equals(parentCircuitName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// CircuitPoint, Cavity and Connector must be set on both objects, because their Id values
        /// are read without null checks. A null argument or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ContactInfo ci = (obj as ContactInfo);
            if (ci == null) return false;
            if (!CircuitPoint.Id.Equals(ci.CircuitPoint.Id))
            {
                return false;
            }
            if (!Cavity.Id.Equals(ci.Cavity.Id))
            {
                return false;
            }
            if (!Connector.Id.Equals(ci.Connector.Id))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        



    }

   
}
