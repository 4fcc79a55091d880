/*
 * Holds the text used by the design-rule check report. DrcResultMsg reads every localized caption
 * once, in its constructor, through the menu localizer and keeps each one in a string property;
 * the properties keep those strings unless reassigned and do not look them up again. EMPTY is a
 * fixed literal rather than a localized caption. Property names differ from the MenuStrings keys
 * they load, for example ConnWireHarnessCompare reads E_L_MismatchHarnessLineLibrary, so search by
 * key when changing a caption. DrcDetailInfo is one result row: design, schematic and entity ids,
 * object name, message, type and id category, all plain strings.
 */
using LocalizationPackage;
using System;

namespace CircuitDesignPackage.Report
{
    public class DrcTooltipMsg
    {
        public DrcTooltipMsg()
        {
        }
    }

    /// <summary>
    /// Every property is public and settable, so callers can overwrite a caption after
    /// construction.
    /// </summary>
    public class DrcResultMsg
    {
        private Localization.MenuLocalizer _lcz;
        public String EMPTY { get; set; }
        public String UnConnPlug { get; set; }
        public String UnConnSplice { get; set; }
        public String UnConnWire { get; set; }
        public String NotSetUpNumberInLibrary { get; set; }
        public String NotSetUpSeriesInLibrary { get; set; }
        public String UseObsoleteOpt { get; set; }
        public String InCompatibleConn { get; set; }
        public String CustomCompatibleConn { get; set; }
        public String NotExistLibrary { get; set; }
        public String ConnWireHarnessCompare { get; set; }
        public String NotInputHarnessCode { get; set; }
        public String NotExistHarnessCodeInProject { get; set; }
        public String NotInputAndExistHarnessCode { get; set; }
        public String InlineWireColorCsa { get; set; }
        public String InlineWireMaterial { get; set; }
        public String InlinePinToPin { get; set; }
        public String DiffCenterstripHarnessCode { get; set; }
        public String CenterstripWireDiffColor { get; set; }
        public String CenterstripWireOptionRange { get; set; }
        public String CenterstripWireOptionTimeOver { get; set; }
        public String CenterstripWireSquareRange { get; set; }
        public String DiffNameCenterstripAndMainWire { get; set; }
        public String DupNamesInDesign { get; set; }
        public String DupNamesDesigns { get; set; }
        public String SharedObjDupNamesInProject { get; set; }
        public String NotExistColor { get; set; }
        public String DiffRevision { get; set; }
        public String DupElectricDevPin { get; set; }
        public String DupElectricDevLoc { get; set; }
        public String ConnUnmappedPins { get; set; }
        public String UnConnDevLibrary { get; set; }
        public String DrivingSourceConnection { get; set; }

        public String DupNetName { get; set; }
        public String DisconnNetPower { get; set; }
        public String DisconnNetPin { get; set; }
        public String UnConnNetBranch { get; set; }


