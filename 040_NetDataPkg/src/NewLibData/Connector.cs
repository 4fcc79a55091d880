/*
 * Connector part for the new library, holding series, gender, subtype, cavity count, sub-item ids
 * and a CavityId link to a Cavity record. Text fields cover insertion force, insertion sound,
 * plating and pairing. Every string starts empty and the sub-item list starts empty.
 */
using System;
using System.Collections.Generic;
using MongoRepository;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Connector : Part
    {
        public Connector()
            : base()
        {
            Series = "";
            Gender = "";
            SubType = ""; //slit or not
            NumberOfCavities = 0;
            SubitemIds = new List<string>();
            CavityId = "";
            InsertionForce = "";
            InsertionSound = "";
            PlatingMaterial = "";
            Pair = "";

        }

        public string Series { get; set; }

        public string Gender { get; set; }

        public string SubType { get; set; }
        
        /// <summary>
        /// Set independently; nothing here derives it from the linked Cavity record's details.
        /// </summary>
        public int NumberOfCavities { get; set; }

        public List<string> SubitemIds { get; set; }

        public string CavityId { get; set; }
        
        /// <summary>
        /// 조립하중 (돌출조건,,)
        /// </summary>
        public string InsertionForce { get; set; }

        /// <summary>
        /// 조립음 (클릭음,,)
        /// </summary>
        public string InsertionSound { get; set; }

        /// <summary>
        /// 도금원단
        /// </summary>
        public string PlatingMaterial { get; set; }


        /// <summary>
        /// 핀 페어해야될 다른 커넥터
        /// </summary>
        public string Pair { get; set; }
    }    
}
