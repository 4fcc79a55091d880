/*
 * Looks up parts in the application's part library. FindInternalNumberBySearchControl matches the
 * text in a search control against part numbers, may replace it with an internal number, and
 * colours the control by the result. GetBasePartByAllLibrary merges eight part types into one list
 * with a single entry per internal number and sorts it with internalNuberSort.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using WiringSystem.Model.Parts;
using System.Drawing;

namespace WiringSystem.Presentor.Helper
{
    public class SearchInternalNumberHelper
    {
        public static void FindInternalNumberBySearchControl(SearchControl searchControl)
        {
            // Trimmed text is what gets matched; it is written back only when an OEM or
            // manufacturer match replaces it.
            string inputText = searchControl.Text.Trim();

            // All three lookups run every time. The if chain below then ranks OEM number first,
            // manufacturer number second and internal number last.
            var findEtcPartByOEM = HarnessAppSettings.PartDB.FindPart<EtcPart>(r => r.OEMNumber.Equals(inputText));
            var findEtcPartByManu = HarnessAppSettings.PartDB.FindPart<EtcPart>(r => r.ManufacturerNumber.Equals(inputText));
            var findEtcPartByInterNumber = HarnessAppSettings.PartDB.FindPart<EtcPart>(r => r.InternalNumber.Equals(inputText));

            if (findEtcPartByOEM != null)
            {
                // An OEM number is shown as its part's internal number, so the control ends up
                // holding an internal number.
                searchControl.Text = findEtcPartByOEM.InternalNumber;
                searchControl.ForeColor = Color.Blue;
            }
            else if (findEtcPartByManu != null)
            {
                searchControl.Text = findEtcPartByManu.InternalNumber;
                searchControl.ForeColor = Color.Blue;
            }
            else if (findEtcPartByInterNumber != null)                
                searchControl.ForeColor = Color.Blue;
            else
            {
                XtraMessageBox.Show(" Library에 등록되지 않은 자재입니다. ");
                // Red marks input found in none of the three number fields.
                searchControl.ForeColor = Color.Red;
            }
        }

        public static IList<Part> GetBasePartByAllLibrary()
        {
            // Keyed by internal number; the first part seen for a number wins, in the order
            // EtcPart, ConnectorHousing, FuseRelay, ShrinkTube, ConnectorCover, Tape,
            // GeneralTerminal, CavitySeal.
            Dictionary<string, Part> LibMap = new Dictionary<string, Part>();
            #region Library Get
            IList<EtcPart> EtcList = HarnessAppSettings.PartDB.Parts<EtcPart>();

            // Where is evaluated as each part is reached, after earlier Adds, so a duplicate
            // inside one list is skipped as well. For example, an EtcPart and a ConnectorHousing
            // sharing "A100" leave only the EtcPart.
            foreach (Part part in EtcList.Select(etc => etc).Where(part => !LibMap.ContainsKey(part.InternalNumber)))
                LibMap.Add(part.InternalNumber, part);

            var ConnectorHousings = HarnessAppSettings.PartDB.Parts<ConnectorHousing>();

            foreach(var part in ConnectorHousings.Select(etc=>etc).Where(part=>!LibMap.ContainsKey(part.InternalNumber)))
                LibMap.Add(part.InternalNumber,part);


            var FuseRelays = HarnessAppSettings.PartDB.Parts<FuseRelay>();

            foreach(var part in FuseRelays.Select(etc=>etc).Where(part=>!LibMap.ContainsKey(part.InternalNumber)))
                LibMap.Add(part.InternalNumber, part);

            var Shrinktubes = HarnessAppSettings.PartDB.Parts<ShrinkTube>();

            foreach (var part in Shrinktubes.Select(etc=>etc).Where(part=>!LibMap.ContainsKey(part.InternalNumber)))
                LibMap.Add(part.InternalNumber, part);

            var Covers = HarnessAppSettings.PartDB.Parts<ConnectorCover>();

            foreach(var part in Covers.Select(etc=>etc).Where(part=>!LibMap.ContainsKey(part.InternalNumber)))
                LibMap.Add(part.InternalNumber, part);

            var Tapes = HarnessAppSettings.PartDB.Parts<Tape>();

            foreach (var part in Tapes.Select(etc => etc).Where(part => !LibMap.ContainsKey(part.InternalNumber)))
                LibMap.Add(part.InternalNumber, part);

            var generalTerminal = HarnessAppSettings.PartDB.Parts<GeneralTerminal>();

            foreach (var part in generalTerminal.Select(etc => etc).Where(part => !LibMap.ContainsKey(part.InternalNumber)))
                LibMap.Add(part.InternalNumber, part);

            var cavitySeals = HarnessAppSettings.PartDB.Parts<CavitySeal>();

            foreach (var part in cavitySeals.Select(etc => etc).Where(part => !LibMap.ContainsKey(part.InternalNumber)))
                LibMap.Add(part.InternalNumber, part);
            #endregion

            List<Part> retList = new List<Part>();

            foreach (var kvPair in LibMap)
            {
                retList.Add(kvPair.Value);
            }

            // Dictionary order is not relied on; the list is sorted by internal number before it
            // is returned.
            retList.Sort(internalNuberSort);
            return retList;
        }

        private static int internalNuberSort(Part x, Part y)
        {
            string xInternalNum = x.InternalNumber;
            string yInternalNum = y.InternalNumber;

            // string.CompareTo uses current-culture comparison, so the list comes back in
            // ascending culture order of internal number.
            return xInternalNum.CompareTo(yInternalNum);
        }
    }
}
