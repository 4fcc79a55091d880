/*
 * Keeps a map from string keys to figure sequences for a report, together with an id, a related
 * record's id, an item code and a tag, all marked for MessagePack serialization. A new instance
 * gets a generated id and empty values. SetLinkIds then ties it to a DesignDB record, and Add,
 * Find, Contains and Rmv maintain the map by key.
 */
using System.Collections.Generic;
using MsgPack;
using MsgPack.Serialization;
using ZenbeNex;
using Lemonade;

namespace CircuitDesignPackage.Report
{
    public class ReportFigureManager
    {
        string _id;
        string _relationId;
        Dictionary<string, IEnumerable<IFigure>> _figureMap;
        string _itemCode;
        string _tag;

        /// <summary>
        /// The MessagePackMember numbers 1 to 5 identify each property in the packed data, so
        /// changing one alters how stored data maps back onto properties.
        /// </summary>
        [MessagePackMember(1)]
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        [MessagePackMember(2)]
        public string RelationId
        {
            get
            {
                return _relationId;
            }
            set
            {
                _relationId = value;
            }
        }
        [MessagePackMember(3)]
        public Dictionary<string, IEnumerable<IFigure>> FigureMap
        {
            get
            {
                return _figureMap;
            }
            set
            {
                _figureMap = value;
            }
        }
        [MessagePackMember(4)]
        public string ItemCode
        {
            get
            {
                return _itemCode;
            }
            set
            {
                _itemCode = value;
            }
        }
        [MessagePackMember(5)]
        public string Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        /// <summary>
        /// Starts with a fresh map and empty strings rather than null, so Add, Find and Rmv can use
        /// FigureMap directly.
        /// </summary>
        public ReportFigureManager()
        {
            Id = Generator.NewId();
            RelationId = "";
            FigureMap = new Dictionary<string, IEnumerable<IFigure>>();
            ItemCode = "";
            Tag = "";
        }

        public ReportFigureManager(ReportFigureManager rfm)
            : this()
        {
            // Chaining to this() first creates the empty map that DictionaryUtil.Copy fills. The
            // generated id it sets is then replaced, so the copy carries the source's id.
            Id = rfm.Id;
            RelationId = rfm.RelationId;
            DictionaryUtil.Copy(rfm.FigureMap, FigureMap);
            ItemCode = rfm.ItemCode;
            Tag = rfm.Tag;
        }

        public void SetLinkIds(string id, Document.DesignDB ddb)
        {
            // A null or empty id keeps the current one, and a null ddb leaves RelationId and
            // ItemCode unchanged.
            if (!string.IsNullOrEmpty(id))
                Id = id;
            if (ddb != null)
            {
                RelationId = ddb.Id;
                ItemCode = ddb.ItemCode;
            }
        }

        public bool Contains(string id)
        {
            if (FigureMap == null || FigureMap.Count == 0)
                return false;
            else
                return FigureMap.ContainsKey(id);
        }

        public IEnumerable<IFigure> Find(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            else if (!FigureMap.ContainsKey(id)) return null;
            else
            {
                var ienum = FigureMap[id];
                return ienum;
            }
        }

        public bool Add(string id, IEnumerable<IFigure> figures)
        {
            // A key already present is not overwritten; the call returns false and the stored
            // figures stay.
            if (FigureMap.ContainsKey(id)) return false;
            else
            {
                FigureMap.Add(id, figures);
                return true;
            }
        }

        public bool Rmv(string id)
        {
            return FigureMap.Remove(id);
        }

    }
}
