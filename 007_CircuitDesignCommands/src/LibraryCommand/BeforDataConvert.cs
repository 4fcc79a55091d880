/*
 * Converts legacy library records into the current library schema in two batches. HousingConvert
 * turns each legacy connector into base, ETC, physical, electrical and relation records, plus one
 * cavity record per cavity. WireConvert does the same for wires, without cavities. Every record
 * built from one legacy item reuses that item's Id, which keeps the parts linked. Each method
 * reads all items first and then writes its whole batch with a single DBCommand.UpdataBaseDatas
 * call.
 */
using System.Collections.Generic;
using CircuitDesignPresentor.Helper.Library;
using NetDataPkg.LibBaseData;
using NetDataPkg;
using CircuitDesignPresentor.Network;

namespace CircuitDesignCommands.LibraryCommand
{
    public static class BeforDataConvert
    {
        // The legacy connector and wire records are where the library tool keeps them (CADVizorLibrary's LibraryApp).
        private static string LegacyDbName { get { return DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.LibraryTool.ToString()); } }

        public static void HousingConvert()
        {
            var baseDatas = new List<LibraryBasis>();
            var etcs = new List<ETCData>();
            var physicals = new List<PhysicalData>();
            var electricals = new List<ElectricalData>();
            var releations = new List<RelationData>();
            var cavities = new List<CavityData>();


            // All legacy connectors are read at once from the library tool database before any
            // conversion starts.
            var dcons = NetObjGetter.FindDocuments<DConnector>(LegacyDbName, CollectionNames.DConnector).Values;

            foreach (var dc in dcons)
            {
                var _base = new LibraryBasis();
                var etc = new ETCData();
                var physical = new PhysicalData();
                var releation = new RelationData();

                //library base
                _base.Id = dc.Id;
                _base.PARTName = dc.Name;
                _base.PARTNo = dc.BaseNumber;
                _base.SerialName = dc.Series;
                _base.SerialNo = dc.SupplierNumber;
                _base.Manufacturer = dc.ManufacturerNumber;
                _base.CustomerNo = dc.OEMNumber;
                _base.Description = dc.Description;
                _base.Alias = dc.Alias;
                _base.Type = "Housing";
                // An empty gender code falls back to Plug; a null one is not equal to the empty
                // string and is copied through as null.
                if (dc.GenderCode != "")
                    _base.SubType = dc.GenderCode;
                else
                    _base.SubType = "Plug";

                _base.Rev = "1";

                //etc
                etc.Id = _base.Id;
                etc.Type = "Housing";
                etc.CavityNum = dc.NumberOfCavities;
                etc.Material = dc.Material;
                etc.Color = dc.Color;

                //physcial
                physical.Id = _base.Id;
                physical.Type = "Housing";
                physical.Unit = dc.Unit;
                physical.Weight = dc.Weight;
                physical.Width = dc.Width;
                physical.Height = dc.Height;
                physical.Depth = dc.Depth;


                baseDatas.Add(_base);
                etcs.Add(etc);
                physicals.Add(physical);
                // Electrical data gets only the id and type, so each part still has a record of
                // every kind.
                electricals.Add(new ElectricalData()
                {
                    Id = _base.Id,
                    Type = "Housing"
                });

                releation.Id = _base.Id;
                // Creates one cavity for each number from 1 to CavityNum, each pointing back at
                // the housing. A housing with 3 cavities yields cavities 1, 2 and 3, and the
                // relation holds their three ids. A count of zero or less creates none.
                for (var j = 1;j<=etc.CavityNum;j++)
                {
                    var cavity = new CavityData();

                    cavity.CavityNo = j;
                    cavity.ParentId = releation.Id;

                    cavities.Add(cavity);
                    releation.CavityIds.Add(cavity.Id);
                }

                releations.Add(releation);

            }

            // This conversion produces no pins, so an empty pin list is passed.
            DBCommand.UpdataBaseDatas(baseDatas, etcs, physicals, electricals, releations, cavities, new List<PinData>());
        }

        /// <summary>
        /// Mirrors HousingConvert but copies no OEM number or subtype. It adds cross-section area
        /// and outside diameter to the physical data and builds relations with no cavities.
        /// </summary>
        public static void WireConvert()
        {
            var baseDatas = new List<LibraryBasis>();
            var etcs = new List<ETCData>();
            var physicals = new List<PhysicalData>();
            var electricals = new List<ElectricalData>();
            var releations = new List<RelationData>();

            var wires = NetObjGetter.FindDocuments<DWire>(LegacyDbName, CollectionNames.DWire).Values;
            foreach (var w in wires)
            {
                var _base = new LibraryBasis();
                var etc = new ETCData();
                var physical = new PhysicalData();

                //library base
                _base.Id = w.Id;
                _base.PARTName = w.Name;
                _base.PARTNo = w.BaseNumber;
                _base.SerialName = w.Series;
                _base.SerialNo = w.SupplierNumber;
                _base.Manufacturer = w.ManufacturerNumber;
                _base.Description = w.Description;
                _base.Alias = w.Alias;
                _base.Type = "Wire";

                _base.Rev = "1";

                //etc
                etc.Id = _base.Id;
                etc.Material = w.Material;
                etc.Color = w.Color;
                etc.Type = "Wire";

                //physcial
                physical.Id = _base.Id;
                physical.Type = "Wire";
                physical.Unit = w.Unit;
                physical.Weight = w.Weight;
                physical.Width = w.Width;
                physical.Height = w.Height;
                physical.Depth = w.Depth;
                physical.CSA = w.CrossSectionArea;
                physical.OutsideDiameter = w.OutsideDiameter;


                baseDatas.Add(_base);
                etcs.Add(etc);
                physicals.Add(physical);
                electricals.Add(new ElectricalData()
                {
                    Id = _base.Id,
                    Type = "Wire"
                });
                releations.Add(new RelationData()
                {
                    Id = _base.Id
                });

            }

            // Wires have no cavities or pins, so both lists are empty and each relation holds only
            // its id.
            DBCommand.UpdataBaseDatas(baseDatas, etcs, physicals, electricals, releations, new List<CavityData>(), new List<PinData>());


        }
    }
}
