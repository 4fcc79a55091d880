// Written from its callers (009_CircuitDesignPackage LibraryInfo, 010_CircuitDesignPresentor PropertyTreeData/DBCommand/XmlHelper,
// 008_CircuitDesignMain MainFormEvent, 073_ProjectSystem LibraryUploader, 067_NetDataPkg RevPinData): no file of the tree
// declares NetDataPkg.LibBaseData.PinData.
using System;
using System.Collections.Generic;
using MongoRepository;

namespace NetDataPkg.LibBaseData
{
    /// <summary>
    /// One pin of a library part (device), stored through MongoRepository with a string Id.
    /// ParentId is the Id of the part the pin belongs to; RelationData.PinIds lists the pin Ids
    /// of a part.
    /// </summary>
    public class PinData : IEntity, IEntity<string>
    {
        #region Constructor
        /// <summary>
        /// A new pin gets a fresh GUID string as its key, so callers can list it in
        /// RelationData.PinIds right away.
        /// </summary>
        public PinData()
        {
            Id = Guid.NewGuid().ToString();
            ParentId = string.Empty;

            PinNo = 0;
            PinName = string.Empty;
            ConnectionPin = new List<string>();
        }

        /// <summary>
        /// Full copy including Id and ParentId; the connection list is copied, not shared.
        /// </summary>
        public PinData(PinData pd) : this(pd, false)
        {
        }

        /// <summary>
        /// Copy of pd. With copyPaste the copy is a new record: it keeps a fresh Id of its own
        /// instead of pd's Id.
        /// </summary>
        public PinData(PinData pd, bool copyPaste) : this()
        {
            if (!copyPaste) Id = pd.Id;
            ParentId = pd.ParentId;

            PinNo = pd.PinNo;
            PinName = pd.PinName;
            if (pd.ConnectionPin != null)
                ConnectionPin.AddRange(pd.ConnectionPin);
        }
        #endregion Constructor

        #region Property
        public string Id { get; set; }
        public string ParentId { get; set; }

        public int PinNo { get; set; }
        public string PinName { get; set; }

        /// <summary>
        /// Pins connected to this pin.
        /// </summary>
        public List<string> ConnectionPin { get; set; }
        #endregion Property

        public void SetParentId(string parentId)
        {
            ParentId = parentId;
        }

        /// <summary>
        /// Field-by-field match that ignores Id and ParentId, as LibraryInfo.Equal pairs pins by Id
        /// before comparing them. Connections compare in order. Throws if pd is null.
        /// </summary>
        public bool Equals(PinData pd)
        {
            if (PinNo != pd.PinNo) return false;
            if (PinName != pd.PinName) return false;

            int n = ConnectionPin == null ? 0 : ConnectionPin.Count;
            int m = pd.ConnectionPin == null ? 0 : pd.ConnectionPin.Count;
            if (n != m) return false;
            for (int i = 0; i < n; ++i)
            {
                if (ConnectionPin[i] != pd.ConnectionPin[i]) return false;
            }
            return true;
        }
    }
}
