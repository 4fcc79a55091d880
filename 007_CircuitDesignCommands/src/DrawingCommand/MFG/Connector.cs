/*
 * Holds what one conversion run collects from the selected connectors: each connector's library id
 * and figure, the cavity labels and contacts read from the drawing, and one parent and location
 * that the command overwrites for each figure it keeps.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class Connector
    {
        public Connector()
        {
            ParentSchm = null;
            Infos = new List<KeyValuePair<string, IFigure>>();
            Childs = new Dictionary<string, List<IFigure>>();
            Contacts = new Dictionary<string, List<ContactInfo>>();
            Location = new PointD(0, 0);
        }

        public SchmConn ParentSchm
        {
            get;
            set;
        }

        /// <summary>
        /// The library id of each selected connector with its figure; connectors of one library
        /// part each have their own entry.
        /// </summary>
        public List<KeyValuePair<string, IFigure>> Infos
        {
            get;
            set;
        }

        /// <summary>
        /// Cavity label figures, keyed by the id of the connector schm they were read from.
        /// </summary>
        public Dictionary<string, List<IFigure>> Childs
        {
            get;
            set;
        }

        /// <summary>
        /// Contacts of each cavity, keyed by the cavity schm id, each with the line children found
        /// under it.
        /// </summary>
        public Dictionary<string, List<ContactInfo>> Contacts
        {
            get;
            set;
        }

        public PointD Location
        {
            get;
            set;
        }
    }
}
