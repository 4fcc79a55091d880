/*
 * Bundles one library item's sections: basis, electrical, physical, etc, relation, cavities, pins,
 * shape and work logs. It keeps their ids and types aligned across the sections. There are three
 * ways to build one: empty, a deep copy that keeps every id, and a copy-paste clone that gives the
 * item, its cavities and its pins fresh GUIDs and rebuilds the relation id lists to match. SetId
 * and SetType push one value into several sections, UpdateRev bumps a numeric revision, and Equal
 * compares section by section.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NetDataPkg.LibBaseData;

namespace CircuitDesignPackage.Data
{
    public class LibraryInfo
    {
        #region
        public bool IsNew { get; set; }
        public bool ChangeType { get; set; }
        public string CopyId { get; set; }

        public LibraryBasis LibBase { get; set; }
        public ElectricalData ElectricalData { get; set; }
        public PhysicalData PhysicalData { get; set; }
        public ETCData EtcData { get; set; }
        public RelationData RelationData { get; set; }
        public List<CavityData> CavityDatas { get; set; }
        public List<PinData> PinDatas { get; set; }
        public ShapeInfo Shape { get; set; }
        public List<WorkLog> Logs { get; set; }
        #endregion

        /// <summary>
        /// Runs the parameterless constructor first, so every section exists before CopyId is
        /// stored.
        /// </summary>
        public LibraryInfo(string copyId) : this()
        {
            CopyId = copyId;
        }

        public LibraryInfo()
        {
            IsNew = false;
            ChangeType = false;
            LibBase = new LibraryBasis();
            ElectricalData = new ElectricalData();
            PhysicalData = new PhysicalData();
            EtcData = new ETCData();
            RelationData = new RelationData();
            CavityDatas = new List<CavityData>();
            PinDatas = new List<PinData>();
            Shape = new ShapeInfo();
            Logs = new List<WorkLog>();
        }

        /// <summary>
        /// Deep-copies every section but keeps all ids; CopyId is not carried over and stays null.
        /// </summary>
        public LibraryInfo(LibraryInfo li)
        {
            IsNew = li.IsNew;
            ChangeType = li.ChangeType;
            LibBase = new LibraryBasis(li.LibBase);
            ElectricalData = new ElectricalData(li.ElectricalData);
            PhysicalData = new PhysicalData(li.PhysicalData);
            EtcData = new ETCData(li.EtcData);
            RelationData = new RelationData(li.RelationData);

            CavityDatas = new List<CavityData>();
            PinDatas = new List<PinData>();

            if (li.CavityDatas != null)
            {
                foreach (CavityData cd in li.CavityDatas)
                {
                    // This checks the copied RelationData, so only cavities listed in its
                    // CavityIds are kept and any other cavity is dropped from the copy.
                    if (!RelationData.CavityIds.Contains(cd.Id)) continue;
                    CavityDatas.Add(new CavityData(cd));
                }
            }
            if (li.PinDatas != null)
            {
                foreach (PinData pd in li.PinDatas)
                {
                    if (!RelationData.PinIds.Contains(pd.Id)) continue;
                    PinDatas.Add(new PinData(pd));
                }
            }

            // li.Shape must not be null here, unlike the cavity and pin lists, which are checked
            // above.
            Shape = new ShapeInfo(li.Shape);
            Logs = new List<WorkLog>();
            Lemonade.ListUtil.Copy(li.Logs, Logs);
        } //< initialize from other

        /// <summary>
        /// Clones li as a new library item. One new GUID becomes the id of every section, the
        /// revision restarts at "1", and each kept cavity and pin gets its own GUID with ParentId
        /// set to the new item id. copyPaste is only passed through to the CavityData and PinData
        /// copy constructors. Shape and Logs start empty, and CopyId stays null.
        /// </summary>
        public LibraryInfo(LibraryInfo li, bool copyPaste)
        {
            IsNew = li.IsNew;
            ChangeType = li.ChangeType;

            var id = Guid.NewGuid().ToString();
            LibBase = new LibraryBasis(li.LibBase);
            ElectricalData = new ElectricalData(li.ElectricalData);
            PhysicalData = new PhysicalData(li.PhysicalData);
            EtcData = new ETCData(li.EtcData);
            // Starts empty rather than copied, so the cavity and pin id lists can be refilled
            // below with the new ids.
            RelationData = new RelationData();

            LibBase.Id = id;
            LibBase.Rev = "1";

            ElectricalData.Id = id;
            PhysicalData.Id = id;
            EtcData.Id = id;
            RelationData.Id = id;

            CavityDatas = new List<CavityData>();
            PinDatas = new List<PinData>();

            if (li.CavityDatas != null)
            {
                foreach (CavityData cd in li.CavityDatas)
                {
                    // Filters on the source relation, because the new RelationData is still empty
                    // at this point.
                    if (!li.RelationData.CavityIds.Contains(cd.Id)) continue;

                    var tmp = new CavityData(cd, copyPaste);
                    tmp.Id = Guid.NewGuid().ToString();
                    tmp.ParentId = id;
                    CavityDatas.Add(tmp);
                }
            }
            if (li.PinDatas != null)
            {
                foreach (PinData pd in li.PinDatas)
                {
                    if (!li.RelationData.PinIds.Contains(pd.Id)) continue;

                    var tmp = new PinData(pd, copyPaste);
                    tmp.Id = Guid.NewGuid().ToString();
                    tmp.ParentId = id;
                    PinDatas.Add(tmp);
                }
            }

            // Child and wire ids are carried over unchanged; only cavity and pin ids are replaced.
            foreach (var item in li.RelationData.ChildId)
                RelationData.ChildId.Add(item);
            foreach (var item in li.RelationData.WireIds)
                RelationData.WireIds.Add(item);

            // Rebuilds the relation from the new objects. For example, source cavities A and B
            // become two new GUIDs here, and A and B no longer appear in CavityIds.
            foreach (var item in CavityDatas)
                RelationData.CavityIds.Add(item.Id);
            foreach (var item in PinDatas)
                RelationData.PinIds.Add(item.Id);

            Shape = new ShapeInfo();
            Logs = new List<WorkLog>();
        }

        /// <summary>
        /// Copies LibBase.Id into the other four sections, for use after LibBase.Id has been
        /// changed on its own.
        /// </summary>
        public void SetId()
        {
            string id = LibBase.Id;

            PhysicalData.Id = id;
            ElectricalData.Id = id;
            EtcData.Id = id;
            RelationData.Id = id;
        } //< set id equally

        public void SetId(string id)
        {
            LibBase.Id = id;
            PhysicalData.Id = id;
            ElectricalData.Id = id;
            EtcData.Id = id;
            RelationData.Id = id;
        }

        /// <summary>
        /// RelationData has no type assigned; only the other four sections receive it.
        /// </summary>
        public void SetType(string type)
        {
            LibBase.Type = type;
            PhysicalData.Type = type;
            ElectricalData.Type = type;
            EtcData.Type = type;
        } //< set type equally

        /// <summary>
        /// Increments the revision only when it parses as a 32-bit integer. "3" becomes "4", while
        /// a non-numeric value such as "A" is left unchanged.
        /// </summary>
        public void UpdateRev()
        {
            string rval = LibBase.Rev;
            Int32 rv = 0;
            bool succ = Int32.TryParse(rval, out rv);
            if (succ)
            {
                int nv = rv + 1;
                LibBase.Rev = nv.ToString();
            }
        }

        /// <summary>
        /// Compares the five sections first. It then checks only the cavities and pins whose id
        /// appears in both objects: an entry of li with no match here is skipped, and entries
        /// present only in this object are never visited. Different list lengths alone therefore do
        /// not make the result false.
        /// </summary>
        public bool Equal(LibraryInfo li)
        {
            if (!LibBase.Equal(li.LibBase)) return false;
            if (!PhysicalData.Equal(li.PhysicalData)) return false;
            if (!ElectricalData.Equal(li.ElectricalData)) return false;
            if (!EtcData.Equal(li.EtcData)) return false;
            if (!RelationData.Equal(li.RelationData)) return false;

            if (li.CavityDatas != null)
            {
                foreach (CavityData cd in li.CavityDatas)
                {
                    CavityData newCavData = cd;

                    CavityData tmpCd = CavityDatas.Find(c => c.Id == newCavData.Id);
                    if (tmpCd == null) continue;
                    if (!tmpCd.Equals(newCavData)) return false;
                }
            }

            if (li.PinDatas != null)
            {
                foreach (PinData pd in li.PinDatas)
                {
                    PinData newPinData = pd;

                    PinData tmpPd = PinDatas.Find(c => c.Id == newPinData.Id);
                    if (tmpPd == null) continue;
                    if (!tmpPd.Equals(newPinData)) return false;
                }
            }

            return true;
        }
    }
}
