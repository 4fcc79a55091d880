/*
 * Models an assembly as a Part extended with a type string and seven lists: component, connector,
 * default, wire and wire protection assignments, wire groups and circuits. The constructor fills
 * every list with an empty List, so callers can add entries immediately. Each property exposes the
 * stored list itself, so changes made through a returned list alter this assembly.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Parts
{
    public class AssemblyPart : Part
    {
        private String type;
        private IList<ComponentAssignment> componentAssignments;
        private IList<ConnectorAssignment> connectorAssignments;
        private IList<DefaultAssignment> defaultAssignments;
        private IList<WireAssignment> wireAssignments;
        /// <summary>
        /// Holds whole WireGroup objects, each of which carries its own assignment and
        /// processing-instruction lists.
        /// </summary>
        private IList<WireGroup> wiringGroups;
        private IList<WireProtectionAssignment> wireProtectionAssignments;
        private IList<Circuit> curcuits;

        public AssemblyPart() : base()
        {
            // These values are set through the setters after the base Part constructor has already
            // run.
            this.Type = "";
            this.ComponentAssignments = new List<ComponentAssignment>();
            this.ConnectorAssignments = new List<ConnectorAssignment>();
            this.DefaultAssignments = new List<DefaultAssignment>();
            this.WireAssignments = new List<WireAssignment>();
            this.WiringGroups = new List<WireGroup>();
            this.WireProtectionAssignments = new List<WireProtectionAssignment>();
            this.Curcuits = new List<Circuit>();
        }

        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        public IList<ComponentAssignment> ComponentAssignments
        {
            get { return componentAssignments; }
            set { componentAssignments = value; }
        }

        public IList<ConnectorAssignment> ConnectorAssignments
        {
            get { return connectorAssignments; }
            set { connectorAssignments = value; }
        }

        public IList<DefaultAssignment> DefaultAssignments
        {
            get { return defaultAssignments; }
            set { defaultAssignments = value; }
        }

        public IList<WireAssignment> WireAssignments
        {
            get { return wireAssignments; }
            set { wireAssignments = value; }
        }

        public IList<WireGroup> WiringGroups
        {
            get { return wiringGroups; }
            set { wiringGroups = value; }
        }

        public IList<WireProtectionAssignment> WireProtectionAssignments
        {
            get { return wireProtectionAssignments; }
            set { wireProtectionAssignments = value; }
        }

        /// <summary>
        /// The setters store the list they are given without copying it or checking for null, so
        /// assigning null here makes later enumeration of Curcuits fail.
        /// </summary>
        public IList<Circuit> Curcuits
        {
            get { return curcuits; }
            set { curcuits = value; }
        }
    }
}
