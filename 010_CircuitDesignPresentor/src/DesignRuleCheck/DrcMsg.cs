/*
 * Holds the data that design-rule checks report. DrcResultMsg looks up a localized caption for
 * each kind of finding through the menu localizer once, when it is constructed. DrcResultInfo
 * holds a single finding: the design id, the schematic connection, connectivity entity and entity
 * pack involved, and the message. It also keeps related objects grouped by design id. Both
 * DrcResultInfo constructors create every collection up front, so callers can add references
 * without null checks.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

using LocalizationPackage;
using Localization;

using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    public class DrcResultMsg
    {
        /// <summary>
        /// Fetched once in the constructor and used for every caption lookup.
        /// </summary>
        MenuLocalizer _lcz;

        #region Prop

        /// <summary>
        /// The only member set to a fixed literal instead of a localized caption.
        /// </summary>
        public string EMPTY { get; set; }
        public string UnConnPlug { get; set; } 
        public string UnConnSplice { get; set; } 
        public string UnConnWire { get; set; } 
        public string NotSetUpLibrary { get; set; } 
        public string UseObsoleteOpt { get; set; } 
        public string InCompatibleConn { get; set; } 
        public string NotExistLibrary { get; set; }

        /// <summary>
        /// Duplicate-name messages, covering duplicates within one design, across designs, and
        /// among shared objects in a project.
        /// </summary>
        public string DupNamesInDesign { get; set; } 
        public string DupNamesDesigns { get; set; }
        public string SharedObjDupNamesInProject { get; set; }

        public string EmptyWireProperty { get; set; } 
        public string DiffPlugWireColorSquare { get; set; } 
        public string DiffPlugWireHarnessCode { get; set; } 
        public string NotExistHarnessCode { get; set; } 
        public string DiffMatchingPinMat { get; set; } 
        public string DiffMatchingWire { get; set; }

        public string DiffSpliceHarnessCode { get; set; }
        public string DiffSpliceColor { get; set; }
        public string SpliceOptionRange { get; set; } 
        public string SpliceSquareRange { get; set; }
        public string CenterStripSquareDiff { get; set; }
        public string DiffColorAndCsaOnInline { get; set; }
        public string DiffMaterialOnInline { get; set; }
        public string NotExistColor { get; set; }
        public string DiffRevision { get; set; }
        #endregion

        #region Este

        /// <summary>
        /// Each caption is copied into its property here, so an instance keeps the strings the
        /// localizer returned at construction time.
        /// </summary>
        public DrcResultMsg()
        {
            _lcz = LocalizerUtil.GetMenuLocalizer();

            EMPTY = "EMPTY";
            UnConnPlug = _lcz.GetCaption(MenuStrings.UnConnPlug);
            UnConnSplice = _lcz.GetCaption(MenuStrings.UnConnSplice);
            UnConnWire = _lcz.GetCaption(MenuStrings.UnConnWire);
            NotSetUpLibrary = _lcz.GetCaption(MenuStrings.NotSetUpLibrary);
            UseObsoleteOpt = _lcz.GetCaption(MenuStrings.UseObsoleteOpt);
            InCompatibleConn = _lcz.GetCaption(MenuStrings.InCompatibleConn);
            NotExistLibrary = _lcz.GetCaption(MenuStrings.NotExistLibrary); 

            DupNamesInDesign = _lcz.GetCaption(MenuStrings.DupNamesInDesign);
            DupNamesDesigns = _lcz.GetCaption(MenuStrings.DupNamesDesigns);
            SharedObjDupNamesInProject = _lcz.GetCaption(MenuStrings.SharedObjDupNamesInProject);

            EmptyWireProperty = _lcz.GetCaption(MenuStrings.EmptyWireProperty); 
            DiffPlugWireColorSquare = _lcz.GetCaption(MenuStrings.DiffPlugWireColorSquare); 
            DiffPlugWireHarnessCode = _lcz.GetCaption(MenuStrings.DiffPlugWireHarnessCode);
            NotExistHarnessCode = _lcz.GetCaption(MenuStrings.NotExistHarnessCode); 
            DiffMatchingPinMat = _lcz.GetCaption(MenuStrings.DiffMatchingPinMat); 
            DiffMatchingWire = _lcz.GetCaption(MenuStrings.DiffMatchingWire);
            DiffSpliceHarnessCode = _lcz.GetCaption(MenuStrings.DiffSpliceHarnessCode); 
            DiffSpliceColor = _lcz.GetCaption(MenuStrings.DiffSpliceColor); 
            SpliceOptionRange = _lcz.GetCaption(MenuStrings.SpliceOptionRange); 
            SpliceSquareRange = _lcz.GetCaption(MenuStrings.SpliceSquareRange);
            CenterStripSquareDiff = _lcz.GetCaption(MenuStrings.CenterStripSquareDiff); 
            DiffColorAndCsaOnInline = _lcz.GetCaption(MenuStrings.DiffColorAndCsaOnInline);
            DiffMaterialOnInline = _lcz.GetCaption(MenuStrings.DiffMaterialOnInline);
            NotExistColor = _lcz.GetCaption(MenuStrings.NotExistColor);
            DiffRevision = _lcz.GetCaption(MenuStrings.DiffRevision);
        }

        #endregion
    }

    /// <summary>
    /// One finding from a rule check, together with the objects in other designs that relate to it.
    /// </summary>
    public class DrcResultInfo
    {
        #region Prop
        public string DgnId { get; set; }
        public SchmConn Schm { get; set; }
        public EntityConn Cvty { get; set; }
        public EntityPack Enty { get; set; }
        /// <summary>
        /// These two lists are created empty and are never filled by AddReference.
        /// </summary>
        public List<string> refDesingIds { get; set; }
        public List<string> refTexts { get; set; }
        /// <summary>
        /// The keys are design ids, and each value is the list of objects of that kind found in
        /// that design.
        /// </summary>
        public Dictionary<string, List<SchmConn>> refSchms { get; set; }
        public Dictionary<string, List<EntityConn>> refCvties { get; set; }
        public Dictionary<string, List<EntityPack>> refEnts { get; set; }

        public string Msg { get; set; }
        #endregion

        #region Este
        /// <summary>
        /// This constructor leaves DgnId, Schm, Cvty, Enty and Msg null.
        /// </summary>
        public DrcResultInfo()
        {
            refDesingIds = new List<string>();
            refTexts = new List<string>();
            refSchms = new Dictionary<string, List<SchmConn>>();
            refCvties = new Dictionary<string, List<EntityConn>>();
            refEnts = new Dictionary<string, List<EntityPack>>();
        }

        /// <summary>
        /// Any of schm, cvty or ce may be null and is stored as given.
        /// </summary>
        public DrcResultInfo(string dgnId, SchmConn schm, EntityConn cvty, EntityPack ce, string msg)
        {
            DgnId = dgnId;
            Schm = schm;
            Cvty = cvty;
            Enty = ce;
            Msg = msg;

            // Creating the collections here lets AddReference index them straight away.
            refDesingIds = new List<string>();
            refTexts = new List<string>();
            refSchms = new Dictionary<string, List<SchmConn>>();
            refCvties = new Dictionary<string, List<EntityConn>>();
            refEnts = new Dictionary<string, List<EntityPack>>();
        }
        #endregion

        #region get/set
        /// <summary>
        /// Appends each non-null object to its map under dgnId, so one call adds to between zero
        /// and three maps. For example, two calls with the same dgnId and a schm each leave two
        /// entries in refSchms[dgnId], even if both are the same object. A null dgnId throws from
        /// the dictionary as soon as any argument is non-null.
        /// </summary>
        public void AddReference(string dgnId, SchmConn schm, EntityConn cvty, EntityPack enty)
        {
            if (schm != null)
            {
                // The first object for a design creates that design's list, and later objects are
                // appended to it.
                if (refSchms.ContainsKey(dgnId)) refSchms[dgnId].Add(schm);
                else refSchms.Add(dgnId, new List<SchmConn>() { schm });
            }

            if (cvty != null)
            {
                if (refCvties.ContainsKey(dgnId)) refCvties[dgnId].Add(cvty);
                else refCvties.Add(dgnId, new List<EntityConn>() { cvty });
            }

            if (enty != null)
            {
                if (refEnts.ContainsKey(dgnId)) refEnts[dgnId].Add(enty);
                else refEnts.Add(dgnId, new List<EntityPack>() { enty });
            }
        } 
        #endregion

    }
}
