/*
 * Holds one report entry: a design's name and ids, an entity id and name, a numeric type and a
 * message.
 */
using System;

namespace CircuitDesignPackage.Report
{
    public class Err
    {
        public string DesignName { get; set; }
        public string DesignId { get; set; }
        public string SchmId { get; set; }
        public string EntId { get; set; }
        public string Name { get; set; }

        public int Type { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Every string starts empty rather than null and Type starts at -1, so an entry built here
        /// holds no null string until one is assigned.
        /// </summary>
        public Err()
        {
            this.DesignName = string.Empty;
            this.DesignId = string.Empty;
            this.SchmId = string.Empty;
            this.EntId = string.Empty;
            this.Name = string.Empty;
            this.Type = -1;
            this.Message = string.Empty;
        }

        /// <summary>
        /// Stores each argument as passed without checks, so null arguments stay null.
        /// </summary>
        public Err(string designNm, string designId, string schmId, string entId, string name, int type, string msg)
        {
            this.DesignName = designNm;
            this.DesignId = designId;
            this.SchmId = schmId;
            this.EntId = entId;
            this.Name = name;
            this.Type = type;
            this.Message = msg;
        }
    }
}
