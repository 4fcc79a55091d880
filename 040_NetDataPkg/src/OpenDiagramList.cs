/*
 * Tracks the diagrams open in a project. The entity Id is the project id, and DiagramIDs maps a
 * diagram key to the user who opened it and the diagram's name.
 */
using System;
using System.Collections.Generic;
using MongoRepository;

namespace NetDataPkg
{    
    /// <summary>
    /// OpenDiagramList Data Object
    /// </summary>
    public class OpenDiagramList : IEntity
    {
        public OpenDiagramList(string projectID)
        {
            Id = projectID;
            DiagramIDs = new Dictionary<string, OpenedDiagramInfo>();
        }

        /// <summary>
        /// Without a project id, a new GUID becomes the Id.
        /// </summary>
        public OpenDiagramList()
        {
            Id = System.Guid.NewGuid().ToString();
            DiagramIDs = new Dictionary<string, OpenedDiagramInfo>();
        }

        public virtual string Id { get; set; }

        public virtual Dictionary<string, NetDataPkg.OpenedDiagramInfo> DiagramIDs { get; set; }
    }

    /// <summary>
    /// User and Name start empty rather than null.
    /// </summary>
    public class OpenedDiagramInfo
    {
        public OpenedDiagramInfo()
        {
            User = "";
            Name = "";
        }

        public string User { get; set; }

        public string Name { get; set; }
    }
}
