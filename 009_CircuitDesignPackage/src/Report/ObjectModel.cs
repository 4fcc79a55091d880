/*
 * Gathers, for report building, an entity with its entity connectivity, its schematic
 * connectivity, an optional parent entity and a list of MatchWireInfo records. Each record ties a
 * wire's entity, connectivity and schematic data to a pin entity. Records are appended through
 * AddMatchWireInfo after construction.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Report
{
    public class ObjectModel
    {
        #region Field

        string fDesignId;
        EntityPack fEnty;
        EntityConn fEntCvty;
        SchmConn fSchmCvty;
        EntityPack fParentEnty;
        List<MatchWireInfo> fMatchInfosByChild;
        
        #endregion

        #region Property

        public string DesignId { get => fDesignId;  set => fDesignId = value; }
        public EntityPack Enty { get => fEnty; set => fEnty = value; }
        public EntityConn EntCvty { get => fEntCvty; set => fEntCvty = value; }
        public SchmConn SchmCvty { get => fSchmCvty; set => fSchmCvty = value; }
        public EntityPack ParentEnty { get => fParentEnty; set => fParentEnty = value; }
        public List<MatchWireInfo> MatchInfosByChild { get => fMatchInfosByChild;  set => fMatchInfosByChild = value; }
        
        #endregion


        /// <summary>
        /// DesignId and the match list both start empty, and ParentEnty stays null when no parent
        /// is passed.
        /// </summary>
        public ObjectModel(EntityPack enty, EntityConn entCvty, SchmConn schmCvty, EntityPack pEnty = null)
        {
            DesignId = string.Empty;
            Enty = enty;
            EntCvty = entCvty;
            SchmCvty = schmCvty;
            ParentEnty = pEnty;
            MatchInfosByChild = new List<MatchWireInfo>();
        }
        /// <summary>
        /// Copies every field by reference, including the MatchInfosByChild list itself, so adding
        /// a MatchWireInfo to either object shows up in both.
        /// </summary>
        public ObjectModel(ObjectModel om)
        {
            DesignId = om.DesignId;
            Enty = om.Enty;
            EntCvty = om.EntCvty;
            SchmCvty = om.SchmCvty;
            ParentEnty = om.ParentEnty;
            MatchInfosByChild = om.MatchInfosByChild;
        }
        
        public void AddMatchWireInfo(MatchWireInfo mwi)
        {
            MatchInfosByChild.Add(mwi);
        }

        /// <summary>
        /// Returns a shallow clone through the copy constructor; referenced entities, connectivity
        /// objects and the match list stay shared with this instance.
        /// </summary>
        public ObjectModel Copy()
        {
            ObjectModel om = new ObjectModel(this);
            return om;
        }
    }
    public class MatchWireInfo
    {
        #region Field

        EntityPack fWireEnty;
        EntityConn fWireCvty;
        SchmConn fWireSchm;
        EntityPack fPinEnty;
        
        #endregion

        #region Property

        public EntityPack WireEnty { get => fWireEnty;  set => fWireEnty = value; }
        public EntityConn WireCvty { get => fWireCvty; set => fWireCvty = value; }
        public SchmConn WireSchm { get => fWireSchm; set => fWireSchm = value; }
        public EntityPack PinEnty { get => fPinEnty;  set => fPinEnty = value; }

        
        #endregion

        /// <summary>
        /// Stores the four references as given without checks, so any of them may be null.
        /// </summary>
        public MatchWireInfo(EntityPack wEnty, EntityConn wCvty, SchmConn wSchm, EntityPack pEnty)
        {
            WireEnty = wEnty;
            WireCvty = wCvty;
            WireSchm = wSchm;
            PinEnty = pEnty;
        }
    }
}
