// Written from its callers (009_CircuitDesignPackage LibraryInfo, 010_CircuitDesignPresentor PropertyTreeData/DBCommand/XmlHelper,
// 007_CircuitDesignCommands ExcelLoad, 008_CircuitDesignMain MainFormEvent/PnlPartStandardInfo, 073_ProjectSystem LibraryUploader,
// 067_NetDataPkg RevCavityData): no file of the tree declares NetDataPkg.LibBaseData.CavityData.
using System;
using System.Collections.Generic;
using Lemonade;
using MongoRepository;

namespace NetDataPkg.LibBaseData
{
    /// <summary>
    /// One cavity of a library part (connector housing), stored through MongoRepository with a
    /// string Id. ParentId is the Id of the part (LibraryBasis / RelationData) the cavity belongs
    /// to; RelationData.CavityIds lists the cavity Ids of a part.
    /// </summary>
    public class CavityData : IEntity, IEntity<string>
    {
        #region Constructor
        /// <summary>
        /// A new cavity gets a fresh GUID string as its key, so callers can list it in
        /// RelationData.CavityIds right away. Numbers start at 0, strings empty, lists empty.
        /// </summary>
        public CavityData()
        {
            Id = Guid.NewGuid().ToString();
            ParentId = string.Empty;

            CavityNo = 0;
            AllowLowDiameter = 0.0;
            AllowHighDiameter = 0.0;
            Plate = string.Empty;
            SealType = string.Empty;

            ConnectionCavity = new List<string>();
            AttachMap = new Dictionary<string, List<Pair<string, int>>>();
        }

        /// <summary>
        /// Full copy including Id and ParentId; the lists and the attach map are copied, not shared.
        /// </summary>
        public CavityData(CavityData cd) : this(cd, false)
        {
        }

        /// <summary>
        /// Copy of cd. With copyPaste the copy is a new record: it keeps a fresh Id of its own
        /// instead of cd's Id. The lists and the attach map are always copied, not shared.
        /// </summary>
        public CavityData(CavityData cd, bool copyPaste) : this()
        {
            if (!copyPaste) Id = cd.Id;
            ParentId = cd.ParentId;

            CavityNo = cd.CavityNo;
            AllowLowDiameter = cd.AllowLowDiameter;
            AllowHighDiameter = cd.AllowHighDiameter;
            Plate = cd.Plate;
            SealType = cd.SealType;

            if (cd.ConnectionCavity != null)
                ConnectionCavity.AddRange(cd.ConnectionCavity);

            if (cd.AttachMap != null)
            {
                foreach (var kv in cd.AttachMap)
                {
                    var attaches = new List<Pair<string, int>>();
                    if (kv.Value != null)
                    {
                        foreach (var p in kv.Value)
                            attaches.Add(new Pair<string, int>() { FirstItem = p.FirstItem, SecondItem = p.SecondItem });
                    }
                    AttachMap.Add(kv.Key, attaches);
                }
            }
        }
        #endregion Constructor

        #region Property
        public string Id { get; set; }
        public string ParentId { get; set; }

        public int CavityNo { get; set; }
        public double AllowLowDiameter { get; set; }
        public double AllowHighDiameter { get; set; }
        public string Plate { get; set; }
        public string SealType { get; set; }

        /// <summary>
        /// Cavity numbers connected to this cavity.
        /// </summary>
        public List<string> ConnectionCavity { get; set; }

        /// <summary>
        /// Parts attached to this cavity, by attach kind ("Terminal", "WireSeal", "BlankSeal", ...):
        /// FirstItem is the attached part's Id, SecondItem its quantity.
        /// </summary>
        public Dictionary<string, List<Pair<string, int>>> AttachMap { get; set; }
        #endregion Property

        public void SetParentId(string parentId)
        {
            ParentId = parentId;
        }

        /// <summary>
        /// False when the cavity number or a diameter is negative, or when both diameters are set
        /// and the lower allowed diameter is above the upper one.
        /// </summary>
        public bool Valid()
        {
            if (CavityNo < 0 ||
                AllowLowDiameter < 0 ||
                AllowHighDiameter < 0
                ) return false;
            if (AllowHighDiameter > 0 && AllowLowDiameter > AllowHighDiameter) return false;
            return true;
        }

        /// <summary>
        /// Field-by-field match that ignores Id, ParentId, as LibraryInfo.Equal pairs cavities by Id
        /// before comparing them. Connections and attachments compare in order. Throws if cd is null.
        /// </summary>
        public bool Equals(CavityData cd)
        {
            if (CavityNo != cd.CavityNo) return false;
            if (AllowLowDiameter != cd.AllowLowDiameter) return false;
            if (AllowHighDiameter != cd.AllowHighDiameter) return false;
            if (Plate != cd.Plate) return false;
            if (SealType != cd.SealType) return false;

            if (!SameList(ConnectionCavity, cd.ConnectionCavity)) return false;

            int count = AttachMap == null ? 0 : AttachMap.Count;
            int otherCount = cd.AttachMap == null ? 0 : cd.AttachMap.Count;
            if (count != otherCount) return false;
            if (count == 0) return true;

            foreach (var kv in AttachMap)
            {
                List<Pair<string, int>> other;
                if (!cd.AttachMap.TryGetValue(kv.Key, out other)) return false;

                int n = kv.Value == null ? 0 : kv.Value.Count;
                int m = other == null ? 0 : other.Count;
                if (n != m) return false;

                for (int i = 0; i < n; ++i)
                {
                    if (kv.Value[i].FirstItem != other[i].FirstItem) return false;
                    if (kv.Value[i].SecondItem != other[i].SecondItem) return false;
                }
            }
            return true;
        }

        private static bool SameList(List<string> a, List<string> b)
        {
            int n = a == null ? 0 : a.Count;
            int m = b == null ? 0 : b.Count;
            if (n != m) return false;
            for (int i = 0; i < n; ++i)
            {
                if (a[i] != b[i]) return false;
            }
            return true;
        }
    }
}
