/*
 * Carries the parts needed to create a pin owner: an entity, its connectivity, its schematic
 * connection, its figure and its direction. It can also hold a matching second set of these parts
 * for the inline case. The constructor fills the primary set, and AddMatchInfoFromInline fills the
 * match set. IsInline depends on IsCreation, and IsLibrary depends on both.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using System;

namespace CircuitDesignPackage.Data
{
    public class PinOwnerCreationInfo
    {
        public EntityPack Entity { get; set; }
        public EntityConn Cvty { get; set; }
        public SchmConn Schm { get; set; }
        public ZenbeNex.IFigure Figure { get; set; }
        public ZenbeNex.Direction Direct { get; set; }
        public bool IsCtrlKey { get; set; }

        public EntityPack MatchEntity { get; set; }
        public EntityConn MatchCvty { get; set; }
        public SchmConn MatchSchm { get; set; }
        public ZenbeNex.IFigure MatchFigure { get; set; }
        public ZenbeNex.Direction MatchDirect { get; set; }

        public PinOwnerCreationInfo() { }

        /// <summary>
        /// IsCtrlKey stays false unless ctrlKey is passed.
        /// </summary>
        public PinOwnerCreationInfo(EntityPack ent, EntityConn cvty, SchmConn schm, ZenbeNex.IFigure fig, ZenbeNex.Direction direct, bool ctrlKey = false)
        {
            Entity = ent;
            Cvty = cvty;
            Schm = schm;
            Figure = fig;
            Direct = direct;
            IsCtrlKey = ctrlKey;
        }

        /// <summary>
        /// Each call overwrites the whole match set, including any set added earlier.
        /// </summary>
        public void AddMatchInfoFromInline(EntityPack matEnt, EntityConn matCvty, SchmConn matSchm, ZenbeNex.IFigure matFig, ZenbeNex.Direction direct)
        {
            MatchEntity = matEnt;
            MatchCvty = matCvty;
            MatchSchm = matSchm;
            MatchFigure = matFig;
            MatchDirect = direct;
        }

        /// <summary>
        /// Find a main connector by the schematic id.
        /// key == 0 means the main is item1.
        /// key == 1 means the main is item2.
        /// </summary>
        public int FindMainSchmKey(string schmId)
        {
            int key = -1;

            if (string.IsNullOrEmpty(schmId))
                return key;

            // Schm is tested first, so when both connectors have the same id the result is 0.
            if (Schm != null)
            {
                if (Schm.Id.Equals(schmId))
                    return 0;
            }

            if (MatchSchm != null)
            {
                if (MatchSchm.Id.Equals(schmId))
                    return 1;
            }

            return key;
        }

        public bool IsLibrary
        {
            get
            {
                // Checking IsCreation first ensures Entity is non-null before LibraryId is read.
                if (!IsCreation)
                    return false;

                if (!string.IsNullOrEmpty(Entity.LibraryId))
                    return true;

                // IsInline is tested before MatchEntity is read, which ensures MatchEntity is
                // non-null. For example, a primary entity with no LibraryId whose match entity has
                // one still gives true.
                if (IsInline)
                {
                    if (!string.IsNullOrEmpty(MatchEntity.LibraryId))
                        return true;
                }

                return false;
            }
        }

        public bool IsInline
        {
            get
            {
                // MatchDirect is not part of this test.
                if (IsCreation
                    && MatchEntity != null
                    && MatchCvty != null
                    && MatchSchm != null
                    && MatchFigure != null)
                    return true;

                return false;
            }
        }

        public bool IsCreation
        {
            get
            {
                // All four primary parts must be set; Direct and IsCtrlKey do not count.
                if (Entity != null && Cvty != null && Schm != null && Figure != null)
                    return true;

                return false;
            }
        }
    }
}
