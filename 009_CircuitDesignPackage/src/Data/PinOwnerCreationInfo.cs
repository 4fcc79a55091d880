/*
 * Carries the data for creating a pin owner: a primary entity with its connectivity, schematic,
 * figure and direction, plus an optional matching set filled by AddMatchInfoFromInline.
 * IsCreation, IsInline and IsLibrary are worked out on each read from which of these references
 * are set. Callers therefore fill the primary set, optionally add the match set, and then query
 * the flags. FindMainSchmKey tells which of the two schematics a given id belongs to.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using ZenbeNex;

namespace CircuitDesignPackage.Data
{
    public class PinOwnerCreationInfo
    {
        EntityPack _entity;
        public EntityPack Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        EntityConn _cvty;
        public EntityConn Cvty
        {
            get { return _cvty; }
            set { _cvty = value; }
        }

        SchmConn _schm;
        public SchmConn Schm
        {
            get { return _schm; }
            set { _schm = value; }
        }

        IFigure _figure;
        public IFigure Figure
        {
            get { return _figure; }
            set { _figure = value; }
        }

        Direction _direct;
        public Direction Direct
        {
            get { return _direct; }
            set { _direct = value; }
        }

        bool _isCtrlKey;
        public bool IsCtrlKey
        {
            get { return _isCtrlKey; }
            set { _isCtrlKey = value; }
        }

        EntityPack _matchEntity;
        public EntityPack MatchEntity
        {
            get { return _matchEntity; }
            set { _matchEntity = value; }
        }

        EntityConn _matchCvty;
        public EntityConn MatchCvty
        {
            get { return _matchCvty; }
            set { _matchCvty = value; }
        }

        SchmConn _matchSchm;
        public SchmConn MatchSchm
        {
            get { return _matchSchm; }
            set { _matchSchm = value; }
        }

        IFigure _matchFigure;
        public IFigure MatchFigure
        {
            get { return _matchFigure; }
            set { _matchFigure = value; }
        }

        Direction _matchDirect;
        public Direction MatchDirect
        {
            get { return _matchDirect; }
            set { _matchDirect = value; }
        }

        /// <summary>
        /// Leaves every reference null, so IsCreation, IsInline and IsLibrary all read false until
        /// the properties are set.
        /// </summary>
        public PinOwnerCreationInfo()
        {

        }

        /// <summary>
        /// ctrlKey defaults to false; the match set stays null, so IsInline reads false until
        /// AddMatchInfoFromInline is called.
        /// </summary>
        public PinOwnerCreationInfo(EntityPack ent, EntityConn cvty, SchmConn schm, IFigure fig, Direction direct,
            bool ctrlKey = false)
        {
            Entity = ent;
            Cvty = cvty;
            Schm = schm;
            Figure = fig;
            Direct = direct;
            IsCtrlKey = ctrlKey;
        }

        public void AddMatchInfoFromInline(EntityPack matEnt, EntityConn matCvty, SchmConn matSchm,
            IFigure matFig, Direction direct)
        {
            MatchEntity = matEnt;
            MatchCvty = matCvty;
            MatchSchm = matSchm;
            MatchFigure = matFig;
            MatchDirect = direct;
        }

        /// <summary>
        /// Returns 0 when schmId is the primary schematic's Id, 1 when it is the matching
        /// schematic's Id, and -1 for null, empty or unknown ids. The primary is tested first, so
        /// if both schematics share the id "S1", the result is 0.
        /// </summary>
        public int FindMainSchmKey(string schmId)
        {
            var result = -1;
            if (string.IsNullOrEmpty(schmId)) return result;

            if (Schm != null)
            {
                if (Schm.Id.Equals(schmId)) return 0;
            }
            if (MatchSchm != null)
            {
                if (MatchSchm.Id.Equals(schmId)) return 1;
            }
            return result;
        }

        /// <summary>
        /// Only a complete creation can count as a library one. The matching entity's LibraryId is
        /// read only in the inline case, and that case also guarantees MatchEntity is not null.
        /// </summary>
        public bool IsLibrary
        {
            get
            {
                if (!IsCreation) return false;
                if (!string.IsNullOrEmpty(Entity.LibraryId)) return true;
                if (IsInline)
                {
                    if (!string.IsNullOrEmpty(MatchEntity.LibraryId)) return true;
                }
                return false;
            }
        }

        // Inline 여부
        public bool IsInline
        {
            get
            {
                // Inline needs the full primary set as well as the four matching references, so
                // having only the match set never counts.
                if (IsCreation && MatchEntity != null && MatchCvty != null
                    && MatchSchm != null && MatchFigure != null) return true;
                return false;
            }
        }

        // 생성 여부
        public bool IsCreation
        {
            get
            {
                if (Entity != null && Cvty != null && Schm != null && Figure != null) return true;
                return false;
            }
        }
    }
}
