/*
 * Builds lookup dictionaries of harness parts for BOM reports from the part library in
 * HarnessAppSettings.PartDB, the BOM manager store and the current design. SetInitData must run
 * before GetSpotTape or GetTapesFromUserSettings, because both read the tape configuration set
 * name from the revision it loads. GetTapesFromUserSettings produces a labelled, sorted tape list,
 * which GetTapeLib, GetMaxTapeLib, GetMinTapeLib and GetTapePartByUser(list) then reduce to
 * per-key summaries. Most other methods scan one part type and keep the first part seen per key.
 * The Set* methods fill dictionaries the caller passes in, while the Get* methods return new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Driver.Builders;
using ZenbeNex;
// using ExtensionMethods; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Management;
using WiringSystem.Model.Foundation.Revision;

namespace WiringSystem.Presentor.Report.Data
{
    public class BomDBHelper
    {
        /// <summary>
        /// Parsed from the LastUpdateDate of the revision passed to SetInitData. It stays at the
        /// default DateTime value when the stored revision has no update date.
        /// </summary>
        private DateTime _StandDate;
        /// <summary>
        /// Copy of the revision reloaded from the project database by SetInitData. The tape methods
        /// read its TapeConfigSetName, so they depend on SetInitData having run first.
        /// </summary>
        private Revision _Rev;
        private Dictionary<string,List<RevisionManagement>> _LibRevDB;

        /// <summary>
        /// Only creates the empty revision dictionary. Every other field is set by SetInitData.
        /// </summary>
        public BomDBHelper( )
        { 
            _LibRevDB = new Dictionary<string, List<RevisionManagement>>();
        }


        public void SetInitData(Revision rev)
        {
            // Looks the revision up again by Id, so later reads use the stored copy rather than
            // the caller's object.
            _Rev = HarnessAppSettings.ProjectDB.Find<Revision>((Revision c) => c.Id == rev.Id);
            // The emptiness check is made on the stored revision. When it is empty, _StandDate
            // keeps its earlier value.
            if (string.IsNullOrEmpty(_Rev.LastUpdateDate)) return;
            // The date string parsed here comes from the argument, not from the reloaded _Rev.
            // Convert.ToDateTime throws FormatException if the text is not a date.
            var StringUpdateDate = rev.LastUpdateDate;
            _StandDate = Convert.ToDateTime(StringUpdateDate);
        }

        public Model.Parts.Tape GetSpotTape()
        {
            // Uses the revision loaded by SetInitData. Calling this method before SetInitData
            // leaves _Rev unset.
            string tapeName = _Rev.TapeConfigSetName;

            // Fallback used when no tape configuration in the BOM store has the revision's set
            // name. The spot tape is then looked up with this instance's SpotTapeID.
            MFGTapeManager mfg = new MFGTapeManager();

            var infos =  HarnessAppSettings.BomManagerDB.Items<MFGTapeManager>();

            // Takes the first configuration whose name matches exactly and stops at the first hit.
            foreach (var tfm in infos.Where(tfm => tfm.name.Equals(tapeName)))
            {
                mfg = tfm; break;
            }

            Model.Parts.Tape spotTape = HarnessAppSettings.PartDB.FindPart<Model.Parts.Tape>(mfg.SpotTapeID);

            return spotTape;
        }

        public List<Model.Parts.Tape> GetTapesFromUserSettings()
        {
            // Chooses the configuration set exactly as GetSpotTape does, including the fallback to
            // a new MFGTapeManager when no name matches.
            string tapeName = _Rev.TapeConfigSetName;

            MFGTapeManager selectTfm = new MFGTapeManager();

            var infos = HarnessAppSettings.BomManagerDB.Items<MFGTapeManager>();

            foreach (var tfm in infos.Where(tfm => tfm.name.Equals(tapeName)))
            {
                selectTfm = tfm; break;
            }

            var tapesFromUserSetting = new List<Model.Parts.Tape>();

            var parts = HarnessAppSettings.PartDB.Parts<Model.Parts.Tape>();

            // The library tapes are copied into an array so that the Single lookups below search a
            // fixed sequence.
            Model.Parts.Tape[] taps = new Model.Parts.Tape[parts.Count()];

            parts.CopyTo(taps, 0);

            // Each segmentTapeList entry maps a tape Id (Key) to the material code (Value)
            // assigned to that tape. Single throws if an Id matches no library tape or more than
            // one.
            foreach (var tfm in selectTfm.segmentTapeList)
            {
                var tap = taps.Single(c => c.Id == tfm.Key);
                tap.MaterialCode = tfm.Value;
                tapesFromUserSetting.Add(tap);
            }

            var spotTap = taps.Single(c => c.Id == selectTfm.SpotTapeID);
            // The spot tape is a new Tape built from the library tape and labelled "SPOT". The
            // joint tape below is built the same way and labelled "J/TAPE".
            var filteredSpotTap = new Model.Parts.Tape(spotTap) { MaterialCode = "SPOT" };
            tapesFromUserSetting.Add(filteredSpotTap);

            var jointTap = taps.Single(c => c.Id == selectTfm.JointTapeID);
            var filteredJointTap = new Model.Parts.Tape(jointTap) { MaterialCode = "J/TAPE" };
            tapesFromUserSetting.Add(filteredJointTap);

            // Orders the result by material code first, then by width, using tapeSort.
            tapesFromUserSetting.Sort(tapeSort);

            return tapesFromUserSetting;
        }
        /// <summary>
        /// Ranks a tape by the text "MaterialCode|Width", with the width formatted as "000.0". For
        /// example, widths 9.5 and 19 become "009.5" and "019.0", so under the same code the string
        /// comparison puts them in numeric order. This holds for widths below 1000.
        /// </summary>
        private int tapeSort(Model.Parts.Tape x, Model.Parts.Tape y)
        {
            string xRank = x.MaterialCode + "|" + x.Width.ToString("000.0");
            string yRank = y.MaterialCode + "|" + y.Width.ToString("000.0");

            return xRank.CompareTo(yRank);

        }


        /// <summary>
        /// Fills both caller-owned dictionaries. connGroupDic receives every library connector with
        /// an InternalNumber. connDic receives only the library connectors that the design's
        /// connector assignments refer to. Keys already in either dictionary are kept, so calling
        /// this again does not raise a duplicate-key error.
        /// </summary>
        public void SetConnLib(IHarnessDesign design, Dictionary<string, Model.Parts.ConnectorHousing> connDic, Dictionary<string, Model.Parts.ConnectorHousing> connGroupDic)
        {
            var conns = HarnessAppSettings.PartDB.Parts<Model.Parts.ConnectorHousing>() as IList<Model.Parts.ConnectorHousing>;

            var ConnectorAssignments = design.Document.PartAssignments.GetItems<ConnectorAssignment>();

            foreach (var connItem in conns)
            {
                // Null entries and entries with no InternalNumber are skipped. If several
                // connectors share a number, the first one in library order is kept.
                if(connItem == null)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(connItem.InternalNumber))
                {
                    continue;
                }


                if (connGroupDic.ContainsKey(connItem.InternalNumber))
                {
                    continue;
                }

                connGroupDic.Add(connItem.InternalNumber, connItem);

            }
            foreach (var ca in ConnectorAssignments)
            {
                if (string.IsNullOrEmpty(ca.InternalNumber))
                {
                    continue;
                }

                if (connDic.ContainsKey(ca.InternalNumber))
                {
                    continue;
                }

                // Matches an assignment to its library connector by InternalNumber. Assignments
                // with no matching connector add nothing.
                var mconnector = conns.FirstOrDefault(c => c.InternalNumber == ca.InternalNumber) as Model.Parts.ConnectorHousing;

                if (mconnector != null)
                {
                    connDic.Add(mconnector.InternalNumber, mconnector);
                }
            }


        }

        /// <summary>
        /// Maps each connector InternalNumber to the first library connector that has it. Unlike
        /// SetConnLib, it does no null or empty checks, so a null InternalNumber makes ContainsKey
        /// throw ArgumentNullException.
        /// </summary>
        public Dictionary<string, Model.Parts.ConnectorHousing> GetGroupConnLib()
        {
            var connDic = new Dictionary<string, Model.Parts.ConnectorHousing>();
            var conns = HarnessAppSettings.PartDB.Parts<Model.Parts.ConnectorHousing>();

            foreach (var connItem in conns)
            {
                if (connDic.ContainsKey(connItem.InternalNumber))
                {
                    continue;
                }
                connDic.Add(connItem.InternalNumber, connItem);

            }


            return connDic;
        }

        /// <summary>
        /// Fills two caller-owned indexes over all library tubes. One is keyed by Alias, skipping
        /// tubes with no alias. The other is keyed by Id and includes every tube. In both, the
        /// first tube wins and existing keys are kept.
        /// </summary>
        public void SetTubeLib(Dictionary<string, Model.Parts.Tube> tubeDicFromId, Dictionary<string, Model.Parts.Tube> tubeDic)
        {
            var TubePartList = HarnessAppSettings.PartDB.Parts<Model.Parts.Tube>() as IList<Model.Parts.Tube>;

            foreach (var tubel in TubePartList)
            {
                if (string.IsNullOrEmpty(tubel.Alias) == false)
                {
                    if (tubeDic.ContainsKey(tubel.Alias) == false)
                        tubeDic.Add(tubel.Alias, tubel);
                }

                if (tubeDicFromId.ContainsKey(tubel.Id) == false)
                    tubeDicFromId.Add(tubel.Id, tubel);
            }
        }

        /// <summary>
        /// Alias to first tube in library order. Tubes without an alias are left out.
        /// </summary>
        public Dictionary<string, Model.Parts.Tube> GetTubeLib()
        {
            var tubeDic = new Dictionary<string, Model.Parts.Tube>();
            var TubePartList = HarnessAppSettings.PartDB.Parts<Model.Parts.Tube>();
            

            foreach (var tube in TubePartList)
            {
                if (string.IsNullOrEmpty(tube.Alias))
                {
                    continue;
                }

                if (tubeDic.ContainsKey(tube.Alias))
                {
                    continue;
                }

                tubeDic.Add(tube.Alias, tube);
            }

            return tubeDic;
        }



        /// <summary>
        /// Unlike GetTubeLib, this keeps every tube per alias, in library order. For example, two
        /// tubes with alias "T1" give one key holding a list of two.
        /// </summary>
        public Dictionary<string, List<Model.Parts.Tube>> GetTubeLibs()
        {
            var procDic = new Dictionary<string, List<Model.Parts.Tube>>();
            var procParts = HarnessAppSettings.PartDB.Parts<Model.Parts.Tube>();

            foreach (var item in procParts)
            {
                if (string.IsNullOrEmpty(item.Alias))
                {
                    continue;
                }

                if (procDic.ContainsKey(item.Alias) == false)
                    procDic.Add(item.Alias, new List<Model.Parts.Tube>());

                procDic[item.Alias].Add(item);
            }

            return procDic;
        }


        /// <summary>
        /// InternalNumber to the first cavity seal in library order.
        /// </summary>
        public Dictionary<string, Model.Parts.CavitySeal> GetCavitySeal()
        {
            var procDic = new Dictionary<string, Model.Parts.CavitySeal>();
            var procParts = HarnessAppSettings.PartDB.Parts<Model.Parts.CavitySeal>();
           
            foreach (var procPart in procParts)
            {
                if (procDic.ContainsKey(procPart.InternalNumber))
                {
                    continue;
                }

                procDic.Add(procPart.InternalNumber, procPart);
            }

            return procDic;
        }

        /// <summary>
        /// Collapses shrink tubes that share InternalNumber, ManufacturerNumber, Description and
        /// ManufacturerInfoId into one entry that uses the largest Weight. The value text is
        /// "Code/ManufacturerNumber/Description/ManufacturerInfoId/Weight".
        /// </summary>
        public Dictionary<string, string> GetShrinkTubeLib()
        {
            var ShtDic = new Dictionary<string, string>();
            var Shts = HarnessAppSettings.PartDB.Parts<Model.Parts.ShrinkTube>() as IList<Model.Parts.ShrinkTube>;

            ShtDic = (
                 from shTube in Shts
                 group shTube by new { shTube.InternalNumber, shTube.ManufacturerNumber, shTube.Description, shTube.ManufacturerInfoId } into grpShTube
                 select new
                 {
                     InternalNumber = grpShTube.Key.InternalNumber,
                     ManufacturerNumber = grpShTube.Key.ManufacturerNumber,
                     Description = grpShTube.Key.Description,
                     ManufacturerInfoId = grpShTube.Key.ManufacturerInfoId,
                     Weight = grpShTube.Max(gst => gst.Weight),
                     Code = grpShTube.Max(gst => gst.Code).Equals("NONE") ? "JOINT TAPE" : "SHRINK TUBE "
                 }).ToDictionary(shTube1 => shTube1.InternalNumber,
                     shTube2 => shTube2.Code + "/" + shTube2.ManufacturerNumber + "/" + shTube2.Description + "/" + shTube2.ManufacturerInfoId + "/" + shTube2.Weight);

            return ShtDic;
        }

        /// <summary>
        /// Summarises the given tapes per InternalNumber as
        /// "maxLength/minLength/maxUnit/minUnit/maxAlias/minAlias". For example, two tapes with the
        /// same number and lengths 50 and 20 give "50/20/...". Grouping guarantees one entry per
        /// number, so ToDictionary cannot meet a duplicate key.
        /// </summary>
        public Dictionary<string, string> GetTapeLib(List<Model.Parts.Tape> tapesFromUserSetting)
        {
            var tapeDic = new Dictionary<string, string>();

            tapeDic = (
                from tape in tapesFromUserSetting
                group tape by new { tape.InternalNumber } into tapeGroup
                select new
                {
                    InternalNumber = tapeGroup.Key.InternalNumber,
                    MaxLength = tapeGroup.Max(t => t.Length),
                    MinLength = tapeGroup.Min(t => t.Length),
                    MaxUnit = tapeGroup.Max(t => t.Unit),
                    MinUnit = tapeGroup.Min(t => t.Unit),
                    MaxAlias = tapeGroup.Max(t => t.Alias),
                    MinAlias = tapeGroup.Min(t => t.Alias)
                }).ToDictionary(t => t.InternalNumber,t => t.MaxLength + "/" + t.MinLength + "/" + t.MaxUnit + "/" + t.MinUnit + "/" + t.MaxAlias + "/" + t.MinAlias);

            return tapeDic;
        }


        /// <summary>
        /// Keeps, per MaterialCode, the widest tape as "InternalNumber/Width/Length/Unit". The
        /// width stored for a code is read back from field 1 of that text. For example, widths 19,
        /// 25 then 15 under one code leave the 25 entry. A later tape of equal width does not
        /// replace an earlier one.
        /// </summary>
        public Dictionary<string, string> GetMaxTapeLib(List<Model.Parts.Tape> tapesFromUserSetting)
        {
            var maxTapeDic = new Dictionary<string, string>();

            foreach (var tape in tapesFromUserSetting)
            {
                if (maxTapeDic.ContainsKey(tape.MaterialCode))
                {
                    var dicValue = maxTapeDic[tape.MaterialCode].Split('/');

                    // Compares against the stored width only when the IsValidIndex(1) check
                    // passes. Otherwise the existing entry stays.
                    if(dicValue.IsValidIndex(1))
                        if (tape.Width > Convert.ToDouble(dicValue[1]))
                            maxTapeDic[tape.MaterialCode]=tape.InternalNumber + "/" + tape.Width + "/" + tape.Length + "/" + tape.Unit;
                }
                else
                {
                    maxTapeDic.Add(tape.MaterialCode, tape.InternalNumber + "/" + tape.Width + "/" + tape.Length + "/" + tape.Unit);
                }
            }

            return maxTapeDic;
        }


        /// <summary>
        /// Mirror of GetMaxTapeLib that keeps the narrowest tape per MaterialCode. For example,
        /// widths 19, 25 then 15 leave the 15 entry, and ties keep the earlier tape.
        /// </summary>
        public Dictionary<string, string> GetMinTapeLib(List<Model.Parts.Tape> tapesFromUserSetting)
        {
            var minTapeDic = new Dictionary<string, string>();

            foreach (var tape in tapesFromUserSetting)
            {
                if (minTapeDic.ContainsKey(tape.MaterialCode))
                {
                    var dicValue = minTapeDic[tape.MaterialCode].Split('/');

                    if (dicValue.IsValidIndex(1))
                        if (tape.Width < Convert.ToDouble(dicValue[1]))
                            minTapeDic[tape.MaterialCode] = tape.InternalNumber + "/" + tape.Width + "/" + tape.Length + "/" + tape.Unit;
                }
                else
                {
                    minTapeDic.Add(tape.MaterialCode, tape.InternalNumber + "/" + tape.Width + "/" + tape.Length + "/" + tape.Unit);
                }
            }

            return minTapeDic;
        }



        /// <summary>
        /// InternalNumber to the first tape in the whole library. Material codes are not applied
        /// here, unlike in the user-setting lists.
        /// </summary>
        public Dictionary<string, Model.Parts.Tape> GetTapePartByLib()
        {
            var procDic = new Dictionary<string, Model.Parts.Tape>();
            var tapes = HarnessAppSettings.PartDB.Parts<Model.Parts.Tape>();

            foreach (var tapePart in tapes)
            {
                if (procDic.ContainsKey(tapePart.InternalNumber))
                {
                    continue;
                }

                procDic.Add(tapePart.InternalNumber, tapePart);
            }

            return procDic;
        }



        /// <summary>
        /// Reads the tape list held in BomDBInfo.TapesByUserSettings and keeps the first tape per
        /// InternalNumber.
        /// </summary>
        public Dictionary<string, Model.Parts.Tape> GetTapePartByUser()
        {
            var procDic = new Dictionary<string, Model.Parts.Tape>();

            var tapesFromUserSetting = BomDBInfo.TapesByUserSettings;

            #region 필터링된 리스트 중복 행 제거
            foreach (var tape in tapesFromUserSetting)
            {
                if (procDic.ContainsKey(tape.InternalNumber))
                {
                    continue;
                }
                procDic.Add(tape.InternalNumber, tape);
            }
            #endregion

            return procDic;
        }

        /// <summary>
        /// Same reduction as the parameterless overload, but over the list passed in. If that list
        /// comes from GetTapesFromUserSettings, it is already sorted by material code and width, so
        /// the tape kept for each number is the one ranked lowest by tapeSort.
        /// </summary>
        public Dictionary<string, Model.Parts.Tape> GetTapePartByUser(List<Model.Parts.Tape> TapesFromUserSetting)
        {
            var procDic = new Dictionary<string, Model.Parts.Tape>();

            #region 필터링된 리스트 중복 행 제거
            foreach (var tape in TapesFromUserSetting)
            {
                if (procDic.ContainsKey(tape.InternalNumber))
                {
                    continue;
                }
                procDic.Add(tape.InternalNumber, tape);
            }
            #endregion

            return procDic;
        }
        /// <summary>
        /// InternalNumber to a terminal. The source is enumerated through AsParallel without
        /// AsOrdered, so when numbers repeat, which terminal is kept is not fixed by library order.
        /// </summary>
        public Dictionary<string, Model.Parts.GeneralTerminal> GetTerminalPartLib()
        {
            var procDic = new Dictionary<string, Model.Parts.GeneralTerminal>();
            var procParts = HarnessAppSettings.PartDB.Parts<Model.Parts.GeneralTerminal>().AsParallel();
           

            foreach (var procPart in procParts)
            {
                if (procDic.ContainsKey(procPart.InternalNumber))
                {
                    continue;
                }
            
                procDic.Add(procPart.InternalNumber, procPart);
            }

            return procDic;
        }

        /// <summary>
        /// The key joins MaterialCode and CrossSectionArea with no separator. For example, code
        /// "AVS" with area 0.5 becomes "AVS0.5". Because of AsParallel, which duplicate is kept is
        /// not fixed by library order.
        /// </summary>
        public Dictionary<string, Model.Parts.GeneralWire> GetGeneralWireLib()
        {
            var procDic = new Dictionary<string, Model.Parts.GeneralWire>();
            var procParts = HarnessAppSettings.PartDB.Parts<Model.Parts.GeneralWire>().AsParallel();

            foreach (var procPart in procParts)
            {
                    var key = (string)procPart.MaterialCode + procPart.CrossSectionArea;

                    if (procDic.ContainsKey(key))
                    {
                        continue;
                    }
                    else
                    {
                        procDic.Add(key,procPart);
                    }
                    
            }

            return procDic;
        }
        /// <summary>
        /// InternalNumber to a special wire. As with the other AsParallel scans, the entry kept for
        /// a repeated number can differ between runs.
        /// </summary>
        public Dictionary<string, Model.Parts.SpecialWire> GetSpecialWireLib()
        {
            var procDic = new Dictionary<string, Model.Parts.SpecialWire>();
            var procParts = HarnessAppSettings.PartDB.Parts<Model.Parts.SpecialWire>().AsParallel();
       

            foreach (var procPart in procParts)
            {
                if (procDic.ContainsKey(procPart.InternalNumber))
                {
                    continue;
                }
                else
                {
                    procDic.Add(procPart.InternalNumber, procPart);
                }
            }

            return procDic;
        }

        /// <summary>
        /// Same keying as GetCavitySeal, but enumerated through AsParallel, so the seal kept for a
        /// repeated InternalNumber is not fixed by library order.
        /// </summary>
        public Dictionary<string, Model.Parts.CavitySeal> GetSealLib()
        {
            var procDic = new Dictionary<string, Model.Parts.CavitySeal>();
            var procParts = HarnessAppSettings.PartDB.Parts<Model.Parts.CavitySeal>().AsParallel();
           

            foreach (var procPart in procParts)
            {
                if (procDic.ContainsKey(procPart.InternalNumber))
                {
                    continue;
                }
                else
                {
                    procDic.Add(procPart.InternalNumber, procPart);
                }
            }

            return procDic;
        }

        /// <summary>
        /// Etc parts are added first and fuse relays second. An etc part therefore wins over a fuse
        /// relay with the same InternalNumber.
        /// </summary>
        public Dictionary<string, Model.Parts.EtcPart> GetEtcPartLib()
        {
            var procDic = new Dictionary<string, Model.Parts.EtcPart>();
            var procParts = HarnessAppSettings.PartDB.Parts<Model.Parts.EtcPart>();

            foreach (var procPart in procParts)
            {
                if (procDic.ContainsKey(procPart.InternalNumber))
                {
                    continue;
                }
                else
                {
                    procDic.Add(procPart.InternalNumber, procPart);
                }
            }


            var procFuses = HarnessAppSettings.PartDB.Parts<Model.Parts.FuseRelay>();

            foreach (var item in procFuses)
            {
                if (procDic.ContainsKey(item.InternalNumber))
                {
                    continue;
                }

                // Wraps the fuse relay as an EtcPart so both kinds share one dictionary. The
                // fuse's CostCode goes into ColorCode, and Unit is always "EA".
                var fuse = new Model.Parts.EtcPart
                {
                    Id = item.Id,
                    Description = item.Description,
                    InternalNumber = item.InternalNumber,
                    ManufacturerNumber = item.ManufacturerNumber,
                    OEMNumber = item.OEMNumber,
                    ColorCode = item.CostCode,
                    TypeIdentity = item.TypeIdentity,
                    Weight = item.Weight,
                    Width = item.Width,
                    Height = item.Height,
                    MaterialType = item.MaterialType,
                    Unit = "EA",
                };

                procDic.Add(item.InternalNumber, fuse);
            }

            return procDic;
        }

        /// <summary>
        /// Starts from the waterproof-plug figures on the Others layer and groups them by the
        /// InternalNumber of the connector assignment named by each figure's UniqueName. Each group
        /// uses its largest UniqueName to find the assignment's PartId, then gathers the library
        /// cavities whose ParentConnectorId equals that PartId.
        /// </summary>
        public Dictionary<string, List<Model.Parts.Cavity>> GetCavityLib(IHarnessDesign design)
        {
            var cavityDic = new Dictionary<string, List<Model.Parts.Cavity>>();

            var pwCav = design.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).Figures
                                .Where(c => c.Category == HarnessCategory.WaterProofPlug).AsParallel();

            cavityDic = (from figure in pwCav
                         group figure by new { InternalNumber = design.Document.PartAssignments.FindItem<ConnectorAssignment>(figure.UniqueName).InternalNumber } into gFigure
                         select new { InternalNumber = gFigure.Key.InternalNumber, UniqueName = gFigure.Max(g => g.UniqueName) } into MData
                         from cavity in HarnessAppSettings.PartDB.Parts<Model.Parts.Cavity>(cav => cav.ParentConnectorId.Equals(design.Document.PartAssignments.FindItem<ConnectorAssignment>(MData.UniqueName).PartId))
                         group cavity by new { cavity.ParentConnectorId, cavity.WaterproofPartNumber } into cavityG
                         where !string.IsNullOrEmpty(cavityG.Key.ParentConnectorId) && !string.IsNullOrEmpty(cavityG.Key.WaterproofPartNumber)
                         orderby cavityG.Key.ParentConnectorId
                         select new
                         {
                             ConnIdWtpfNum = cavityG.Key.ParentConnectorId + "/" + cavityG.Key.WaterproofPartNumber,
                             Cavity = cavityG.Where(c => c.ParentConnectorId.Equals(cavityG.Key.ParentConnectorId) && c.WaterproofPartNumber.Equals(cavityG.Key.WaterproofPartNumber)).ToList()
                         }).ToDictionary(cav => cav.ConnIdWtpfNum, cav => cav.Cavity);

            return cavityDic;
        }


        /// <summary>
        /// Selects cavities like GetCavityLib, but groups them by connector, plug number and
        /// WaterproofTypeCode, and drops groups with an empty type code instead of an empty plug
        /// number. The groups are then merged into one list per ParentConnectorId.
        /// </summary>
        public Dictionary<string, List<Model.Parts.Cavity>> GetGroupCavityLib(IHarnessDesign design)
        {
            var cavityDic = new Dictionary<string, List<Model.Parts.Cavity>>();

            var pwCav = design.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).Figures
                                .Where(c => c.Category == HarnessCategory.WaterProofPlug).AsParallel();

            var targetCavityByGroups = (from figure in pwCav
                                        group figure by new { InternalNumber = design.Document.PartAssignments.FindItem<ConnectorAssignment>(figure.UniqueName).InternalNumber } into gFigure
                                        select new { InternalNumber = gFigure.Key.InternalNumber, UniqueName = gFigure.Max(g => g.UniqueName) } into MData
                                        from cavity in HarnessAppSettings.PartDB.Parts<Model.Parts.Cavity>(cav => cav.ParentConnectorId.Equals(design.Document.PartAssignments.FindItem<ConnectorAssignment>(MData.UniqueName).PartId))
                                        group cavity by new { cavity.ParentConnectorId, cavity.WaterproofPartNumber, cavity.WaterproofTypeCode } into gCavity
                                        where !string.IsNullOrEmpty(gCavity.Key.ParentConnectorId) && !string.IsNullOrEmpty(gCavity.Key.WaterproofTypeCode)
                                        select new
                                        {
                                            ParentConnectorId = gCavity.Key.ParentConnectorId,
                                            WaterProofPartNum = gCavity.Key.WaterproofPartNumber,
                                            Cavity = gCavity.Where(c => c.ParentConnectorId.Equals(gCavity.Key.ParentConnectorId)).ToList()
                                        }).ToList();

            // When one connector has several groups, for example two type codes, the second
            // group's cavities are appended to the list stored for the first.
            foreach (var MData in targetCavityByGroups)
            {
                if (cavityDic.ContainsKey(MData.ParentConnectorId) == false)
                    cavityDic.Add(MData.ParentConnectorId, MData.Cavity);
                else
                    cavityDic[MData.ParentConnectorId].AddRange(MData.Cavity);
            }
            return cavityDic;
        }

        /// <summary>
        /// MaterialCode to all twist formulas with that code, in the order the BOM manager store
        /// returns them.
        /// </summary>
        public Dictionary<string, List<TwistFomula>> GetTwistFomula()
        {
            var twistDic = new Dictionary<string, List<TwistFomula>>();

            var twistList = HarnessAppSettings.BomManagerDB.Items<TwistFomula>() as IList<TwistFomula>;

            foreach (var twist in twistList)
            {
                if (!twistDic.ContainsKey(twist.MaterialCode))
                    twistDic.Add(twist.MaterialCode, new List<TwistFomula>());
                twistDic[twist.MaterialCode].Add(twist);
            }

            return twistDic;
        }
    }
}