        public DrcResultMsg()
        {
            // The localizer is fetched once and kept in the field; each GetCaption call below
            // reads one caption from it.
            _lcz = Localization.LocalizerUtil.GetMenuLocalizer();

            EMPTY = "EMPTY";
            UnConnPlug = _lcz.GetCaption(MenuStrings.E_L_UnConnectPlug);
            UnConnSplice = _lcz.GetCaption(MenuStrings.E_L_UnConnectSplice);
            UnConnWire = _lcz.GetCaption(MenuStrings.E_L_UnConnectWire);
            NotSetUpNumberInLibrary = _lcz.GetCaption(MenuStrings.E_L_NotSetUpLibraryNumber);
            NotSetUpSeriesInLibrary = _lcz.GetCaption(MenuStrings.E_L_NotSetUpLibrarySeries);
            UseObsoleteOpt = _lcz.GetCaption(MenuStrings.E_L_UseOptionOver45days);
            InCompatibleConn = _lcz.GetCaption(MenuStrings.E_L_IncompatibleSymLib);
            CustomCompatibleConn = _lcz.GetCaption(MenuStrings.E_L_CustomCompatibleConnector);
            NotExistLibrary = _lcz.GetCaption(MenuStrings.E_L_NotExistLibrary);
            ConnWireHarnessCompare = _lcz.GetCaption(MenuStrings.E_L_MismatchHarnessLineLibrary);
            NotInputHarnessCode = _lcz.GetCaption(MenuStrings.E_L_NotInputDesignHarness);
            NotExistHarnessCodeInProject = _lcz.GetCaption(MenuStrings.E_L_NotExistDesignHarness);
            InlineWireColorCsa = _lcz.GetCaption(MenuStrings.E_L_MismatchLineColorCsa);
            InlineWireMaterial = _lcz.GetCaption(MenuStrings.E_L_MismatchLineMaterial);
            InlinePinToPin = _lcz.GetCaption(MenuStrings.E_L_MismatchLinePlugPin);
            DiffCenterstripHarnessCode = _lcz.GetCaption(MenuStrings.E_L_MismatchInLineCenterstripLibrary);
            CenterstripWireDiffColor = _lcz.GetCaption(MenuStrings.E_L_MismatchInLineCenterstripColors);
            CenterstripWireOptionRange = _lcz.GetCaption(MenuStrings.E_L_MismatchInLineCenterstripOption);
            CenterstripWireOptionTimeOver = _lcz.GetCaption(MenuStrings.E_L_InLineCenterstripOption);
            CenterstripWireSquareRange = _lcz.GetCaption(MenuStrings.E_L_MismatchInLineCenterstripCSARange);
            DiffNameCenterstripAndMainWire = _lcz.GetCaption(MenuStrings.E_L_MismatchInlineWireAndBranchName);
            DupNamesInDesign = _lcz.GetCaption(MenuStrings.E_L_DuplicateUsageNameInDesign);
            DupNamesDesigns = _lcz.GetCaption(MenuStrings.E_L_DuplicateNameInDifferentDesigns);
            SharedObjDupNamesInProject = _lcz.GetCaption(MenuStrings.E_L_DuplicateEntityNameInProject);
            DupElectricDevPin = _lcz.GetCaption(MenuStrings.E_L_DuplicateDevicePins);
            DupElectricDevLoc = _lcz.GetCaption(MenuStrings.E_L_DuplicateDeviceLocations);

            ConnUnmappedPins = _lcz.GetCaption(MenuStrings.E_L_NotConnectedMappedPinsGroup);
            UnConnDevLibrary = _lcz.GetCaption(MenuStrings.E_L_NotEnoughPartnumberInLibrary);

            DrivingSourceConnection = _lcz.GetCaption(MenuStrings.E_L_DrivingSourceConnection);
            DupNetName = _lcz.GetCaption(MenuStrings.E_L_DuplicateNetName);
            DisconnNetPower = _lcz.GetCaption(MenuStrings.E_L_DisconnectedPowerInNet);
            DisconnNetPin  = _lcz.GetCaption(MenuStrings.E_L_DisconnectedPinInNet);
            UnConnNetBranch = _lcz.GetCaption(MenuStrings.E_L_DisconnectedBranchesInNet);


            NotExistColor = _lcz.GetCaption(MenuStrings.E_L_NotExistColorLibrary);
            DiffRevision = _lcz.GetCaption(MenuStrings.E_L_DifferentRevisionLatest);
        }
    }

    public class DrcDetailInfo
    {
        public String DesignId { get; set; }
        public String SchmId { get; set; }
        public String EntityId { get; set; }
        public String ObjectName { get; set; }
        public String Msg { get; set; }
        public String Type { get; set; }
        public String IDCategory { get; set; }

        public DrcDetailInfo()
        {
        }

        /// <summary>
        /// Parameter order matters: name fills ObjectName and nm fills Msg; both are strings, so
        /// swapping them still compiles.
        /// </summary>
        public DrcDetailInfo(String designId, String schmId, String entityId, String name, String nm, String type, String idCategory)
        {
            DesignId = designId;
            SchmId = schmId;
            EntityId = entityId;
            ObjectName = name;
            Msg = nm;
            Type = type;
            IDCategory = idCategory;
        }
    }
}
